using System.Collections.Generic;
using UnityEngine;

public class GSMusicController : MonoBehaviour
{
    [SerializeField] private List<AudioClip> gameAudio = new List<AudioClip>();
    AudioSource audioS;


    // Start is called before the first frame update
    void Start()
    {
        audioS = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // One-shot playback counts as playing, so tracks never overlap.
        if (!audioS.isPlaying && MusicSoundButtonScript.isMusicOn)
        {
            // Int Random.Range excludes the max, so indexes stay valid; an empty list throws.
            audioS.PlayOneShot(gameAudio[Random.Range(0, gameAudio.Count)]);
        }
    }
}
