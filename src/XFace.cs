using UnityEngine;

public class XFace : MonoBehaviour
{
    // Start is called before the first frame update
    internal static bool bought;
    void Start()
    {
        // A saved XFaceBought of exactly 1 unlocks; anything else locks.
        if(PlayerPrefs.GetInt("XFaceBought") == 1) {
            bought = true;
        } else {
            bought = false;
        }
    }
}
