using System.Linq;
using UnityEngine;

/// <summary>Starts a scene of the example's build on a fresh device and PlayerPrefs.</summary>
static class Play
{
    public static void Scene(string scene, params (string key, int value)[] prefs)
    {
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in prefs)
            PlayerPrefs.SetInt(key, value);
        Engine.Device(320, 480);
        Scenes.Register();
        Engine.Load(scene);
        Engine.Frame();
    }

    public static GameObject Ball { get { return GameObject.FindWithTag("ball"); } }

    /// <summary>Where the first ball stands on the screen, in pixels from the bottom left.</summary>
    public static Vector2 BallOnScreen { get { Vector3 p = Camera.main.WorldToScreenPoint(Ball.transform.position); return new Vector2(p.x, p.y); } }

    /// <summary>A touch at the ball's screen point grabs it, and one ending 200 pixels higher throws it.</summary>
    public static void GrabAndThrow()
    {
        Vector2 grab = BallOnScreen;
        Engine.Finger(TouchPhase.Began, grab);
        Engine.Finger(TouchPhase.Ended, grab + new Vector2(0, 200));
    }

    public static string Digit(string renderer) { return GameObject.Find(renderer).GetComponent<MeshRenderer>().materials[0].mainTexture.name; }

    public static string Clock { get { return Digit("ClockMinutesRenderer") + Digit("ClockTensRenderer") + Digit("ClockOnesRenderer"); } }

    public static string[] Labels { get { return Engine.Drawn.Where(d => d.Kind == "Label").Select(d => d.Text).ToArray(); } }

    /// <summary>The ball leaves aboveRim, score1 and score2, as the host's commands say it.</summary>
    public static void Basket()
    {
        foreach (string zone in new[] { "aboveRim", "score1", "score2" })
            Program.Run("exit " + zone);
    }
}
