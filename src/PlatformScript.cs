/*
 * Moves each platform toward negative z at a speed set by difficulty and removes it after 6
 * seconds. Awake picks a base speed and adds a bonus that grows with the number of earlier
 * platforms. It then bumps the shared counter and writes the interval that the spawner waits
 * before its next spawn.
 */
using UnityEngine;
using System.Collections;

public class PlatformScript : MonoBehaviour {

    public float basePlatformSpeed;
    public float incrementalPlatformSpeed;

    void Awake ()
    {
        if (GameController.instance.gameDifficulty == 1)
        {
            basePlatformSpeed = 10;
            incrementalPlatformSpeed = 0.2f * GameController.instance.platformCounter;
        }

        if (GameController.instance.gameDifficulty == 2)
        {
            basePlatformSpeed = 15;
            incrementalPlatformSpeed = 0.285f * GameController.instance.platformCounter;
        }

        if (GameController.instance.gameDifficulty == 3)
        {
            basePlatformSpeed = 20;
            incrementalPlatformSpeed = 0.325f * GameController.instance.platformCounter;
        }

        GameController.instance.platformCounter++;

        // The interval is the time to travel 50 units at this speed. For example, difficulty 2
        // with a counter of 20 gives 15 + 5.7 = 20.7, so 50 / 20.7 ≈ 2.42 s.
        GameController.instance.platformSpawnTime = 50 / (basePlatformSpeed + incrementalPlatformSpeed);

        StartCoroutine(DestroyPiece());


    }

    void Update()
    {
        transform.position -= new Vector3(0, 0, Time.deltaTime * (basePlatformSpeed + incrementalPlatformSpeed));

    }

    IEnumerator DestroyPiece()
    {
        yield return new WaitForSeconds(6.0f);
        Destroy(gameObject);
    }
}
