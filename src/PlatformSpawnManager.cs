/*
 * Spawns an endless chain of platform prefabs at z = 50 and separately turns the object named
 * OutsideCubesSpawner about its z axis. SpawnPlatformRoutine picks a prefab from
 * GameController.instance.gameDifficulty and a random roll, then instantiates it. It waits the
 * interval that the platform's Awake wrote into platformSpawnTime, rolls a new angle with
 * ChangeRotation and starts a fresh copy of itself. ChangeRotation only changes current_rotation.
 * The spawner turns only after ChangeNextRotation copies that angle into next_rotation and sets
 * rotating, and UpdateRotation then eases it there each frame. Difficulty 2 adds the purple
 * prefabs to the pool, and difficulty 3 adds the yellow ones as well.
 */
using UnityEngine;
using System.Collections;

public class PlatformSpawnManager : MonoBehaviour {

    /// <summary>
    /// Prefabs with the Left prefix, one per color. Purple enters the pool at difficulty 2 and
    /// yellow only at difficulty 3. The double prefab is reached only through the separate second
    /// roll.
    /// </summary>
    public GameObject LeftBluePlatform;
    public GameObject LeftGreenPlatform;
    public GameObject LeftPurplePlatform;
    public GameObject LeftRedPlatform;
    public GameObject LeftYellowPlatform;
    public GameObject LeftDoublePlatform;

    /// <summary>
    /// Middle counterparts of the Left set, drawn by the same rolls at their own indexes.
    /// </summary>
    public GameObject MiddleBluePlatform;
    public GameObject MiddleGreenPlatform;
    public GameObject MiddlePurplePlatform;
    public GameObject MiddleRedPlatform;
    public GameObject MiddleYellowPlatform;
    public GameObject MiddleDoublePlatform;

    /// <summary>
    /// Right counterparts. At every difficulty these hold the highest single-prefab indexes, just
    /// below the index that leads to the double roll.
    /// </summary>
    public GameObject RightBluePlatform;
    public GameObject RightGreenPlatform;
    public GameObject RightPurplePlatform;
    public GameObject RightRedPlatform;
    public GameObject RightYellowPlatform;
    public GameObject RightDoublePlatform;

    /// <summary>
    /// Start overwrites any inspector value with a name lookup. UpdateRotation writes this object's
    /// euler angles, so it must be found before rotating becomes true.
    /// </summary>
    public GameObject cubeSpawner;
    /// <summary>
    /// Degrees about z, rolled by ChangeRotation after each spawn. Because it starts at 0 and
    /// changes only in whole-degree steps followed by the clamps, it stays between 0 and 359.
    /// </summary>
    public float current_rotation;
    /// <summary>
    /// The angle UpdateRotation eases toward. Only ChangeNextRotation copies current_rotation into
    /// it, so a new roll has no visible effect until that call.
    /// </summary>
    public float next_rotation;

    /// <summary>
    /// True while the spawner is turning toward next_rotation. UpdateRotation clears it on arrival.
    /// </summary>
    public bool rotating;
    public bool rotatingCurrent;

    /// <summary>
    /// Clears both angles and the turn flags before the first spawn, so no turn is pending at
    /// start.
    /// </summary>
    void Start()
    {
        // GameObject.Find matches only active objects with this exact name.
        cubeSpawner = GameObject.Find("OutsideCubesSpawner");
        current_rotation = 0;
        next_rotation = 0;
        rotating = false;
        rotatingCurrent = false;
        // This is the only place the coroutine is started from outside itself. Each run starts
        // exactly one successor, so each component keeps a single chain of spawns going.
        StartCoroutine(SpawnPlatformRoutine());
    }


    void Update()
    {
        // Called every frame. It does nothing while rotating is false.
        UpdateRotation();
    }

