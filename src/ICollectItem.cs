/// <summary>
/// An item a picker can collect: its kind and coin count.
/// </summary>
public interface ICollectItem
{
    TCollectItem type { get; }
    int coins { get; }
}
