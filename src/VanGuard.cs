using UnityEngine;

public class VanGuard : MonoBehaviour
{
    // Start is called before the first frame update
    internal static bool bought;
    void Start()
    {
        // Any value other than 1, including the unset-key default 0, means not bought.
        if(PlayerPrefs.GetInt("VanGuardBought") == 1) {
            bought = true;
        } else {
            bought = false;
        }
    }
}
