// Does Unity's part for the game's scripts: fills the bundle table, builds each scene's objects the first time
// that scene loads (a single load unloads Main), runs frames and plays the game's flows as a player would.
using AssetBundles;
using ExEvent;
using PrefabLibrary;
using SmartLocalization.Editor;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    static readonly HashSet<string> built = new HashSet<string>();
    static readonly List<GameObject> sceneObjects = new List<GameObject>();
    static int barStep;
    public static MainMenuWindow menu;

    /// <summary>
    /// A new world: the bundle table filled with three locations, and the first scene loaded.
    /// </summary>
    public static void Open()
    {
        Engine.Reset();
        built.Clear();
        AssetBundleManager.Bundles.Clear();
        foreach (AssetLoadingManager.Assets asset in Enum.GetValues<AssetLoadingManager.Assets>())
        {
            AssetBundleManager.Bundles[asset.GetString()] = new AssetBundle();
        }
        Bundle(AssetLoadingManager.Assets.DOGS).assets.Add(new GameObject("Dog"));
        foreach (AudioTypes type in Enum.GetValues<AudioTypes>())
        {
            Bundle(AssetLoadingManager.Assets.AUDIO).assets.Add(new AudioClip { name = type.ToString() });
        }
        Bundle(AssetLoadingManager.Assets.MAIN).scenes.Add("Main");
        AddLocation(0, 20, 30, 1);
        AddLocation(1, 24, 36, -100);
        AddLocation(101, 16, 20, -100);
        SceneManager.sceneLoaded -= Build;
        SceneManager.sceneLoaded += Build;
        SceneManager.LoadScene("Loading", LoadSceneMode.Single);
    }

    /// <summary>
    /// The UniLocation_N prefab, in the bundle that GetAsset gives: one version for this game, a prefab to
    /// place and an item with a price.
    /// </summary>
    public static UniLocationData AddLocation(int saveId, int width, int height, int next)
    {
        var prefab = new GameObject("UniLocation_" + saveId);
        var uni = prefab.AddComponent<UniLocationData>();
        var location = new GameObject("Location_" + saveId).AddComponent<LocationData>();
        location.SaveID = saveId;
        location.Width = width;
        location.Height = height;
        location.DownStonesHeight = height;
        location.graphicPack = location.gameObject.AddComponent<LocationGraphicPack>();
        location.graphicPack.BgColor = new Color(0.4f, 0.3f, 0.2f);
        location.nextLocation = new NextLocationEntry { none = next < 0, index = next, asset = AbstractLocationData.GetAsset(next) };
        var version = new PlatformVersionEntry { platform = Platforms.GOOGLE_PLAY, version = 1 };
        uni.locations = new[] { new LocationVersionEntry { location = location, version = new List<PlatformVersionEntry> { version } } };
        uni.prefabList = new List<PrefabData> { new PrefabData { prefab = new GameObject("Tree"), position = new Vector3(3f, 1f) } };
        var item = new GameObject("Bone");
        item.AddComponent<GuidForObject>().ItemGUIDString = "bone-" + saveId;
        uni.locationItems = new[] { item.AddComponent<LocationItemData>() };
        uni.locationItems[0].price = 10;
        Bundle(AbstractLocationData.GetAsset(saveId)).assets.Add(prefab);
        return uni;
    }

    static AssetBundle Bundle(AssetLoadingManager.Assets asset)
    {
        return AssetBundleManager.Bundles[asset.GetString()];
    }

    static T Add<T>() where T : Component, new()
    {
        var go = new GameObject(typeof(T).Name);
        sceneObjects.Add(go);
        return go.AddComponent<T>();
    }

    static GameObject Wall(string name, float x)
    {
        var wall = new GameObject(name);
        sceneObjects.Add(wall);
        wall.transform.position = new Vector3(x, 0f);
        wall.AddComponent<SpriteRenderer>().bounds = new Bounds { size = new Vector3(5f, 5f) };
        return wall;
    }

    static void Build(Scene scene, LoadSceneMode mode)
    {
        Debug.Log("Scene loaded: " + scene.name + " (" + mode + ")");
        if (mode == LoadSceneMode.Single && built.Remove("Main"))
        {
            // A single load unloads Main. The Loading and _Begin objects, the dispatcher and the registrator
            // are kept across loads, as the game keeps them.
            sceneObjects.ForEach(UnityEngine.Object.Destroy);
        }
        if (!built.Add(scene.name))
        {
            return;
        }
        switch (scene.name)
        {
            case "Loading":
                Add<EventDispatcher>();
                Add<LogOutputHandler>();
                var screen = Add<LoadingScreen>();
                screen.loadingBG = new GameObject("LoadingBG");
                screen.progressText = Add<Text>();
                screen.progressText.gameObject.AddComponent<LocalizedText>();
                screen.camera = Add<Camera>();
                screen.loaderProgress = Add<Image>();
                screen.progressBar = Add<Image>();
                screen.canvasGroup = screen.gameObject.AddComponent<CanvasGroup>();
                screen.bird = Add<SpriteRenderer>();
                Add<AssetLoadingManager>();
                Add<LevelController>();
                Add<SceneChanger>();
                Add<SoundsController>();
                menu = Add<MainMenuWindow>();
                menu.gameObject.SetActive(false);
                break;
            case "_Begin":
                Add<DBController>();
                break;
            case "Main":
                if (EventDispatcher.Instance == null)
                {
                    Add<EventDispatcher>();
                }
                if (TopObjectRegistrator.Instance == null)
                {
                    Add<TopObjectRegistrator>();
                }
                sceneObjects.Clear();
                Add<MapController>();
                Add<SleepController>();
                Add<DeathContoller>();
                Add<NewShopController>();
                Add<PlayerController>();
                Add<DonatPopup>();
                Add<ItemsController>();
                Add<BackgroundController>().gameObject.AddComponent<SpriteRenderer>();
                Add<PausePanel>().pauseGO = new GameObject("PauseGO");
                PausePanel.Instance.pauseGO.SetActive(false);
                var walls = Add<AdminWallController>();
                walls.LeftWall = Wall("LeftWall", -2.5f);
                walls.RightWall = Wall("RightWall", 54.5f);
                walls.downWall = Wall("DownWall", -2.5f);
                break;
        }
    }

    /// <summary>
    /// Runs frames until done holds or the frames run out, printing the loading bar's width as it moves.
    /// </summary>
    public static bool Run(Func<bool> done, int frames = 3000)
    {
        for (; frames > 0 && !done(); frames--)
        {
            Engine.RunFrame();
            float width = LoadingScreen.instance.loaderProgress.rectTransform.sizeDelta.x;
            if ((int)(width / 24.1f) != barStep)
            {
                barStep = (int)(width / 24.1f);
                Debug.Log("Loading bar: " + width);
            }
        }
        return done();
    }

    /// <summary>
    /// What the first scene does once its logo has played: the loading into the main menu.
    /// </summary>
    public static bool Startup()
    {
        LoadingScreen.FIRSTLOAD = true;
        Engine.RunFrame();
        LoadingScreen.StartLoading();
        bool shown = Run(() => !LoadingScreen.instance.gameObject.activeSelf);
        Debug.Log(menu.gameObject.activeSelf ? "Main menu shown" : "Main menu not shown");
        return shown;
    }

    /// <summary>
    /// Play in the main menu: the saved location loads into Main. True once the loading screen has gone and,
    /// a second later, the main menu's audio source.
    /// </summary>
    public static bool Play()
    {
        LevelController.Instance.LoadCurrentLevel();
        return Run(() => !LoadingScreen.SHOWED) && Run(() => SoundsController.instance.mainMenuSource == null);
    }

    /// <summary>
    /// The switch to the current location's next one, through the loading screen.
    /// </summary>
    public static bool Next()
    {
        LevelController.Instance.GoToNextLocation();
        return Run(() => LoadingScreen.SHOWED) && Run(() => !LoadingScreen.SHOWED);
    }
}
