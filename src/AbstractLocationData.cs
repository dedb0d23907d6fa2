/*
 * Holds the inspector-set description of one location: map size, graphics, colours, ground layers,
 * dinos, save ID, start positions and the link to the next location. A location can be additive,
 * and then mainLocation resolves through mainLocationData to the location it belongs to.
 * LevelController uses this to report the main level. GetAsset maps a location ID to the bundle
 * that holds it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class AbstractLocationData : MonoBehaviour
{
    public int Width;

    public int Height;

    public int DownStonesHeight;

    public LocationGraphicPack graphicPack;

    public string SceneName;

    public int[] colorPositions;
    public Color[] levelColors = new Color[]
    {
        new Color(215f / 255f, 163f / 255f, 107f / 255f),
        new Color(190f / 255f, 136f / 255f, 85f / 255f),
        new Color(149f / 255f, 99f / 255f, 51f / 255f),
        new Color(149f / 255f, 99f / 255f, 51f / 255f)
    };

    public GroundLayer[] layers;

    public DinoData[] dinos;

    public int SaveID;

    public bool sleepAfterGenerate;

    [SerializeField]
    public UniLocationData mainLocationData;

    AbstractLocationData _mainLocation;

    /// <summary>
    /// Cached on first read. A non-additive location is its own main location, while an additive
    /// one needs mainLocationData set or the read throws. A null result is not cached, so the
    /// lookup repeats on the next read.
    /// </summary>
    public AbstractLocationData mainLocation
    {
        get
        {
            if (_mainLocation == null)
            {
                if (!IsAdditiveLocation)
                {
                    _mainLocation = this;
                }
                else
                {
                    _mainLocation = mainLocationData.location;
                }
            }
            return _mainLocation;
        }

    }

    public NextLocationEntry nextLocation = new NextLocationEntry();
    public LocationBGData bgData;

    public Vector2 startPosition;
    public Vector2 positionInKennel;

    public bool IsAdditiveLocation;
    public ChestBehaviour additiveChest;

    public List<ItemBehaviour> partsPrefabs;

    public Vector4 levelRange;

    public float scareOffset;

    public bool SetScareValueForceForAllLocation;
    public int ScareValueForceForAllLocation;

    /// <summary>
    /// Delegates to NextLocationEntry.IsEmpty, so the defaults (none set, index -100) count as
    /// having no next location.
    /// </summary>
    public bool IsHaveNextLocation()
    {
        return !nextLocation.IsEmpty();
    }
    /// <summary>
    /// IDs 0 and 101 upward come from LOCATION0 and every other ID, negatives included, from
    /// LOCATION1: ID 0 or 150 gives LOCATION0, and ID 7 or -1 gives LOCATION1.
    /// </summary>
    public static AssetLoadingManager.Assets GetAsset(int id)
    {

        if (id == 0 || id >= 101)
        {
            return AssetLoadingManager.Assets.LOCATION0;
        }
        return AssetLoadingManager.Assets.LOCATION1;
    }
}
