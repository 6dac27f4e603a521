/*
 * Activates the character model named by the stored SelectedPlayer value, then eases the camera
 * toward that model plus an offset after each frame's movement.
 */
using UnityEngine;

public class CameraFollower : MonoBehaviour
{
    [SerializeField] private GameObject spike;

    [SerializeField] private GameObject ybot;
    [SerializeField] private GameObject xbot;
    [SerializeField] private GameObject vanguard;
    [SerializeField] private GameObject xface;

    private Transform player;
    [SerializeField] float smoothSpeed = 0.125f;
    [SerializeField] Vector3 offset;
    void Start()
    {
        // Only these five names are matched, and LateUpdate needs one of them to have set player.
        if(PlayerPrefs.GetString("SelectedPlayer") == "Spike") {
            spike.SetActive(true);
            player = spike.transform;
        } else if(PlayerPrefs.GetString("SelectedPlayer") == "YBot") {
            ybot.SetActive(true);
            player = ybot.transform;
        } else if(PlayerPrefs.GetString("SelectedPlayer") == "XBot") {
            xbot.SetActive(true);
            player = xbot.transform;
        } else if (PlayerPrefs.GetString("SelectedPlayer") == "VanGuard") {
            vanguard.SetActive(true);
            player = vanguard.transform;
        } else if(PlayerPrefs.GetString("SelectedPlayer") == "XFace") {
            xface.SetActive(true);
            player = xface.transform;
        }
 
    }

    private void LateUpdate() {
        Vector3 desiredPosition = player.position + offset;
        // With smoothSpeed 0.125 the camera covers an eighth of the remaining gap each frame, so
        // an 8-unit gap shrinks to 7.
        Vector3 smoothedPosition = Vector3.Lerp(transform.position, desiredPosition, smoothSpeed);
        transform.position = smoothedPosition;

    }
}
