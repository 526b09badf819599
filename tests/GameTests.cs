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

    static string Play(params string[] lines) => lines.Aggregate("", (screen, line) => Program.Do(line));

    static T Get<T>(string name) => GameObject.Find(name).GetComponentInChildren<T>();

    static Values Values => Get<Values>("Game");

    static Attacker[] Warriors => GameObject.Find("Attackers").GetComponentsInChildren<Attacker>();

    [Fact]
    public void PlayStartsTheMatchAndPaysEachSecond()
    {
        string screen = Play("Play", "X", "wait 3");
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
        Values.P1 = 9;
        Play("P1Barracks", "P1Lane2");
        Assert.Empty(Warriors);
        Assert.Equal(9, Values.P1);
        Values.P1 = 10;
        Get<Upgrade>("P1Lane2").lvl = 2;
        string screen = Play("P1Lane2");
        Assert.Contains("P1 gold 0", screen);
        Assert.Contains("Warrior P1 at (200,0) power 2 red alpha 0.5", screen);
        Assert.Contains("Warrior P1 at (200,50) power 2", Play("wait 1"));
    }

    [Fact]
    public void AiTrainsP2WarriorsWhileItHasGold()
    {
        string screen = Play("Play", "X", "wait 5");
        Assert.Contains("P2Barracks on green", screen);
        Assert.Contains("P2 gold 5", screen);
        Attacker warrior = Warriors.Single();
        Assert.Equal("P2", warrior.gameObject.tag);
        Assert.Contains(warrior.transform.position, new[] { new Vector3(100, 551), new Vector3(200, 551), new Vector3(300, 551) });
    }

    [Fact]
    public void RulesPauseTheGameUntilClosed()
    {
        Assert.Contains("rules hidden | running", Play("wait 0"));
        Assert.Contains("rules shown | paused", Play("Play", "wait 2"));
        Assert.Equal(0, Values.P1);
        Assert.Contains("rules hidden | running", Play("X"));
    }
}
