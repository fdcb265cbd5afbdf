using UnityEngine;
using Facebook;
using System.Text.Json;

/// <summary>
/// Sits on MainCube. Reads the app's scores from Facebook: the player's own is the high score, and
/// the lowest one above the current score is the next to beat.
/// </summary>
public class GetNextPlayerInfo : MonoBehaviour {

    void Start ()
    {
        QueryScores();
    }

    public void QueryScores()
    {
        FB.API("/" + FB.AppId + "/scores", HttpMethod.GET, delegate (FBResult result) {
            int nextScore = int.MaxValue;
            foreach (JsonElement entry in JsonDocument.Parse(result.Text).RootElement.GetProperty("data").EnumerateArray())
            {
                int score = entry.GetProperty("score").GetInt32();
                if (entry.GetProperty("user").GetProperty("id").GetString() == FB.UserId)
                {
                    GameController.instance.playerHighestScore = score;
                }
                if (score > GameController.instance.playerScore && score < nextScore)
                {
                    nextScore = score;
                }
            }

            // No stored score above the current one: the player's own high score is the mark.
            GameController.instance.nextHighestScore = nextScore == int.MaxValue ? GameController.instance.playerHighestScore : nextScore;
        });
    }
}
