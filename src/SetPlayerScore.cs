/*
 * Every 10 seconds, starting 1 second after Start, checks the current score. A score above the
 * stored best is posted to the Facebook Graph API /me/scores endpoint. Otherwise, passing
 * nextHighestScore makes GetNextPlayerInfo on MainCube query the scores again.
 */
using UnityEngine;
using UnityEngine.UI;
using Facebook;
using System.Collections.Generic;

public class SetPlayerScore : MonoBehaviour {

    void Start () {
        // InvokeRepeating calls SetScore by its name string, so renaming the method silently stops
        // the checks.
        InvokeRepeating("SetScore", 1, 10);
    }

    public void SetScore()
    {
        if(GameController.instance.playerHighestScore < GameController.instance.playerScore)
        {
            Dictionary<string, string> score = new Dictionary<string, string>();
            score["score"] = GameController.instance.playerScore.ToString();
            FB.API("/me/scores", HttpMethod.POST, delegate (FBResult result) {
                Debug.Log("Score submit result: " + result.Text);
            }, score);
            Debug.Log("Set New HighScore: " + GameController.instance.playerScore);
        }
        else if(GameController.instance.playerScore > GameController.instance.nextHighestScore)
        {

            GameObject.Find("MainCube").GetComponent<GetNextPlayerInfo>().QueryScores();
            Debug.Log("Find Next Highest Score");

        }
    }
}
