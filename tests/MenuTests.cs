/*
 * Checks the menu scenes: first-launch settings and Play, the settings toggles in both screen
 * layouts, the high-score list and the scrolling credits. Engine.Device switches between a 320×480
 * and a 480×854 screen, and this moves the drawn buttons.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void FirstLaunchTurnsSoundAndMusicOnAndPlayStartsPractice()
    {
        Play.Scene("MainMenu_Scene");
        // With PlayerPrefs empty, the first launch stores sound and music as 1.
        Assert.Equal(1, PlayerPrefs.GetInt("sound_setting"));
        Assert.Equal(1, PlayerPrefs.GetInt("music_setting"));
        Assert.True(GameObject.Find("MainMenuGUI").audio.isPlaying);
        Engine.Device(480, 854);
        Engine.Frame();
        Assert.Equal(new[] { "Play", "SETTINGS", "HI SCORES", "QUIT" }, Engine.Drawn.Select(d => d.Text));
        Engine.Device(320, 480);
        Engine.Frame();
        Assert.True(Engine.Click("Play"));
        // Two 0.02 s frames are enough to set mode 3 and load the game.
        Engine.Run(0.04f);
        Assert.Equal(3, PlayerPrefs.GetInt("gameMode"));
        Assert.Equal("Game_Scene1", Engine.Scene);
    }

    [Fact]
    public void SettingsToggleInBothLayoutsAndReturnToTheMenu()
    {
        Play.Scene("Settings_Scene");
        Assert.True(Engine.Click("On"));
        Engine.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("sound_setting"));
        // In the small layout the toggles are 32-pixel squares.
        Assert.Equal(new Rect(204, 180, 32, 32), Engine.Drawn.Single(d => d.Text == "Off").Rect);

        Play.Scene("Settings_Scene", ("sound_setting", 0), ("music_setting", 1));
        Engine.Device(480, 854);
        Engine.Frame();
        // In the 480×854 layout they are 60 pixels, and only the music toggle reads On, because
        // sound is off.
        Assert.Equal(new Rect(170, 350, 60, 60), Engine.Drawn.Single(d => d.Text == "On").Rect);
        Assert.True(Engine.Click("On"));
        Assert.Equal(0, PlayerPrefs.GetInt("music_setting"));
        Engine.Click("Main Menu");
        Assert.Equal("MainMenu_Scene", Engine.Scene);
    }

    [Fact]
    public void HiScoresListTheFiveBestAndHighlightTheLatest()
    {
        Play.Scene("HiScore_Scene", ("gameMode", 3), (" Your Best Scores score0", 500), (" Your Best Scores score1", 42),
            (" Your Best Scores score2", 7), ("currentscore", 42));
        // All five rows are shown and padded to six digits, and empty slots read 000000.
        Assert.Equal(new[] { " Your Best Scores ", "1)    000500", "2)    000042", "3)    000007", "4)    000000", "5)    000000" }, Play.Labels);
        // The row that equals currentscore, 42, uses customSkin2, and the others use customSkin.
        Assert.Equal("customSkin2", Engine.Drawn.Single(d => d.Text == "2)    000042").Skin.name);
        Assert.Equal("customSkin", Engine.Drawn.Single(d => d.Text == "1)    000500").Skin.name);
        Engine.Click("TRY AGAIN");
        Engine.Frame();
        Assert.Equal("Game_Scene1", Engine.Scene);
    }

    [Fact]
    public void CreditsScrollTowardTheCameraAndGoBack()
    {
        Play.Scene("Credits_Scene");
        TextMesh[] lines = Engine.Objects.Select(o => o.GetComponent<TextMesh>()).Where(t => t != null).ToArray();
        Assert.Equal(9, lines.Length);
        Assert.Equal("Downtown Basketball 3D", lines[0].text);
        for (int i = 0; i < 9; i++)
            Assert.Equal(20 + 15 * i - 0.055f, lines[i].transform.position.z, 3);
        Engine.Run(1f);
        // After Run(1f) the first line has moved 51 steps of 0.055: the loading frame and 50 more.
        Assert.Equal(20f - 51 * 0.055f, lines[0].transform.position.z, 3);
        Engine.Click("GO BACK");
        Engine.Frame();
        Assert.Equal("MainMenu_Scene", Engine.Scene);

        Play.Scene("Credits_Scene");
        // The credits return to the menu between 64.9 s and 65.1 s.
        Engine.Run(64.9f);
        Assert.Equal("Credits_Scene", Engine.Scene);
        Engine.Run(0.2f);
        Assert.Equal("MainMenu_Scene", Engine.Scene);
    }
}
