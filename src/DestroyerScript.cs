using UnityEngine;

public class DestroyerScript : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // The first call schedules removal four seconds later. Calls on later frames do not
        // postpone it.
        Destroy(gameObject, 4f);
    }
}
