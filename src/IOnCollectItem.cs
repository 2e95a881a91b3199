/// <summary>
/// GetHitItem.callback: returns false to refuse the item, which then stays in the world.
/// </summary>
public interface IOnCollectItem
{
    bool onCollectItem(ICollectItem item);
}
