using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static: these tests run one after another.
public class GameTests
{
    readonly StringWriter printed = new();

    public GameTests()
    {
        Console.SetOut(printed);
        Time.timeScale = 1;
        Ball.StartPower = false;
        SoundBack.instance = null;
        Engine.Start(Program.Menu, Program.Level);
        Do("press Play");
    }

    static void Do(params string[] commands) => Array.ForEach(commands, Program.Do);
    static GameObject Player => GameObject.FindGameObjectWithTag("Player");
    static T Find<T>() => Engine.Objects.Select(g => g.GetComponent<T>()).First(c => c != null);

    [Fact]
    public void Menu()
    {
        PlayerPrefs.SetInt("BestScore", 7);
        Do("press MainMenu");
        var menu = Find<MenuCanvas>();
        menu.AllButton.SetActive(false);
        Do("press RateUs", "key escape");
        Assert.True(menu.BestScore.text == "Best  7" && !Application.hasQuit && $"{printed}".Contains("Open URL https://"));
        menu.AllButton.SetActive(true);
        Do("key escape", "press Play");
        Assert.True(Application.hasQuit && Player != null);
    }
}
