/*
 * Scrolls the whole track backward along z, moves segments from the front to the back, and turns
 * the distance travelled into the score. On death it saves the score and updates the high score.
 * Its static playerDeath is the shared death flag: Start clears it, and other scripts set it or
 * poll it.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using TMPro;

public class TrackManager : MonoBehaviour
{
    [SerializeField] private List<GameObject> trackPackage = new List<GameObject>();
    [SerializeField] private float moveSpeed = 10f;
    [SerializeField] private float moveSpeedInc;
    [SerializeField] private List<GameObject> trackPrefabPack = new List<GameObject>();
    private int destroyDis = -50;
    float score;
    [SerializeField] private TextMeshProUGUI scoreText;
    [SerializeField] private TextMeshProUGUI currentScoreText;
    [SerializeField] private GameObject highLogo;

    internal static bool playerDeath;

    // Start is called before the first frame update
    void Start()
    {
        highLogo.SetActive(false);
        score = 0;
        playerDeath = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The int cast truncates before Abs, so z -123.7 gives 123.
        score = Mathf.Abs((int)transform.position.z);
        scoreText.SetText("Score: " + score);

        if(!playerDeath) {
            if(moveSpeed <= 42) {
                moveSpeed += moveSpeedInc;
            }
            transform.Translate(-Vector3.forward * Time.deltaTime * moveSpeed);
        }

        // Once the oldest segment reaches z -60, it is replaced by a random prefab placed 60 units
        // beyond trackPackage[2], so the list must hold at least four segments.
        if(trackPackage[0].transform.position.z <= -60) {
            Destroy(trackPackage[0]);
            trackPackage.RemoveAt(0);
            GameObject obj = Instantiate(trackPrefabPack[Random.Range(0,trackPrefabPack.Count)], new Vector3(0, 0, trackPackage[2].transform.position.z + 60), Quaternion.identity);
            obj.transform.parent = transform;
            trackPackage.Add(obj);
        }
        if(playerDeath) {
            currentScoreText.SetText("Score :" + score);
            // Runs every frame while the player is dead; the high score changes only when the
            // current score beats it.
            PlayerPrefs.SetFloat("CurrentScore", score);
            if(PlayerPrefs.GetFloat("HighScore") < PlayerPrefs.GetFloat("CurrentScore")) {
                highLogo.SetActive(true);
                PlayerPrefs.SetFloat("HighScore", PlayerPrefs.GetFloat("CurrentScore"));
            }
        }
    }
}
