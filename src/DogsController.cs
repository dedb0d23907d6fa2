using AssetBundles;
using System.Collections;
using UnityEngine;

public class DogsController : MonoBehaviour
{
    public static GameObject[] dogs;

    /// <summary>
    /// Takes the dogs from the DOGS bundle, which the loading screen releases right after.
    /// </summary>
    public static IEnumerator Init()
    {
        dogs = AssetBundleManager.LoadAllAssets<GameObject>(AssetLoadingManager.Assets.DOGS.GetString());
        yield return null;
    }
}
