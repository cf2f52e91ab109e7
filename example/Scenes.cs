// The host's part of the build: the scene list in build order and each scene's objects, made in
// code with the scripts' public fields wired as the scenes would wire them. Art, skins and sounds
// are blank placeholders named after their fields.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Scenes
{
    public static void Register()
    {
        // Clearing first keeps a second Register from duplicating entries. The order of the Add
        // calls sets the build indexes, MainMenu_Scene 0 to GameMode_Scene 5, which the host's
        // numeric argument refers to.
        Engine.Build.Clear();
        Add("MainMenu_Scene", MainMenu);
        Add("Game_Scene1", Game);
        Add("HiScore_Scene", HiScore);
        Add("Settings_Scene", Settings);
        Add("Credits_Scene", Credits);
        Add("GameMode_Scene", GameMode);
    }

    static void Add(string name, Action build) { Engine.Build.Add(new KeyValuePair<string, Action>(name, build)); }

    /// <summary>The main camera, and the script's object with an AudioSource for the music.</summary>
    static T Script<T>() where T : MonoBehaviour
    {
        // Every scene gets its own camera tagged MainCamera, so Camera.main finds it. The holder
        // is named after the script type, e.g. "GameScript", and carries the AudioSource for the
        // music.
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        GameObject holder = new GameObject(typeof(T).Name);
        holder.AddComponent<AudioSource>();
        return holder.AddComponent<T>();
    }

    /// <summary>A sound prefab: a blank object whose AudioSource plays when it spawns.</summary>
    static GameObject Sound(string name)
    {
        // Engine.Prefab keeps the object out of the scene, so it gets no Awake itself. playOnAwake
        // makes each spawned copy start playing in Engine's Awake pass.
        GameObject sound = Engine.Prefab(name);
        sound.AddComponent<AudioSource>().playOnAwake = true;
        return sound;
    }

    static GUITexture Picture(string name) { return new GameObject(name).AddComponent<GUITexture>(); }

    static GameObject Place(string name, float x, float y, float z)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    static void Zone<T>(string name, float y) where T : MonoBehaviour
    {
        // Each zone is a trigger at x 0 and z 25, the hoop's place. From 10.5 down to 9.2 they
        // stack top to bottom, so a ball dropping through the rim at y 10 meets aboveRim, then
        // score1, score2 and score3.
        GameObject zone = Place(name, 0f, y, 25f);
        zone.AddComponent<Collider>().isTrigger = true;
        zone.AddComponent<T>();
    }

    static void MainMenu()
    {
        // Each field is wired by the name the script declares; skins and pictures are blanks named
        // after their fields.
        MainMenuGUI menu = Script<MainMenuGUI>();
        menu.blipSound = Sound("blipSound");
        menu.customSkin = new GUISkin("customSkin");
        menu.bg = Picture("bg");
    }

    static void Settings()
    {
        SettingsGUI settings = Script<SettingsGUI>();
        settings.customSkin = new GUISkin("customSkin");
        settings.custombig = new GUISkin("custombig");
        settings.bg = Picture("bg");
        settings.setting = Picture("setting");
    }

    static void GameMode() { Script<GameModeScript>().blipSound = Sound("blipSound"); }

    static void HiScore()
    {
        HiScoreGUI scores = Script<HiScoreGUI>();
        scores.bg = Picture("bg");
        scores.blipSound = Sound("blipSound");
        scores.customSkin = new GUISkin("customSkin");
        scores.customSkin2 = new GUISkin("customSkin2");
        scores.custombig = new GUISkin("custombig");
        scores.custombigy = new GUISkin("custombigy");
    }

    static void Credits()
    {
        CreditsScript credits = Script<CreditsScript>();
        credits.playerCube = Place("playerCube", 0f, 0f, 0f);
        // The TextMesh goes on the prefab, so every copy of it carries a text that Look can print.
        credits.textMeshPrefab = Engine.Prefab("textMeshPrefab");
        credits.textMeshPrefab.AddComponent<TextMesh>();
    }

    /// <summary>
    /// The court along +z: the intro pans the main camera to firstCamera, looking at the balldrop
    /// just in front of it, with the hoop further on; the player cube stands behind the camera.
    /// </summary>
    static void Game()
    {
        GameScript game = Script<GameScript>();
        // This finds the camera that Script made just above, so it must come after that call.
        GameObject camera = GameObject.Find("Main Camera");
        // The camera starts 10 behind the court's origin and 15 up, and the intro later moves it
        // to firstCamera at (0, 8, 10).
        camera.transform.position = new Vector3(0f, 15f, -10f);
        CameraIntroPan intro = new GameObject("intro").AddComponent<CameraIntroPan>();
        intro.scamera = camera;
        intro.firstcamera = Place("firstCamera", 0f, 8f, 10f);
        // sideCamera has no MainCamera tag, so Camera.main still means the panned camera.
        game.sideCamera = new GameObject("sideCamera").AddComponent<Camera>();
        game.playerCube = Place("playerCube", 0f, 7f, -20f);
        // The balldrop is 4 units in front of firstCamera (z 14 against 10) and 11 short of the
        // hoop at z 25.
        game.balldrop = Place("balldrop", 0f, 7.6f, 14f).transform;
        game.hands = Picture("hands");
        game.target = Place("hoop", 0f, 10f, 25f);
        // The hoop object is both the target and the holder of its mover.
        game.thehoopmover = game.target.AddComponent<hoopmover>();
        Zone<aboveRim>("aboveRim", 10.5f);
        Zone<Score1>("score1", 10f);
        Zone<Score2>("score2", 9.6f);
        Zone<Score3>("score3", 9.2f);
        // These carry no components; they exist so scripts and the host's hit and exit commands
        // can find them by name, e.g. "hit backboardCollision".
        Place("floor", 0f, 5f, 20f);
        Place("rim", 0f, 10f, 25f);
        Place("backboardCollision", 0f, 11f, 26f);
        Place("basketballstand", 0f, 8f, 27f);
        Place("standCollision", 0f, 6f, 27f);

        GameObject ball = Engine.Prefab("basketballPrefab");
        // The tag lets Program.Find and Look pick out a spawned ball. The SphereCollider is what
        // Physics.Raycast can meet, and the Rigidbody holds its velocity.
        ball.tag = "ball";
        ball.AddComponent<SphereCollider>();
        ball.AddComponent<Rigidbody>();
        BasketballScript script = ball.AddComponent<BasketballScript>();
        script.bounceSound1 = Sound("bounceSound1");
        script.bounceSound2 = Sound("bounceSound2");
        script.backboardSound = Sound("backboardSound");
        script.rimSound = Sound("rimSound");
        // The same prefab is wired both as an object to clone and as its transform.
        game.ball = ball;
        game.balls = ball.transform;

        game.successSound = Sound("successSound");
        game.whistleSound = Sound("whistleSound");
        game.timeOutSound = Sound("timeOutSound");
        game.soundTrack1 = Sound("soundTrack1");
        game.soundTrack2 = Sound("soundTrack2");
        game.ScoreOnesRenderer = Digit("ScoreOnesRenderer");
        game.ScoreTensRenderer = Digit("ScoreTensRenderer");
        game.ClockOnesRenderer = Digit("ClockOnesRenderer");
        game.ClockTensRenderer = Digit("ClockTensRenderer");
        game.ClockMinutesRenderer = Digit("ClockMinutesRenderer");
        // There are ten blank textures named "0" to "9", so index n is named n and Look shows the
        // digit as a texture name. Clock and score share this one array.
        game.ClockDigitTextures = game.ScoreDigitTextures = Enumerable.Range(0, 10).Select(n => new Texture(n.ToString())).ToArray();
    }

    /// <summary>
    /// Its single material has no texture until a script sets one.
    /// </summary>
    static MeshRenderer Digit(string name) { return new GameObject(name).AddComponent<MeshRenderer>(); }
}
