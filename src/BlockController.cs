using UnityEngine;

/// <summary>
/// One block of the map.
/// </summary>
public class BlockController : MonoBehaviour
{
}
