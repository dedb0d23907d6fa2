/*
 * Holds inspector-set sprites, size, two IVector2 position ranges and a save ID; it has no logic.
 */
using UnityEngine;

public class DinoData : MonoBehaviour
{
    public Sprite[] Dino;
    public int Height;
    public int Width;
    public IVector2 positionXRandomBorders;
    public IVector2 positionYRandomBorders;
    public int SaveID;
}
