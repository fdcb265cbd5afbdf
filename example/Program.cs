// The start: plays the engine's part for one game at the difficulty given (1 to 3). It builds the
// levels, clicks the menu's buttons, runs frames of an eighth of a second, delivers the collisions
// the physics would, gives the score as an inspector would, and prints what a player would see.
using System;
using System.Collections.Generic;
using System.Linq;
using Facebook;
using UnityEngine;
using Object = UnityEngine.Object;

// The run has three phases that must come in this order. First it walks the level 1 menu. Then it
// stores Facebook scores before level 2 is built, so MainCube's Start query on the first frame
// finds them. Last come 336 frames and then the pause and exit. Inside the loop, sets and a
// dictionary remember what was already printed, so each spawn, touch and change is reported once.
// With no argument the difficulty is 2; an argument that is not a number makes int.Parse throw.
int difficulty = args.Length > 0 ? int.Parse(args[0]) : 2;
const float frame = 0.125f;

GameController game = Levels.Controller(difficulty);
SceneManager menu = Levels.Menu();
// Awake set this instance when Levels.Menu added the component, so Menu has to run before this
// line.
SoundController sounds = SoundController.instance;
string Playing(AudioSource source) => source.isPlaying ? "playing" : "stopped";
void ShowMenu(string click)
{
    GameObject[] panels = { menu.mainMenuPanel, menu.optionsPanel, menu.creditsPanel };
    Console.WriteLine($"{click}: shown {string.Join(", ", panels.Where(p => p.activeSelf).Select(p => p.name))}; music {Playing(sounds.music)}");
}

ShowMenu("Level 1");
menu.EnterOptionsScene();
ShowMenu("Options");
menu.ExitOptionsScene();
ShowMenu("Back");
menu.EnterCreditsScene();
ShowMenu("Credits");
menu.ExitCreditsScene();
ShowMenu("Back");
menu.EnterGameScene();
Console.WriteLine($"Play: level {Application.loadedLevel} loaded; music {Playing(sounds.music)}");

// The "me" entry is stored under FB.UserId, so 4000 becomes the player's own high score. Against a
// score of 0 the next to beat is 1500.
foreach ((string user, int stored) in new[] { ("alice", 1500), ("bob", 3000), ("me", 4000), ("carol", 6000) })
{
    FB.API("/" + user + "/scores", HttpMethod.POST, result => { }, new Dictionary<string, string> { ["score"] = stored.ToString() });
}
void ShowBoard() => FB.API("/" + FB.AppId + "/scores", HttpMethod.GET, result => Console.WriteLine("Facebook scores: " + result.Text));
ShowBoard();

GameManager shapes = Levels.Manager(difficulty);
Levels.Spawner();
GameObject player = Levels.Player();
PlatformSpawnManager course = Levels.Course();
Transform ring = GameObject.Find("OutsideCubesSpawner").transform;
Levels.Scores();
sounds.music.Play();
sounds.sound.Play();
Console.WriteLine($"Level 2: difficulty {difficulty}, plane speed {shapes.planeSpeed}, lives {shapes.playerLives}; music and sounds playing");

HashSet<PlaneBehavior> panels = new HashSet<PlaneBehavior>();
HashSet<checkShape> touched = new HashSet<checkShape>();
HashSet<PlatformScript> spawned = new HashSet<PlatformScript>();
Dictionary<PlatformScript, float> platforms = new Dictionary<PlatformScript, float>();
// nextScore starts from the controller's own value, so the first change the query makes gets
// printed.
int score = 0, lives = shapes.playerLives, nextScore = game.nextHighestScore;
bool struck = false, turning = false;
// (int)time truncates, so each given score matches for the eight frames of its second, for example
// 10.000 to 10.875. The != check then applies it only once.
Dictionary<int, int> givenScores = new Dictionary<int, int> { [10] = 1600, [20] = 3200, [30] = 4500, [40] = 6500 };

