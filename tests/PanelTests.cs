/*
 * Checks the flying panels: one spawns at start and one more each time activateSpawn is raised, a
 * panel rises along y, shape hits and other collisions cost lives and raise the flag, and reaching
 * height 13 scores by difficulty. Panels are found through their PlaneBehavior components and
 * mapped to root objects, and collisions are sent straight to OnCollisionEnter, so no physics step
 * runs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PanelTests : Scene
{
    static readonly string[] PanelNames = { "spherePlane1(Clone)", "spherePlane2(Clone)", "spherePlane3(Clone)", "cubePlane1(Clone)", "cubePlane2(Clone)", "cubePlane3(Clone)" };

    static GameObject[] Panels() => Object.FindObjectsOfType<PlaneBehavior>().Select(plane => plane.transform.root.gameObject).ToArray();

    /// <summary>A copy of the named panel at the given height, as SpawnManager places one.</summary>
    static void Spawn(string panel, float height = 0) => Object.Instantiate(Levels.Panel(panel), new Vector3(0, height, 0), Quaternion.identity);

    /// <summary>
    /// The colliding object is a new GameObject whose name and tag are both the given string, so
    /// the handler sees only that tag.
    /// </summary>
    static void Hit(Component target, string tag) => target.gameObject.SendMessage("OnCollisionEnter", new Collision(new GameObject(tag) { tag = tag }));

    [Fact]
    public void APanelSpawnsAtStartAndOneMoreEachTimeTheFlagIsRaised()
    {
        GameManager manager = Levels.Manager(1);
        SpawnManager spawner = Levels.Spawner();
        spawner.transform.position = new Vector3(2, -1, 0);

        // Two frames, a quarter second, are enough for the start spawn, which lands exactly at the
        // spawner's position.
        Engine.RunFrames(2, Frame);
        GameObject first = Assert.Single(Panels());
        Assert.Contains(first.name, PanelNames);
        Assert.Equal(spawner.transform.position, first.transform.position);

        manager.activateSpawn = true;
        Engine.RunFrames(1, Frame);
        Assert.Equal(2, Panels().Length);
        Assert.Contains(Panels()[1].name, PanelNames);
        Assert.False(manager.activateSpawn);
    }

    [Fact]
    public void AShapeRisesAndAHitByTheOtherShapeCostsALifeAndDestroysThePanel()
    {
        GameManager manager = Levels.Manager(1);

        // Each pair hits a panel of one shape with the other shape, and the flag is cleared first
        // so the assert shows that this hit raised it.
        foreach ((string panel, string player) in new[] { ("cubePlane1", "Sphere"), ("spherePlane2", "Cube") })
        {
            manager.activateSpawn = false;
            Spawn(panel);
            checkShape shape = Object.FindObjectsOfType<checkShape>().Single();
            Engine.RunFrames(1, Frame);
            // The panel starts at height 0, so after one frame its y is one frame's climb,
            // PlaneSpeed times 0.125.
            Assert.Equal(Levels.PlaneSpeed * Frame, shape.transform.position.y, 4);

            Hit(shape, player);
            Assert.True(manager.activateSpawn);
            Engine.RunFrames(1, Frame);
            Assert.Empty(Panels());
        }
        Assert.Equal(Levels.Lives - 2, manager.playerLives);
    }

    [Fact]
    public void AShapeHitByItsOwnShapeCostsNothing()
    {
        GameManager manager = Levels.Manager(1);
        Spawn("cubePlane3");
        Spawn("spherePlane1");
        checkShape[] shapes = Object.FindObjectsOfType<checkShape>();

        Hit(shapes[0], "Cube");
        Hit(shapes[1], "Sphere");
        Engine.RunFrames(1, Frame);

        Assert.Equal(2, Panels().Length);
        Assert.Equal(Levels.Lives, manager.playerLives);
        Assert.False(manager.activateSpawn);
    }

    [Fact]
    public void APlaneClimbsToHeight13ScoresAndGoesAndAnyCollisionCostsALife()
    {
        GameManager manager = Levels.Manager(3);
        Spawn("cubePlane2");
        PlaneBehavior plane = Object.FindObjectsOfType<PlaneBehavior>().Single();

        Engine.RunFrames(1, Frame);
        Assert.Equal(Levels.PlaneSpeed * Frame, plane.transform.position.y, 4);
        Assert.Equal(0, plane.transform.position.z, 4);
        // With the first frame this makes 28 frames, or 3.5 seconds, which carry the panel out,
        // and at difficulty 3 the pass scores 250.
        Engine.RunFrames(27, Frame);
        Assert.Empty(Panels());
        Assert.Equal(250, manager.playerScore);
        Assert.True(manager.activateSpawn);

        manager.activateSpawn = false;
        Spawn("spherePlane3");
        // A hit tagged Untagged, which is neither shape, still costs a life and removes the panel
        // without changing the score.
        Hit(Object.FindObjectsOfType<PlaneBehavior>().Single(), "Untagged");
        Engine.RunFrames(1, Frame);
        Assert.Empty(Panels());
        Assert.Equal(Levels.Lives - 1, manager.playerLives);
        Assert.True(manager.activateSpawn);
        Assert.Equal(250, manager.playerScore);
    }

    [Fact]
    public void APassingPlaneAddsItsDifficultysScoreAndNothingAbove15()
    {
        foreach ((int difficulty, int score) in new[] { (2, 100), (5, 250), (8, 500), (10, 750), (13, 1000), (15, 1500), (16, 0) })
        {
            // Each case needs a fresh scene, because the base constructor clears only once per
            // test.
            Engine.Clear();
            GameManager manager = Levels.Manager(difficulty);
            // Spawned already at height 13, the panel scores within one frame, and difficulty 16
            // adds 0.
            Spawn("spherePlane1", 13);
            Engine.RunFrames(1, Frame);
            Assert.Equal(score, manager.playerScore);
        }
    }
}
