/*
 * Shows the first touch's horizontal position as a normalized x and moves this object there, and
 * narrows the object while a second touch is down.
 */
using UnityEngine;

public class Testing : MonoBehaviour
{
    private Vector3 position;
    float width;
    float height;

     void Awake() {
         width = Screen.width/2f;
         height = Screen.height/2f;
         position = new Vector3(0,0,0);
     }

     void OnGUI() {
         GUI.skin.label.fontSize = (int)(Screen.width/25f);
         GUI.Label(new Rect(20,20,width,height*0.25f), "x = " + position.x.ToString("f2") + ", y = " + position.y.ToString("f2"));
     }

     // Update is called once per frame
     void Update()
     {
         if(Input.touchCount > 0) {
             //Store the first touch detected
             Touch touch = Input.GetTouch(0);

             if (touch.phase == TouchPhase.Moved) {
                Vector2 pos = touch.position;

                    // Maps the touch to -1 at the left edge, 0 at the center and 1 at the right
                    // edge; on a 1080-pixel-wide screen, x 810 gives 0.5, so the object is placed
                    // at -0.5.
                    pos.x =  (pos.x - width) / width;
                  position = new Vector3(-pos.x, 1, 0);
                transform.position = position;
             }

             if(Input.touchCount == 2) {
                      touch = Input.GetTouch(1);

                       // Only the start and the end of the second touch change the scale.
                       if (touch.phase == TouchPhase.Began) {
                           transform.localScale = new Vector3(0.75f, 1, 1);
                       }

                       if (touch.phase == TouchPhase.Ended) {
                           transform.localScale = new Vector3(1, 1, 1);
                       } 
             }

         }
     }
}
