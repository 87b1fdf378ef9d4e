// The start and loading screen and playing a level, through scene 0 as the host builds it.
using System.Collections.Generic;
using System.Linq;
using Cinemachine;
using FluffyUnderware.Curvy.Controllers;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Sixty frames make one second in these tests: in the movement test, 60 frames carry the player 10
/// units at speed 10.
/// </summary>
public class RunnerTests
{
    static GameObject Find(string name) => Commands.Find(name);

    // Scene 0 loaded again at the given level, as Continue does.
    static void StartAt(int level)
    {
        World.Start(0);
        // Set after World.Start and read when scene 0 loads again, so the level applies only
        // through this reload.
        Scenes.level.Value = level;
        Engine.LoadScene(0);
        World.Run("frames 1");
    }

    [Fact]
    public void LoadingBarFillsOverFiveSecondsThenTheSavedLevelAndStartScreenShow()
    {
        World.Start(0);
        // The saved level, 2, is in place before any frame runs; its level object is named 1, as
        // the prefab test below also finds for level 2.
        PlayerPrefs.SetInt("level", 2);
        var fill = Find("LoadingFill").GetComponent<Image>();
        World.Run("frames 150");
        // At 150 frames, halfway through five seconds, the bar is about half full.
        Assert.InRange(fill.fillAmount, 0.45f, 0.55f);
        Assert.NotNull(Find("1"));
        World.Run("frames 250");
        Assert.Null(Find("LoadingHolder"));
        Assert.Equal(1f, fill.fillAmount);
        Assert.True(Find("StartButton").activeInHierarchy);
    }

    [Fact]
    public void PlayingALevelTurnsMovesCountsCheckpointsAndContinuesToTheNext()
    {
        World.Start(0);
        World.Run("frames 400", "press StartButton", "frames 100");
        var player = Scenes.player;
        Assert.Equal(10f, player.GetComponent<SplineController>().Speed);
        World.Run("touch 900 900", "move 1000 900", "release", "frames 25");
        Assert.Equal(new Vector3(0, 90, 0), player.GetComponent<MoveScript>().targetRotation);
        Assert.InRange(player.eulerAngles.y, 89.5f, 90.5f);
        // Two left swipes turn from 90 through 0 to -90, so each swipe turns 90 degrees.
        World.Run("touch 900 900", "move 700 900", "release", "frames 1", "touch 900 900", "move 700 900", "release", "frames 1");
        Assert.Equal(new Vector3(0, -90, 0), player.GetComponent<MoveScript>().targetRotation);
        var multiplier = Scenes.Asset<UnityCommon.Variables.IntVariable>("LevelMoneyMultiplier");
        // 10 units a second along a path rising 12 over 60.
        var z = player.position.z;
        World.Run("frames 60");
        // The slope is sqrt(144 + 3600), about 61.19 long, so z grows by about 10 * 60 / 61.19,
        // roughly 9.81, checked to 2 decimals.
        Assert.Equal(10f * 60f / new Vector3(0, 12, 60).magnitude, player.position.z - z, 2);
        Assert.Equal(2, multiplier.Value);
        World.Run("frames 300");
        Assert.Equal(4, multiplier.Value);
        // The total is the final multiplier, 4, times 50, and the multiplier stays 4 after the
        // win.
        Assert.Equal(4 * 50, Scenes.totalMoney.Value);
        Assert.True(Find("WinScreen").activeInHierarchy);
        World.Run("frames 200");
        Assert.Equal(Color.red, Scenes.platformMat.color);
        Assert.Equal(4, multiplier.Value);

        PlayerPrefs.SetInt(MoneyEarnListener.HASH_TOTAL_MONEY.ToString(), 50); // a total saved earlier this launch
        World.Run("press ContinueButton", "frames 1");
        Assert.Equal(2, Scenes.level.Value);
        // Continuing keeps the running total of 200 rather than taking the saved 50.
        Assert.Equal(4 * 50, Scenes.totalMoney.Value);
        Assert.NotNull(Find("1"));
        Assert.False(Find("WinScreen").activeInHierarchy);
    }

