// Stand-in for Unity's AssetBundleManager script as this game changed it. Asset bundles are built by Unity's
// editor, so here they are an in-memory table of bundle name -> assets and scenes, filled by whoever runs the game.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace AssetBundles
{
    public class AssetBundle
    {
        public readonly List<Object> assets = new List<Object>();
        public readonly List<string> scenes = new List<string>();
        public bool loaded;
    }

    public class AssetBundleManager
    {
        public enum LogType { Info, Warning, Error }

        public static readonly Dictionary<string, AssetBundle> Bundles = new Dictionary<string, AssetBundle>();

        /// <summary>The names of the bundles, once the manifest is loaded.</summary>
        public static string AssetBundleManifestObject { get; private set; }

        /// <summary>False when there is no bundle to list.</summary>
        public static bool LoadManifest()
        {
            AssetBundleManifestObject = Bundles.Count > 0 ? string.Join(",", Bundles.Keys) : null;
            return AssetBundleManifestObject != null;
        }

        public static IEnumerator LoadAssetBundleCoroutine(AssetLoadingManager.Assets asset)
        {
            Bundles[asset.GetString()].loaded = true;
            yield return null;
        }

        public static void UnloadAssetBundle(string bundleName)
        {
            Bundles[bundleName].loaded = false;
        }

        public static IEnumerator UnloadAllAssetsWithoutComics()
        {
            foreach (var bundle in Bundles.Where(b => b.Key != AssetLoadingManager.Assets.COMICS.GetString()))
            {
                bundle.Value.loaded = false;
            }
            yield return null;
        }

        /// <summary>The named asset of the bundle, which is loaded first if it is not; null when it holds none.</summary>
        public static T LoadAsset<T>(string bundleName, string assetName) where T : Object
        {
            return LoadAllAssets<T>(bundleName).FirstOrDefault(a => a.name == assetName);
        }

        public static T[] LoadAllAssets<T>(string bundleName) where T : Object
        {
            Bundles[bundleName].loaded = true;
            return Bundles[bundleName].assets.OfType<T>().ToArray();
        }

        /// <summary>Null when the bundle holds no such scene.</summary>
        public static AssetBundleLoadLevelOperation LoadLevelAsync(string bundleName, string levelName, bool isAdditive)
        {
            if (!Bundles[bundleName].scenes.Contains(levelName))
            {
                return null;
            }
            Bundles[bundleName].loaded = true;
            return new AssetBundleLoadLevelOperation(SceneManager.LoadSceneAsync(levelName, isAdditive ? LoadSceneMode.Additive : LoadSceneMode.Single));
        }

        public static void Log(LogType logType, string text)
        {
            Debug.Log("[AssetBundleManager] " + logType + ": " + text);
        }
    }

    public class AssetBundleLoadLevelOperation
    {
        readonly AsyncOperation operation;

        public AssetBundleLoadLevelOperation(AsyncOperation operation) => this.operation = operation;

        public float progress => operation.progress;

        /// <summary>True while the scene is still loading.</summary>
        public bool MoveNext() => !operation.isDone;
    }
}
