/*
 * Drives the character shop panel. While a character's collider stays in this trigger, its tag
 * picks that character, shows its name and stores it in CustomButton.character. The lock image and
 * the select, buy and price widgets are then set from that character's static bought flag and the
 * stored SelectedPlayer.
 */
using UnityEngine;
using TMPro;

public class LockScript : MonoBehaviour
{
    [SerializeField] private GameObject lockImage;
    [SerializeField] private GameObject selectButton;
    [SerializeField] private GameObject buyButton;

    [SerializeField] private GameObject playerCost;
    [SerializeField] private TextMeshProUGUI costText;
    [SerializeField] private TextMeshProUGUI playerName;

    private Spike spikePlayer;

        /// <summary>
        /// Runs on each physics step while a collider is inside, so the widgets are applied again
        /// every step; tags other than the five listed change nothing.
        /// </summary>
        private void OnTriggerStay(Collider other) {
            if(other.gameObject.tag == "Spike") {
                if(PlayerPrefs.GetString("SelectedPlayer") == "Spike") {
                    // The select button stays hidden for the character that is already selected.
                    selectButton.SetActive(false);
                } else {
                    selectButton.SetActive(true);
                }
                playerName.SetText("Spike");
                CustomButton.character = "Spike";
                if(Spike.bought) {
                    lockImage.SetActive(false);
                    buyButton.SetActive(false);
                    playerCost.SetActive(false);
                } else {
                    // When the character is locked, the select button is hidden even if the check
                    // above showed it; this branch leaves the price text and panel untouched.
                    lockImage.SetActive(true);
                    selectButton.SetActive(false);
                    buyButton.SetActive(true);
                }
                    
            } else if(other.gameObject.tag == "VanGuard") {
                if(PlayerPrefs.GetString("SelectedPlayer") == "VanGuard") {
                    selectButton.SetActive(false);
                } else {
                    selectButton.SetActive(true);
                }
                playerName.SetText("VanGuard");
                CustomButton.character = "VanGuard";
                if(VanGuard.bought) {
                    lockImage.SetActive(false);
                    buyButton.SetActive(false);
                    playerCost.SetActive(false);
                } else {
                    // The price is shown as a colon followed by the amount, here 1000.
                    costText.SetText(": " + 1000);
                    lockImage.SetActive(true);
                    selectButton.SetActive(false);
                    buyButton.SetActive(true);
                    playerCost.SetActive(true);
                }
                    
            } else if(other.gameObject.tag == "YBot") {            
                // This branch sets the name before the select check; the order does not change the
                // result.
                playerName.SetText("YBot");
                CustomButton.character = "YBot";
                if(PlayerPrefs.GetString("SelectedPlayer") == "YBot") {
                    selectButton.SetActive(false);
                } else {
                    selectButton.SetActive(true);
                }

                if(YBot.bought) {
                    lockImage.SetActive(false);
                    buyButton.SetActive(false);
                    playerCost.SetActive(false);
                } else {
                   // The other prices shown are 300 here, 220 for XBot and 890 for XFace.
                   costText.SetText(": " + 300);
                    lockImage.SetActive(true);
                    selectButton.SetActive(false);
                    buyButton.SetActive(true);
                    playerCost.SetActive(true);
                }
            } else if(other.gameObject.tag == "XBot") {
                if(PlayerPrefs.GetString("SelectedPlayer") == "XBot") {
                    selectButton.SetActive(false);
                } else {
                    selectButton.SetActive(true);
                }
                playerName.SetText("XBot");
                CustomButton.character = "XBot";
                // Reads the flag that XBot.Start sets from the XBotBought key; it is true only
                // when that key holds 1.
                if(XBot.bought) {
                    lockImage.SetActive(false);
                    buyButton.SetActive(false);
                    playerCost.SetActive(false);
                    
                } else {
                    costText.SetText(": " + 220);
                    lockImage.SetActive(true);
                    selectButton.SetActive(false);
                    buyButton.SetActive(true);
                    playerCost.SetActive(true);
                }                
            } else if(other.gameObject.tag == "XFace") {
                if(PlayerPrefs.GetString("SelectedPlayer") == "XFace") {
                    selectButton.SetActive(false);
                } else {
                    selectButton.SetActive(true);
                }
                playerName.SetText("XFace");
                CustomButton.character = "XFace";
                // As in the other branches, the select button ends up hidden whenever the
                // character is locked, whatever the selection.
                if(XFace.bought) {
                    lockImage.SetActive(false);
                    buyButton.SetActive(false);
                    playerCost.SetActive(false);
                } else {
                    costText.SetText(": " + 890);
                    lockImage.SetActive(true);
                    selectButton.SetActive(false);
                    buyButton.SetActive(true);
                    playerCost.SetActive(true);
                }
            }
        }

}
