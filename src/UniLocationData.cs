/*
 * Wraps one location prefab, listing versioned location variants, chests, items and prefab data.
 * It picks the variant that matches the running game version. LevelController reads location from
 * it after loading a "UniLocation_" prefab.
 */
using PrefabLibrary;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UniLocationData : MonoBehaviour 
{
    public List<PrefabData> prefabList;

    public LocationVersionEntry[] locations;

    AbstractLocationData _location;

    public ChestBehaviour[] chests;

    public LocationItemData[] locationItems;

    /// <summary>
    /// Takes the last entry whose version is at or below the game version and stops at the first
    /// newer one, so entries must be in ascending order: versions 1, 5, 9 with game version 6 give
    /// the second entry. A null result is not cached.
    /// </summary>
    public AbstractLocationData location
    {
        get
        {
            if (_location != null)
            {
                return _location;
            }
            int currentGameVersion = DBController.Instance.GetGameVersion();
            for (int i = 0; i < locations.Length; i++)
            {
                if (currentGameVersion < locations[i].CurrentVesion)
                {
                    break;
                }
                _location = locations[i].location;
            }
            return _location;
        }
    }

    /// <summary>
    /// Returns each distinct non-null collection once; HashSet gives no guaranteed order.
    /// </summary>
    public Collection[] Collections
    {
        get
        {
            var collections = new HashSet<Collection>();
            foreach (LocationItemData data in locationItems.Where(data => data.collection != null))
            {
                if (collections.Contains(data.collection))
                {
                    continue;
                }
                collections.Add(data.collection);
            }
            return collections.ToArray();
        }
    }
}
