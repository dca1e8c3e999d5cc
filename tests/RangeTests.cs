/*
 * Checks the Range scene: an enemy archer that fires at where the player stands when in range and
 * holds fire when out of range, and the player's movement on both axes and turning.
 */
using UnityEngine;
using Xunit;

public class RangeTests
{
    [Fact]
    public void J20_TheEnemyArcherShootsWhereThePlayerStood()
    {
        Play.Load("Range");
        var player = Play.Find("Player");
        // The first arrow is made within 251 frames, and walking up 30 frames dodges it until it
        // is destroyed; over the next 250 frames a second arrow must destroy the player.
        Play.Frames(251);
        Assert.Equal(1, Play.Count("EnemyArcherArrow(Clone) made"));
        Play.Frames(30, "w");
        Assert.Equal(1, Play.Count("EnemyArcherArrow(Clone) destroyed"));
        Assert.True(player);
        Play.Frames(250);
        Assert.False(player);
        Assert.Equal(2, Play.Count("EnemyArcherArrow(Clone) destroyed"));
    }

    [Fact]
    public void TheEnemyArcherHoldsFireBeyond9()
    {
        Play.Load("Range");
        Play.Put("Player", -4, 0);
        Play.Frames(300);
        // With the player at x -4, exactly one log line containing " False" is expected and no
        // arrow may be made.
        Assert.Equal(1, Play.Count(" False"));
        Assert.Equal(0, Play.Count("EnemyArcherArrow(Clone) made"));
    }

    [Fact]
    public void J21_KeysMoveThePlayerOnEachAxisAndTurnIt()
    {
        Play.Load("Range");
        var player = Play.Find("Player");
        // Both axes move 0.08 per frame, reaching 0.8 after 10 frames, and one frame of a must
        // flip the sprite.
        Play.Frames(10, "d", "w");
        Assert.Equal(0.8, player.transform.position.x, 3);
        Assert.Equal(0.8, player.transform.position.y, 3);
        Assert.True(player.GetComponent<Animator>().GetBool("sag") && player.GetComponent<Animator>().GetBool("arka"));
        Play.Frames(1, "a");
        Assert.True(player.GetComponent<SpriteRenderer>().flipX);
        Play.Frames(1);
        Assert.False(player.GetComponent<Animator>().GetBool("sag"));
    }
}
