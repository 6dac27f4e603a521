using System.Collections.Generic;
using UnityEngine;

public class SSMusicController : MonoBehaviour
{
    [SerializeField] private List<AudioClip> danceAudio = new List<AudioClip>();
    AudioSource audios;

    void Start()
    {
        audios = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if(!audios.isPlaying && MusicSoundButtonScript.isMusicOn) {
            // Whenever nothing is playing and music is on, starts clip 0 or 1 at random; the int
            // range excludes 2.
            audios.PlayOneShot(danceAudio[Random.Range(0,2)]);
        }

        // Turning music off stops playback at once.
        if(!MusicSoundButtonScript.isMusicOn) {
            audios.Stop();
        }
    }
}
