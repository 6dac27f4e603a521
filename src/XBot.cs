using UnityEngine;

public class XBot : MonoBehaviour
{
    // Start is called before the first frame update
    internal static bool bought;
    void Start()
    {
        // Only a stored 1 marks XBot as bought; a missing key reads 0.
        if(PlayerPrefs.GetInt("XBotBought") == 1) {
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
