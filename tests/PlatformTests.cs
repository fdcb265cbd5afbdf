/*
 * Checks platform spawning against a GameController: the prefabs each difficulty from 1 to 3 may
 * spawn, no spawns outside that range, the spawn at z 50 every 50 over speed seconds, speed rising
 * with the platform counter, a platform's removal after about six seconds, and the ring turning to
 * a chosen angle. Speed is read as a platform's base plus incremental speed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlatformTests : Scene
{
    /// <summary>
    /// Indexed by difficulty; slot 0 is never read, because Allowed is called only with 1 to 3.
    /// </summary>
    static readonly string[][] Colours = { null, new[] { "Blue", "Green", "Red" }, new[] { "Blue", "Green", "Red", "Purple" }, new[] { "Blue", "Green", "Red", "Purple", "Yellow" } };

    /// <summary>
    /// Every lane crossed with the difficulty's colours plus Double, so difficulty 1 gives 3 lanes
    /// by 4 names, 12 allowed names.
    /// </summary>
    static string[] Allowed(int difficulty) =>
        (from lane in new[] { "Left", "Middle", "Right" }
         from colour in Colours[difficulty].Append("Double")
         select lane + colour + "Platform(Clone)").ToArray();

    static PlatformScript[] Platforms() => Object.FindObjectsOfType<PlatformScript>();

    static float Speed(PlatformScript platform) => platform.basePlatformSpeed + platform.incrementalPlatformSpeed;

    [Fact]
    public void APlatformOfTheDifficultysSetSpawnsAtZ50AndAfterTheIntervalANewAngleAndTheNext()
    {
        for (int difficulty = 1; difficulty <= 3; difficulty++)
        {
            Engine.Clear();
            GameController game = Levels.Controller(difficulty);
            PlatformSpawnManager course = Levels.Course();

            Engine.RunFrames(1, Frame);
            PlatformScript first = Assert.Single(Platforms());
            Assert.Contains(first.gameObject.name, Allowed(difficulty));
            Assert.Equal(50, first.transform.position.z);
            Assert.Equal(50 / Speed(first), game.platformSpawnTime);

            // With the first frame, this runs ceil(interval / 0.125) minus one frames, one short
            // of the next spawn, which the following frame must make along with a nonzero angle.
            Engine.RunFrames((int)System.Math.Ceiling(game.platformSpawnTime / Frame) - 1, Frame);
            Assert.Single(Platforms());
            Assert.Equal(0, course.current_rotation);
            Engine.RunFrames(1, Frame);
            Assert.Equal(2, Platforms().Length);
            Assert.Contains(Platforms()[1].gameObject.name, Allowed(difficulty));
            Assert.NotEqual(0, course.current_rotation);
        }
    }

    [Fact]
    public void ADifficultyOutside1To3SpawnsNoPlatform()
    {
        foreach (int difficulty in new[] { 0, 4 })
        {
            Engine.Clear();
            Levels.Controller(difficulty);
            Levels.Course();
            Engine.RunFrames(50, Frame);
            Assert.Empty(Platforms());
        }
    }

    [Fact]
    public void APlatformMovesTowardMinusZFasterForEachCountedAndGoesAfterSixSeconds()
    {
        GameController game = Levels.Controller(1);
        game.platformCounter = 10;
        Levels.Course();

        Engine.RunFrames(2, Frame);
        PlatformScript first = Platforms().Single();
        // With the counter at 10 the first platform runs at 12 and moves 12 × 0.125 = 1.5 in a
        // frame, so the interval is 50 / 12 ≈ 4.17 s, and the spawn raises the counter to 11.
        Assert.Equal(12, Speed(first), 4);
        Assert.Equal(50 - 12 * Frame, first.transform.position.z, 4);
        Assert.Equal(50 / 12f, game.platformSpawnTime, 4);
        Assert.Equal(11, game.platformCounter);

        Engine.RunFrames(40, Frame);
        // The next platform, spawned with the counter at 11, runs at 12.2, so each counted
        // platform adds 0.2.
        Assert.Equal(12.2f, Speed(Platforms()[1]), 4);
        Assert.Equal(12, game.platformCounter);
        // After 48 frames, or 6 seconds, the first platform is still there, and frame 49 removes
        // it.
        Engine.RunFrames(6, Frame);
        Assert.Contains(first, Platforms());
        Engine.RunFrames(1, Frame);
        Assert.DoesNotContain(first, Platforms());
    }

    [Fact]
    public void Difficulties2And3HaveTheirBaseSpeedAndBonusPerPlatform()
    {
        foreach ((int difficulty, int counter, float interval) in new[] { (2, 20, 50 / 20.7f), (3, 4, 50 / 21.3f) })
        {
            Engine.Clear();
            GameController game = Levels.Controller(difficulty);
            game.platformCounter = counter;
            Levels.Course();
            Engine.RunFrames(2, Frame);
            Assert.Equal(interval, game.platformSpawnTime, 3);
        }
    }

    [Fact]
    public void TheRingTurnsToTheChosenAngleAndStopsThere()
    {
        Levels.Controller(1);
        PlatformSpawnManager course = Levels.Course();
        Transform ring = GameObject.Find("OutsideCubesSpawner").transform;
        // Runs one frame past the interval as read before any frame, so the second spawn has
        // picked an angle.
        Engine.RunFrames((int)(GameController.instance.platformSpawnTime / Frame) + 1, Frame);
        float chosen = course.current_rotation;
        Assert.InRange(chosen, 10, 89);

        course.ChangeNextRotation();
        Engine.RunFrames(1, Frame);
        // One frame after ChangeNextRotation the ring is partway to the angle, and 120 more
        // frames, or 15 seconds, let it settle and clear rotating.
        Assert.InRange(ring.eulerAngles.z, 1, chosen - 1);
        Engine.RunFrames(120, Frame);
        Assert.False(course.rotating);
        Assert.Equal(chosen, ring.eulerAngles.z, 3);
    }
}
