/*
 * Exit button handler that loads the scene at build index 0.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class OptionUIScript : MonoBehaviour
{
    public void ExitButton() {
         SceneManager.LoadScene(0);
    }
}
