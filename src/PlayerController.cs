/*
 * Holds sphere and cube references and an isCube flag, true by default, with no behavior.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

    public GameObject sphere; //Reference to the sphere 
    public GameObject cube;

    public bool isCube = true;

	void Start ()
    {
      
	}

    void Update()
    {
        
    }
}
