using System;
using System.IO;
using UnityEngine;
using Xunit;

// The screen runs on static state (Screen, PlayerPrefs, the game's fields), so one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelCompleteTests
{
    /// <summary>
    /// PlayerPrefs persists to a file, so without this wipe one test's Score or LevelsUnlocked
    /// would carry into the next.
    /// </summary>
    public LevelCompleteTests() { PlayerPrefs.DeleteAll(); }

    static Rect RectOf(string name) => GameObject.Find(name).guiTexture.GetScreenRect();

    static float Alpha(string name) => GameObject.Find(name).guiTexture.color.a;

    static string Printed(Action action)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        // The finally block restores the real console even when the action throws, so later output
        // is not lost into the writer.
        try { action(); } finally { Console.SetOut(console); }
        return output.ToString();
    }

    // Clicks just inside the rect's bottom-left corner and returns what that frame printed.
    static string ClickIn(Rect at)
    {
        // Contains counts the left and bottom edges as inside, so a point one pixel past them lies
        // within any rect wider and taller than one pixel.
        Engine.Click(at.x + 1, at.y + 1);
        // Frame clears Input.clicked at its end, so the click lasts exactly this one frame.
        return Printed(Engine.Frame);
    }

    [Theory]
    [InlineData(1280, 160, 120)]
    [InlineData(640, 80, 60)]
    public void Layout_sizes_by_screen_width_and_slides_the_buttons_in(int width, float expectedWidth, float expectedHeight)
    {
        Program.Build(3, 0, 40, width: width);
        Engine.Run(1.4);
        // The background fills the screen, for example 640 by 640 * 9 / 16 = 360.
        Assert.Equal(new Rect(0, 0, width, width * 9 / 16), RectOf("lcombg"));
        // Art sizes follow the screen width: 160 by 120 at 1280 wide, halved at 640.
        Assert.Equal((expectedWidth, expectedHeight), (RectOf("LCTitle").width, RectOf("LCTitle").height));
        // At 1.4 s the buttons are still off screen: Home below it, replay to its left, play to
        // its right.
        Assert.True(RectOf("Homebtn").y < 0 && RectOf("replay_btn").x < 0 && RectOf("playbutton").x > width);

        Engine.Run(0.6);
        // By 2.0 s Home has reached 0.09 of the height, for example 64.8 of 720. The third
        // argument is the number of decimal places compared.
        Assert.Equal(0.09f * Screen.height, RectOf("Homebtn").y, 3);
        Assert.True(RectOf("playbutton").x > width);

        Engine.Run(0.5);
        foreach (var (name, x, y) in new[] { ("Homebtn", 0.23f, 0.09f), ("Moregames", 0.40f, 0.09f), ("ShareonFB", 0.57f, 0.09f),
            ("replay_btn", 0.15f, 0.4f), ("playbutton", 0.61f, 0.4f) })
        {
            Assert.Equal(x * width, RectOf(name).x, 3);
            Assert.Equal(y * Screen.height, RectOf(name).y, 3);
        }
        Assert.Equal((1f, 0.5f), (Alpha("LCTitle"), Alpha("starbox")));
    }

    /// <summary>
    /// For each level the rows sit either side of its thresholds: level 7 scores 1000 up to 0:50,
    /// 500 at 0:51 and 200 at 1:00, and level 8 does the same a minute later.
    /// </summary>
    [Theory]
    [InlineData(7, 0, 50, 1000)]
    [InlineData(7, 0, 51, 500)]
    [InlineData(7, 1, 0, 200)]
    [InlineData(8, 1, 50, 1000)]
    [InlineData(8, 1, 51, 500)]
    [InlineData(8, 2, 0, 200)]
    public void Rating_scores_the_clock_and_shows_as_many_stars(int level, int minutes, int seconds, int expected)
    {
        Program.Build(level, minutes, seconds);
        Engine.Run(4);
        Assert.Equal(expected, textureAllign1.levelscore);
        // Integer division maps 1000 to 3 stars, 500 to 2 and 200 to 1.
        var stars = expected / 500 + 1;
        for (var star = 1; star <= 3; star++)
        {
            Assert.Equal(star <= stars, Alpha("LCstar" + star) == 1);
            Assert.Equal(star <= stars, Alpha("Lcstarbox" + star) == 1);
        }
    }

    [Fact]
    public void Total_adds_the_points_each_time_the_level_is_completed()
    {
        // One frame is enough because the score is settled by the screen's Start. The second Build
        // keeps PlayerPrefs, so 500 adds to 1000.
        Program.Build(2, 0, 55);
        Engine.Frame();
        Assert.Equal(500, PlayerPrefs.GetInt(gameEnum.Score));
        Program.Build(2, 0, 55);
        Engine.Frame();
        Assert.Equal(1000, PlayerPrefs.GetInt(gameEnum.Score));
    }

    [Fact]
    public void Unlock_raises_the_level_and_never_lowers_the_unlocked_count()
    {
        Program.Build(5, 0, 30);
        Engine.Frame();
        Assert.Equal((6, 6, false), (Motorcycle_Controller.CurrentLevel, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked), camer.savePoint1));

        // An unlocked count of 10, above the level being finished, must survive completing level
        // 2.
        PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 10);
        Program.Build(2, 0, 30);
        Engine.Frame();
        Assert.Equal((3, 10), (Motorcycle_Controller.CurrentLevel, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)));
    }

    [Fact]
    public void Labels_show_the_level_score_and_total_from_three_seconds_on()
    {
        PlayerPrefs.SetInt(gameEnum.Score, 100);
        Program.Build(3, 0, 55);
        // 2.9 s is 87 frames with nothing drawn. Six more frames reach 3.1 s, where the labels
        // show the level's 500 and the total of 100 + 500.
        Engine.Run(2.9);
        Assert.Empty(GUI.drawn);
        Engine.Run(0.2);
        Assert.Equal(new[] { "500", "600" }, GUI.drawn);
    }

    [Fact]
    public void Ads_show_the_popup_at_once_and_the_ad_after_2_3_seconds()
    {
        Assert.Equal("ads: popup LEVEL_COMPLETE", Printed(() => Program.Build(3, 0, 40)).Trim());
        // Math.Round(67.5) gives 68 frames, the last at 67/30 ≈ 2.233 s. The next 0.1 s runs
        // frames up to 70/30 ≈ 2.333 s, which passes 2.3 s.
        Assert.DoesNotContain("ads:", Printed(() => Engine.Run(2.25)));
        Assert.Contains("ads: ad LEVEL_COMPLETE", Printed(() => Engine.Run(0.1)));
    }

    [Fact]
    public void Without_an_ads_manager_the_screen_runs_and_its_ad_buttons_do_nothing()
    {
        var printed = Printed(() =>
        {
            Program.Build(3, 0, 40, ads: false);
            Engine.Run(4);
        });
        printed += ClickIn(RectOf("Moregames")) + ClickIn(RectOf("ShareonFB"));
        Assert.DoesNotContain("ads:", printed);
        // Scoring still runs without ads, so 0:40 on level 3 banks 1000.
        Assert.Equal(1000, PlayerPrefs.GetInt(gameEnum.Score));
    }

    [Theory]
    [InlineData("playbutton", "ads: ad GAME_PLAY|LoadLevel: vehicleselection", "Level4")]
    [InlineData("replay_btn", "LoadLevel: Level3", "Level3")]
    [InlineData("Homebtn", "LoadLevel: Menu", "Level3")]
    [InlineData("Moregames", "ads: more games", "Level3")]
    [InlineData("ShareonFB", "ads: share", "Level3")]
    [InlineData(null, "", "Level3")]
    public void Buttons_do_their_job_when_clicked(string button, string expected, string levelname)
    {
        var screen = Program.Build(3, 0, 40);
        Engine.Run(4);
        // With no button, the click lands at (6, 701), a point no button covers. The zero size of
        // that rect does not matter.
        var printed = ClickIn(button == null ? new Rect(5, 700, 0, 0) : RectOf(button)).Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(expected, string.Join("|", printed));
        Assert.Equal(levelname, Levels.levelname);
        // Only the clicked replay button takes the highlight colour.
        Assert.Equal(button == "replay_btn", GameObject.Find("replay_btn").guiTexture.color.Equals(screen.selectedOverColor));
    }
}
