using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Something a template can place at a block position.
/// </summary>
public abstract class ICanBeInTemplate : MonoBehaviour
{
    public abstract void Spawn(float i, float j, List<KeyValuePairSer> spawnParam = null);
}
