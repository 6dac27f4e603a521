using UnityEngine;
using UnityEngine.UI;

public class SoundToggle : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Sound uses the same inverted encoding: 0, or no saved value, checks the toggle.
        if(PlayerPrefs.GetInt("SoundOn") == 0) {
            gameObject.GetComponent<Toggle>().isOn = true;
        } else {
            gameObject.GetComponent<Toggle>().isOn = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
