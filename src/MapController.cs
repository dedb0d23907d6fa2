using System.Collections;
using UnityEngine;

/// <summary>
/// Builds the current location's blocks when the location loads, a row a frame.
/// </summary>
public class MapController : Singleton<MapController>
{
    public static int MAP_WIDTH;
    public static int MAP_HEIGTH;
    static BlockController[,] blocks = new BlockController[0, 0];

    public float loadingProgress;
    bool wallsSpawned;

    public MapController()
    {
        Instance = this;
    }

    void Awake()
    {
        ApplicationEvents.OnLoad.Subscribe(() => StartCoroutine(BuildMap()));
    }

    /// <summary>
    /// The block at column i, row j. With checkBounds a position off the map gives null.
    /// </summary>
    public static BlockController getBC(int i, int j, bool checkBounds)
    {
        if (checkBounds && (i < 0 || j < 0 || i >= MAP_WIDTH || j >= MAP_HEIGTH))
        {
            return null;
        }
        return blocks[i, j];
    }

    /// <summary>
    /// loadingProgress runs on the loading bar's scale, from 50, where the bar stands, to 96, where the
    /// loading screen's easing takes over. The walls are lined once the first map is built.
    /// </summary>
    IEnumerator BuildMap()
    {
        AbstractLocationData location = LevelController.currentLevelData;
        foreach (BlockController block in blocks)
        {
            Destroy(block.gameObject);
        }
        MAP_WIDTH = location.Width;
        MAP_HEIGTH = location.Height;
        blocks = new BlockController[MAP_WIDTH, MAP_HEIGTH];
        for (int j = 0; j < MAP_HEIGTH; j++)
        {
            loadingProgress = 50.0f + 46.0f * j / MAP_HEIGTH;
            for (int i = 0; i < MAP_WIDTH; i++)
            {
                GameObject go = new GameObject("Block_" + i + "_" + j);
                go.transform.parent = transform;
                go.transform.position = new Vector3(i, -j);
                blocks[i, j] = go.AddComponent<FilledBlockController>();
            }
            yield return null;
        }
        loadingProgress = 96.0f;
        if (!wallsSpawned)
        {
            wallsSpawned = true;
            AdminWallController.Instance.SpawnWalls();
        }
        LoadingScreen.loadedMap = true;
    }
}
