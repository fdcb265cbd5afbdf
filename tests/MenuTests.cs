/*
 * Drives the menu through its panel, play and leave actions after a controller is set up, and
 * checks which panels are active, the loaded level, the music and sound sources, and which game
 * values a leave resets or keeps. Each test builds its own controller and menu on the scene the
 * base class has just emptied.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
    /// <summary>
    /// Flags come in the order main, options, credits, so each expected array marks exactly one
    /// visible panel.
    /// </summary>
    static bool[] Shown(SceneManager menu) => new[] { menu.mainMenuPanel.activeSelf, menu.optionsPanel.activeSelf, menu.creditsPanel.activeSelf };

    [Fact]
    public void OptionsAndCreditsOpenOverTheMainPanelAndCloseBackToIt()
    {
        Levels.Controller(1);
        SceneManager menu = Levels.Menu();

        menu.EnterOptionsScene();
        Assert.Equal(new[] { false, true, false }, Shown(menu));
        menu.ExitOptionsScene();
        Assert.Equal(new[] { true, false, false }, Shown(menu));
        menu.EnterCreditsScene();
        Assert.Equal(new[] { false, false, true }, Shown(menu));
        menu.ExitCreditsScene();
        Assert.Equal(new[] { true, false, false }, Shown(menu));
    }

    [Fact]
    public void PlayStopsTheMenuMusicAndLoadsLevel2()
    {
        Levels.Controller(1);
        SceneManager menu = Levels.Menu();

        menu.EnterGameScene();

        Assert.Equal(2, Application.loadedLevel);
        Assert.False(SoundController.instance.music.isPlaying);
    }

    [Fact]
    public void LeavingAGameLoadsLevel1ResetsItsValuesAndStopsTheSound()
    {
        // Difficulty 3 is used so the gameDifficulty assert shows that a leave keeps it, while
        // score, counter and spawn time go back to 0, 0 and 5.
        GameController game = Levels.Controller(3);
        SceneManager menu = Levels.Menu();
        SoundController.instance.sound.Play();
        Time.timeScale = 0;
        game.isGamePaused = true;
        (game.playerScore, game.platformCounter, game.platformSpawnTime) = (900, 7, 2);
        (game.playerHighestScore, game.nextHighestScore) = (4000, 5000);

        menu.ExitGameScene();

        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
        Assert.False(game.isGamePaused);
        Assert.Equal((0, 0, 5f), (game.playerScore, game.platformCounter, game.platformSpawnTime));
        Assert.Equal((3, 4000, 5000), (game.gameDifficulty, game.playerHighestScore, game.nextHighestScore));
        Assert.False(SoundController.instance.music.isPlaying);
        Assert.False(SoundController.instance.sound.isPlaying);
    }
}
