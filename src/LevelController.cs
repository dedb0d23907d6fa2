/*
 * Tracks which location is current and which is being loaded, and loads location prefabs from
 * asset bundles. Init reads the saved location ID and enqueues its prefab. OnLevelLoaded then sets
 * current and next to the same location and tells LoadingScreen it is ready. Going to another
 * location loads the new prefab into nextLocationData only, stores its ID for Save and reopens the
 * loading scene, which later promotes it with SetNextLocAsCurrent. The static getters fall back to
 * level 0 or null while no controller or current location exists.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelController : Singleton<LevelController>
{
    /// <summary>
    /// Parameter record 5200/0 holding the saved location ID. Callback overwrites its IntValue, and
    /// Save writes it out.
    /// </summary>
    private DBParametrData data;
    public static AbstractLocationData nextLocationData { get; private set; }
    public const int UNI_LEVEL = 0;
    public static AbstractLocationData currentLevelData;
    public static int currentLevel
    {
        get
        {
            if (Instance == null)
            {
                return UNI_LEVEL;
            }
            if (currentLevelData == null)
            {
                return UNI_LEVEL;
            }
            return currentLevelData.SaveID;
        }
    }
    public static void SetNextLocAsCurrent()
    {
        currentLevelData = nextLocationData;
    }
    public static int currentMainLevel
    {
        get
        {
            if (Instance == null)
            {
                return UNI_LEVEL;
            }
            if (currentLevelData == null)
            {
                return UNI_LEVEL;
            }
            // An additive location reports the SaveID of the location it belongs to.
            if (currentLevelData.IsAdditiveLocation)
            {
                return currentLevelData.mainLocation.SaveID;
            }
            return currentLevelData.SaveID;
        }
    }
    public static AbstractLocationData currentMainLevelData
    {
        get
        {
            if (Instance == null)
            {
                return null;
            }
            if (currentLevelData == null)
            {
                return null;
            }
            if (currentLevelData.IsAdditiveLocation)
            {
                return currentLevelData.mainLocation;
            }
            return currentLevelData;
        }
    }
    public static UniLocationData currentUniLocationData { get; private set; }
    /// <summary>
    /// Unlike the getters above, this one has no null check and needs currentLevelData set.
    /// </summary>
    public static UniLocationData currentMainUniLocationData
    {
        get
        {
            if (currentLevelData.IsAdditiveLocation)
            {
                return currentLevelData.mainLocationData;
            }
            return currentUniLocationData;
        }
    }

    public static bool toTutorial;
    public PreCreatedLocationData tutorialLocation;

    public string ResourcesFolder;

    private bool needSave = false;
    private bool needInit = true;

    public LevelController()
    {
        Instance = this;
    }

    public void Init()
    {
        // Runs once per controller; later calls return at once without loading anything.
        if (!needInit)
        {
            return;
        }
        needInit = false;
        toTutorial = !PlayerPrefs.HasKey("TutorialCompleted");
        toTutorial = false;

        if (DBController.Instance == null)
        {
            throw new System.NullReferenceException("DBController null in init");
        }
        // A missing record means there is no saved location. A new one is made with ID 0 (or the
        // tutorial's SaveID when toTutorial is set) and flagged for Save.
        data = DBController.Instance.GetParamData(5200, 0);
        if (data == null)
        {
            data = new DBParametrData(5200, 0);
            data.IntValue = toTutorial ? tutorialLocation.SaveID : UNI_LEVEL;

            needSave = true;
        }

        // A saved ID of 3, for example, loads asset "UniLocation_3" from the LOCATION1 bundle and
        // passes it to OnLevelLoaded.
        AssetLoadingManager.EnqueueOpertion<GameObject>(AbstractLocationData.GetAsset(data.IntValue).GetString(), "UniLocation_" + data.IntValue, OnLevelLoaded);
    }

    void OnLevelLoaded(GameObject locobj)
    {
        currentUniLocationData = locobj.GetComponent<UniLocationData>();
        // When the loaded location is additive and the death check holds, loading falls back to
        // its main location if one is set.
        if (currentUniLocationData.location.IsAdditiveLocation && DeathContoller.IsDeathStatic() && currentUniLocationData.location.mainLocationData != null)
        {
            currentUniLocationData = currentUniLocationData.location.mainLocationData;
        }
        currentLevelData = currentUniLocationData.location;
        // Current and next are set to the same object, which makes IsFirstLoad true for this load.
        nextLocationData = currentUniLocationData.location;
        // DisplayLoadingScreen waits on this flag before it continues.
        LoadingScreen.instance.levelLoaded = true;
    }

    public void Save()
    {
        // Writes only when the ID changed since the last save. If DBController is missing, the
        // flag stays set, so a later call writes it.
        if (needSave && DBController.Instance != null)
        {
            needSave = false;
            DBController.Instance.AddObject(data, false);
        }
    }

    public static bool ISTutorialStarted()
    {
        // True only for a location whose SaveID is -1. With no controller or no location, the
        // level reads as 0, so this is false.
        return currentLevel == -1;
    }

    public void LoadCurrentLevel()
    {
        SceneChanger.instance.GoToLoadinScene();
    }

    public void GoToNextLocation()
    {

        // currentLevelData must be set, because its nextLocation entry supplies the ID.
        GoToLocation(currentLevelData.nextLocation);
    }

    public void GoToLocation(AbstractLocationData locData)
    {
        // Goes to the location that locData's own nextLocation names, not to locData itself.
        GoToLocation(locData.nextLocation);
    }

    public void GoToLocation(NextLocationEntry entry)
    {
        GoToLocation(entry.index, entry.asset.GetString());
    }

    public void GoToLocation(int i, string bundle)
    {
        // The ID alone picks the bundle and the asset name through GetAsset, as in Init.
        AssetLoadingManager.EnqueueOpertion<GameObject>(AbstractLocationData.GetAsset(i).GetString(), "UniLocation_" + i, Callback);
    }

    /// <summary>
    /// Stores the new ID and marks it for saving before reloading. Only nextLocationData changes here,
    /// so IsFirstLoad() is false and the loader tears the old scene down before SetNextLocAsCurrent.
    /// </summary>
    void Callback(GameObject locobj)
    {
        currentUniLocationData = locobj.GetComponent<UniLocationData>();
        nextLocationData = currentUniLocationData.location;
        data.IntValue = nextLocationData.SaveID;
        needSave = true;
        Singleton<SleepController>.Instance.FinishBlockedSleep(false);
        SceneChanger.instance.GoToLoadinScene();
    }
    public static bool IsFirstLoad()
    {
        return nextLocationData == currentLevelData;
    }

    /// <summary>
    /// Loads a location prefab and hands it to the caller's callback without changing any state
    /// here.
    /// </summary>
    public void LoadLocation(int i, System.Action<GameObject> callback)
    {
        AssetLoadingManager.EnqueueOpertion<GameObject>(AbstractLocationData.GetAsset(i).GetString(), "UniLocation_" + i, callback);
    }
}
