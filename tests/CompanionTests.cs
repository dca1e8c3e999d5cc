/*
 * Checks the knight's three companions in the Game scene: the archer's shots at enemies in range
 * and after jumps, the wizard's fireballs and area blasts, the healer's heals, and how each one
 * follows and faces the knight. Each test passes the companions and enemies it does not need to
 * Play.Load to be made inactive, so any damage or healing comes from the one helper under test.
 * Targets are placed with Play.Put, and outcomes are read from the logged lines and from the x
 * scale of the health bars.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CompanionTests
{
    [Fact]
    public void J10_TheArcherShootsTheEnemyInRangeAndTurnsToIt()
    {
        Play.Load("Game", "Wizard", "Healer");
        // The enemy is left of the archer, so the archer must flip to x scale -1 to face it; one
        // arrow leaves the enemy's bar at 0.8.
        Play.Put("Enemy1", -6, 1);
        Play.Frames(90);
        Assert.Contains("ates", Play.Get<Animator>("Archer/archersprite").triggers);
        Assert.Equal(-1, Play.Find("Archer").transform.localScale.x);
        Assert.Equal(0.8, Play.Find("Enemy1/canbar").transform.localScale.x, 3);
        Assert.Equal(1, Play.Count("Arrow(Clone) destroyed"));
    }

    [Fact]
    public void TheArcherHoldsFireWithNoEnemyInRange()
    {
        Play.Load("Game");
        Play.Frames(150);
        Assert.Empty(Play.Get<Animator>("Archer/archersprite").triggers);
        Assert.Equal(0, Play.Count("Arrow(Clone) made"));
    }

    [Fact]
    public void J11_EachJumpFiresOneMoreArrowLater()
    {
        Play.Load("Game");
        // The two jumps are two frames apart: no arrow exists 29 frames later, and both appear
        // within the next 4 frames, so each jump's arrow comes after the same delay.
        Play.Frames(1, "space");
        Play.Frames(1);
        Play.Frames(1, "space");
        Play.Frames(27);
        Assert.Equal(0, Play.Count("Arrow(Clone) made"));
        Play.Frames(4);
        Assert.Equal(2, Play.Count("Arrow(Clone) made"));
    }

    [Fact]
    public void AnArrowThatFindsNoEnemyGoesAtOnce()
    {
        // With both enemies inactive, the single arrow has no target and must be destroyed within
        // 33 frames of the jump.
        Play.Load("Game", "Enemy1", "Enemy2");
        Play.Frames(1, "space");
        Play.Frames(32);
        Assert.Equal(1, Play.Count("Arrow(Clone) made"));
        Assert.Equal(1, Play.Count("Arrow(Clone) destroyed"));
    }

    [Fact]
    public void J12_TheWizardCastsFireballsAndAreaBlastsAtTheNearestEnemy()
    {
        Play.Load("Game", "Archer", "Healer");
        Play.Put("Enemy1", 7, -1);
        Play.Frames(400);
        int fireballs = Play.Count("wizardsprite fireball"), blasts = Play.Count("Area boom");
        Assert.True(fireballs > 0 && blasts > 0);
        Assert.Equal(fireballs, Play.Count("Fireball(Clone) destroyed"));
        // The bar's x scale is one minus the total damage over 100, at 25 per fireball and 30 per
        // blast; for example, 2 fireballs and 1 blast give 1 - 80/100 = 0.2.
        Assert.Equal(1 - (fireballs * 25 + blasts * 30) / 100f, Play.Find("Enemy1/canbar").transform.localScale.x, 3);
    }

    [Fact]
    public void NoSecondFireballWhileOneExists()
    {
        Play.Load("Game", "Archer", "Healer");
        Play.Put("Enemy1", 7, -1);
        Play.Frames(1);
        var wizard = Play.Get<fireball>("Wizard");
        // Shoot is called directly twice, 15 frames apart; while the first fireball is out, the
        // second call must add neither a cast line nor a fireball.
        wizard.Shoot();
        Play.Frames(15);
        wizard.Shoot();
        Play.Frames(15);
        Assert.Equal(1, Play.Count("wizardsprite fireball"));
        Assert.Equal(1, Play.Count("Fireball(Clone) made"));
    }

    [Fact]
    public void AFireballWithNoEnemyInReachGoes()
    {
        Play.Load("Game", "Archer", "Healer");
        Play.Put("Enemy1", 7, -1);
        Play.Frames(1);
        Play.Get<fireball>("Wizard").Shoot();
        // Moving the enemy to x 30 right after the cast takes it out of reach, and the fireball
        // must still be destroyed within 15 frames.
        Play.Put("Enemy1", 30, 0);
        Play.Frames(15);
        Assert.Equal(1, Play.Count("Fireball(Clone) destroyed"));
    }

    [Fact]
    public void J13_TheHealerHealsAHurtKnightAndFacesHim()
    {
        Play.Load("Game", "Enemy1", "Enemy2");
        Play.Frames(1);
        var knight = Play.Get<hareket>("Knight");
        // Health must gain between 5 and 10 per logged heal over 50, so 3 heals give 65 to 80; the
        // bar's x scale then equals health over 100.
        knight.damageye(50);
        Play.Frames(200);
        int heals = Play.Count("Healer pi");
        Assert.InRange(knight.currentHealth, 50 + 5 * heals, 50 + 10 * heals);
        Assert.True(heals > 0);
        Assert.Equal(knight.currentHealth / 100f, Play.Find("Knight/canbar").transform.localScale.x, 3);
        // The healer is put to the right at x 3 and must flip to x scale -1 within one frame.
        Play.Put("Healer", 3, 0);
        Play.Frames(1);
        Assert.Equal(-1, Play.Find("Healer").transform.localScale.x);
    }

    [Fact]
    public void TheHealerAddsNothingAtFullHealth()
    {
        Play.Load("Game", "Enemy1", "Enemy2");
        Play.Frames(200);
        Assert.True(Play.Count("Healer pi") > 0);
        // Heals are still logged at full health, but health must stay at 100.
        Assert.Equal(100, Play.Get<hareket>("Knight").currentHealth);
    }

    [Fact]
    public void J14_CompanionsFollowToTheirPlacesAndFaceTheKnight()
    {
        Play.Load("Game", "Enemy1", "Enemy2");
        // 60 frames of d and w move the knight up and right, then 60 idle frames let each
        // companion settle within 0.1 of its offset while facing right and up.
        Play.Frames(60, "d", "w");
        Play.Frames(60);
        var knight = Play.Find("Knight").transform.position;
        foreach (var (name, x, y) in new[] { ("Archer", -1.5f, 1f), ("Wizard", -1.5f, -1f), ("Healer", -2.5f, 0f) })
            Assert.True(Vector3.Distance(Play.Find(name).transform.position, knight + new Vector3(x, y, 0)) <= 0.1f);
        Assert.True(Play.Get<Animator>("Archer/archersprite").GetBool("sag"));
        Assert.False(Play.Get<Animator>("Archer/archersprite").GetBool("arka"));
        Assert.True(Play.Get<Animator>("Wizard/wizardsprite").GetBool("arka"));
        Assert.False(Play.Get<Animator>("Wizard/wizardsprite").GetBool("on"));
        Assert.Equal(1, Play.Find("Healer").transform.localScale.x);
    }

    [Fact]
    public void ACompanionStaysPutUntilTheKnightFirstComesNear()
    {
        Play.Load("Game", "Enemy1", "Enemy2");
        Play.Put("Archer", -10, 1);
        // The archer placed at x -10 must not move during 90 frames of the knight walking left;
        // after 10 more frames it starts following, and 100 frames later it rests near -7.5.
        Play.Frames(90, "a");
        Assert.Equal(-10, Play.Find("Archer").transform.position.x);
        Play.Frames(10, "a");
        Play.Frames(100);
        Assert.InRange(Play.Find("Archer").transform.position.x, -7.6f, -7.4f);
    }
}
