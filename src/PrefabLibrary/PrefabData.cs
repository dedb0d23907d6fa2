using System;
using UnityEngine;

namespace PrefabLibrary
{
    /// <summary>
    /// One object that a location places: what to copy and where.
    /// </summary>
    [Serializable]
    public class PrefabData
    {
        public GameObject prefab;
        public Vector3 position;
    }
}
