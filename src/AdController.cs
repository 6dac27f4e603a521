/*
 * Shows one video ad a few seconds after the player dies. Start initializes monetization, Update
 * watches the shared death flag, and a delayed call shows the ad.
 */
using UnityEngine.Monetization;
using UnityEngine;

public class AdController : MonoBehaviour {
    public static AdController instance;
    string store_id = "YOUR_ANDROID_GAME_ID";         // Android Game ID

    string video_ad = "video";
    string rewarded_video_ad = "rewardedVideo";
    private bool entered;

    private void Awake() {
        entered = false;
    }
    void Start() {
        Monetization.Initialize(store_id, false);
    }

    private void Update() {    
        if(TrackManager.playerDeath && !entered) {
            // Calls the ad method by name after 3 seconds; entered limits this to one call for the
            // life of the component.
            Invoke("ShowVideoOrInterstitialAd", 3f);
            entered = true;
        }
    }

        /// This method will skip if ads are not ready to be shown.
    public void ShowVideoOrInterstitialAd() {    

        if (Monetization.IsReady(video_ad)) {
            // The as cast yields null when the placement holds another content type.
            ShowAdPlacementContent ad = Monetization.GetPlacementContent(video_ad) as ShowAdPlacementContent;
            if (ad != null) {
                ad.Show();
            }
        }        
    }
}
