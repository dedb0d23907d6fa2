/*
 * Holds an object's GUID string, which Scenes sets on each location item.
 */
using UnityEngine;

public class GuidForObject : MonoBehaviour
{
    public string ItemGUIDString;
}
