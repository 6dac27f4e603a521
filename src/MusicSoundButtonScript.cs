/*
 * Each frame, copies the music and sound toggle states into static flags that the audio scripts
 * read, and saves them, storing 0 for on and 1 for off.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicSoundButtonScript : MonoBehaviour
{
    [SerializeField] private GameObject MusicToggle;
    [SerializeField] private GameObject SoundToggle;
    internal static bool isMusicOn;
    internal static bool isSoundOn;

    void Start() {

    }

    // Update is called once per frame
    void Update() {
        if(MusicToggle.GetComponent<Toggle>().isOn) {
            isMusicOn = true;
            // Because 0 means on, a missing key, which GetInt returns as 0, starts with music on.
            PlayerPrefs.SetInt("MusicOn", 0);
        } else {
            isMusicOn = false;
            PlayerPrefs.SetInt("MusicOn", 1);
        }

        if(SoundToggle.GetComponent<Toggle>().isOn) {
            isSoundOn = true;
            PlayerPrefs.SetInt("SoundOn", 0);
        } else {
            isSoundOn = false;
            PlayerPrefs.SetInt("SoundOn", 1);
        }
    }


}
