/*
 * Button handlers that switch between menu panels and load scenes by build index, stopping music
 * or sound where needed.
 */
using Facebook;
using UnityEngine;
using UnityEngine.UI;

public class SceneManager : MonoBehaviour
{
    public GameObject mainMenuPanel;
    public GameObject optionsPanel;
    public GameObject creditsPanel;

    void Awake()
    {
        
    }
    public void EnterGameScene()
    {
        SoundController.instance.StopMusic();
        Application.LoadLevel(2);
    }

    public void ExitGameScene()
    {
        Application.LoadLevel(1);
        // Time.timeScale is global and is not reset by a scene load, so it is set back to 1 here
        // along with the pause flag.
        Time.timeScale = 1;
        GameController.instance.isGamePaused = false;
        GameController.instance.InitializeValues();
        SoundController.instance.StopMusic();
        SoundController.instance.StopSound();
    }

    public void EnterOptionsScene()
    {
        // Each Enter and Exit pair hides one panel and shows the other, so these handlers never
        // show the main menu and a subpanel together.
        mainMenuPanel.SetActive(false);
        optionsPanel.SetActive(true);
    }

    public void ExitOptionsScene()
    {
        optionsPanel.SetActive(false);
        mainMenuPanel.SetActive(true);
    }

    public void EnterCreditsScene()
    {
        mainMenuPanel.SetActive(false);
        creditsPanel.SetActive(true);
    }

    public void ExitCreditsScene()
    {
        creditsPanel.SetActive(false);
        mainMenuPanel.SetActive(true);
    }
}
