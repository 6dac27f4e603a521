/*
 * Scatters pairs of obstacles around its parent's z position, one 10 to 30 units behind and one 10
 * to 30 units ahead, each within 14.5 of x 0 and parented to this object.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrackObstacle : MonoBehaviour {
    [SerializeField] private List<GameObject> smallObstacle = new List<GameObject>();
    [SerializeField] private int min;
    [SerializeField] private int max;
    void Start()
    {
        // The int range excludes max, so min 2 and max 5 give 2 to 4 pairs; the object needs a
        // parent.
        for(int i = 0, count = Random.Range(min, max); i < count; i++) {
            Vector3 pos = gameObject.transform.parent.position;
            GameObject obj1 = Instantiate(smallObstacle[0], new Vector3(Random.Range(-14.5f, 14.5f), 1, Random.Range(pos.z-30f, pos.z-10f)), Quaternion.identity);
            GameObject obj2 = Instantiate(smallObstacle[0], new Vector3(Random.Range(-14.5f, 14.5f), 1, Random.Range(pos.z+10f, pos.z+30f)), Quaternion.identity);
            obj1.transform.parent = transform;
            obj2.transform.parent = transform;
        }
    }
}
