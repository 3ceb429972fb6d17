// The example host: it plays the part of the engine and the Cardboard SDK. It builds the scenes, runs
// frames, and turns typed commands into the head pose and the gaze. See the README for the commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    const int FramesPerSecond = 60;

    /// <summary>
    /// Scenes must be registered before the first load, because LoadScene builds only a name it has
    /// a builder for. An unknown first argument is logged and leaves the world empty. Commands then
    /// run one per input line until input ends, and frames run only inside a wait command.
    /// </summary>
    public static void Main(string[] args)
    {
        Scenes.Register();
        SceneManager.LoadScene(args.Length > 0 ? args[0] : "Loading");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Execute(line);
        }
    }

    /// <summary>Runs one typed command.</summary>
    public static void Execute(string line)
    {
        // A null separator array splits on any whitespace, and dropping empty entries lets several
        // spaces or tabs part two words. A blank line, or one whose first word starts with #, does
        // nothing.
        string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        // A missing word, which indexes past the end of words, or a number that float.Parse
        // rejects, prints the bad-command line and the loop goes on. Any other exception is not
        // caught here.
        try
        {
            switch (words[0])
            {
                case "scene":
                    SceneManager.LoadScene(words[1]);
                    break;
                // look takes pitch then yaw in degrees, with roll 0, and replaces the camera's
                // rotation rather than adding to it.
                case "look":
                    var camera = Camera.main;
                    if (camera == null) Console.WriteLine("no camera in this scene");
                    else camera.transform.rotation = Quaternion.Euler(Number(words[1]), Number(words[2]), 0);
                    break;
                case "axis":
                    // GetAxis keeps returning this value until another axis command changes it.
                    Input.SetAxis(words[1], Number(words[2]));
                    break;
                case "enter":
                    // Target refuses an inactive object before the message is sent, as a ray would
                    // miss it.
                    Target(words[1])?.SendMessage("FuncMouseEnter");
                    break;
                case "exit":
                    Target(words[1])?.SendMessage("FuncMouseExit");
                    break;
                case "call":
                    // The optional fourth word is passed as a string to a handler with one
                    // parameter, or null when it is absent; a handler with no parameters gets
                    // nothing.
                    Target(words[1])?.SendMessage(words[2], words.Length > 3 ? words[3] : null);
                    break;
                case "wait":
                    // Seconds become whole frames at 60 per second: wait 1.5 runs 90 frames of
                    // 1/60 s each, and wait 0 runs none.
                    int frames = (int)Math.Round(Number(words[1]) * FramesPerSecond);
                    for (int i = 0; i < frames; i++) EngineLoop.RunFrame(1f / FramesPerSecond);
                    break;
                case "show":
                    Show(words[1]);
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
        {
            Console.WriteLine("bad command: " + line.Trim());
        }
    }

    /// <summary>
    /// Invariant culture makes 0.5 parse with a dot, whatever the machine's locale.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>
    /// Unlike GameObject.Find, this also searches inactive objects and takes the first object with
    /// the name. It reports when there is none.
    /// </summary>
    static GameObject Named(string name)
    {
        var found = EngineLoop.Objects.FirstOrDefault(o => o.name == name);
        if (found == null) Console.WriteLine("no object " + name);
        return found;
    }

    /// <summary>An object the gaze or a scene event can reach: a ray cannot hit an inactive one.</summary>
    static GameObject Target(string name)
    {
        var found = Named(name);
        if (found != null && !found.activeInHierarchy)
        {
            Console.WriteLine(name + " is not active");
            return null;
        }
        return found;
    }

    /// <summary>
    /// Colour, text and fill are added only for the components the object has, so an object with
    /// none of them prints just its active state, position and angles.
    /// </summary>
    static void Show(string name)
    {
        var found = Named(name);
        if (found == null) return;
        string line = name + " active=" + found.activeInHierarchy + " position=" + found.transform.position
            + " euler=" + found.transform.eulerAngles;
        var renderer = found.GetComponent<Renderer>();
        if (renderer) line += " colour=" + renderer.material.color;
        var text = found.GetComponent<Text>();
        if (text) line += " text=\"" + text.text + "\"";
        var image = found.GetComponent<Image>();
        if (image) line += " fill=" + image.fillAmount.ToString("F2", CultureInfo.InvariantCulture);
        Console.WriteLine(line);
    }
}