    /// <summary>
    /// Each run spawns one prefab, waits, rolls a new angle and starts a new run before ending,
    /// instead of looping in place. gameDifficulty is re-read on every run, so a change applies
    /// from the next spawn. A difficulty other than 1, 2 or 3 matches no branch, and the chain
    /// stops.
    /// </summary>
    IEnumerator SpawnPlatformRoutine()
    {
                               
        // Difficulty 1 pool: blue, green and red prefabs with the Left, Middle and Right prefixes,
        // plus the double roll.
        if (GameController.instance.gameDifficulty == 1)
        {
            // The int overload of Random.Range excludes its upper bound, so rand runs from 0 to 9.
            // That gives nine single prefabs at one chance in ten each, and 9 leads to the double
            // roll.
            int rand = Random.Range(0, 10);

            if (rand == 0)
            {
                // Every prefab appears at world z = 50 with no rotation. PlatformScript then moves
                // it toward negative z.
                Instantiate(LeftBluePlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                // The interval is read after this platform's Awake has set it, which happens
                // inside Instantiate.
                yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                // Rolls the next angle into current_rotation only after the wait. The spawner
                // itself does not move until ChangeNextRotation is called.
                ChangeRotation(); //Change Rotation
                // Starting the successor as a new coroutine lets this run finish. The successor
                // re-rolls everything, including the difficulty branch.
                StartCoroutine(SpawnPlatformRoutine());
            }
            else if (rand == 1)
            {
                Instantiate(LeftGreenPlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                ChangeRotation();
                StartCoroutine(SpawnPlatformRoutine());
            }
            else if (rand == 2)
            {
                Instantiate(LeftRedPlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                ChangeRotation();
                StartCoroutine(SpawnPlatformRoutine());
            }
            else if (rand == 3)
            {
                Instantiate(MiddleBluePlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                ChangeRotation();
                StartCoroutine(SpawnPlatformRoutine());
            }
            else if (rand == 4)
            {
                Instantiate(MiddleGreenPlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                ChangeRotation();
                StartCoroutine(SpawnPlatformRoutine());
            }
            else if (rand == 5)
            {
                Instantiate(MiddleRedPlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                ChangeRotation();
                StartCoroutine(SpawnPlatformRoutine());
            }
            else if (rand == 6)
            {
                Instantiate(RightBluePlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                ChangeRotation();
                StartCoroutine(SpawnPlatformRoutine());
            }
            else if (rand == 7)
            {
                Instantiate(RightGreenPlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                ChangeRotation();
                StartCoroutine(SpawnPlatformRoutine());
            }
            else if (rand == 8 || rand == 10)
            {
                Instantiate(RightRedPlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                ChangeRotation();
                StartCoroutine(SpawnPlatformRoutine());
            }
            else if (rand == 9)
            {
                // Reached with one chance in ten at this difficulty.
                Debug.Log("Double platform spawned");
                // The second roll runs from 0 to 2 and picks the Left, Middle or Right double
                // prefab with equal odds. Each specific double therefore comes up once in thirty
                // runs here.
                int rand2 = Random.Range(0, 3);
                if (rand2 == 0)
                {
                    Instantiate(LeftDoublePlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                    yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                    ChangeRotation();
                    StartCoroutine(SpawnPlatformRoutine());
                }
                else if (rand2 == 1)
                {
                    Instantiate(MiddleDoublePlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                    yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                    ChangeRotation();
                    StartCoroutine(SpawnPlatformRoutine());
                }
                else if (rand2 == 2)
                {
                    Instantiate(RightDoublePlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                    yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                    ChangeRotation();
                    StartCoroutine(SpawnPlatformRoutine());
                }

            }

        }
        else if (GameController.instance.gameDifficulty == 2)
        {
                
            // Difficulty 2: rand runs from 0 to 12, adding a purple prefab for each prefix. The
            // twelve single prefabs come up at one in thirteen each, and 12 leads to the double
            // roll.
            int rand = Random.Range(0, 13);

            if (rand == 0)
            {
                Instantiate(LeftBluePlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                ChangeRotation();
                StartCoroutine(SpawnPlatformRoutine());
            }
            else if(rand == 1)
            {
                Instantiate(LeftGreenPlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                ChangeRotation();
                StartCoroutine(SpawnPlatformRoutine());
            }
            else if(rand == 2)
            {
                Instantiate(LeftRedPlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                ChangeRotation();
                StartCoroutine(SpawnPlatformRoutine());
            }
            else if(rand == 3)
            {
                // Purple first enters the pool here at index 3. The Middle and Right purple
                // prefabs sit at 7 and 11.
                Instantiate(LeftPurplePlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                ChangeRotation();
                StartCoroutine(SpawnPlatformRoutine());
            }
            else if(rand == 4)
            {
                Instantiate(MiddleBluePlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                ChangeRotation();
                StartCoroutine(SpawnPlatformRoutine());
            }
            else if(rand == 5)
            {
                Instantiate(MiddleGreenPlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                ChangeRotation();
                StartCoroutine(SpawnPlatformRoutine());
            }
            else if(rand == 6)
            {
                Instantiate(MiddleRedPlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                ChangeRotation();
                StartCoroutine(SpawnPlatformRoutine());
            }
            else if(rand == 7)
            {
                Instantiate(MiddlePurplePlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                ChangeRotation();
                StartCoroutine(SpawnPlatformRoutine());
            }
            else if(rand == 8)
            {
                Instantiate(RightBluePlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                ChangeRotation();
                StartCoroutine(SpawnPlatformRoutine());
            }
            else if(rand == 9)
            {
                Instantiate(RightGreenPlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                ChangeRotation();
                StartCoroutine(SpawnPlatformRoutine());
            }
            else if(rand == 10)
            {
                Instantiate(RightRedPlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                ChangeRotation();
                StartCoroutine(SpawnPlatformRoutine());
            }
            else if(rand == 11)
            {
                Instantiate(RightPurplePlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                ChangeRotation();
                StartCoroutine(SpawnPlatformRoutine());
            }
            else if(rand >= 12)
            {
                Debug.Log("Double platform spawned");
                // Same three-way pick as at difficulty 1, giving each double one chance in 39 per
                // run.
                int rand2 = Random.Range(0, 3);
                if (rand2 == 0)
                {
                    Instantiate(LeftDoublePlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                    yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                    ChangeRotation();
                    StartCoroutine(SpawnPlatformRoutine());
                }
                else if (rand2 == 1)
                {
                    Instantiate(MiddleDoublePlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                    yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                    ChangeRotation();
                    StartCoroutine(SpawnPlatformRoutine());
                }
                else if (rand2 == 2)
                {
                    Instantiate(RightDoublePlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                    yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                    ChangeRotation();
                    StartCoroutine(SpawnPlatformRoutine());
                }

            } 

        }
        else if (GameController.instance.gameDifficulty == 3)
        {

            // Difficulty 3: rand runs from 0 to 15. Yellow joins at indexes 4, 9 and 14, giving
            // fifteen single prefabs at one in sixteen each.
            int rand = Random.Range(0, 16);

            if (rand == 0)
            {
                Instantiate(LeftBluePlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                ChangeRotation();
                StartCoroutine(SpawnPlatformRoutine());
            }
            else if (rand == 1)
            {
                Instantiate(LeftGreenPlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                ChangeRotation();
                StartCoroutine(SpawnPlatformRoutine());
            }
            else if (rand == 2)
            {
                Instantiate(LeftRedPlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                ChangeRotation();
                StartCoroutine(SpawnPlatformRoutine());
            }
            else if (rand == 3)
            {
                Instantiate(LeftPurplePlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                ChangeRotation();
                StartCoroutine(SpawnPlatformRoutine());
            }
            else if (rand == 4)
            {
                Instantiate(LeftYellowPlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                ChangeRotation();
                StartCoroutine(SpawnPlatformRoutine());
            }
            else if (rand == 5)
            {
                Instantiate(MiddleBluePlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                ChangeRotation();
                StartCoroutine(SpawnPlatformRoutine());
            }
            else if (rand == 6)
            {
                Instantiate(MiddleGreenPlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                ChangeRotation();
                StartCoroutine(SpawnPlatformRoutine());
            }
            else if (rand == 7)
            {
                Instantiate(MiddleRedPlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                ChangeRotation();
                StartCoroutine(SpawnPlatformRoutine());
            }
            else if (rand == 8)
            {
                Instantiate(MiddlePurplePlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                ChangeRotation();
                StartCoroutine(SpawnPlatformRoutine());
            }
            else if (rand == 9)
            {
                Instantiate(MiddleYellowPlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                ChangeRotation();
                StartCoroutine(SpawnPlatformRoutine());
            }
            else if (rand == 10)
            {
                Instantiate(RightBluePlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                ChangeRotation();
                StartCoroutine(SpawnPlatformRoutine());
            }
            else if (rand == 11)
            {
                Instantiate(RightGreenPlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                ChangeRotation();
                StartCoroutine(SpawnPlatformRoutine());
            }
            else if (rand == 12)
            {
                Instantiate(RightRedPlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                ChangeRotation();
                StartCoroutine(SpawnPlatformRoutine());
            }
            else if (rand == 13)
            {
                Instantiate(RightPurplePlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                ChangeRotation();
                StartCoroutine(SpawnPlatformRoutine());
            }
            else if (rand == 14)
            {
                Instantiate(RightYellowPlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                ChangeRotation();
                StartCoroutine(SpawnPlatformRoutine());
            }
            else if (rand >= 15)
            {
                Debug.Log("Double platform spawned");
                // Each specific double comes up once in 48 runs at this difficulty.
                int rand2 = Random.Range(0, 3);
                if (rand2 == 0)
                {
                    Instantiate(LeftDoublePlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                    yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                    ChangeRotation();
                    StartCoroutine(SpawnPlatformRoutine());
                }
                else if (rand2 == 1)
                {
                    Instantiate(MiddleDoublePlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                    yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                    ChangeRotation();
                    StartCoroutine(SpawnPlatformRoutine());
                }
                else if (rand2 == 2)
                {
                    Instantiate(RightDoublePlatform, new Vector3(0, 0, 50f), Quaternion.identity);
                    yield return new WaitForSeconds(GameController.instance.platformSpawnTime);
                    ChangeRotation();
                    StartCoroutine(SpawnPlatformRoutine());
                }

            }

        }


    }

    /// <summary>
    /// Splits the rolls 0 to 4 and 5 to 9 evenly to turn the stored angle up or down. The step is a
    /// whole number of degrees from 30 to 89, since the int overload excludes 90. The angle does
    /// not wrap: overshooting either end snaps to a fixed angle near that end.
    /// </summary>
    void ChangeRotation()
    {
        int rand = Random.Range(0, 10);
        if (rand >= 0 && rand <= 4)
        {
            current_rotation += Random.Range(30, 90);
            if (current_rotation >= 360)
            {
                // Example: 320 plus 60 gives 380, which becomes 350 rather than 20.
                current_rotation = 350;
            }
        }
        else if (rand >= 5 && rand <= 9)
        {
            current_rotation -= Random.Range(30, 90);
            if (current_rotation < 0)
            {
                // Example: 20 minus 45 gives -25, which becomes 10.
                current_rotation = 10;
            }
        }
    }

    /// <summary>
    /// Commits the latest rolled angle as the target and starts the turn. Calling it during a turn
    /// retargets from wherever the spawner currently is.
    /// </summary>
    public void ChangeNextRotation()
    {
        next_rotation = current_rotation;
        // Set here and cleared only by the snap in UpdateRotation.
        rotating = true;
        rotatingCurrent = false;
    }

    /// <summary>
    /// Eases the spawner's z angle toward next_rotation, then snaps exactly onto it once close.
    /// </summary>
    void UpdateRotation()
    {
        if (rotating)
        {
            // Only z gets a nonzero target, so x and y are driven toward 0 along with it.
            Vector3 targetRotation = new Vector3(0, 0, next_rotation);

            // Distance covers all three axes, so any leftover x or y tilt also keeps the turn
            // running until the combined gap falls below 0.01 degrees.
            if (Vector3.Distance(cubeSpawner.transform.eulerAngles, targetRotation) > 0.01f)
            {
                // A Lerp with t = Time.deltaTime closes that fraction of the remaining gap each
                // frame, so the turn slows as it nears the target. At 60 fps that is about 1.7
                // percent per frame, so a 60-degree gap shrinks by about 1 degree on the first
                // frame.
                cubeSpawner.transform.eulerAngles = Vector3.Lerp(cubeSpawner.transform.rotation.eulerAngles, targetRotation, Time.deltaTime);
            }
            else
            {
                // Narrowing by a fraction each frame never quite reaches the target, so this snap
                // ends the turn exactly on it.
                cubeSpawner.transform.eulerAngles = targetRotation;
                rotating = false;
            }
            
        }
    }
}
