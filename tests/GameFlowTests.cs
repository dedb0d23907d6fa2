using AssetBundles;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public static class TestWorld
{
    /// <summary>
    /// A new world, with a new save folder that holds the given rows.
    /// </summary>
    public static void OpenWith(params string[] rows)
    {
        // Application.persistentDataPath reads the variable on each access, so from here on it
        // names this new folder; with no rows the file is written empty.
        string folder = Path.Combine(Path.GetTempPath(), "save-" + Guid.NewGuid());
        Directory.CreateDirectory(folder);
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", folder);
        File.WriteAllLines(DBController.FilePath, rows);
        Scenes.Open();
    }

    public static List<string> Capture()
    {
        var logs = new List<string>();
        // Each line is the LogType name, a colon and the text, as in "Log: echo". The handler
        // stays subscribed after the test ends.
        Application.logMessageReceived += (text, stackTrace, type) => logs.Add(type + ": " + text);
        return logs;
    }
}

public class GameFlowTests
{
    /// <summary>
    /// Width of the loading bar, which the tests expect to be 241 once a load ends.
    /// </summary>
    static float Bar => LoadingScreen.instance.loaderProgress.rectTransform.sizeDelta.x;

    [Fact]
    public void StartupEndsInTheMainMenu()
    {
        TestWorld.OpenWith();
        Assert.True(Scenes.Startup());
        Assert.True(Scenes.menu.gameObject.activeSelf);
        Assert.False(AssetBundleManager.Bundles["DOGS"].loaded);
        Assert.Single(DogsController.dogs);
        Assert.Equal(241f, Bar);
        Assert.False(LoadingScreen.instance.camera.gameObject.activeSelf);
    }

    [Fact]
    public void StartupStopsWhenNoManifestCanBeHad()
    {
        TestWorld.OpenWith();
        AssetBundleManager.Bundles.Clear();
        List<string> logs = TestWorld.Capture();
        Assert.False(Scenes.Startup());
        Assert.False(Scenes.menu.gameObject.activeSelf);
        // Engine.Call and Coroutine.Step log the exceptions they catch with type Exception, so
        // this shows that the frame loop swallowed none.
        Assert.DoesNotContain(logs, log => log.StartsWith("Exception"));
    }

    [Fact]
    public void PlayLoadsTheSavedLocationAndSavesIt()
    {
        TestWorld.OpenWith();
        Scenes.Startup();
        Assert.True(Scenes.Play());
        Assert.Equal("UniLocation_0", LevelController.currentUniLocationData.name);
        Assert.Equal("Main", SceneManager.GetActiveScene().name);
        Assert.Matches(@"^Advices\.(?!12$)\d+$", LoadingScreen.instance.progressText.text);
        Assert.Equal(241f, Bar);
        Assert.False(LoadingScreen.IS_LOADING_NOW || LoadingScreen.instance.gameObject.activeSelf);
        Assert.Equal((20, 30), (MapController.MAP_WIDTH, MapController.MAP_HEIGTH));
        Assert.NotNull(MapController.getBC(19, 29, false));
        AudioSource ambient = PlayerController.Instance.GetComponent<AudioSource>();
        Assert.True(ambient.isPlaying && ambient.clip.name == "Ambient");
        Assert.Equal(1f, Time.timeScale);
        // The last number of the 5200 row is 0 here, for UniLocation_0; the next test seeds "5200
        // 0 1" and gets UniLocation_1.
        Assert.Equal(new[] { "1 0 10", "5200 0 0" }, File.ReadAllLines(DBController.FilePath));
    }

    [Fact]
    public void PlayResumesTheSavedLocation()
    {
        TestWorld.OpenWith("5200 0 1");
        Scenes.Startup();
        Assert.True(Scenes.Play());
        Assert.Equal("UniLocation_1", LevelController.currentUniLocationData.name);
        Assert.Equal(24, MapController.MAP_WIDTH);
    }

    [Fact]
    public void PlayStopsWhenMainHoldsNoMainScene()
    {
        TestWorld.OpenWith();
        AssetBundleManager.Bundles["MAIN"].scenes.Clear();
        Scenes.Startup();
        List<string> logs = TestWorld.Capture();
        Assert.False(Scenes.Play());
        Assert.Contains(logs, log => log.EndsWith("Null main scene request"));
        Assert.True(LoadingScreen.IS_LOADING_NOW);
        Assert.NotEqual("Main", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void NextLocationBecomesCurrentAndIsResumed()
    {
        TestWorld.OpenWith();
        Scenes.Startup();
        Scenes.Play();
        TopObjectRegistrator oldRegistrator = TopObjectRegistrator.Instance;
        Assert.True(Scenes.Next());
        // Uses Unity's overloaded ==, which is true for a destroyed object; Assert.Null would see
        // the live reference and fail.
        Assert.True(oldRegistrator == null);
        Assert.Equal(1, TopObjectRegistrator.Instance.transform.childCount);
        Assert.Equal(1, LevelController.currentLevel);
        Assert.Equal(36, MapController.MAP_HEIGTH);
        Assert.Contains("5200 0 1", File.ReadAllLines(DBController.FilePath));
        // Reopening without OpenWith keeps the same save folder, so the level that Next saved is
        // resumed.
        Scenes.Open();
        Scenes.Startup();
        Scenes.Play();
        Assert.Equal(1, LevelController.currentLevel);
    }

    /// <summary>
    /// Plays a saved additive location 2 whose main location is 1.
    /// </summary>
    static UniLocationData PlayAdditive(params string[] rows)
    {
        TestWorld.OpenWith(rows);
        var main = AssetBundleManager.LoadAsset<GameObject>("LOCATION1", "UniLocation_1").GetComponent<UniLocationData>();
        // The additive flags are set before Startup, so Play finds them.
        AbstractLocationData additive = Scenes.AddLocation(2, 10, 10, -100).locations[0].location;
        additive.IsAdditiveLocation = true;
        additive.mainLocationData = main;
        Scenes.Startup();
        Assert.True(Scenes.Play());
        return main;
    }

    [Fact]
    public void AdditiveLocationGivesItsMainLocation()
    {
        UniLocationData main = PlayAdditive("5200 0 2");
        Assert.Equal(2, LevelController.currentLevel);
        Assert.Equal(1, LevelController.currentMainLevel);
        Assert.Same(main.location, LevelController.currentMainLevelData);
        Assert.Same(main, LevelController.currentMainUniLocationData);
        Assert.Equal(0, TopObjectRegistrator.Instance.transform.childCount);
    }

    [Fact]
    public void DeadDogOnAnAdditiveLocationPlaysItsMainLocation()
    {
        // A second row, led by DeathContoller.DEATH_ID, sends play to main location 1 instead of
        // additive location 2.
        PlayAdditive("5200 0 2", DeathContoller.DEATH_ID + " 0 1");
        Assert.Equal(1, LevelController.currentLevel);
        Assert.Equal(1, TopObjectRegistrator.Instance.transform.childCount);
    }
}
