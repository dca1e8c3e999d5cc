/*
 * Checks the menu flows: the Game scene's music with its restart, home and quit buttons, and the
 * main menu's archer skins cycling on clicks. Buttons are pressed as named keys through
 * Play.Frames, and quitting is read from Engine.quit, which Play.Load clears.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
    [Fact]
    public void J1_MusicPlaysAndTheButtonsRestartGoHomeAndQuit()
    {
        Play.Load("Game");
        Play.Frames(10, "d");
        Assert.True(Play.Get<AudioSource>("Menu").isPlaying);
        Play.Frames(1, "restart");
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        Assert.Equal(0, Play.Find("Knight").transform.position.x);
        Play.Frames(1, "home");
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.False(Engine.quit);
        Play.Frames(1, "quit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void J2_ClicksShowTheArchersInTurnAndWrapToTheFirst()
    {
        Play.Load("MainMenu");
        var archers = Play.Get<Change_Sprite>("Skins").Archers;
        // Each click must show only the next archer, 1 and then 2, before wrapping back to 0.
        foreach (var shown in new[] { 1, 2, 0 })
        {
            Play.Frames(1, "mouse0");
            Play.Frames(1);
            Assert.Equal(new[] { shown }, Enumerable.Range(0, 3).Where(i => archers[i].activeSelf));
        }
    }
}
