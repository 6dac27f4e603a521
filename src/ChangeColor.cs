/*
 * UI sliders set one color channel, and clicks set a random opaque color, on this object's
 * renderer material or, when there is no renderer, on its light.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ChangeColor : MonoBehaviour, IPointerClickHandler
{
    void OnEnable() {
    }
    
    public void SetRed(float value) {
        OnValueChanged(value, 0);
    }   

    public void SetGreen(float value) {
        OnValueChanged(value, 1);
    }  

    public void SetBlue(float value) {
        OnValueChanged(value, 2);
    }  

    /// <summary>
    /// Reads the current color, replaces one channel (0 red, 1 green, 2 blue) and writes it back.
    /// For example, value 0.5 on green turns (1,0,0) into (1,0.5,0). With neither component nothing
    /// is written.
    /// </summary>
    public void OnValueChanged(float value, int channel) {
        Color color = Color.white;

        if(GetComponent<Renderer>()) {
            color = GetComponent<Renderer>().material.color;
        }
        else if(GetComponent<Light>()) {
            color = GetComponent<Light>().color;
        }

        color[channel] = value;

        if(GetComponent<Renderer>()) {
            GetComponent<Renderer>().material.color = color;
        }
        else if(GetComponent<Light>()) {
            GetComponent<Light>().color = color;
        }
    }

    //This is called when you click on the renderer 
    public void OnPointerClick(PointerEventData data) {
        //Change the color
        if(GetComponent<Renderer>()) {
            GetComponent<Renderer>().material.color = new Color(Random.value, Random.value, Random.value, 1);
        }
        else if(GetComponent<Light>()) {
            GetComponent<Light>().color = new Color(Random.value, Random.value, Random.value, 1);
        }
    }
}
