// The host: `dotnet run --project example [SCENE]` starts the game at SCENE (a name or a build
// index, else index 0) and reads typed commands from standard input until quit or its end. It
// shows each scene load, spawn and printed line as it happens.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        // Register has to run before the first load, since Engine.Load looks the scene name up in
        // Engine.Build and logs "not in the build" for any name it can't find there.
        Scenes.Register();
        // The handlers go on before the first load so that the start scene's own load, spawns and
        // printed lines are shown too.
        Engine.Loaded += name => Console.WriteLine("loaded " + name);
        Engine.Spawned += go => Console.WriteLine("spawned " + go.name + " at " + go.transform.position);
        Engine.Log = line => Console.WriteLine("print: " + line);
        string scene = args.Length > 0 ? args[0] : "0";
        // A number within the build's range picks that scene by index, so "1" loads Game_Scene1.
        // Anything else, including "-1" or "7", is passed on as a scene name, and Engine.Load then
        // only logs that the name is not in the build.
        Run("load " + (int.TryParse(scene, out int index) && index >= 0 && index < Engine.Build.Count ? Engine.Build[index].Key : scene));
        string line;
        // QuitRequested is checked before each read, so the loop stops right after a command that
        // quit, or when standard input ends and ReadLine gives null.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            try
            {
                if (!Run(line))
                    Console.WriteLine("unknown command: " + line);
            }
            catch (Exception e)
            {
                // A missing word (an index past the end), a number that fails to parse, or an
                // exception a script throws all land here, and the loop goes on to the next line.
                Console.WriteLine("error: " + e.Message);
            }
        }
    }

    /// <summary>Runs one typed command; false when there is no such command.</summary>
    public static bool Run(string line)
    {
        // Runs of spaces collapse, and a blank line counts as a known command, so it is not
        // reported as unknown.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return true;
        // The words after the command are joined again with single spaces, so a name written with
        // doubled spaces won't match.
        string rest = string.Join(" ", words.Skip(1));
        switch (words[0])
        {
            case "wait":
                // Engine.Run rounds to whole 0.02 s frames: "wait 1" runs 50 frames, and "wait
                // 0.01" rounds 0.5 to even and runs none.
                Engine.Run(Number(words[1]));
                return true;
            case "click":
                // The button text must match one drawn by the last frame's OnGUI, and the click
                // itself happens in a new frame.
                if (!Engine.Click(rest))
                    Console.WriteLine("no button " + rest);
                return true;
            case "tap":
                // tap takes GUI points with a top-left origin, while touch below takes pixels from
                // the bottom left.
                Engine.Tap(new Vector2(Number(words[1]), Number(words[2])));
                return true;
            case "touch":
                // The phase name is parsed ignoring case, e.g. "touch began 100 200".
                Engine.Finger(Enum.Parse<TouchPhase>(words[1], true), new Vector2(Number(words[2]), Number(words[3])));
                return true;
            case "exit":
                // Makes the named zone act as if the ball had just left its trigger, passing the
                // ball's collider.
                return Act(Find(rest), Find("ball"), (zone, ball) => zone.SendMessage("OnTriggerExit", ball.GetComponent<Collider>()));
            case "hit":
                // The ball is told it stopped touching the named object, e.g. "hit rim".
                return Act(Find(rest), Find("ball"), (other, ball) => ball.SendMessage("OnCollisionExit", new Collision(other)));
            case "send":
                // The last word is the message and the words between are the object, so "send hoop
                // Go" sends Go to hoop. The same object is passed twice so that Act checks it only
                // once.
                GameObject receiver = Find(string.Join(" ", words.Skip(1).SkipLast(1)));
                return Act(receiver, receiver, (target, _) => target.SendMessage(words.Last()));
            case "add":
                // The type is looked up by full name in the scripts' assembly. When there is none,
                // holder stays null and Act does nothing but still returns true.
                Type script = typeof(GameScript).Assembly.GetType(words[1]);
                if (script == null)
                    Console.WriteLine("no script " + words[1]);
                GameObject holder = script == null ? null : Find(string.Join(" ", words.Skip(2)));
                return Act(holder, holder, (target, _) => target.AddComponent(script));
            case "load":
                Engine.Load(rest);
                // Load alone runs no frame, so this one gives the new scene its Start and first
                // OnGUI, filling Drawn for a later click.
                Engine.Frame();
                return true;
            case "device":
                Engine.Device(int.Parse(words[1]), int.Parse(words[2]));
                return true;
            case "look":
                Look();
                return true;
            case "prefs":
                foreach (var pref in Engine.Prefs)
                    Console.WriteLine("\"" + pref.Key + "\" = " + pref.Value);
                return true;
            case "quit":
                Application.Quit();
                return true;
        }
        // False makes Main print "unknown command".
        return false;
    }

    /// <summary>
    /// The invariant culture is named here as well, so "0.5" always parses with a dot.
    /// </summary>
    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    /// <summary>An object by name, or "ball" for the first ball; says so when there is none.</summary>
    static GameObject Find(string name)
    {
        // The ball alone is looked up by its tag rather than its name.
        GameObject found = name == "ball" ? GameObject.FindWithTag("ball") : GameObject.Find(name);
        if (found == null)
            Console.WriteLine("no object " + name);
        return found;
    }

    /// <summary>Does the act on both objects, if both are there, and runs one frame.</summary>
    static bool Act(GameObject first, GameObject second, Action<GameObject, GameObject> act)
    {
        // A missing object was already reported by Find, so this still returns true and the
        // command is not also called unknown.
        if (first != null && second != null)
        {
            act(first, second);
            // The frame applies what the act set off, such as a Destroy, a scene load or a timer
            // that is now due.
            Engine.Frame();
        }
        return true;
    }

    static void Look()
    {
        Console.WriteLine(Engine.Scene + " at " + Time.timeSinceLevelLoad.ToString("F2") + " s");
        foreach (Drawing d in Engine.Drawn)
            Console.WriteLine("  " + d.Kind + " \"" + d.Text + "\" " + d.Rect + (d.Skin != null ? " skin " + d.Skin.name : ""));
        foreach (GameObject go in Engine.Objects)
        {
            string state = "  " + go.name + " " + go.transform.position;
            Vector3 angles = go.transform.eulerAngles;
            // Angles are printed only when one of them is not zero.
            if (angles.x != 0f || angles.y != 0f || angles.z != 0f)
                state += " angles " + angles;
            AudioSource audio = go.audio;
            if (audio != null)
                state += " volume " + audio.volume.ToString("F2") + (audio.isPlaying ? " playing" : " stopped");
            Rigidbody body = go.rigidbody;
            if (body != null)
                state += " velocity " + body.velocity + (body.isKinematic ? " kinematic" : "");
            MeshRenderer digit = go.GetComponent<MeshRenderer>();
            // Digit renderers start with a material that has no texture, so only one a script has
            // set is shown; in Game its name is the digit itself.
            if (digit != null && digit.materials[0].mainTexture != null)
                state += " texture " + digit.materials[0].mainTexture.name;
            TextMesh text = go.GetComponent<TextMesh>();
            if (text != null)
                state += " text \"" + text.text + "\"";
            GUITexture picture = go.GetComponent<GUITexture>();
            if (picture != null)
                state += " inset " + picture.pixelInset;
            // The screen point comes from the enabled main camera; its z is the depth along the
            // camera's view.
            if (go.tag == "ball" && Camera.main != null)
                state += " screen " + Camera.main.WorldToScreenPoint(go.transform.position);
            Console.WriteLine(state);
        }
    }
}
