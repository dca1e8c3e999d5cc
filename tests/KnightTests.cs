/*
 * Checks the knight's own controls and combat in the Game scene, and the enemies that fight him.
 * The tests cover movement and facing from held keys, the click attack and the dash with their
 * cooldowns, opening the door, damage to the health bar, the two enemy types and their arrows, and
 * sorting by height. Companions is passed to Play.Load wherever helpers could change health or
 * kill enemies, so only the knight's and the enemies' effects are left to assert.
 */
using UnityEngine;
using Xunit;

public class KnightTests
{
    /// <summary>
    /// Passed to Play.Load so that no archer, wizard or healer attacks enemies or heals the knight
    /// during a damage test.
    /// </summary>
    static readonly string[] Companions = { "Archer", "Wizard", "Healer" };

    [Fact]
    public void J3_KeysMoveAndTurnTheKnightAndShiftRuns()
    {
        Play.Load("Game");
        var knight = Play.Find("Knight");
        // 10 frames of d reach x 0.6, or 0.06 per frame; 10 frames of a with leftshift then end at
        // -0.3, a move of 0.9, or 0.09 per frame while running.
        Play.Frames(10, "d");
        Assert.Equal(0.6, knight.transform.position.x, 3);
        Assert.True(knight.GetComponent<Animator>().GetBool("sag"));
        Play.Frames(10, "a", "leftshift", "w");
        Assert.Equal(-0.3, knight.transform.position.x, 3);
        Assert.Equal(-1, knight.transform.localScale.x);
        Assert.True(knight.GetComponent<Animator>().GetBool("arka"));
        // One frame with no keys must clear both flags, so they stay set only while a key is held.
        Play.Frames(1);
        Assert.False(knight.GetComponent<Animator>().GetBool("sag"));
        Assert.False(knight.GetComponent<Animator>().GetBool("arka"));
    }

    [Fact]
    public void J4_AClickHitsAnEnemyInReachWithKnockback()
    {
        Play.Load("Game", Companions);
        // The enemy at x 1.5 is within reach of the knight at the origin; one hit drops its bar to
        // 0.75, and one frame later its x has grown as it is pushed away.
        Play.Put("Enemy1", 1.5f, 0);
        Play.Frames(1);
        Play.Frames(1, "mouse0");
        Assert.Contains("hit", Play.Get<Animator>("Knight").triggers);
        Assert.Equal(0.75, Play.Find("Enemy1/canbar").transform.localScale.x, 3);
        Play.Frames(1);
        Assert.True(Play.Find("Enemy1").transform.position.x > 1.5);
    }

    [Fact]
    public void J5_SpaceDashesAlongTheKeysHeld()
    {
        Play.Load("Game");
        Play.Frames(1);
        Play.Frames(1, "w", "space");
        Play.Frames(10);
        Assert.True(Play.Find("Knight").transform.position.y > 0.5);
    }

    [Fact]
    public void AttackAndDashWaitOutTheirCooldowns()
    {
        Play.Load("Game");
        var body = Play.Get<Rigidbody2D>("Knight");
        // Presses on frames 0 and 2 must give only one hit trigger and a vertical speed under 10,
        // so the second press is ignored; after 50 more frames a third press works again.
        Play.Frames(1, "mouse0", "space", "w");
        Play.Frames(1);
        Play.Frames(1, "mouse0", "space", "w");
        Assert.Single(Play.Get<Animator>("Knight").triggers);
        Assert.True(body.velocity.y < 10);
        Play.Frames(50);
        Play.Frames(1, "mouse0", "space", "w");
        Assert.Equal(2, Play.Get<Animator>("Knight").triggers.Count);
        Assert.True(body.velocity.y > 9);
    }

    [Fact]
    public void J6_TouchingTheDoorOpensIt()
    {
        Play.Load("Game");
        // Walking up for 40 frames brings the knight to the door, which opens and has its collider
        // disabled.
        Play.Frames(40, "w");
        Assert.Contains("ac", Play.Get<Animator>("Door").triggers);
        Assert.False(Play.Get<Collider2D>("Door").enabled);
    }

    [Fact]
    public void J7_DamageShrinksTheBarAndKillsAtZero()
    {
        Play.Load("Game");
        Play.Frames(1);
        var knight = Play.Get<hareket>("Knight");
        // 30 damage leaves the bar at 0.7; 70 more brings health to zero and disables the
        // collider, the script and the bar.
        knight.damageye(30);
        Assert.Equal(0.7, Play.Find("Knight/canbar").transform.localScale.x, 3);
        knight.damageye(70);
        Assert.False(Play.Get<Collider2D>("Knight").enabled);
        Assert.False(knight.enabled);
        Assert.False(Play.Find("Knight/canbar").activeSelf);
    }

