using UnityEngine;

public class ButtonScriptCS : MonoBehaviour
{
    [SerializeField] private AudioClip buttonClickSound;
    AudioSource audios;
    internal static bool playSoundCS;
    // Start is called before the first frame update
    void Start()
    {
        audios = GetComponent<AudioSource>();
        playSoundCS = false;
    }

    // Update is called once per frame
    void Update()
    {
        // playSoundCS is a request flag, cleared as the clip starts. While the source is busy or
        // sound is off, the request stays pending.
        if(!audios.isPlaying && playSoundCS && MusicSoundButtonScript.isSoundOn) {
            playSoundCS = false;
            audios.PlayOneShot(buttonClickSound);
        }
    }
}
