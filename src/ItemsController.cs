using System.Linq;
using UnityEngine;

public class ItemsController : Singleton<ItemsController>
{
    public ItemsController()
    {
        Instance = this;
    }

    /// <summary>
    /// Places a copy of the current location's item with that GUID in the block.
    /// </summary>
    public void SpawnItem(FilledBlockController block, string guid)
    {
        LocationItemData item = LevelController.currentUniLocationData.locationItems.First(data => data.ItemGUIDString == guid);
        GameObject go = Instantiate(item.gameObject);
        go.transform.parent = block.transform;
        go.transform.position = block.transform.position;
    }
}
