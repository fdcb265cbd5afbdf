using UnityEngine;

/// <summary>
/// Holds the shape game's values; the scene gives them. Panels and planes read and change them
/// through the static gameManager.
/// </summary>
public class GameManager : MonoBehaviour {

    public static GameManager gameManager;

    public float planeSpeed;
    public int gameDifficulty;
    public int playerScore;
    public int playerLives;
    public bool activateSpawn;

    void Awake ()
    {
        gameManager = this;
    }
}
