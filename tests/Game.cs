using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh install and plays through the example's typed commands.</summary>
public abstract class Game
{
    readonly StringWriter log = new();

    protected Game()
    {
        PlayerPrefs.DeleteAll();
        Engine.Reset();
        Menu.addSound = false;
        CircleArray.difficulty = 0;
        score.currentscore = 0;
        score.replay = false;
        score.playAgain = true;
        score.deadcount = 0;
        Console.SetOut(log);
        Host.Start();
    }

    protected static void Do(params string[] commands)
    {
        foreach (var command in commands) Host.Run(command);
    }

    /// <summary>How many times the run printed this line, such as "[sound] tapSound plays".</summary>
    protected int Printed(string line) => log.ToString().Split('\n').Count(l => l == line);

    protected static string Scene => SceneManager.GetActiveScene().name;
    protected static bool Shown(string name) => GameObject.Find(name);
    protected static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
    protected static Color Colour(GameObject o) => o.GetComponent<Renderer>().material.color;
    protected static Color Target => Colour(GameObject.Find("MasterCircle"));
    protected static GameObject[] Splats => GameObject.FindGameObjectsWithTag("circle");

    protected static void ToRound() => Do("click Play", "click skip", "wait 0");
    protected static void TapMatch() => Do("tap " + Splats.First(s => Colour(s) == Target).name);

    protected static void TapWrong()
    {
        while (Splats.All(s => Colour(s) == Target)) TapMatch();
        Do("tap " + Splats.First(s => Colour(s) != Target).name);
    }

    protected static void GameOver()
    {
        for (int i = 0; i < 3; i++) TapWrong();
    }

    /// <summary>Sets the background circles to black, waits, and tells whether every one was recoloured.</summary>
    protected static bool Recoloured(GameObject[] circles, string wait)
    {
        var black = new Color(0, 0, 0);
        foreach (var circle in circles) circle.GetComponent<Renderer>().material.color = black;
        Do(wait);
        return circles.All(c => Colour(c) != black);
    }
}
