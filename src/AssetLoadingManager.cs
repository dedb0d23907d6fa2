using AssetBundles;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Loads the bundles' manifest, and queued assets one after another.
/// </summary>
public class AssetLoadingManager : Singleton<AssetLoadingManager>
{
    public enum Assets { LOCATION0, LOCATION1, DOGS, AUDIO, COMICS, MAIN, LOCATIONS_COMMON }

    public delegate void OnFinishLoadLocationAssetsDelegate(bool success, ApplicationEvents.FinishFailReasons reason);
    public static OnFinishLoadLocationAssetsDelegate OnFinish;
    public static bool firstLoadOfLevel;

    readonly Queue<Action> operations = new Queue<Action>();
    bool loading;

    public AssetLoadingManager()
    {
        Instance = this;
    }

    /// <summary>
    /// Loads the manifest, then reports to OnFinish. It fails with NoManifest when no bundle can be had.
    /// </summary>
    public IEnumerator LoadBundles()
    {
        yield return null;
        bool loaded = AssetBundleManager.LoadManifest();
        if (OnFinish != null)
        {
            OnFinish(loaded, loaded ? ApplicationEvents.FinishFailReasons.None : ApplicationEvents.FinishFailReasons.NoManifest);
        }
    }

    /// <summary>
    /// Queues the load of one asset. Each load waits a frame, loads the bundle if needed and hands the asset
    /// to the callback.
    /// </summary>
    public static void EnqueueOpertion<T>(string bundle, string name, Action<T> callback) where T : UnityEngine.Object
    {
        Instance.operations.Enqueue(() => callback(AssetBundleManager.LoadAsset<T>(bundle, name)));
        if (!Instance.loading)
        {
            Instance.StartCoroutine(Instance.LoadOperations());
        }
    }

    IEnumerator LoadOperations()
    {
        loading = true;
        while (operations.Count > 0)
        {
            yield return null;
            operations.Dequeue()();
        }
        loading = false;
    }
}

public static class AssetsExtensions
{
    /// <summary>
    /// The bundle's name.
    /// </summary>
    public static string GetString(this AssetLoadingManager.Assets asset)
    {
        return asset.ToString();
    }
}
