using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the program as a user does: a build index, commands on standard input, what it prints.
// Each test has its own saved prefs and a fixed random seed for what the scenes place.
public abstract class Session
{
    readonly StringWriter output = new StringWriter();

    protected Session()
    {
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
        Console.SetOut(output);
        UnityEngine.Random.InitState(2);
    }

    protected string Play(int scene, params string[] commands)
    {
        Console.SetIn(new StringReader(string.Join("\n", commands)));
        Program.Main(new[] { scene.ToString() });
        return Printed();
    }

    protected string Run(params string[] commands)
    {
        foreach (var command in commands) Program.Run(command);
        return Printed();
    }

    string Printed()
    {
        string text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }

    protected static Transform Runner => Engine.objects.First(o => o.activeInHierarchy && o.GetComponent<Player>()).transform;

    protected static string Text(string name) => GameObject.Find(name).GetComponent<TextMeshProUGUI>().text;

    // Steps frames until the run ends, at most a minute of play.
    protected void UntilDeath()
    {
        for (int i = 0; i < 3000 && !TrackManager.playerDeath; i++) Run("wait 0.02");
        Assert.True(TrackManager.playerDeath);
    }

    protected void SteerTo(float x)
    {
        for (int i = 0; i < 100 && Math.Abs(Runner.position.x - x) > 0.5f; i++) Run(Runner.position.x < x ? "hold right 0.02" : "hold left 0.02");
    }
}
