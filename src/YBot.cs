using UnityEngine;

public class YBot : MonoBehaviour
{
    // Start is called before the first frame update
    internal static bool bought;
    void Start()
    {
        // The unset-key default 0 leaves YBot locked; only 1 unlocks it.
        if(PlayerPrefs.GetInt("YBotBought") == 1) {
            bought = true;
        } else {
            bought = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
