/*
 * Checks scripts attached by the host's "add" command: one turns a transform each frame, one logs
 * a position.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BehaviourTests
{
    [Fact]
    public void SpinAroundYTurnsThirtyDegreesASecond()
    {
        Play.Scene("MainMenu_Scene");
        Program.Run("add SpinAroundY Main Camera");
        // At 30 degrees a second and 0.02 s a frame, the turn is 0.6 degrees a frame.
        Engine.Run(0.98f);
        Assert.Equal(30f, Camera.main.transform.eulerAngles.y, 2);
    }

    [Fact]
    public void TestLogsItsPositionEveryFrame()
    {
        Play.Scene("Game_Scene1", ("gameMode", 3));
        List<string> lines = new List<string>();
        Engine.Log = lines.Add;
        try
        {
            Program.Run("add test hoop");
            Engine.Frame();
        }
        finally
        {
            // Log is static, so it is put back even when a step throws.
            Engine.Log = System.Console.WriteLine;
        }
        Assert.Equal(new[] { "(0.0, 10.0, 25.0)", "(0.0, 10.0, 25.0)" }, lines);
    }
}
