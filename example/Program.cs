// The start: does Unity's part, builds scene 0, runs frames for typed commands, prints the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Build sets these handles again on every scene load, so after a reload they point at the new
    /// objects and not at the cleared ones.
    /// </summary>
    static GameObject skier, camera, crowd;
    // Triggers the skier is in; each frame they send it OnTriggerStay2D.
    static List<GameObject> inside;

    public static void Main()
    {
        // A quit request ends the process, which also ends the read loop below. The tests never
        // call Main, so this handler is not registered there.
        Application.quitting += () => Environment.Exit(0);
        Console.WriteLine(Start());
        // Reads one command per line until input ends, when ReadLine gives null, and prints one
        // report for each command.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Console.WriteLine(Run(line));
        }
    }

    public static string Start()
    {
        // Registering Build as scene 0 makes LoadScene(0) and any later load of index 0 clear all
        // objects and coroutines and rebuild the same layout.
        SceneManager.builds[0] = Build;
        SceneManager.LoadScene(0);
        // With deltaTime 0.02, this is round(0.02 / 0.02) = 1 frame. That one frame runs every
        // Start method before the first report.
        return Run("wait 0.02");
    }

    static void Build()
    {
        var canvas = new GameObject("Canvas");
        var game = canvas.AddComponent<GameManager>();
        game.distanceText = canvas.AddComponent<Text>();
        game.longestJumpText = canvas.AddComponent<Text>();
        game.endMessageImage = new GameObject("Message").AddComponent<Image>();
        // The end message starts inactive, so the report shows "message: hidden" until something
        // activates it.
        game.endMessageImage.gameObject.SetActive(false);
        game.winText = new Sprite("win");
        game.failText = new Sprite("fail");
        canvas.AddComponent<MenuManager>().restartButton = new GameObject("Panel");
        var audio = canvas.AddComponent<AudioManager>();
        audio.musicSource = canvas.AddComponent<AudioSource>();
        audio.soundSource = canvas.AddComponent<AudioSource>();
        audio.victoryMusic = new AudioClip("victory");
        audio.skiSound = new AudioClip("ski");
        audio.landingSound = new AudioClip("landing");
        // As Play On Awake does.
        audio.musicSource.clip = new AudioClip("theme");
        audio.musicSource.Play();

        skier = Body("Player");
        // While simulated is false, the stub's AddForce scales every force by 0, so the skier
        // gains no velocity until something turns simulation on.
        skier.AddComponent<Rigidbody2D>().simulated = false;
        skier.AddComponent<Player>();
        var controls = skier.AddComponent<JumpTest>();
        controls.jumpStrength = 500;
        controls.rotationSpeed = 90;
        Body("Skis");
        Body("Tower");
        Body("Ledge").AddComponent<Ledge>();
        Body("Hill").AddComponent<FailChecker>();
        Body("HillBottom");
        camera = Body("MainCamera");
        camera.transform.position = new Vector3(0, 5);
        camera.AddComponent<FollowCamera>().target = skier.transform;
        crowd = Body("Crowd");
        crowd.AddComponent<Animator>();
        crowd.AddComponent<startAnim>();
        // Triggers entered in an earlier scene belong to cleared objects, so the list starts
        // empty.
        inside = new();
    }

    /// <summary>
    /// The name and tag are both the given word, and Tagged finds objects by that tag.
    /// </summary>
    static GameObject Body(string tag) => new GameObject(tag) { tag = tag };

    // Both sides get the message, as from the physics.
    static GameObject Meet(string first, string second, string message)
    {
        var (a, b) = (Tagged(first), Tagged(second));
        // Trigger messages get a Collider2D and collision messages a Collision2D. In each case the
        // argument wraps the other object, so a receives b and b receives a.
        object Other(GameObject g) => message.Contains("Trigger") ? new Collider2D { gameObject = g } : new Collision2D(g);
        a.SendMessage(message, Other(b));
        b.SendMessage(message, Other(a));
        // Returning the second object lets enter and exit track which trigger the skier is in.
        return b;
    }

    /// <summary>
    /// First throws if no object carries the tag, so a command naming an unknown tag such as "touch
    /// Nothing" fails instead of reporting.
    /// </summary>
    static GameObject Tagged(string tag) => GameObject.all.First(g => g.CompareTag(tag));

    public static string Run(string line)
    {
        // A value left out is 1.
        var word = (line + " 1 1").Split();
        int frames = 1;
        // Click commands are keyed on their first two words. For example, "click level 2" matches
        // "click level", and the scene index is read from word[2].
        switch (word[0] == "click" ? word[0] + " " + word[1] : word[0])
        {
            // For example, "wait 5" gives 5 / 0.02 = 250 frames. A wait shorter than half a frame
            // rounds to 0 and runs no frame but still reports.
            case "wait": frames = (int)Math.Round(float.Parse(word[1]) / Time.deltaTime); break;
            // For example, "press Horizontal -1" sets the axis to -1, while "press Jump" gets axis
            // 1 from the padding.
            case "press": Input.button = word[1]; Input.axis = float.Parse(word[2]); break;
            case "move": skier.transform.position = new Vector3(float.Parse(word[1]), float.Parse(word[2])); break;
            case "touch": Meet("Player", word[1], "OnCollisionEnter2D"); break;
            case "leave": Meet("Player", word[1], "OnCollisionExit2D"); break;
            case "enter": inside.Add(Meet("Player", word[1], "OnTriggerEnter2D")); break;
            // Remove drops a single entry, so a trigger entered twice stays listed after one exit.
            case "exit": inside.Remove(Meet("Player", word[1], "OnTriggerExit2D")); break;
            case "land": Meet("Skis", "Hill", "OnCollisionEnter2D"); break;
            case "crash": Meet("Player", "Hill", "OnCollisionEnter2D"); break;
            // Restart and exit act only while the panel is shown; the level button works at any
            // time.
            case "click restart": if (Panel) MenuManager.manager.RestartGame(); break;
            case "click exit": if (Panel) MenuManager.manager.ExitGame(); break;
            case "click level": GameManager.manager.SwitchScene(int.Parse(word[2])); break;
            default: return "unknown command: " + line;
        }
        for (; frames > 0; frames--)
        {
            // Before each frame, every listed trigger sends the skier a stay message, in the order
            // the triggers were entered.
            inside.ForEach(t => skier.SendMessage("OnTriggerStay2D", new Collider2D { gameObject = t }));
            Engine.Frame();
        }
        // Clearing the button means a press lasts only for the frames of its own command.
        Input.button = null;
        var game = GameManager.manager;
        var body = skier.GetComponent<Rigidbody2D>();
        return $"{game.distanceText.text} | {game.longestJumpText.text} | message: {(game.endMessageImage.gameObject.activeInHierarchy ? game.endMessageImage.sprite.name : "hidden")}"
            + $" | buttons: {(Panel ? "shown" : "hidden")} | music: {Clip(AudioManager.manager.musicSource)} | sound: {Clip(AudioManager.manager.soundSource)}"
            + $" | skier {Xy(skier.transform.position)} v {Xy(body.velocity)} spin {body.angularVelocity:f2} physics {(body.simulated ? "on" : "off")}"
            + $" | camera {Xy(camera.transform.position)} | crowd: {crowd.GetComponent<Animator>().triggers}";
    }

    static bool Panel => MenuManager.manager.restartButton.activeInHierarchy;

    static string Xy(Vector3 v) => $"({v.x:f2}, {v.y:f2})";

    /// <summary>
    /// A stopped source shows "-" even though it keeps its last clip.
    /// </summary>
    static string Clip(AudioSource source) => source.isPlaying ? source.clip.name : "-";
}
