/// <summary>
/// Contract for any builder that creates and returns one TileEntity.
/// </summary>
public interface ITileEntityBuilder
{
    TileEntity Build();
}