    [Fact]
    public void TheLevelNumberPicksThePrefabAndTheSpeedSlot()
    {
        var names = new List<string>();
        var speeds = new List<float>();
        foreach (var level in new[] { 0, 1, 2, 3, 4 })
        {
            StartAt(level);
            // A single LevelConfig after each reload shows the previous level's object does not
            // remain.
            Assert.Single(Object.FindObjectsOfType<LevelConfig>());
            names.Add(Scenes.levelManager.createdLevel.name);
            World.Run("press StartButton", "frames 100");
            // Level 0 is left out, so the four speeds belong to levels 1 to 4.
            if (level > 0) speeds.Add(Scenes.player.GetComponent<SplineController>().Speed);
        }
        Assert.Equal(new[] { "0", "0", "1", "0", "1" }, names);
        Assert.Equal(new[] { 10f, 14f, 14f, 18f }, speeds);
    }

    [Fact]
    public void TheEnvironmentChangesEverySixLevels()
    {
        var shown = new List<string>();
        foreach (var level in new[] { 1, 6, 7, 12, 13, 31 })
        {
            StartAt(level);
            // Active environments are joined by commas, so a single name also shows that only one
            // is on.
            shown.Add(string.Join(",", System.Array.FindAll(Scenes.environments, e => e.objects.activeSelf)
                .Select(e => e.environment)));
        }
        Assert.Equal(new[] { "Skyscrapper", "Skyscrapper", "Sea", "Sea", "Desert", "Skyscrapper" }, shown);
    }

    [Fact]
    public void SwipesCarryTheirDirectionAsCodeAndSign()
    {
        World.Start(0);
        var swipes = new List<(int, int)>();
        InputManager.Instance.SwipeEvent += (s, e) => swipes.Add((e.swipe, e.Direction));
        World.Run("frames 400", "press StartButton");
        World.Run("touch 900 900", "move 1000 900", "release", "frames 1", "touch 900 900", "move 800 900", "release", "frames 1");
        // A 20-pixel move raises no swipe; only the two 100-pixel ones are listed.
        World.Run("touch 900 900", "move 920 900", "release", "frames 1");
        Assert.Equal(new[] { ((int)SwipeDirection.Right, 1), ((int)SwipeDirection.Left, -1) }, swipes);
    }

    [Fact]
    public void DragKeepsTheHolderWithinItsBoundsAndTheBarFollowsThePlayer()
    {
        World.Start(0);
        World.Run("frames 400", "press StartButton", "touch 100 900", "move 1000 900", "move 1080 900", "frames 60");
        // Dragging far past either edge stops the holder at 6.5 or -6.5.
        Assert.Equal(6.5f, Scenes.holder.localPosition.x, 2);
        World.Run("move 0 900", "move -900 900", "frames 100", "release");
        Assert.Equal(-6.5f, Scenes.holder.localPosition.x, 2);
        Assert.True(Scenes.player.position.z > 5);
        var bar = Find("ProgressFill").GetComponent<RectTransform>();
        // The bar moves from -200 to 200 as z goes from 0 to 60; z of 30, for example, puts it at
        // 0.
        Assert.Equal(-200f + 400f * Scenes.player.position.z / 60f, bar.anchoredPosition.x, 1);
    }

    [Fact]
    public void LoseRetryAndRoomsLoadTheirScenes()
    {
        World.Start(0);
        World.Run("frames 400", "press StartButton", "call LevelManager LevelManager.Lose");
        Assert.True(Find("LoseScreen").activeInHierarchy);
        World.Run("press RetryButton", "frames 1");
        Assert.False(Find("LoseScreen").activeInHierarchy);
        Assert.Equal("0", Scenes.levelManager.createdLevel.name);
        World.Run("call LevelManager LevelManager.RoomScene", "frames 1");
        Assert.Equal(1, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void OnlyLevelThirtyOfChapterThreeFollowsTheFinalItem()
    {
        // The chapter is static and set before StartAt so the reloads use it; it is set back to
        // Chapter1 at the end.
        ChapterController.getCurrentChapter = ChapterController.Chapters.Chapter3;
        StartAt(30);
        Assert.Equal("FinalItem", Find("VCam").GetComponent<CinemachineVirtualCamera>().m_Follow.name);
        StartAt(29);
        Assert.Equal("Player", Find("VCam").GetComponent<CinemachineVirtualCamera>().m_Follow.name);
        ChapterController.getCurrentChapter = ChapterController.Chapters.Chapter1;
    }
}
