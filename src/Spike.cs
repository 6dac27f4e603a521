using UnityEngine;

/// <summary>
/// bought starts true, so Spike counts as owned without a saved flag.
/// </summary>
public class Spike : MonoBehaviour
{
    // Start is called before the first frame update
    internal static bool bought = true;
    void Start()
    {
     
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
