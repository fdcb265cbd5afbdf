using UnityEngine;

/// <summary>
/// Holds the platform game's values and the player's scores through the static instance.
/// </summary>
public class GameController : MonoBehaviour {

    public static GameController instance;

    public int gameDifficulty = 1;
    public int platformCounter;
    public float platformSpawnTime;
    public bool isGamePaused;
    public int playerScore;
    public int playerHighestScore;
    public int nextHighestScore;

    void Awake ()
    {
        instance = this;
        InitializeValues();
    }

    /// <summary>
    /// Resets one game's values; the difficulty and the high scores stay. The first platform waits
    /// five seconds, the time the slowest platform takes to cover 50 units.
    /// </summary>
    public void InitializeValues ()
    {
        playerScore = 0;
        platformCounter = 0;
        platformSpawnTime = 5;
        isGamePaused = false;
    }
}
