/*
 * Holds one location's visual set: sprites for dark tiles, borders, corners, stones, holes, grass
 * and thicket, a background colour and a gate prefab, all filled in the Unity inspector. The type
 * has no behaviour, and its Header and Tooltip attributes only label fields in the inspector.
 */
using UnityEngine;

public class LocationGraphicPack : MonoBehaviour
{
    public Sprite[] DarkSprites;

    public Sprite[] SideBorders;

    public Color BgColor;

    public Sprite[] BordersBetweenLayers;

    [Tooltip("Внутренние углы слева/справа")]
    public Sprite CornerLeft;

    [Tooltip("Внутренние углы слева/справа")]
    public Sprite CornerRight;

    [Tooltip("Внешний угол, который связывает 2 SideBorders")]
    public Sprite CornerOut;

    [Tooltip("Небольшой полукруглый выступ при копании")]
    public Sprite CornerEnd;

    /// <summary>
    /// Header only draws a "Stones" label above RoundStones in the inspector and has no effect at
    /// runtime.
    /// </summary>
    [Header("Stones")]
    [Tooltip("Круглые разбивающиеся камни")]
    public Sprite[] RoundStones;

    [Tooltip("Неразрушающиеся после падения камни")]
    public Sprite[] UndestroyableDropStone;

    [Tooltip("Простые квадратные камни")]
    public Sprite[] SquareStones;

    [Tooltip("Админ камни")]
    public Sprite[] AdminStones;

    [Tooltip("Мелкие камни под камнем")]
    public Sprite[] DecorationForBlock;

    [Header("TopBackground")]
    [Tooltip("Трава над тайлом (упорядоченно)")]
    public Sprite[] TopGrassSprites;

    public Sprite LeftHoleSprite;
    public Sprite RightHoleSprite;
    public Sprite SingleHoleSprite;
    public Sprite FullHoleSprite;

    public Sprite leftDigGrass;
    public Sprite rightDigGrass;

    public Sprite leftHoleGrass;
    public Sprite rightHoleGrass;

    public Sprite Thicket;

    public DiggyDog.Gates.GateBehaviour gatePrefab;
}