    [Fact]
    public void J8_EnemiesTakeTheirTypeWalkStrikeShootAndDie()
    {
        Play.Load("Game", Companions);
        // Enemy1 shows sprite1 and walks; Enemy2 shows sprite2 and shoots. After 110 frames the
        // walker stands at x 1, has struck once for 10, and no arrow exists yet; 30 frames later
        // the shooter has made its one arrow.
        Play.Put("Enemy1", 3, 0);
        Play.Put("Enemy2", 4, 3);
        Play.Frames(1);
        Assert.False(Play.Find("Enemy1/sprite2").activeSelf);
        Assert.False(Play.Find("Enemy2/sprite1").activeSelf);
        Assert.True(Play.Get<Animator>("Enemy1/sprite1").GetBool("yuru"));
        Play.Frames(109);
        Assert.Equal(1, Play.Find("Enemy1").transform.position.x, 1);
        Assert.Contains("hit", Play.Get<Animator>("Enemy1/sprite1").triggers);
        Assert.Equal(90, Play.Get<hareket>("Knight").currentHealth);
        Assert.Equal(0, Play.Count("EnemyArrow(Clone) made"));
        Play.Frames(30);
        Assert.Contains("hit", Play.Get<Animator>("Enemy2/sprite2").triggers);
        Assert.Equal(1, Play.Count("EnemyArrow(Clone) made"));
        var enemy = Play.Find("Enemy2");
        // A blow of 30 halves the bar and a second empties it, so this enemy's health starts at
        // 60.
        enemy.GetComponent<Enemy>().TakeDamage(30, enemy.transform.position);
        Assert.Equal(0.5, Play.Find("Enemy2/canbar").transform.localScale.x, 3);
        enemy.GetComponent<Enemy>().TakeDamage(30, enemy.transform.position);
        Assert.False(Play.Find("Enemy2/canbar").activeSelf);
        Assert.False(enemy.GetComponent<Collider2D>().enabled);
        // The dead enemy must still exist 70 frames later and be gone after 10 more.
        Play.Frames(70);
        Assert.True(enemy);
        Play.Frames(10);
        Assert.False(enemy);
    }

    [Fact]
    public void AType1StrikeMissesAKnightWhoSteppedAway()
    {
        Play.Load("Game", Companions);
        Play.Put("Enemy1", 0.9f, 0);
        Play.Frames(1);
        // Stepping left for 10 frames takes the knight out of reach of Enemy1 at 0.9, so over the
        // next 45 frames there must be no damage and no hit trigger.
        Play.Frames(10, "a");
        Play.Frames(45);
        Assert.Equal(100, Play.Get<hareket>("Knight").currentHealth);
        Assert.Empty(Play.Get<Animator>("Enemy1/sprite1").triggers);
    }

    [Fact]
    public void ADeadEnemyNeitherStrikesNorShoots()
    {
        Play.Load("Game", Companions);
        Play.Put("Enemy1", 0.9f, 0);
        Play.Put("Enemy2", 4, 0);
        Play.Frames(1);
        foreach (var name in new[] { "Enemy1", "Enemy2" })
        {
            // Each enemy is killed with 100 damage and then given 80 frames in which it could have
            // struck or shot.
            Play.Get<Enemy>(name).TakeDamage(100, Play.Find(name).transform.position);
            Play.Frames(80);
        }
        Assert.Equal(100, Play.Get<hareket>("Knight").currentHealth);
        Assert.Equal(0, Play.Count("EnemyArrow(Clone) made"));
    }

    [Fact]
    public void J9_TheEnemyArrowHurtsTheKnightOrGoesAfterFiveSeconds()
    {
        Play.Load("Game", Companions);
        Play.Put("Enemy2", 4, 0);
        Play.Frames(140);
        // The first arrow is aimed at the knight at the origin, and walking up for 30 frames
        // dodges it; that arrow must last 210 more frames and be gone within 15 after that, while
        // a later arrow hits once for 15.
        var missed = Play.Find("EnemyArrow(Clone)");
        Play.Frames(30, "w");
        Play.Frames(210);
        Assert.True(missed);
        Assert.Equal(85, Play.Get<hareket>("Knight").currentHealth);
        Assert.Equal(1, Play.Count("EnemyArrow(Clone) destroyed"));
        Play.Frames(15);
        Assert.False(missed);
    }

    [Fact]
    public void J15_SortingOrderFollowsY()
    {
        Play.Load("Game");
        // 25 frames of w raise the knight's y, and the sorting order must then be -15.
        Play.Frames(25, "w");
        Assert.Equal(-15, Play.Get<SpriteRenderer>("Knight").sortingOrder);
    }
}
