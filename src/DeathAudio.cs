using UnityEngine;

public class DeathAudio : MonoBehaviour
{
    [SerializeField] private AudioClip deathSound;
    AudioSource audios;

    private bool entered;
    // Start is called before the first frame update
    void Start()
    {
        entered = false;
        audios = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // entered is set only when the clip plays. If sound is turned on after death, the clip
        // still plays once.
        if(TrackManager.playerDeath && !entered && MusicSoundButtonScript.isSoundOn) {
            entered = true;
            audios.PlayOneShot(deathSound);
        }
    }
}
