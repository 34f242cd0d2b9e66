/*
 * Plays the example through Program's Start and Run and checks the printed screens: starting the
 * game from the menu, music across scenes, roach wandering, squashing by clicks at printed roach
 * positions, winning, timing out, replay and return to the menu. Each test begins with Start,
 * which reloads MainMenu and so removes every object not kept across scene loads.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Program;

public class GameTests
{
    /// <summary>
    /// Joins the MainMenu screen and the screen after the menu's begin message.
    /// </summary>
    static string Play() => Start() + Run("send Menu begin");

    /// <summary>
    /// Reads only text after the last "Scene", i.e. the newest SampleScene screen, and takes each
    /// x,y pair as a roach position.
    /// </summary>
    static string[] Roaches(string screen) => Regex.Matches(screen.Split("Scene").Last(), @"\d+,\d+").Select(m => m.Value).ToArray();

    /// <summary>
    /// Clicks the first roach, e.g. "220,450" becomes "click 220 450".
    /// </summary>
    static string Squash(string screen) => Run("click " + Roaches(screen)[0].Replace(',', ' '));

    [Fact]
    public void PlayStarts() => Assert.Matches("^MainMenu .*SampleScene", Play());

    [Fact]
    public void MusicPlaysOn()
    {
        Assert.EndsWith("music True", Play() + Run("send Manager Menu"));
        Assert.Single(GameObject.FindGameObjectsWithTag("Music"));
        Assert.EndsWith("False", Run("send Music StopMusic"));
        Assert.EndsWith("True", Run("send Music PlayMusic"));
    }

    [Fact]
    public void GameStarts()
    {
        Assert.Matches("cursor False .* time 5 [^:]*$", Play() + Run("click 900 700"));
        Assert.Equal(new Vector3(900, 700, 0), GameObject.Find("Cursor").transform.position);
    }

    [Fact]
    public void RoachesWander()
    {
        // Stop reaches only the first roach, so only it must stay put.
        string[] start = Roaches(Play()), stopped = Roaches(Run("send Roach Stop")), moved = Roaches(Run("wait 1"));
        Assert.Equal(stopped[0], moved[0]);
        Assert.DoesNotContain(start.Skip(1), moved.Contains);
        Assert.NotEqual(moved[0], Roaches(Run("send Roach Stop") + Run("wait 1"))[0]);
    }

    [Fact]
    public void ClickSquashes()
    {
        Squash(Squash(Play()));
        Assert.Matches(@"( \d+,\d+){4} \| explosions 1 2$", Run("click 900 700"));
        Assert.EndsWith("explosions 1 2", Run("wait 2.1"));
        Assert.EndsWith("explosions", Run("wait 0.2"));
    }

    [Fact]
    public void LastSquashWins()
    {
        string screen = Enumerable.Range(0, 6).Aggregate(Play(), (s, _) => Squash(s));
        // Squashed with 5.08, 5.07, ... 5.03 s left.
        Assert.Matches(@"cursor True .*Score: 303(3|2\.9)", screen);
        Assert.Contains(Regex.Match(screen, "time .").Value, Run("wait 1"));
    }

    [Fact]
    public void TimeOutLoses()
    {
        string screen = Play() + Run("wait 5.1");
        Assert.Matches("cursor True .*Score: 0$", screen);
        Assert.EndsWith("explosions | Score: 0", Squash(screen));
    }

    [Fact]
    public void ReplayAndMenu()
    {
        Squash(Play());
        Assert.Matches("time 5 .*explosions$", Run("send Manager replay"));
        Assert.EndsWith("Score: 0", Run("wait 5.1"));
        Assert.StartsWith("MainMenu", Run("send Manager Menu"));
    }
}
