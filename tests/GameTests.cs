/*
 * Plays the example match through Program.Do, typing clicks and waits as a player would, and
 * checks the last screen text or the units, gold and workers found in the scene. The constructor
 * clicks Restart, so every test begins from the screen a new match shows, even though the scene
 * and Values live in static state shared by all tests. Gold is often set straight on Values before
 * a click to make a purchase affordable or one short of it.
 */
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

// cada teste joga uma partida nova da cena do exemplo, com as linhas que se digitam nele
public class GameTests
{
    public GameTests()
    {
        Play("Restart");
    }

    /// <summary>
    /// Lines run in order and only the last screen is kept; with no lines the result is an empty
    /// string.
    /// </summary>
    static string Play(params string[] lines) => lines.Aggregate("", (screen, line) => Program.Do(line));

    static T Get<T>(string name) => GameObject.Find(name).GetComponentInChildren<T>();

    static Values Values => Get<Values>("Game");

    static Attacker[] Warriors => GameObject.Find("Attackers").GetComponentsInChildren<Attacker>();

    static Miner[] Miners => GameObject.Find("Miners").GetComponentsInChildren<Miner>();

    [Fact]
    public void PlayStartsTheMatchAndPaysEachSecond()
    {
        string screen = Play("Play", "X", "wait 3");
        // Three seconds at 3 gold a second gives 9 for each player.
        Assert.Contains("P1 gold 9 (+3/s) | P2 gold 9 (+3/s)", screen);
        Assert.Contains("Play hidden", screen);
    }

    [Fact]
    public void BarracksAndHutAreNeverBothOn()
    {
        Assert.Contains("P1Barracks on green | P1Hut off white", Play("P1Barracks"));
        Assert.Contains("P1Barracks off white | P1Hut on green", Play("P1Hut"));
        Assert.Contains("P1Barracks off white | P1Hut off white", Play("P1Hut"));
    }

    [Fact]
    public void BarracksTrainsAWarriorOnTheClickedLane()
    {
        // 9 gold is one short of a warrior, so nothing spawns and nothing is spent.
        Values.P1 = 9;
        Play("P1Barracks", "P1Lane2");
        Assert.Empty(Warriors);
        Assert.Equal(9, Values.P1);
        Values.P1 = 10;
        Get<Upgrade>("P1Lane2").lvl = 2;
        string screen = Play("P1Lane2");
        Assert.Contains("P1 gold 0", screen);
        // Lane 2 sits at x 200; level 2 gives power 2, and one second at speed 20 moves the
        // warrior to y 20.
        Assert.Contains("Warrior P1 at (200,0) power 2 red alpha 0.5", screen);
        Assert.Contains("Warrior P1 at (200,20) power 2", Play("wait 1"));
    }

    [Fact]
    public void AiTrainsP2WarriorsWhileItHasGold()
    {
        string screen = Play("Play", "X", "wait 5");
        Assert.Contains("P2Barracks on green", screen);
        // 15 gold from five seconds less one 10-gold warrior leaves 5; y 580 is one second of
        // travel at speed 20 down from P2's lanes at 600.
        Assert.Contains("P2 gold 5", screen);
        Assert.Single(Warriors);
        Assert.Matches(@"Warrior P2 at \([123]00,580\) power 1 blue alpha 0.5", screen);
    }

    [Fact]
    public void RulesPauseTheGameUntilClosed()
    {
        Assert.Contains("rules hidden | running", Play("wait 0"));
        Assert.Contains("rules shown | paused", Play("Play", "wait 2"));
        // Paused time pays nothing.
        Assert.Equal(0, Values.P1);
        Assert.Contains("rules hidden | running", Play("X"));
    }

    [Fact]
    public void HutHiresAMinerThatWorksItsMine()
    {
        Values.P1 = 49;
        Play("P1Hut", "P1Lane1");
        Assert.Empty(Miners);
        Assert.Equal(49, Values.P1);
        Values.P1 = 50;
        // Power 0 marks the miner; after four seconds it has entered Mine1, raising it to 2
        // workers and income to 4 a second.
        Assert.Contains("Miner P1 at (100,0) power 0 red alpha 0.5", Play("P1Lane1"));
        string screen = Play("wait 4");
        Assert.Empty(Miners);
        Assert.Contains("P1 gold 0 (+4/s)", screen);
        Assert.Contains("P1 mines Mine1 2 Mine2 1", screen);
    }

