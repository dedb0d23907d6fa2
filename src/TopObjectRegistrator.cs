using PrefabLibrary;
using System.Collections;
using UnityEngine;

public class TopObjectRegistrator : Singleton<TopObjectRegistrator>
{
    public TopObjectRegistrator()
    {
        Instance = this;
    }

    /// <summary>
    /// Places the current location's prefabs under this object, one a frame.
    /// </summary>
    public IEnumerator RegisterAll()
    {
        foreach (PrefabData data in LevelController.currentUniLocationData.prefabList)
        {
            GameObject go = Instantiate(data.prefab);
            go.transform.parent = transform;
            go.transform.position = data.position;
            yield return null;
        }
    }
}
