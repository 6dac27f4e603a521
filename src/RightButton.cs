using UnityEngine;
using UnityEngine.EventSystems;

public class RightButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    // True while the on-screen button is held; Player.Update steers right while it is set.
    internal static bool Right;

    public void OnPointerDown(PointerEventData data) {
        Right = true;
    }

    public void OnPointerUp(PointerEventData data) {
        Right = false;
    }
}
