/*
 * Reads commands from standard input one line at a time, plays each through a SceneHost as 0.02 s
 * engine frames and prints a status line after each command Run accepts. The constructor builds a
 * fixed scene of player, two cameras, enemy, HUD, ad canvas and end screen. Run writes the command
 * into the static Input or GUI state or calls a component, steps Engine.Frame, then clears held
 * axes and keys. Status reads the results back as text. Reading stops at end of input, and the
 * quitting handler ends the process.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

SceneHost host = new();
// In this engine Application.Quit only raises quitting, so the process has to end here; without
// Exit the loop would go on reading input.
Application.quitting += () =>
{
    Console.WriteLine("quit");
    Environment.Exit(0);
};
string line;
// ReadLine gives null at end of input, which ends the loop; an empty line is still read, and Run
// reports it as unknown.
while ((line = Console.ReadLine()) != null)
{
    if (host.Run(line))
    {
        Console.WriteLine(host.Status());
    }
}

// The host's part: builds the scene as Unity's editor would and plays frames from commands.
public class SceneHost
{
    public GameObject player = new("Player") { tag = "Player" };
    public GameObject world = new("World");
    /// <summary>
    /// Camera.main finds a camera by this tag, so it resolves to this object.
    /// </summary>
    public GameObject mainCamera = new("Main Camera") { tag = "MainCamera" };
    public GameObject followCamera = new("Follow Camera");
    public GameObject enemy = new("Enemy");
    public GameObject hud = new("HUD");
    public GameObject afterAdCanvas = new("After Ad Canvas");
    public GameObject end = new("End");

    public SceneHost()
    {
        player.AddComponent<Rigidbody>();
        player.AddComponent<Collider>();
        player.AddComponent<Player>();
        player.AddComponent<PlayerHealth>();
        // Five units ahead of the player at the origin; a quarter turn of the world about the
        // player moves it to (5, 0, 0), as the tests expect.
        world.transform.position = new(0, 0, 5);
        mainCamera.AddComponent<Camera>();
        CameraTP tp = mainCamera.AddComponent<CameraTP>();
        tp.tPlayer = player.transform;
        tp.tWorldContainer = world.transform;
        tp.offset = new(0, 10, -8);
        tp.offsetMax = new(0, 15, -12);
        tp.offsetMin = new(0, 5, -4);
        tp.rotationInterval = new(0, 90, 0);
        // The camera starts at the player plus offset, (0, 10, -8), and LookRotation of the
        // negated offset aims it back at the player.
        mainCamera.transform.position = player.transform.position + tp.offset;
        mainCamera.transform.rotation = Quaternion.LookRotation(-tp.offset);
        followCamera.transform.position = new(0, 12, -10);
        followCamera.AddComponent<CameraFollow>().player = player.transform;
        enemy.AddComponent<Animator>();
        enemy.AddComponent<Collider>();
        enemy.AddComponent<EnemyHealth>();
        enemy.AddComponent<EnemyAttack>();
        hud.AddComponent<Text>();
        hud.AddComponent<Slider>();
        hud.AddComponent<AudioSource>();
        hud.AddComponent<CountDown>().playerHealth = player.GetComponent<PlayerHealth>();
        afterAdCanvas.AddComponent<Canvas>().enabled = false;
        afterAdCanvas.AddComponent<AfterAd>();
        // On the 800 × 600 screen these fractions span x 80–320 and 480–720 and y 480–540, where
        // the test clicks at (100, 500) and (600, 500) land.
        EndScene endScene = end.AddComponent<EndScene>();
        (endScene.sPlaceX, endScene.sPlaceY, endScene.sSizeX, endScene.sSizeY) = (0.1f, 0.8f, 0.3f, 0.1f);
        (endScene.sPlaceX2, endScene.sPlaceY2, endScene.sSizeX2, endScene.sSizeY2) = (0.6f, 0.8f, 0.3f, 0.1f);
    }

    // Plays one command in 0.02 s frames; false when the command is unknown.
    public bool Run(string line)
    {
        // RemoveEmptyEntries lets extra spaces pass; an empty line leaves no words, so command
        // becomes empty and falls to the unknown case.
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Invariant culture makes the dot the decimal mark on any system; a missing word or an
        // unparsable number throws out of Run.
        float Number(int i) => float.Parse(word[i], CultureInfo.InvariantCulture);
        AfterAd afterAd = afterAdCanvas.GetComponent<AfterAd>();
        string command = word.Length > 0 ? word[0] : "";
        // Commands other than move and wait play a single frame, which is enough for their input
        // to be seen once.
        int frames = 1;
        switch (command)
        {
            case "move":
                Input.axes["Horizontal"] = Number(2);
                Input.axes["Vertical"] = Number(3);
                if (word.Length > 4 && word[4] == "shift")
                {
                    Input.keys.Add(KeyCode.LeftShift);
                }
                // move shares wait's frame count: word 1 is the duration, words 2 and 3 are the
                // axes.
                goto case "wait";
            // Rounds the seconds to whole frames, with at least one: 1 gives 50, 0.52 gives 26,
            // 0.001 gives 1.
            case "wait": frames = Math.Max(1, (int)Math.Round(Number(1) / 0.02)); break;
            case "mouse": Input.mousePosition = new(Number(1), Number(2), 0); break;
            case "scroll": Input.axes["Mouse ScrollWheel"] = Number(1); break;
            // Engine.Frame clears keysDown and the GUI click after each frame, so a press or click
            // counts once.
            case "key": Input.keysDown.Add(word[1]); break;
            // Passes the player's collider to each enemy component that has OnTriggerEnter, as a
            // trigger contact would.
            case "enter": enemy.SendMessage("OnTriggerEnter", player.GetComponent<Collider>()); break;
            case "exit": enemy.SendMessage("OnTriggerExit", player.GetComponent<Collider>()); break;
            case "bonus": hud.GetComponent<CountDown>().Add(int.Parse(word[1])); break;
            case "click": GUI.click = new(Number(1), Number(2), 0); break;
            case "showcanvas": afterAd.ShowCanvas(); break;
            case "pause": afterAd.Pause(); break;
            case "resume": afterAd.ResumeButton(); break;
            default:
                Console.WriteLine("unknown command: " + command);
                return false;
        }
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame(0.02f);
        }
        // Axes and held keys last only for this command's frames, so movement stops when its time
        // is up; the mouse position is kept.
        Input.axes.Clear();
        Input.keys.Clear();
        return true;
    }

    /// <summary>
    /// Invariant formatting and Vector3's two-decimal ToString make the line read the same on every
    /// system.
    /// </summary>
    public string Status() => string.Format(CultureInfo.InvariantCulture,
        "t={0:F2} player={1} facing={2} tp={3} follow={4} world={5} worldFacing={6} timer={7} slider={8} health={9} attack={10} canvas={11} timeScale={12}",
        Time.time, player.transform.position, player.transform.forward, mainCamera.transform.position, followCamera.transform.position,
        world.transform.position, world.transform.forward, hud.GetComponent<Text>().text, hud.GetComponent<Slider>().value,
        player.GetComponent<PlayerHealth>().currentHealth, enemy.GetComponent<Animator>().GetBool("Attack"),
        afterAdCanvas.GetComponent<Canvas>().enabled, Time.timeScale);
}

