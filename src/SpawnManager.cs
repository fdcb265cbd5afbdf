/*
 * Spawns one of six plane prefabs, picked at random, at this object's position: once at startup,
 * then again each time the shared GameManager's activateSpawn flag is raised, which checkShape
 * does after a mismatched collision. The flag is cleared right after spawning, so each raise
 * yields one plane.
 */
using UnityEngine;

public class SpawnManager : MonoBehaviour
{
    /// <summary>
    /// Prefab slots assigned in the Inspector; random values 0 to 2 choose the sphere planes, 3 to
    /// 5 the cube planes.
    /// </summary>
    public GameObject spherePlane1;
    public GameObject spherePlane2;
    public GameObject spherePlane3;
    public GameObject cubePlane1;
    public GameObject cubePlane2;
    public GameObject cubePlane3;
    int randomPlane;
    // Start is called before the first frame update
    void Start()
    {
        // Integer Random.Range excludes its upper bound, so this gives 0 to 5, one value per
        // prefab.
        randomPlane = Random.Range(0, 6);

        if(randomPlane == 0)
        {
            Instantiate(spherePlane1, transform.position, Quaternion.identity);
        } else if(randomPlane == 1)
        {
            Instantiate(spherePlane2, transform.position, Quaternion.identity);
        } else if(randomPlane == 2)
        {
            Instantiate(spherePlane3, transform.position, Quaternion.identity);
        } else if(randomPlane == 3)
        {
            Instantiate(cubePlane1, transform.position, Quaternion.identity);
        } else if (randomPlane == 4)
        {
            Instantiate(cubePlane2, transform.position, Quaternion.identity);
        } else if(randomPlane == 5)
        {
            Instantiate(cubePlane3, transform.position, Quaternion.identity);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame; nothing spawns here until a collision sets this flag.
        if(GameManager.gameManager.activateSpawn == true)
        {
            randomPlane = Random.Range(0, 6);

            if(randomPlane == 0)
            {
                Instantiate(spherePlane1, transform.position, Quaternion.identity);
            } else if(randomPlane == 1)
            {
                Instantiate(spherePlane2, transform.position, Quaternion.identity);
            } else if(randomPlane == 2)
            {
                Instantiate(spherePlane3, transform.position, Quaternion.identity);
            } else if(randomPlane == 3)
            {
                Instantiate(cubePlane1, transform.position, Quaternion.identity);
            } else if (randomPlane == 4)
            {
                Instantiate(cubePlane2, transform.position, Quaternion.identity);
            } else if(randomPlane == 5)
            {
                Instantiate(cubePlane3, transform.position, Quaternion.identity);
            }

            // Clearing the flag stops a new plane from being created on every following frame.
            GameManager.gameManager.activateSpawn = false;
        }
    }
}
