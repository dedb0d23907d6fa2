/*
 * Shows the loading screen and runs the two loading sequences behind it. StartLoading runs
 * LoadingCoroutine, which loads the shared bundles and the "_Begin" scene, initialises the
 * database and dogs, then opens the main menu. Start otherwise runs DisplayLoadingScreen, which
 * has LevelController load the location prefab, tears down the previous scene when the location
 * changed, loads the "Main" scene, waits for the background and map, sets up audio, purchases and
 * autosave, and fades out. Both drive one progress bar through SetProgressValue, and the static
 * IS_LOADING_NOW and SHOWED flags tell other code whether loading is under way.
 */
using AssetBundles;
using ExEvent;
using SmartLocalization.Editor;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class LoadingScreen : MonoBehaviour
{
    public static LoadingScreen instance;
    public GameObject loadingBG;
    public Text progressText;
    public Camera camera;

    public static bool ToTutorial = false;
    private float loadProgress;
    public Image loaderProgress;

    public Text loaderProgressText;

    public Image progressBar;

    /// <summary>
    /// A plain static field rather than an event, so assigning to it replaces earlier handlers. It
    /// is raised near the end of DisplayLoadingScreen.
    /// </summary>
    public static Action OnLevelLoad;
    /// <summary>
    /// Raised only when the location changed, just before the old scene objects are destroyed.
    /// </summary>
    public static event Action OnStartChangeScene;

    public static bool IS_LOADING_NOW = true;
    public static bool FIRSTLOAD;

    public SpriteRenderer bird;

    private bool assetsLoaded;
    /// <summary>
    /// Cleared before the map loads; DisplayLoadingScreen then waits until it becomes true.
    /// </summary>
    public static bool loadedMap;
    public const int ADVICES_COUNT = 25;
    public bool levelLoaded;
    /// <summary>
    /// Set false by the first location change in a session and not reset in this code.
    /// </summary>
    public static bool CURRENT_LOCATION_IS_FIRST_IN_CURRENT_SESSION = true;
    public static bool SHOWED { get; private set; }

    public LoadingScreen()
    {
        instance = this;
    }

    public void Start()
    {
        StopAllCoroutines();

        loadProgress = 0.0f;
        loadedMap = false;
        AssetLoadingManager.OnFinish = OnFinish;
        camera.gameObject.SetActive(true);
        gameObject.SetActive(true);
        // With FIRSTLOAD clear, the location load starts at once with the screen fully shown.
        // Otherwise the screen is left transparent and nothing starts here.
        if (!FIRSTLOAD)
        {
            LoadMainLevel();
            canvasGroup.alpha = 1.0f;
            bird.color = Color.white;
            bird.gameObject.SetActive(true);
        }
        else
        {
            canvasGroup.alpha = 0.0f;
            bird.gameObject.SetActive(false);
        }
    }

    void OnDestroy()
    {
        AssetLoadingManager.OnFinish = null;
    }

    void OnFinish(bool success, ApplicationEvents.FinishFailReasons reason)
    {
        // A failed bundle operation stops every coroutine on this object, so loading halts with
        // the screen still up.
        if (!success)
        {
            StopAllCoroutines();
            return;
        }
        assetsLoaded = true;
    }

    public void LoadMainLevel()
    {
        SoundsController.instance.EnableMainMenuSource();
        StartCoroutine(DisplayLoadingScreen());
    }

    public void LoadTutorial()
    {
    }

    private void SetProgressValue(float progress)
    {
        loadProgress = progress;
        Vector2 size = loaderProgress.rectTransform.sizeDelta;
        // Progress from 0 to 100 maps to a bar width of 0 to 241: 50 gives 120.5.
        size.x = (progress/100.0f) * 241.0f;
        loaderProgress.rectTransform.sizeDelta = size;
    }

    private IEnumerator LoadingCoroutine()
    {
        SetProgressValue(0.0f);

        canvasGroup.alpha = 1.0f;
        bird.gameObject.SetActive(true);

        // Each of the five bundles below adds 10 to the progress. The realtime waits still pass
        // when timeScale is 0.
        yield return Singleton<AssetLoadingManager>.Instance.LoadBundles();

        yield return AssetBundleManager.LoadAssetBundleCoroutine(AssetLoadingManager.Assets.DOGS);
        SetProgressValue(10.0f);
        yield return new WaitForSecondsRealtime(0.1f);

        yield return AssetBundleManager.LoadAssetBundleCoroutine(AssetLoadingManager.Assets.AUDIO);
        SetProgressValue(20.0f);
        yield return new WaitForSecondsRealtime(0.1f);

        yield return AssetBundleManager.LoadAssetBundleCoroutine(AssetLoadingManager.Assets.COMICS);
        SetProgressValue(30.0f);
        yield return new WaitForSecondsRealtime(0.1f);

        yield return AssetBundleManager.LoadAssetBundleCoroutine(AssetLoadingManager.Assets.MAIN);
        SetProgressValue(40.0f);
        yield return new WaitForSecondsRealtime(0.1f);

        yield return AssetBundleManager.LoadAssetBundleCoroutine(AssetLoadingManager.Assets.LOCATIONS_COMMON);
        SetProgressValue(50.0f);
        yield return new WaitForSecondsRealtime(0.1f);

        AsyncOperation operation = SceneManager.LoadSceneAsync("_Begin", LoadSceneMode.Additive);
        while (!operation.isDone)
        {
            // Scene progress from 0 to 1 fills the bar from 50 to 90; the database and dogs steps
            // then jump it to 100.
            SetProgressValue(50.0f + operation.progress * 40.0f);
            yield return null;
        }
        yield return null;
        yield return null;

        //////////////////////INIT CONTROLLERS////////////////////////
        yield return DBController.Instance.InitDB();
        yield return null;
        yield return DogsController.Init();
        SetProgressValue(100.0f);
        yield return FinishCoroutine();

        MainMenuWindow.StartMainMenu();
        // The DOGS bundle is unloaded only after DogsController.Init and the main menu have
        // started.
        AssetBundleManager.UnloadAssetBundle(AssetLoadingManager.Assets.DOGS.GetString());
        camera.gameObject.SetActive(false);
        gameObject.SetActive(false);
        yield break;
    }

    private IEnumerator FinishCoroutine()
    {
        // Fades the canvas and the bird together at 2.5 per unscaled second, taking about 0.4 s
        // even while timeScale is 0.
        float t = 1.0f;
        Color color = bird.color;
        while (t >= 0.0f)
        {
            t -= Time.unscaledDeltaTime * 2.5f;
            canvasGroup.alpha = t;
            color.a = t;
            bird.color = color;
            yield return null;
        }
    }
    public CanvasGroup canvasGroup;

    private IEnumerator DisplayLoadingScreen()
    {
        SHOWED = true;
        // Game time stays stopped for the whole load, so the waits below use unscaled or realtime
        // time.
        Time.timeScale = 0.0f;
        camera.depth = 3;
        SleepController.SleepDogAfterLoad = false;
        IS_LOADING_NOW = true;
        SetProgressValue(0.0f);
        SoundsController.instance.EnableMainMenuSource();
        SoundsController.instance.StartLoaderMusic();
        SetProgressValue(0.0f);
        loadingBG.SetActive(true);

        int adviceIndex = UnityEngine.Random.Range(0, ADVICES_COUNT);
        // Advice 12 is never shown, because it is replaced by 13 to 21, so those advices come up
        // more often.
        if (adviceIndex == 12)
        {
            adviceIndex += UnityEngine.Random.Range(1, 10);
        }
        progressText.GetComponent<LocalizedText>().SetKey("Advices." + adviceIndex, false);
        yield return Singleton<DBController>.Instance.InitDB();
        yield return null;

        yield return Singleton<AssetLoadingManager>.Instance.LoadBundles();
        AssetBundleManager.Log(AssetBundleManager.LogType.Info, "Manifest loaded:" + AssetBundleManager.AssetBundleManifestObject);
        yield return null;
        // This transaction stays open until FinishTransaction near the end of the load.
        Singleton<DBController>.Instance.StartTransaction();
        Singleton<LevelController>.Instance.Init();

        // Set by LevelController.OnLevelLoaded once the location prefab arrives.
        while (!levelLoaded)
        {
            yield return null;
        }

        // When next differs from current, the old location is torn down: save, notify, destroy the
        // registrator and dispatcher objects, switch to "Empty" and free assets. Only then is next
        // promoted to current, so teardown handlers still see the old location.
        if (!LevelController.IsFirstLoad())
        {
            CURRENT_LOCATION_IS_FIRST_IN_CURRENT_SESSION = false;
            yield return Singleton<DBController>.Instance.AutoSaveForce();
            try
            {
                // A handler that throws is logged, and the Destroy calls below still run.
                if (OnStartChangeScene != null)
                {
                    OnStartChangeScene();
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            Object.Destroy(Singleton<TopObjectRegistrator>.Instance.gameObject);
            if (EventDispatcher.Instance != null)
            {
                Object.Destroy(EventDispatcher.Instance.gameObject);
            }
            // Single mode unloads every loaded scene before Main is loaded again.
            SceneManager.LoadScene("Empty", LoadSceneMode.Single);
            yield return null;
            yield return Resources.UnloadUnusedAssets();
            LevelController.SetNextLocAsCurrent();
        }
        else
        {
            // Ads load only on the branch where current and next are the same location.
            InGameAdController.Load();
        }
        AssetLoadingManager.firstLoadOfLevel = true;
        yield return null;
        yield return null;
        yield return null;
        // Reset so that a true value left over from an earlier load cannot skip the map wait
        // below.
        loadedMap = false;

        AssetBundleLoadLevelOperation request = AssetBundleManager.LoadLevelAsync(AssetLoadingManager.Assets.MAIN.GetString(), "Main", false);
        if (request==null)
        {
            Debug.LogException(new System.NullReferenceException("Null main scene request"));
            // Without a request the coroutine ends here, leaving the screen up and IS_LOADING_NOW
            // true.
            yield break;
        }

        while (request.MoveNext())
        {
            // Scene loading fills only 0 to 50; the map then reports its own progress.
            SetProgressValue(request.progress * 50.0f);
            yield return null;
        }

        AssetBundleManager.Log(AssetBundleManager.LogType.Info, "Main scene loaded. Current scene " + SceneManager.GetActiveScene().name);
        yield return null;
        yield return SoundsController.instance.LoadSounds();
        AssetBundleManager.Log(AssetBundleManager.LogType.Info, "Sounds loaded");

        ApplicationEvents.InitByLocation.Call();
        while (!BackgroundController.bgLoaded)
        {
            yield return null;
        }

        yield return null;
        // Additive locations skip RegisterAll.
        if (!LevelController.currentLevelData.IsAdditiveLocation)
        {
            yield return Singleton<TopObjectRegistrator>.Instance.RegisterAll();
        }

        yield return null;
        GC.Collect();

        yield return null;
        ApplicationEvents.OnLoad.Call();
        SetProgressValue(50.0f);



        float time = 0.0f;
        while (!loadedMap)
        {
            // The bar follows MapController's loadingProgress until loadedMap is set.
            SetProgressValue(MapController.Instance.loadingProgress);
            yield return null;
        }

        // A fixed two-second ramp from 96 to 100: one second in, the bar shows 98.
        while (time < 2.0f)
        {
            time += Time.unscaledDeltaTime;
            SetProgressValue(Mathf.Lerp(96.0f, 100.0f, time / 2.0f));
            yield return new WaitForEndOfFrame();
        }

        yield return null;

        try
        {
            // A failed version save is logged and loading continues.
            Singleton<DBController>.Instance.SaveCurrentVersion();
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
        yield return null;

        Singleton<NewShopController>.Instance.Init();
        GC.Collect();

        yield return null;
        yield return null;


        if (SpecialActionsController.Instance!=null)
        {
            SpecialActionsController.Instance.OnFullFinishCompleted();
        }

        // Cleared before the audio setup, purchases and load events below, so their handlers see
        // loading as done.
        IS_LOADING_NOW = false;
        // When comics are active, the comics snapshot is used. Otherwise a sleeping dog (with the
        // pause panel hidden) turns the sleep snapshot on, a living dog turns it off, and any
        // other state slows the sound.
        if (!ComicsController.IsComicsActive())
        {
            if (Singleton<SleepController>.Instance.IsSleeping)
            {
                if (!PausePanel.Instance.pauseGO.activeInHierarchy)
                {
                    SoundsController.instance.SleepSnapshotActive(true, true);
                }
                
            }
            else if (Singleton<DeathContoller>.Instance.IsAlive)
            {
                
                SoundsController.instance.SleepSnapshotActive(false, true);
            }
            else
            {
                SoundsController.instance.SetSlowSound(false, 0.7f);
            }
        }
        else
        {
            SoundsController.instance.EnableComicsSnapshot(true);
        }

        // Purchasing is set up for every location except the one with SaveID -1.
        if (!LevelController.ISTutorialStarted())
        {
            Purchaser.Instance.InitializePurchasing();
            BillingController.instance.FillDonatSettings(Singleton<DonatPopup>.Instance);
        }

        ApplicationEvents.OnFinishLoad.Call();
        UnityDeeplinks.CheckDeeplinks();
        if (OnLevelLoad!=null)
        {
            OnLevelLoad();
        }

        // Closes the transaction opened before LevelController.Init.
        Singleton<DBController>.Instance.FinishTransaction(false);
        yield return null;



        yield return AssetBundleManager.UnloadAllAssetsWithoutComics();
        yield return null;
        Singleton<DBController>.Instance.StartAutoSave();
        yield return null;

        yield return FinishCoroutine();
        camera.gameObject.SetActive(false);
        gameObject.SetActive(false);

        SoundsController.instance.StartAmbient(PlayerController.Instance.transform);
        // The main menu source is removed by name after a one-second Invoke delay.
        SoundsController.instance.Invoke("DestroyMainMenuSource", 1.0f);

        SHOWED = false;
    }

    public static void StartLoading()
    {
        // instance must already be set, which happens when a LoadingScreen is constructed.
        instance.StartCoroutine(instance.LoadingCoroutine());
    }
}
