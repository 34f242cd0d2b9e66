// Plays the engine's part: builds the scenes, runs frames and prints the screen.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Last click; it stays the mouse position in later frames until the next click.
    /// </summary>
    static Vector3 mouse;

    public static void Main()
    {
        Console.WriteLine(Start());
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Console.WriteLine(Run(line));
        }
    }

    public static string Start()
    {
        NavMesh.max = new Vector2(800, 600);
        // In build order, so MainMenu has build index 0 and SampleScene 1.
        SceneManager.scenes = new (string, Action)[] { ("MainMenu", MainMenu), ("SampleScene", SampleScene) };
        SceneManager.LoadScene("MainMenu");
        return Run("wait 0.1");
    }

    public static string Run(string command)
    {
        string[] words = command.Split(' ');
        // Commands are "click x y", "send name method" and "wait seconds"; any other first word
        // only runs one frame.
        if (words[0] == "click")
        {
            mouse = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
        }
        if (words[0] == "send")
        {
            // Find returns only the first active object of that name, so "send Roach Stop" reaches
            // one roach.
            GameObject.Find(words[1])?.SendMessage(words[2]);
        }
        bool wait = words[0] == "wait";
        // A wait runs round(seconds × 10) frames of 0.1 s, e.g. "wait 5.1" gives 51; other
        // commands run one 0.01 s frame, the button down only on a click.
        for (int frames = wait ? (int)Math.Round(float.Parse(words[1]) * 10) : 1; frames > 0; frames--)
        {
            Engine.Frame(wait ? 0.1f : 0.01f, mouse, words[0] == "click");
        }
        return Screen();
    }

    static void MainMenu()
    {
        var music = new GameObject("Music") { tag = "Music" };
        music.AddComponent<AudioSource>();
        music.AddComponent<Music>();
        new GameObject("Menu").AddComponent<NewBehaviourScript>();
    }

    static void SampleScene()
    {
        // AddComponent runs Awake at once, before these fields are set; Start, in the next frame,
        // sees them.
        var manager = new GameObject("Manager").AddComponent<Manager>();
        manager.cursor = new GameObject("Cursor");
        (manager.timer = new GameObject("Timer")).AddComponent<Text>();
        manager.winmenu = Menu("WinMenu");
        manager.losemenu = Menu("LoseMenu");
        var prefab = new GameObject("Explosion") { tag = "Explosion" };
        // The prefab is inactive, so it is neither updated nor listed; Instantiate copies come out
        // active.
        prefab.SetActive(false);
        prefab.AddComponent<SpriteRenderer>();
        prefab.AddComponent<explosion>();
        for (int i = 0; i < manager.roachcount; i++)
        {
            var roach = new GameObject("Roach") { tag = "Roach" };
            // Alternating rows: i = 0 at (100,150), i = 1 at (220,450), i = 2 at (340,150).
            roach.transform.position = new Vector3(100 + 120 * i, 150 + 300 * (i % 2), 0);
            roach.AddComponent<Collider2D>().radius = 30;
            roach.AddComponent<NavMeshAgent>().speed = 50;
            var wander = roach.AddComponent<Wander>();
            wander.radius = 100;
            wander.explosoin = prefab;
        }
    }

    static GameObject Menu(string name)
    {
        var menu = new GameObject(name);
        new GameObject("Score") { transform = { parent = menu.transform } }.AddComponent<Text>();
        return menu;
    }

    static string Screen()
    {
        string screen = $"{SceneManager.GetActiveScene().name} | cursor {Cursor.visible} | music {GameObject.Find("Music").GetComponent<AudioSource>().isPlaying}";
        var manager = GameObject.Find("Manager")?.GetComponent<Manager>();
        if (manager == null)
        {
            return screen;
        }
        var roaches = GameObject.FindGameObjectsWithTag("Roach").Select(r => $" {r.transform.position.x:0},{r.transform.position.y:0}");
        var explosions = GameObject.FindGameObjectsWithTag("Explosion").Select(e => " " + e.GetComponent<SpriteRenderer>().sortingOrder);
        // Shows the Score text of whichever result menu is active.
        var scores = new[] { manager.winmenu, manager.losemenu }.Where(m => m.activeSelf).Select(m => " | " + m.transform.Find("Score").GetComponent<Text>().text);
        return screen + $" | time {manager.timer.GetComponent<Text>().text} | roaches{string.Concat(roaches)} | explosions{string.Concat(explosions)}{string.Concat(scores)}";
    }
}
