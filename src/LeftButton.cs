using UnityEngine;
using UnityEngine.EventSystems;

public class LeftButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    // True while the on-screen button is held; Player.Update steers left while it is set.
    internal static bool Left;

    public void OnPointerDown(PointerEventData data) {
        Left = true;
    }

    public void OnPointerUp(PointerEventData data) {
        Left = false;
    }
}