// 42 / 0.125 gives 336 steps, and time is the end of each step, so the first frame reports 0.125s.
for (int step = 1; step <= 42 / frame; step++)
{
    float time = step * frame;
    // The score is set before RunFrames, so that frame's scripts already see it.
    if (givenScores.TryGetValue((int)time, out int given) && game.playerScore != given)
    {
        game.playerScore = given;
        Console.WriteLine($"{time:F2}s score given: {given}");
    }
    Engine.RunFrames(1, frame);

    // panels.Add is true only for a frame not yet seen, so each spawned panel prints once. Prefabs
    // are out of the scene, so FindObjectsOfType never returns them.
    foreach (PlaneBehavior plane in Object.FindObjectsOfType<PlaneBehavior>().Where(panels.Add))
    {
        Console.WriteLine($"{time:F2}s panel {plane.transform.root.gameObject.name} spawned at {plane.transform.root.position}");
    }
    // A shape that has climbed to the player's height of 5 counts as touched, which plays the part
    // of physics contact. touched.Add limits this to one collision per shape.
    foreach (checkShape shape in Object.FindObjectsOfType<checkShape>().Where(s => s.transform.position.y >= player.transform.position.y && touched.Add(s)))
    {
        Console.WriteLine($"{time:F2}s the {player.tag} meets the {shape.gameObject.tag} of {shape.transform.root.gameObject.name}");
        shape.gameObject.SendMessage("OnCollisionEnter", new Collision(player));
    }
    PlaneBehavior target = Object.FindObjectsOfType<PlaneBehavior>().FirstOrDefault();
    // This runs once, at 9 s or later: the first live frame is struck instead of a shape.
    if (time >= 9 && !struck && target != null)
    {
        struck = true;
        Console.WriteLine($"{time:F2}s the {player.tag} strikes the frame of {target.transform.root.gameObject.name}");
        target.gameObject.SendMessage("OnCollisionEnter", new Collision(player));
    }
    if (shapes.playerScore != score || shapes.playerLives != lives)
    {
        score = shapes.playerScore;
        lives = shapes.playerLives;
        Console.WriteLine($"{time:F2}s panel score {score}, lives {lives}");
    }

    PlatformScript[] live = Object.FindObjectsOfType<PlatformScript>();
    foreach (PlatformScript platform in live.Where(spawned.Add))
    {
        Console.WriteLine($"{time:F2}s platform {platform.gameObject.name} spawned at z {platform.transform.position.z:F1}");
    }
    // Each platform's first frame with a positive basePlatformSpeed is recorded, to measure how
    // long it lives.
    foreach (PlatformScript platform in live.Where(p => p.basePlatformSpeed > 0 && !platforms.ContainsKey(p)))
    {
        platforms[platform] = time;
        Console.WriteLine($"{time:F2}s {platform.gameObject.name} moves at speed {platform.basePlatformSpeed + platform.incrementalPlatformSpeed:F3}; platforms counted {game.platformCounter}, interval now {game.platformSpawnTime:F2}s");
        // The ring is asked to turn from the second moving platform on, and only while it is not
        // already turning.
        if (!course.rotating && platforms.Count > 1)
        {
            course.ChangeNextRotation();
            Console.WriteLine($"{time:F2}s the ring turns from {ring.eulerAngles.z:F1} toward {course.next_rotation}");
        }
    }
    // Except finds platforms that were destroyed or turned inactive. ToList copies them first,
    // because Remove changes the dictionary.
    foreach (PlatformScript gone in platforms.Keys.Except(live).ToList())
    {
        Console.WriteLine($"{time:F2}s platform {gone.gameObject.name} gone after {time - platforms[gone]:F2}s");
        platforms.Remove(gone);
    }
    // turning holds the previous frame's value, so the stop prints once. While the ring turns,
    // step % 8 prints its angle once a second.
    if (turning && !course.rotating)
    {
        Console.WriteLine($"{time:F2}s the ring stops at {ring.eulerAngles.z:F1}");
    }
    else if (course.rotating && step % 8 == 0)
    {
        Console.WriteLine($"{time:F2}s the ring is at {ring.eulerAngles.z:F1}");
    }
    turning = course.rotating;

    if (game.nextHighestScore != nextScore)
    {
        nextScore = game.nextHighestScore;
        Console.WriteLine($"{time:F2}s next score to beat: {nextScore} (high score {game.playerHighestScore})");
    }
}
ShowBoard();

// The game is paused here as a pause button would do, so the last line shows what ExitGameScene
// does to the time scale, the pause flag and the sounds.
Time.timeScale = 0;
game.isGamePaused = true;
Console.WriteLine($"Paused: time scale {Time.timeScale}, paused {game.isGamePaused}");
menu.ExitGameScene();
Console.WriteLine($"Leave: level {Application.loadedLevel} loaded; time scale {Time.timeScale}, paused {game.isGamePaused}, score {game.playerScore}, platforms {game.platformCounter}, interval {game.platformSpawnTime}s, difficulty {game.gameDifficulty}, high score {game.playerHighestScore}; music {Playing(sounds.music)}, sounds {Playing(sounds.sound)}");
