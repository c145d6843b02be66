/*
 * xUnit tests that play the game through Program's scene and commands on the stub engine, checking
 * menus, language, the saved level and best score, scoring, ball spawning, the ad banner and the
 * viewport. The constructor runs before each test: it deletes the PlayerPrefs file, clears LANG
 * and calls NewStart, which resets the game's static fields, rebuilds the scene and runs one
 * frame. Every test therefore begins at the English main menu with nothing saved. Play acts as a
 * player by setting touches before each frame, and Drawn reads what GUI drew in the last one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so the tests, which share the game's statics, run one after another.
public class GameTests
{
    public GameTests()
    {
        // With no file GetInt gives 0, so the level and the best scores start at zero.
        File.Delete(PlayerPrefs.file);
        Environment.SetEnvironmentVariable("LANG", null);
        NewStart();
    }

    // The game's and the engine's statics as in a freshly started program, then its first frame.
    static void NewStart()
    {
        // These statics outlive Engine.scene.Clear, so without resetting them one test's points,
        // queued lanes or balls would leak into the next.
        difficultyLevels.counter = 0;
        gameOverMenu.difficulty.Clear();
        gameOverMenu.menu = gameOverMenu.menus.main;
        respawn.kule.Clear();
        inputManager.order.Clear();
        kula.points = 0;
        Engine.scene.Clear();
        Engine.quit = false;
        Time.timeScale = 1;
        Program.BuildScene();
        Engine.Frame(Program.FrameSeconds);
    }

    static string[] Drawn(string kind) => Engine.drawn.Where(d => d.kind == kind).Select(d => d.text).ToArray();

    // Plays for the given seconds, tapping the lane of each white ball that has reached the fence
    // (shifted by shift lanes); returns how many taps it made.
    static int Play(float seconds, int shift = 0)
    {
        int taps = 0;
        // This runs round(seconds / 0.02) frames, so Play(12) runs 600 frames and Play(0.02)
        // exactly one.
        for (int i = 0; i < Math.Round(seconds / Program.FrameSeconds); i++)
        {
            // A ball counts once it is still in the scene, below y -3.5 (the bottom corner's
            // height) and white; its tap goes to the strip centre lane * 100 + 50, and a shift of
            // 1 wraps lane 4 to 0.
            Input.touches = respawn.kule
                .Where(b => Engine.scene.Contains(b) && b.transform.position.y < -3.5f && b.renderer.material.color == Color.white)
                .Select(b => new Touch(TouchPhase.Began, new Vector2((b.GetComponent<kula>().miejsce + shift) % 5 * 100 + 50, 0))).ToArray();
            taps += Input.touches.Length;
            Engine.Frame(Program.FrameSeconds);
        }
        return taps;
    }

    [Fact]
    public void StartShowsTheMainMenuWithTimeStandingStill()
    {
        Assert.Equal(new[] { "How to play", "Play!", "< Easy >" }, Drawn("button"));
        Assert.Equal(new[] { "0", "Best: 0" }, Drawn("label"));
        var positions = Engine.scene.Select(o => o.transform.position).ToList();
        Program.Command("wait 1");
        Assert.Equal(positions, Engine.scene.Select(o => o.transform.position));
    }

    [Fact]
    public void PolishSystemLanguageGivesPolishTexts()
    {
        Environment.SetEnvironmentVariable("LANG", "pl_PL.UTF-8");
        NewStart();
        Assert.Equal(new[] { "Jak grać", "Graj!", "< Łatwy >" }, Drawn("button"));
    }

    [Fact]
    public void LevelButtonCyclesAndTheLevelIsKeptAtTheNextStart()
    {
        // The level is stored under the PlayerPrefs key DifficultyLevel, 1 for Hard, and NewStart
        // reads it back.
        Program.Command("click < Easy >");
        Assert.Contains("< Hard >", Drawn("button"));
        Assert.Equal(1, PlayerPrefs.GetInt("DifficultyLevel"));
        Program.Command("click < Hard >");
        Assert.Contains("< Easy >", Drawn("button"));
        Assert.Equal(0, PlayerPrefs.GetInt("DifficultyLevel"));
        Program.Command("click < Easy >");
        NewStart();
        Assert.Contains("< Hard >", Drawn("button"));
        Assert.Equal(0.15f, difficultyLevels.current.BallRespawnMinimum);
    }

    [Fact]
    public void InstructionsShowAndEscapeGoesBackThenQuits()
    {
        Program.Command("click How to play");
        Assert.Contains(Drawn("label"), text => text.StartsWith("Screen is divided into 5 parts."));
        Program.Command("esc");
        Assert.Contains("Play!", Drawn("button"));
        Assert.False(Engine.quit);
        Program.Command("esc");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void TappedWhiteBallsScoreAndColouredOnesChangeNothing()
    {
        Program.Command("click Play!");
        // Taps equal to points and an empty queue mean every tap matched a white ball.
        int taps = Play(12);
        Assert.True(taps >= 2);
        Assert.Equal(taps, kula.points);
        Assert.Empty(inputManager.order);
        Assert.Equal(gameOverMenu.menus.off, gameOverMenu.menu);
        Assert.Equal(taps.ToString(), Drawn("label")[0]);
    }

    [Fact]
    public void WrongOrMissingTapEndsTheRoundAndOnlyABetterScoreIsKept()
    {
        Program.Command("click Play!");
        Play(8);
        int score = kula.points;
        Assert.True(score > 0);
        // Tapping the neighbouring lane ends the round; the best is kept under rekordEasy while
        // rekord stays 0.
        Play(8, shift: 1);
        Assert.Equal(gameOverMenu.menus.gameOver, gameOverMenu.menu);
        Assert.Contains("Score: " + score, Drawn("label"));
        Assert.Equal(score, PlayerPrefs.GetInt("rekordEasy"));
        Assert.Equal(0, PlayerPrefs.GetInt("rekord"));

        var balls = respawn.kule.ToList();
        Program.Command("click Try again");
        Assert.Equal(gameOverMenu.menus.off, gameOverMenu.menu);
        Assert.DoesNotContain(balls, Engine.scene.Contains);
        Assert.Empty(inputManager.order);
        Assert.Equal(0, kula.points);
        // Eight seconds with no taps end the new round at score 0, which leaves the saved best as
        // it was.
        Program.Command("wait 8");
        Assert.Contains("box", Engine.drawn.Select(d => d.kind));
        Assert.Contains("Score: 0", Drawn("label"));
        Assert.Equal(score, PlayerPrefs.GetInt("rekordEasy"));
    }

    [Fact]
    public void TapQueuesItsLaneAndTintsItsTileBrieflyOnlyInPlay()
    {
        // x 430 is lane 4; before Play, the tap queues nothing.
        Program.Command("tap 430");
        Assert.Empty(inputManager.order);
        Program.Command("click Play!");
        Program.Command("tap 430");
        Assert.Equal(new[] { 4 }, inputManager.order);
        Assert.NotEqual(Color.black, Program.tiles[4].renderer.material.color);
        // Ten frames later the tile is black again.
        Program.Command("wait 0.2");
        Assert.Equal(Color.black, Program.tiles[4].renderer.material.color);
    }

    [Fact]
    public void BallsSpawnAtTheTopOfTheirLaneWithWhiteOnesOnTheirOwnTimer()
    {
        // Past its pending first ball the coloured timer waits 100 s, so later balls come from the white one.
        difficultyLevels.current.BallRespawnMinimum = difficultyLevels.current.BallRespawnMaximum = 100;
        Program.Command("click Play!");
        var spawns = new List<(float time, GameObject ball)>();
        // The loop runs 600 frames of 0.02 s, 12 s in all; each new entry in respawn.kule is
        // stamped with its frame's time.
        for (int frame = 1; frame <= 600; frame++)
        {
            int known = respawn.kule.Count;
            Play(Program.FrameSeconds);
            foreach (var ball in respawn.kule.Skip(known))
            {
                spawns.Add((frame * Program.FrameSeconds, ball));
                Assert.Equal(10, ball.transform.position.y);
                // Spawn x lies within 0.701 units of the lane centre -8 + 4 * lane.
                Assert.InRange(ball.transform.position.x - (-8 + 4 * ball.GetComponent<kula>().miejsce), -0.701f, 0.701f);
            }
        }
        // The first ball comes within 0.82 s and later ones 2.3 to 2.92 s apart, with every one
        // after the first white.
        Assert.InRange(spawns[0].time, 0.4f, 0.82f);
        Assert.True(spawns.Count >= 5);
        Assert.All(spawns.Skip(1), spawn => Assert.Equal(Color.white, spawn.ball.renderer.material.color));
        Assert.InRange(spawns[1].time, 2.3f, 2.9f);
        for (int i = 2; i < spawns.Count; i++) Assert.InRange(spawns[i].time - spawns[i - 1].time, 2.3f, 2.92f);
    }

    [Fact]
    public void AdBannerIsShownAtTheBottomWithItsMargins()
    {
        // Output is redirected before NewStart so that the banner line printed during it is
        // captured.
        var output = new StringWriter();
        Console.SetOut(output);
        NewStart();
        Assert.Contains("ad banner shown: ALIGN_PARENT_BOTTOM, margins 0.1 0", output.ToString());
    }

    [Fact]
    public void ViewportFollowsItsCornersAsTheMainCameraSeesThem()
    {
        Assert.Equal(new Rect(0, 0.390625f, 1, 0.421875f), Program.viewport.rect);
        Assert.Equal(0.421875f, Program.viewport.orthographicSize);
        // Moving the corner to (0, -10) puts it at pixel x 250, y 150, so the width is 0.5, y is
        // 150 / 800 = 0.1875 and the height is (650 - 150) / 800 = 0.625.
        GameObject.Find("Bottom Right").transform.position = new Vector3(0, -10, 0);
        Program.Command("wait 0.02");
        Assert.Equal(new Rect(0, 0.1875f, 0.5f, 0.625f), Program.viewport.rect);
        Assert.Equal(0.625f, Program.viewport.orthographicSize);
    }
}
