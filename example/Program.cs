// O exemplo faz a parte do Unity: monta a cena 0 em codigo, liga os campos como o inspector,
// recebe cliques digitados e imprime a tela como texto
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    // prefabs: ficam fora da cena
    static GameObject warrior = Unit<Attacker>("Warrior"), miner = Unit<Miner>("Miner");

    /// <summary>
    /// Runs once, before Main or the first Program.Do call from a test, so scene 0 exists before
    /// any line is read; SceneManager.LoadScene(0) later rebuilds it through the same registered
    /// builder.
    /// </summary>
    static Program()
    {
        SceneManager.scenes.Add(Scene0);
        SceneManager.LoadScene(0);
    }

    public static void Main()
    {
        // wait 0 runs no step but still sends Start to the new components, so the first screen
        // shows the match as set up.
        Console.WriteLine(Do("wait 0"));
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Console.WriteLine(Do(line));
        }
    }

    // uma linha digitada: "wait S", ou o nome de um botao, toggle ou lane na tela (um clique)
    public static string Do(string line)
    {
        string[] words = line.Split(' ');
        // The whole line is the object name, and Find only sees active objects, so a hidden Play
        // button or a closed Rules panel cannot be clicked; the first component that handles
        // clicks takes the click.
        IPointerClickHandler target = GameObject.Find(line)?.GetComponent<IPointerClickHandler>();
        // Checked before the click target, so wait with a number always means time; the invariant
        // culture makes wait 2.5 read as two and a half seconds whatever the machine locale.
        if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            Engine.Run(seconds);
        }
        else if (target != null)
        {
            target.OnPointerClick(new PointerEventData());
            // Run(0) lets components created by the click receive Start without advancing game
            // time.
            Engine.Run(0);
        }
        else
        {
            // No time passes on an unknown line, and the hint replaces the screen.
            return "? " + line + ": type wait S, or a button, toggle or lane on the screen";
        }
        return Screen();
    }

    static void Scene0()
    {
        Transform canvas = New("Canvas", null).transform;
        GameObject game = New("Game", canvas);
        Values values = game.AddComponent<Values>();
        values.P1Times = Label("P1Times", canvas);
        values.P2Times = Label("P2Times", canvas);
        values.Winner = Label("Winner", canvas);
        // Screen lists the units it finds under these two containers.
        New("Attackers", canvas);
        New("Miners", canvas);
        HowToPlay howToPlay = game.AddComponent<HowToPlay>();
        howToPlay.rules = New("Rules", canvas);
        // The cast makes + combine the two methods into one delegate, so Play runs StartGame and
        // then ShowRules.
        values.playButton = Click("Play", canvas, (Action)values.StartGame + howToPlay.ShowRules);
        // X is a child of Rules, so while Rules is inactive Find cannot reach it.
        Click("X", howToPlay.rules.transform, howToPlay.HideRules);
        Click("Restart", canvas, game.AddComponent<Restart>().RestartGame);
        Click("Ad", canvas, game.AddComponent<AdManager>().ShowAdd);
        // P1 lanes sit at y 0 and face up; P2 lanes sit at y 600 and face down.
        Player("P1", canvas, 0, 1);
        Lane[] p2 = Player("P2", canvas, 600, -1);
        AI ai = game.AddComponent<AI>();
        ai.lane1 = p2[0];
        ai.lane2 = p2[1];
        ai.lane3 = p2[2];
        ai.barracks = p2[0].barracks;
    }

    // um jogador: Barracks e Hut, tres lanes com Upgrade e mina, e a base atras; dir 1 sobe, -1 desce
    static Lane[] Player(string tag, Transform canvas, float start, int dir)
    {
        Transform player = New(tag, canvas).transform;
        Toggle barracks = Choice(tag + "Barracks", player, tag);
        barracks.gameObject.AddComponent<Barracks>().warrior = warrior;
        Toggle hut = Choice(tag + "Hut", player, tag);
        hut.gameObject.AddComponent<Hut>().miner = miner;
        BuildingToggler toggler = player.gameObject.AddComponent<BuildingToggler>();
        toggler.barracks = barracks;
        toggler.hut = hut;
        Lane[] lanes = new Lane[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject lane = New(tag + "Lane" + (i + 1), player, 100 * (i + 1), start);
            // dir 1 gives 0 degrees and dir -1 gives 180, so Transform.up is (0,1) for P1 and
            // about (0,-1) for P2.
            lane.transform.rotation = Quaternion.Euler(0, 0, 90 - 90 * dir);
            lane.AddComponent<Upgrade>();
            lanes[i] = lane.AddComponent<Lane>();
            lanes[i].barracks = barracks;
            lanes[i].hut = hut;
            // Each mine sits 100 past its lane in its player's direction, at y 100 for P1 and 500
            // for P2, and carries the player's tag.
            GameObject mine = New("Mine" + (i + 1), lane.transform, 100 * (i + 1), start + 100 * dir, tag);
            Label("Workers", mine.transform);
            mine.AddComponent<Mine>();
            Trigger(mine, 20);
        }
        // tag[1] gives Base1 or Base2; the base sits 150 behind the lanes, at y -150 for P1 and
        // 750 for P2, with a trigger of radius 130.
        Trigger(New("Base" + tag[1], player, 200, start - 150 * dir, tag), 130);
        return lanes;
    }

    // prefab de Attacker ou Miner: colisor, imagem e imagem filha; o guerreiro tem ainda o texto da força
    static GameObject Unit<T>(string name) where T : MonoBehaviour, new()
    {
        GameObject unit = New(name, null);
        unit.AddComponent<CircleCollider2D>().radius = 20;
        unit.AddComponent<Image>();
        // The Body image comes second among the unit's images, and that is the one Unit reads for
        // the team color.
        New("Body", unit.transform).AddComponent<Image>();
        // AddComponent returns the new T, so only the warrior gets a speed of 20 and a Power
        // label.
        if (unit.AddComponent<T>() is Attacker attacker)
        {
            attacker.speed = 20;
            Label("Power", unit.transform);
        }
        return unit;
    }

    static GameObject New(string name, Transform parent, float x = 0, float y = 0, string tag = null)
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.SetParent(parent);
        go.transform.position = new Vector3(x, y);
        return go;
    }

    static TextMeshProUGUI Label(string name, Transform parent) => New(name, parent).AddComponent<TextMeshProUGUI>();

    static GameObject Click(string name, Transform parent, Action click)
    {
        GameObject button = New(name, parent);
        button.AddComponent<Button>().onClick += click;
        return button;
    }

    static Toggle Choice(string name, Transform parent, string tag)
    {
        GameObject toggle = New(name, parent, 0, 0, tag);
        toggle.AddComponent<Image>();
        return toggle.AddComponent<Toggle>();
    }

    static void Trigger(GameObject go, float radius)
    {
        CircleCollider2D collider = go.AddComponent<CircleCollider2D>();
        collider.radius = radius;
        collider.isTrigger = true;
    }

    static string Screen()
    {
        Values values = GameObject.Find("Game").GetComponent<Values>();
        string screen = $"P1 gold {Text("P1Times")} (+{values.P1Workers}/s) | P2 gold {Text("P2Times")} (+{values.P2Workers}/s) | Winner: {Text("Winner")}\n";
        foreach (string tag in new[] { "P1", "P2" })
        {
            GameObject player = GameObject.Find(tag);
            screen += tag + " mines" + string.Concat(player.GetComponentsInChildren<Mine>().Select(m => $" {m.name} {m.GetComponentInChildren<TextMeshProUGUI>().text}"));
            screen += string.Concat(player.GetComponentsInChildren<Toggle>().Select(t => $" | {t.name} {(t.isOn ? "on" : "off")} {Paint(t.GetComponent<Image>().color)}")) + "\n";
        }
        // Find skips inactive objects, so an inactive Play or Rules object reads as hidden.
        screen += $"Play {Shown("Play")} | rules {Shown("Rules")} | {(Time.timeScale == 0 ? "paused" : "running")}\n";
        foreach (Attacker a in GameObject.Find("Attackers").GetComponentsInChildren<Attacker>())
        {
            screen += Unit(a, a.GetComponentInChildren<TextMeshProUGUI>().text);
        }
        foreach (Miner m in GameObject.Find("Miners").GetComponentsInChildren<Miner>())
        {
            screen += Unit(m, "" + m.power);
        }
        return screen;
    }

    static string Unit(Component unit, string power)
    {
        Vector3 p = unit.transform.position;
        // Index 1 skips the unit's own Image, which comes first, and takes the Body child's.
        return $"{unit.name} {unit.gameObject.tag} at ({p.x:0},{p.y:0}) power {power} {Paint(unit.gameObject.GetComponentsInChildren<Image>()[1].color)}\n";
    }

    static string Text(string name) => GameObject.Find(name).GetComponent<TextMeshProUGUI>().text;

    static string Shown(string name) => GameObject.Find(name) != null ? "shown" : "hidden";

    /// <summary>
    /// Only exact colors are named, so (1,0.5,0) gives other; an alpha below 1 is appended, as in
    /// red alpha 0.5.
    /// </summary>
    static string Paint(Color c) => (c.r, c.g, c.b) switch
    {
        (1, 0, 0) => "red",
        (0, 0, 1) => "blue",
        (0, 1, 0) => "green",
        (1, 1, 1) => "white",
        _ => "other"
    } + (c.a < 1 ? " alpha " + c.a : "");
}
