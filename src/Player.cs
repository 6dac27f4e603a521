/*
 * Runs the player during a run. Until TrackManager.playerDeath is set, Update ramps up speed and
 * steers within the lane bounds. Triggers kill the player on borders and solid walls, break soft
 * walls and count coins. On death, the coins collected are added to the saved total once.
 */
using UnityEngine;
using TMPro;

public class Player : MonoBehaviour
{
    [SerializeField] private GameObject wallEffects;
    [SerializeField] private float turnSpeed;
    [SerializeField] private float turnSpeedInc;
    [SerializeField] private float animationSpeedInc;
    internal static bool dissolveBody;
    [SerializeField] private Material dissolve;
    [SerializeField] private GameObject body;
    [SerializeField] private GameObject gameOver;
    [SerializeField] private TextMeshProUGUI currentScore;
    [SerializeField] private TextMeshProUGUI gCurrentScore;
    [SerializeField] private TextMeshProUGUI coins;
    private int coinsTrack;
    private Animator animator;
    private Animation anim;
    private float animSpeed;
    private int score;
    
    private bool entered;

    // Start is called before the first frame update
    void Start()
    {
        entered = false;
        coinsTrack = 0;
        score = 0;
        animSpeed = 1f;
        currentScore.SetText("Score: " + score);
        animator = GetComponent<Animator>();
        gameOver.SetActive(false);
        dissolveBody = false;
     }

    // Update is called once per frame
    void Update()
    {
        if (!TrackManager.playerDeath) {
            // Ramping stops once turnSpeed passes 42; starting at 40 with an increment of 0.5, it
            // stops after reaching 42.5, and animation speed stops growing at the same moment.
            if (turnSpeed <= 42f) {
                turnSpeed += turnSpeedInc;
                animator.SetFloat("speed", animSpeed);
                animSpeed += animationSpeedInc;
            }
            // The bound is checked before moving, so one frame's step can carry the player
            // slightly past 13.5; Left takes priority when both buttons are held.
            if(LeftButton.Left && transform.position.x >= -13.5f) {
                transform.Translate(Vector3.left * Time.deltaTime * turnSpeed);
            } else if(RightButton.Right && transform.position.x <= 13.5f) {
                transform.Translate(Vector3.right * Time.deltaTime * turnSpeed);
            }
        } else if(!entered) {
            entered = true;
            // entered makes this addition happen once, adding this run's coins to the saved
            // CoinsTrack.
            PlayerPrefs.SetInt("CoinsTrack", coinsTrack + PlayerPrefs.GetInt("CoinsTrack"));
        }
    }
    private void OnTriggerEnter(Collider other) {
        if(other.gameObject.tag == "Border") {          
            body.GetComponent<Renderer>().material = dissolve;
            animator.SetBool("Dissolve", true);
            dissolveBody = true;
            TrackManager.playerDeath = true;
            Invoke("GameOver", 3f);
        }

        if(other.gameObject.tag == "SoftWall") {
            other.gameObject.GetComponent<MeshRenderer>().enabled = false;
            // The burst particles reuse the broken wall's material, so the effect matches the
            // wall's color.
            Instantiate(wallEffects, other.gameObject.transform.position, Quaternion.identity).GetComponent<ParticleSystemRenderer>().material = other.gameObject.GetComponent<MeshRenderer>().material;
        } else if(other.gameObject.tag == "SolidWall") {
            // Random.Range with ints excludes the upper bound, so Death0, Death1 or Death2 is set.
            animator.SetBool("Death" + Random.Range(0,3), true);
            TrackManager.playerDeath = true;
            Invoke("GameOver", 3f);
        } else if(other.gameObject.tag == "Coin") {
            coinsTrack++;
            coins.SetText(": " + coinsTrack);
        }
    }

    void GameOver() {
        gameOver.SetActive(true);
    }
    /// <summary>
    /// Score counts the soft walls passed through, added when the player leaves a wall's trigger.
    /// </summary>
    private void OnTriggerExit(Collider other) {
        if(other.gameObject.tag == "SoftWall") {
            score++;
        }
    }
}
