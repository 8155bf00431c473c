/// <summary>
/// Contract for any builder that creates and returns one TileElementEntity.
/// </summary>
public interface ITileElementEntityBuilder
{
    TileElementEntity Build();
}
