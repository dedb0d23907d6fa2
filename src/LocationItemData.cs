/*
 * Describes an item that can be placed from a location template: its icon, price, collection and
 * task flag, plus a GUID read from a GuidForObject component. Spawn finds the block at the given
 * cell and asks ItemsController to spawn the item there by that GUID.
 */
using System.Collections.Generic;
using UnityEngine;

public class LocationItemData : ICanBeInTemplate 
{
    public string ItemGUIDString
    {
        get
        {
            return GuidForObject.ItemGUIDString;
        }
    }

    public Sprite icon;
    public int price;
    public Collection collection;
    public bool isTaskItem;

    GuidForObject guidForObject;
    /// <summary>
    /// The component lookup is cached. If the component is missing, the field stays null and every
    /// access searches again.
    /// </summary>
    public GuidForObject GuidForObject
    {
        get
        {
            if (guidForObject == null)
            {
                guidForObject = GetComponent<GuidForObject>();
            }
            return guidForObject;
        }
    }

    public override void Spawn(float i, float j, List<KeyValuePairSer> spawnParam = null)
    {
        // Coordinates are truncated toward zero, so (3.7, 2.2) targets block (3, 2). The cast
        // yields null when that block is not a FilledBlockController.
        ItemsController.Instance.SpawnItem(MapController.getBC((int)i, (int)j, false) as FilledBlockController, GuidForObject.ItemGUIDString);
    }
}
