/*
 * Moves its plane along world Y each frame, and when a cube-tagged plane is hit by a Sphere or a
 * sphere-tagged plane by a Cube, takes a life, asks SpawnManager for a new plane and removes
 * itself.
 */
using UnityEngine;

public class checkShape : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        transform.Translate(new Vector3(0, GameManager.gameManager.planeSpeed, 0) * Time.deltaTime, Space.World);
    }

    private void OnCollisionEnter(Collision collision)
    {
        Debug.Log("Collided");

        if(gameObject.tag == "cubePlane")
        {
            if(collision.gameObject.tag == "Sphere")
            {
                GameManager.gameManager.playerLives -= 1;
                GameManager.gameManager.activateSpawn = true;

                // Destroying the root removes the whole hierarchy this object belongs to, not just
                // this child.
                Destroy(transform.root.gameObject);
            }
        } else if(gameObject.CompareTag("spherePlane"))
        {
            if(collision.gameObject.CompareTag("Cube"))
            {
                GameManager.gameManager.playerLives -= 1;
                GameManager.gameManager.activateSpawn = true;

                Destroy(transform.root.gameObject);
            }
        }
    }
}
