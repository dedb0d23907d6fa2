using System.Linq;

public class NewShopController : Singleton<NewShopController>
{
    public LocationItemData[] goods;

    public NewShopController()
    {
        Instance = this;
    }

    /// <summary>
    /// The goods are the current location's items that have a price.
    /// </summary>
    public void Init()
    {
        goods = LevelController.currentUniLocationData.locationItems.Where(item => item.price > 0).ToArray();
    }
}
