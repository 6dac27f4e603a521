using UnityEngine;

public class ButtonScript : MonoBehaviour
{
    [SerializeField] private AudioClip buttonClickSound;
    AudioSource audios;
    internal static bool playSoundSS;
    // Start is called before the first frame update
    void Start()
    {
        audios = GetComponent<AudioSource>();
        playSoundSS = false;
    }

    // Update is called once per frame
    void Update()
    {
        // playSoundSS is consumed only when the source is idle and sound is on. Otherwise it waits
        // for a later frame.
        if(!audios.isPlaying && playSoundSS && MusicSoundButtonScript.isSoundOn) {
            playSoundSS = false;
            audios.PlayOneShot(buttonClickSound);
        }
    }
}
