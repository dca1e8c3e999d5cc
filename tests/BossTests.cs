/*
 * Drives the Boss scene frame by frame and checks the boss against where the knight stands: which
 * boss components are enabled, the fireball volleys and the damage they do, the up-and-down
 * patrol, enemy spawns and the boss's death after four hits. Near places the knight relative to
 * the boss's current position, so every test calls it after Play.Load has built the scene. Counts
 * are read from the log lines that Play collects.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests
{
    // Puts the knight this far left of the boss, level with it.
    static void Near(float distance)
    {
        var boss = Play.Find("Boss").transform.position;
        Play.Put("Knight", boss.x - distance, boss.y);
    }

    [Fact]
    public void J16_TheControllerSwitchesTheBossPartsByDistance()
    {
        Play.Load("Boss");
        // One frame lets the boss react before anything is asserted; at the knight's loaded
        // position all three parts must be off.
        Play.Frames(1);
        var boss = Play.Find("Boss");
        Assert.False(boss.GetComponent<BossAttack2>().enabled || boss.GetComponent<BossFirePoint>().enabled || boss.GetComponent<BossScript>().enabled);
        Near(6);
        Play.Frames(1);
        Assert.True(boss.GetComponent<BossAttack2>().enabled && boss.GetComponent<BossFirePoint>().enabled);
        Assert.False(boss.GetComponent<BossScript>().enabled);
        Near(2);
        Play.Frames(1);
        Assert.True(boss.GetComponent<BossScript>().enabled);
        Assert.False(boss.GetComponent<BossFirePoint>().enabled);
        // At 13 the knight is past every band, so the close and ranged parts must both switch off
        // again.
        Near(13);
        Play.Frames(1);
        Assert.False(boss.GetComponent<BossScript>().enabled || boss.GetComponent<BossFirePoint>().enabled);
    }

    [Fact]
    public void J17_VolleysOfThreeFireballsCostTheKnight40Each()
    {
        Play.Load("Boss", "Healer");
        Near(5);
        Play.Frames(70);
        // Only fireballs logged as destroyed count as hits, and the healer is inactive so no
        // healing changes health between them; with three fireballs made, 2 hits must leave 400 -
        // 80 = 320.
        int hits = Play.Count("BossFireball(Clone) destroyed");
        Assert.Equal(3, Play.Count("BossFireball(Clone) made"));
        Assert.True(hits > 0);
        Assert.Equal(400 - 40 * hits, Play.Get<hareket>("Knight").currentHealth);
    }

    [Fact]
    public void TheBossTurnsAtEachBox()
    {
        Play.Load("Boss");
        Near(6);
        var ys = new List<float>();
        // The boss's y is sampled for 150 frames, and its lowest and highest values must reach
        // near -1.5 and 1.5, where it turns.
        for (int i = 0; i < 150; i++)
        {
            Play.Frames(1);
            ys.Add(Play.Find("Boss").transform.position.y);
        }
        Assert.InRange(ys.Min(), -1.6f, -1.4f);
        Assert.InRange(ys.Max(), 1.4f, 1.6f);
    }

    [Fact]
    public void NoVolleyWhileTheKnightIsWithin4()
    {
        Play.Load("Boss");
        Near(6);
        Play.Frames(40);
        // After the knight moves to x 9 it gets 40 frames to settle, and the fireball count at
        // that point becomes the baseline; no fireball may be made in the next 100 frames.
        Play.Put("Knight", 9, 0);
        Play.Frames(40);
        int made = Play.Count("BossFireball(Clone) made");
        Play.Frames(100);
        Assert.Equal(made, Play.Count("BossFireball(Clone) made"));
    }

    [Fact]
    public void J18_EnemiesSpawnEveryOneOrTwoSecondsBetweenTheBoxes()
    {
        Play.Load("Boss");
        Near(6);
        var seen = new HashSet<GameObject>();
        var frames = new List<int>();
        for (int i = 0; i < 300; i++)
        {
            Play.Frames(1);
            // seen.Add is true only the first time an object appears, so each spawned enemy is
            // recorded once, at the frame index where it showed up.
            foreach (var enemy in Engine.Live.Where(g => g.name == "Enemy(Clone)" && seen.Add(g)))
            {
                frames.Add(i);
                Assert.InRange(enemy.transform.position.x, -2, 12.5f);
                Assert.InRange(enemy.transform.position.y, -3, 3);
            }
        }
        Assert.True(frames.Count >= 2);
        // Consecutive spawn frames are paired and every gap must be 50 or 100, for example spawns
        // at frames 10, 60 and 160 give gaps of 50 and 100.
        Assert.All(frames.Zip(frames.Skip(1), (a, b) => b - a), gap => Assert.Contains(gap, new[] { 50, 100 }));
        Assert.True(Play.Get<Enemy>("Enemy(Clone)").enemytip == 1 && Play.Find("Enemy(Clone)/sprite1").activeSelf);
    }

    [Fact]
    public void J19_TheKnightsHitsKillTheBoss()
    {
        Play.Load("Boss");
        Near(2);
        Play.Frames(1);
        var boss = Play.Find("Boss");
        for (int i = 0; i < 4; i++)
        {
            // Each hit is one frame with mouse0 held, then 25 idle frames; health must read 75,
            // 50, 25, 0, which means 25 per hit from a start of 100.
            Play.Frames(1, "mouse0");
            Play.Frames(25);
            Assert.Equal(75 - 25 * i, boss.GetComponent<BossScript>().currentHealth);
        }
        Assert.False(Play.Find("Boss/canbar").activeSelf);
        Assert.False(boss.GetComponent<Collider2D>().enabled);
        // The dead boss must still exist 45 frames later and be gone 10 frames after that, read
        // through the object's conversion to bool.
        Play.Frames(45);
        Assert.True(boss);
        Play.Frames(10);
        Assert.False(boss);
    }
}
