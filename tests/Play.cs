// Plays the game as the example does, through its scenes and the frame loop, and keeps what it logs.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    static readonly StringWriter log = new StringWriter();
    // What the first menu load of the run logged; MenuControl's counter lives for the whole run.
    public static readonly string FirstMenu;

    static Play()
    {
        Console.SetOut(log);
        Scenes.Register();
        FirstMenu = Load("menu");
    }

    public static string Load(string scene)
    {
        Application.LoadLevel(scene);
        return Run(0.05f);
    }

    // The fight scene with a fixed fight, up to the end of its intro.
    public static void Fight(int seed)
    {
        UnityEngine.Random.InitState(seed);
        Load("a");
        Run(2.5f);
    }

    public static string Press(KeyCode key, float seconds = 0.05f)
    {
        Engine.Press(key);
        return Run(seconds);
    }

    public static string Release(KeyCode key, float seconds = 0.05f)
    {
        Engine.Release(key);
        return Run(seconds);
    }

    // Runs the frames of that many seconds; gives what was logged since the last call.
    public static string Run(float seconds)
    {
        Engine.Run(seconds);
        string text = log.ToString();
        log.GetStringBuilder().Clear();
        return text;
    }

    // Runs frames until done holds, for that many seconds at most.
    public static bool Until(Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds && !done(); t += Time.deltaTime)
            Engine.Step();
        return done();
    }
}
