/*
 * Checks score posting and the next score to beat, using a store seeded through Post and read back
 * through Stored. A score is posted only when it is above the stored high score, first at one
 * second and then every ten seconds. In these cases nextHighestScore is the lowest stored score
 * above the player's current score, or the player's own high score when no other is above.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Facebook;
using UnityEngine;
using Xunit;

public class ScoreTests : Scene
{
    static void Post(string user, int score) =>
        FB.API("/" + user + "/scores", HttpMethod.POST, result => { }, new Dictionary<string, string> { ["score"] = score.ToString() });

    static int Stored(string user)
    {
        int stored = 0;
        // Parses the GET result's data array and takes the one entry whose user id matches; Single
        // throws if there is none or more than one.
        FB.API("/" + FB.AppId + "/scores", HttpMethod.GET, result => stored = JsonDocument.Parse(result.Text).RootElement.GetProperty("data").EnumerateArray()
            .Single(entry => entry.GetProperty("user").GetProperty("id").GetString() == user).GetProperty("score").GetInt32());
        return stored;
    }

    [Fact]
    public void AScoreAboveTheHighScoreIsPostedOneSecondInAndEveryTenSeconds()
    {
        Post("me", 4000);
        GameController game = Levels.Controller(1);
        Levels.Scores();
        game.playerScore = 4500;

        // Eight frames make one second and the old 4000 still stands, then the ninth frame posts
        // 4500.
        Engine.RunFrames(8, Frame);
        Assert.Equal(4000, Stored(FB.UserId));
        Engine.RunFrames(1, Frame);
        Assert.Equal(4500, Stored(FB.UserId));

        game.playerScore = 4700;
        // After 88 frames in all, or 11 seconds, the score is still 4500, and frame 89 posts 4700.
        Engine.RunFrames(79, Frame);
        Assert.Equal(4500, Stored(FB.UserId));
        Engine.RunFrames(1, Frame);
        Assert.Equal(4700, Stored(FB.UserId));
    }

    [Fact]
    public void PassingTheNextScoreAsksFacebookForTheOneAfter()
    {
        Post("alice", 1500);
        Post("bob", 3000);
        Post("me", 4000);
        GameController game = Levels.Controller(1);
        Levels.Scores();

        Engine.RunFrames(1, Frame);
        Assert.Equal((4000, 1500), (game.playerHighestScore, game.nextHighestScore));
        game.playerScore = 1600;
        // 1600 passes alice's 1500, so bob's 3000 becomes the next score, but it is below 4000, so
        // nothing is posted.
        Engine.RunFrames(8, Frame);
        Assert.Equal(3000, game.nextHighestScore);
        Assert.Equal(4000, Stored(FB.UserId));
    }

    [Fact]
    public void WithNoStoredScoreAboveTheHighScoreIsTheNextToBeat()
    {
        Post("alice", 1500);
        Post("me", 4000);
        GameController game = Levels.Controller(1);
        Levels.Scores();
        game.playerScore = 5000;

        Engine.RunFrames(1, Frame);

        Assert.Equal(4000, game.nextHighestScore);
    }

    [Fact]
    public void AScoreBelowTheHighScoreIsNotPosted()
    {
        Post("me", 4000);
        GameController game = Levels.Controller(1);
        Levels.Scores();
        game.playerScore = 3000;

        Engine.RunFrames(9, Frame);

        Assert.Equal(4000, Stored(FB.UserId));
        Assert.Equal(4000, game.playerHighestScore);
    }
}