    [Fact]
    public void EnemyWarriorsThatMeetBothFall()
    {
        Values.P1 = Values.P2 = 10;
        Play("P1Barracks", "P1Lane1", "P2Lane1", "wait 14.5");
        Assert.Equal(2, Warriors.Length);
        Play("wait 1");
        Assert.Empty(Warriors);
    }

    [Fact]
    public void StrongerWarriorSurvivesAndWarriorsKillMiners()
    {
        Values.P1 = Values.P2 = 10;
        Get<Upgrade>("P1Lane1").lvl = 3;
        Play("P1Barracks", "P1Lane1", "P2Lane1", "wait 16");
        // Level 3 against level 1 leaves the P1 warrior with power 2.
        Assert.Equal("P1", Warriors.Single().gameObject.tag);
        Assert.Equal("2", Get<TextMeshProUGUI>("Attackers").text);
        Play("Restart");
        Values.P2 = 10;
        Play("P2Lane1", "wait 26");
        Values.P1 = 50;
        Play("P1Hut", "P1Lane1", "wait 2.5");
        Assert.Empty(Miners);
        Assert.Equal(0, Get<Mine>("P1Lane1").Workers);
    }

    [Fact]
    public void WarriorRaidsEnemyMine()
    {
        Values.P1 = 10;
        string screen = Play("P1Barracks", "P1Lane1", "wait 24");
        Assert.Contains("P2 gold 0 (+2/s)", screen);
        Assert.Contains("P2 mines Mine1 0 Mine2 1", screen);
    }

    [Fact]
    public void RaidTakesAllWorkersAndAMinerBringsOneBack()
    {
        Values.P1 = 100;
        Play("P1Hut", "P1Lane1", "P1Lane1", "wait 4");
        // Two miners add to the three starting workers, giving 5.
        Assert.Equal(5, Values.P1Workers);
        Values.P2 = 10;
        Play("P2Lane1", "wait 24");
        Assert.Equal(2, Values.P1Workers);
        Values.P1 = 60;
        Play("P1Barracks", "P1Lane1", "wait 3.5", "P1Hut", "P1Lane1", "wait 4");
        Assert.Equal(1, Get<Mine>("P1Lane1").Workers);
        Assert.Equal(3, Values.P1Workers);
    }

    [Fact]
    public void WarriorPassesItsOwnMineAndUnits()
    {
        Values.P1 = 70;
        Play("P1Hut", "P1Lane1", "P1Barracks", "P1Lane1", "P1Lane1", "wait 4");
        Assert.Equal(2, Get<Mine>("P1Lane1").Workers);
        Assert.Equal(new[] { 1, 1 }, Warriors.Select(w => w.power));
    }

    [Theory]
    [InlineData("P1Lane2", 0, "Red Won!")]
    [InlineData("P2Lane2", 10, "Blue Won!")]
    public void WarriorAtEnemyBaseWins(string lane, int p2Gold, string winner)
    {
        Values.P1 = 10;
        Values.P2 = p2Gold;
        // Thirty-one seconds is enough for the warrior to reach the enemy base; the win also sets
        // timeScale to 0.
        Assert.Contains("Winner: " + winner, Play("P1Barracks", lane, "wait 31"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void RestartBringsAFreshMatch()
    {
        string start = Play("wait 0");
        Values.P1 = 10;
        Play("P1Barracks", "P1Lane2", "wait 24", "Play");
        Assert.Equal(start, Play("Restart"));
        Assert.Contains("P1 gold 9", Play("Play", "X", "wait 3"));
    }

    [Fact]
    public void AdShowsTheVideoPlacement()
    {
        StringWriter output = new StringWriter();
        // Capturing Console output lets the test read the line the ad stub writes.
        Console.SetOut(output);
        Play("Ad");
        Assert.Contains("Ad shown: video", output.ToString());
    }
}
