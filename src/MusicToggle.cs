using UnityEngine;
using UnityEngine.UI;
public class MusicToggle : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // 0, which is also the default for an unset key, turns music on.
        if(PlayerPrefs.GetInt("MusicOn") == 0) {
            gameObject.GetComponent<Toggle>().isOn = true;
        } else {
            gameObject.GetComponent<Toggle>().isOn = false;
        }
    }
}
