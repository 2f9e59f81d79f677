// The host's part that Unity plays: it adds the Menu, Help and Main scenes to the build, loads Menu and
// plays typed commands, one a line, until the input ends. Each command runs at least one frame of 1/60 s.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// Start only queues build index 0 and plays one frame; Menu is made, woken and started at that
// frame's end, so its objects exist once Start returns.
Host.Start();
for (string line; (line = Console.ReadLine()) != null;) Host.Run(line);

public static class Host
{
    /// <summary>
    /// Runs once, before Host's first use, so Menu, Help and Main get build indexes 0, 1 and 2, and
    /// repeated Start calls add no duplicates.
    /// </summary>
    static Host()
    {
        SceneManager.AddToBuild("Menu", Scenes.MenuScene);
        SceneManager.AddToBuild("Help", Scenes.HelpScene);
        SceneManager.AddToBuild("Main", Scenes.MainScene);
    }

    public static void Start()
    {
        SceneManager.LoadScene(0);
        Engine.Frame();
    }

    public static void Run(string line)
    {
        // RemoveEmptyEntries makes "  tap   circle1 " give [tap, circle1], and a blank line
        // returns without playing a frame.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string name = words.Length > 1 ? words[1] : "";
        // The invariant culture reads "0.5" with a dot on any machine; n counts only where number
        // is true.
        bool number = float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out float n);
        switch (words[0])
        {
            // Only a third word of exactly "true" passes true; any other word, or none, passes
            // false.
            case "click": Click(name, words.Length > 2 && words[2] == "true"); break;
            case "tap": Tap(GameObject.Find(name), name); break;
            case "slide": Slide(Object.FindObjectsOfType<Slider>().FirstOrDefault(), number, n); break;
            case "wait" when number:
                // Seconds become frames at 60 a second, rounded, with at least one: wait 2.9 gives
                // 174 frames, and wait 0 or wait -1 gives 1.
                for (int frames = Math.Max(1, (int)Math.Round(n * 60)); frames > 0; frames--) Engine.Frame();
                break;
            case "wait": Console.WriteLine($"wait needs seconds, not '{name}'"); break;
            case "show": Show(); break;
            default: Console.WriteLine($"no command '{words[0]}': click NAME [true|false], slide N, tap NAME, wait SECONDS or show"); break;
        }
    }

    // What a button's or toggle's On Click does: call that public method of the scene's scripts.
    static void Click(string name, bool word)
    {
        foreach (var script in Object.FindObjectsOfType<MonoBehaviour>())
        {
            // DeclaredOnly skips inherited members such as InvokeRepeating; the first active
            // script that declares the method wins.
            var method = script.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (method == null) continue;
            method.Invoke(script, method.GetParameters().Length == 0 ? null : new object[] { word });
            Engine.Frame();
            return;
        }
        Console.WriteLine($"no button here calls '{name}'");
    }

    static void Tap(GameObject target, string name)
    {
        if (!target)
        {
            Console.WriteLine($"no object '{name}' to tap here");
            return;
        }
        // Tap only records the point and a pressed button; the frame run next lets Update see it
        // and clears it at its end, so a tap lasts one frame.
        Input.Tap(target.transform.position);
        Engine.Frame();
    }

    static void Slide(Slider slider, bool number, float value)
    {
        if (slider == null || !number)
        {
            Console.WriteLine("slide needs a slider on screen and a number");
            return;
        }
        // The setter clamps to the slider's range and calls listeners only when the value changes.
        slider.value = value;
        Engine.Frame();
    }

    static void Show()
    {
        Engine.Frame();
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        foreach (var o in Object.FindObjectsOfType<Transform>().Select(t => t.gameObject))
        {
            // A component that is absent gives a null part, which is dropped; TrimEnd removes the
            // space after a bare name.
            var seen = new[]
            {
                o.GetComponent<Renderer>() is Renderer r ? "colour " + r.material.color : null,
                (o.GetComponent<SpriteRenderer>()?.sprite ?? o.GetComponent<Image>()?.sprite) is Sprite s ? "sprite " + s.name : null,
                o.GetComponent<Text>() is Text t ? $"\"{t.text}\"" : null,
                o.GetComponent<Slider>() is Slider v ? "value " + v.value : null,
                o.GetComponent<AudioSource>() is { isPlaying: true } ? "playing" : null,
                o.GetComponent<Rigidbody2D>() != null ? $"at ({o.transform.position.x:0.##}, {o.transform.position.y:0.##})" : null,
            }.Where(part => part != null);
            Console.WriteLine($"  {o.name} {string.Join(", ", seen)}".TrimEnd());
        }
    }
}
