// Plays the engine's part for the level-complete screen: builds its scene with the state that a
// finished level leaves, runs 4 s of game time, clicks where asked and prints what came out.
using System;
using UnityEngine;

public static class Program
{
    // The objects that textureAllign1.Start looks up.
    public static readonly string[] Names = { "lcombg", "ScoreText", "TotalText", "LCTitle", "Homebtn", "replay_btn", "playbutton",
        "Moregames", "ShareonFB", "Totalscore", "starbox", "Lcstarbox1", "Lcstarbox2", "Lcstarbox3", "LCstar1", "LCstar2", "LCstar3" };

    public static int Main(string[] args)
    {
        if (args.Length < 3)
        {
            Console.Error.WriteLine("usage: dotnet run --project example -- LEVEL MINUTES SECONDS [X Y]");
            return 2;
        }
        Build(int.Parse(args[0]), int.Parse(args[1]), int.Parse(args[2]));
        Engine.Run(4);
        if (args.Length >= 5)
        {
            Engine.Click(int.Parse(args[3]), int.Parse(args[4]));
            Engine.Frame();
        }
        foreach (var name in Names)
        {
            var texture = GameObject.Find(name).guiTexture;
            Console.WriteLine($"{name}: {texture.GetScreenRect()} {texture.color}");
        }
        Console.WriteLine("labels: " + string.Join(", ", GUI.drawn));
        Console.WriteLine($"levelscore {textureAllign1.levelscore}, Score {PlayerPrefs.GetInt(gameEnum.Score)}, " +
            $"LevelsUnlocked {PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)}, CurrentLevel {Motorcycle_Controller.CurrentLevel}, " +
            $"levelname {Levels.levelname}, savePoint1 {camer.savePoint1}");
        return 0;
    }

    // A new scene on a screen width x 9/16 of it; the screen starts on the next frame.
    public static textureAllign1 Build(int level, int minutes, int seconds, bool ads = true, int width = 1280)
    {
        Engine.Reset();
        Screen.SetResolution(width, width * 9 / 16, false);
        Motorcycle_Controller.CurrentLevel = level;
        Levels.levelname = "Level" + level;
        camer.displayMinutes = minutes;
        camer.displaySeconds = seconds;
        JControlledCar.totalSeconds = 60 * minutes + seconds;
        camer.savePoint1 = true;
        if (ads) new GameObject("AdsManager").AddComponent<OBMENOAdsManager>();
        foreach (var name in Names)
            new GameObject(name).AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 160, 120); // blank placeholder art
        var screen = new GameObject("LevelComplete").AddComponent<textureAllign1>();
        screen.guiStyle = new GUIStyle();
        screen.selectedOverColor = new Color(1, 0.8f, 0, 1);
        return screen;
    }
}
