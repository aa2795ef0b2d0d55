using System;
using System.IO;
using UnityEngine;
using Xunit;

// Runs the example, which does the engine's part; one class, since Console, Input and Time are static.
public class ScriptTests
{
    // The lines printed: the scale after Start, then one for each frame, a line of frames naming the keys held in it.
    private static string[] Run(string frames)
    {
        Input.SetKeys();
        Input.SetKeys();
        StringWriter output = new StringWriter();
        Console.SetIn(new StringReader(frames));
        Console.SetOut(output);
        typeof(Character).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
        return output.ToString().TrimEnd().Split(Environment.NewLine);
    }

    [Fact]
    public void LatestHeldKeyPlaysItsAnimationAndSound()
    {
        Assert.Equal(new[]
        {
            "[A] Walk steps, Hang silent, music 0.5",
            "[A D] Kick kick, Hang silent, music 0.25",
            "[A] Walk steps, Hang silent, music 0.5",
            "[] Stand silent, Hang silent, music 1",
        }, Run("A\nA D\nA\n\n")[1..]);
    }

    [Fact]
    public void KeyWithNoClipKeepsTheSoundAndAPressAfterReleaseStartsItAgain()
    {
        Assert.Equal(new[]
        {
            "[A] Walk steps, Hang silent, music 0.5",
            "[A S] Crouch steps, Hang silent, music 0.5",
            "[] Stand silent, Hang silent, music 1",
            "[A Space] Walk steps, Clap clap, music 0.75",
        }, Run("A\nA S\n\nA Space\n")[1..]);
    }

    [Fact]
    public void SetFirstFrameOnStartStretchesX()
    {
        Assert.Equal("scale: 1.4 1 1", Run("")[0]);
    }
}
