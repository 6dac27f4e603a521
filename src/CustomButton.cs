using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Handlers for the menu and shop buttons. Each click raises the click-sound request of both
/// scenes; each scene's button script clears its own in Start.
/// </summary>
public class CustomButton : MonoBehaviour
{
    // The tag name of the character the shop shows, set by LockScript.
    internal static string character;

    public void PlayButton() {
        Click();
        SceneManager.LoadScene(2);
    }

    public void CharactersButton() {
        Click();
        SceneManager.LoadScene(1);
    }

    public void BackButton() {
        Click();
        SceneManager.LoadScene(0);
    }

    public void SelectButton() {
        Click();
        PlayerPrefs.SetString("SelectedPlayer", character);
    }

    // Prices as LockScript shows them. Spike is always owned.
    public void BuyButton() {
        Click();
        if(character == "VanGuard" && Pay(1000)) {
            VanGuard.bought = true;
        } else if(character == "YBot" && Pay(300)) {
            YBot.bought = true;
        } else if(character == "XBot" && Pay(220)) {
            XBot.bought = true;
        } else if(character == "XFace" && Pay(890)) {
            XFace.bought = true;
        }
    }

    // With too few saved coins nothing changes.
    private bool Pay(int price) {
        int coins = PlayerPrefs.GetInt("CoinsTrack");
        if(coins < price) {
            return false;
        }
        PlayerPrefs.SetInt("CoinsTrack", coins - price);
        PlayerPrefs.SetInt(character + "Bought", 1);
        return true;
    }

    private void Click() {
        ButtonScript.playSoundSS = true;
        ButtonScriptCS.playSoundCS = true;
    }
}
