/// <summary>
/// Map-wide id (TileData.unicId) that SavePoint records events under.
/// </summary>
public interface IUnicId
{
    uint unicId { get; set; }
}
