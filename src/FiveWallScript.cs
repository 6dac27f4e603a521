using System.Collections.Generic;
using UnityEngine;

public class FiveWallScript : MonoBehaviour
{
    [SerializeField] private GameObject wallPrefab;
    [SerializeField] private List<Material> matPack = new List<Material>();
    [SerializeField] private GameObject coin;
    [SerializeField] private GameObject obs;
    [SerializeField] private int min;
    [SerializeField] private int max;

    /// <summary>
    /// matPack needs at least five materials, one for each index.
    /// </summary>
    private List<int> index = new List<int>(new int[] {0,1,2,3,4});
    private float posX = -12f;
    // Start is called before the first frame update
    void Start()
    {
        // trackMaterial chooses the track colour. Exactly one of the five walls gets the same
        // material and becomes passable.
        int trackMaterial = Random.Range(0,5);
        gameObject.GetComponent<Renderer>().material = matPack[trackMaterial];

        // The bound is drawn once, giving zero to two coins.
        for(int l = 0, count = Random.Range(0, 3); l < count; l++) {
            GameObject obj = Instantiate(coin, new Vector3(Random.Range(-13.5f, 13.5f), 2.5f, Random.Range(transform.position.z-25f, transform.position.z - 10f)), Quaternion.Euler(new Vector3(-180,0,0)));
            obj.transform.parent = transform;
        }

        for(int i = 0, count = Random.Range(min,max); i < count; i++) {
            GameObject obstacles1 = Instantiate(obs, new Vector3(Random.Range(-14.5f, 14.5f), 1, Random.Range(transform.position.z-25f, transform.position.z - 10f)), Quaternion.identity);
            GameObject obstacles2 = Instantiate(obs, new Vector3(Random.Range(-14.5f, 14.5f), 1, Random.Range(transform.position.z+10f, transform.position.z + 25f)), Quaternion.identity);
            obstacles1.transform.parent = transform;
            obstacles2.transform.parent = transform;
        }
 
        for(int i = 0; i< 5; i++) {
            // Walls sit at x -12, -6, 0, 6 and 12.
            GameObject wall = Instantiate(wallPrefab, new Vector3(posX, 5.5f, transform.position.z), Quaternion.identity);
            posX += 6f;
            wall.transform.parent = transform;
            // Drawing without replacement from index uses each material once, so exactly one wall
            // matches trackMaterial.
            int wallMaterial = index[new System.Random().Next(index.Count)];
            
            if(wallMaterial == trackMaterial) {
                wall.tag = "SoftWall";
            }
            else {
                wall.tag = "SolidWall";
            }
            index.Remove(wallMaterial);
            wall.GetComponent<Renderer>().material = matPack[wallMaterial];
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
