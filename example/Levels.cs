using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays the engine editor's part: builds what levels 1 and 2 hold, with the values an inspector
/// would give. The start and the tests build their scenes here.
/// </summary>
public static class Levels
{
    public const float PlaneSpeed = 4;
    public const int Lives = 10;

    public static GameController Controller(int difficulty)
    {
        GameController controller = new GameObject("GameController").AddComponent<GameController>();
        controller.gameDifficulty = difficulty;
        return controller;
    }

    /// <summary>Level 1: the menu's panels, and the SoundController with its music playing.</summary>
    public static SceneManager Menu()
    {
        SoundController sounds = new GameObject("SoundController").AddComponent<SoundController>();
        sounds.music = sounds.gameObject.AddComponent<AudioSource>();
        sounds.sound = sounds.gameObject.AddComponent<AudioSource>();
        sounds.music.Play();
        SceneManager menu = new GameObject("SceneManager").AddComponent<SceneManager>();
        menu.mainMenuPanel = new GameObject("MainMenuPanel");
        menu.optionsPanel = new GameObject("OptionsPanel");
        menu.creditsPanel = new GameObject("CreditsPanel");
        menu.optionsPanel.SetActive(false);
        menu.creditsPanel.SetActive(false);
        return menu;
    }

    public static GameManager Manager(int difficulty)
    {
        GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
        manager.gameDifficulty = difficulty;
        manager.planeSpeed = PlaneSpeed;
        manager.playerLives = Lives;
        return manager;
    }

    /// <summary>Level 2's SpawnManager at the origin, each of its fields holding the panel of that name.</summary>
    public static SpawnManager Spawner()
    {
        SpawnManager spawner = new GameObject("SpawnManager").AddComponent<SpawnManager>();
        foreach (FieldInfo field in typeof(SpawnManager).GetFields().Where(f => f.FieldType == typeof(GameObject)))
        {
            field.SetValue(spawner, Panel(field.Name));
        }
        return spawner;
    }

    /// <summary>
    /// A panel prefab: an empty root with a frame turned -90 on x, so that it climbs, and a shape
    /// tagged spherePlane or cubePlane after the panel's name.
    /// </summary>
    public static GameObject Panel(string name)
    {
        GameObject panel = new GameObject(name);
        GameObject frame = new GameObject("Frame");
        frame.transform.parent = panel.transform;
        frame.transform.rotation = Quaternion.Euler(-90, 0, 0);
        frame.AddComponent<PlaneBehavior>();
        GameObject shape = new GameObject("Shape") { tag = name.TrimEnd('1', '2', '3') };
        shape.transform.parent = panel.transform;
        shape.AddComponent<checkShape>();
        Engine.Prefab(panel);
        return panel;
    }

    /// <summary>The player, a cube for now, at height 5 above the SpawnManager.</summary>
    public static GameObject Player()
    {
        GameObject player = new GameObject("Player") { tag = "Cube" };
        player.transform.position = new Vector3(0, 5, 0);
        PlayerController controller = player.AddComponent<PlayerController>();
        controller.cube = player;
        controller.sphere = new GameObject("Sphere") { tag = "Sphere" };
        controller.sphere.transform.parent = player.transform;
        controller.sphere.SetActive(false);
        return player;
    }

    /// <summary>The ring of cubes and the PlatformSpawnManager, each of its platforms a prefab of that name.</summary>
    public static PlatformSpawnManager Course()
    {
        new GameObject("OutsideCubesSpawner");
        PlatformSpawnManager course = new GameObject("PlatformSpawnManager").AddComponent<PlatformSpawnManager>();
        foreach (FieldInfo field in typeof(PlatformSpawnManager).GetFields().Where(f => f.Name.EndsWith("Platform")))
        {
            GameObject platform = new GameObject(field.Name);
            Engine.Prefab(platform);
            platform.AddComponent<PlatformScript>();
            field.SetValue(course, platform);
        }
        return course;
    }

    /// <summary>MainCube, which finds the next score to beat, and the keeper that sets the score.</summary>
    public static void Scores()
    {
        new GameObject("MainCube").AddComponent<GetNextPlayerInfo>();
        new GameObject("ScoreKeeper").AddComponent<SetPlayerScore>();
    }
}
