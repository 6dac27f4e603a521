using System.Collections.Generic;
using UnityEngine;

public class TrackColorChanger : MonoBehaviour
{
    [SerializeField] private List<Color> colorPack = new List<Color>();

    // Start is called before the first frame update
    void Start()
    {
        // Only the first colour is used, so colorPack must be non-empty.
        gameObject.GetComponent<Renderer>().material.color = colorPack[0];
    }

    // Update is called once per frame
    void Update()
    {
               
    }
}
