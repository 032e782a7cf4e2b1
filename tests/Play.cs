using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the start (host/) as `dotnet run --project host` does, and returns what it printed.
static class Play
{
    public static string Start(params string[] commands)
    {
        Engine.Reset();
        NCMB.NCMBObject.cloud.Clear();
        FadeChange.isFadeIn = FadeChange.isFadeOut = false;
        UnityEngine.Random.InitState(1);
        var o = new StringWriter();
        Console.SetOut(o);
        Player.Start();
        return o + Run(commands);
    }

    public static string Run(params string[] commands)
    {
        var o = new StringWriter();
        Console.SetOut(o);
        foreach (var c in commands) { Player.Run(c); }
        return o.ToString();
    }

    // The line that `show` prints for the object.
    public static string Shown(string name)
    {
        return Run("show").Split('\n').First(l => l.StartsWith(name + " ("));
    }
}
