/// <summary>
/// The tile map of the floors: layer 0 holds the previews and layer 1 the floors laid, each cell
/// with its FloorDisplayType, joined to the floors around it.
/// </summary>
public class AutoTilemapFloor : AutoTilemapConnect
{
	public void AddFloor(int iLayer, int iX, int iY, FloorDisplayType eFloorDisplayType)
	{
		Add(iLayer, iX, iY, (int)eFloorDisplayType);
	}

	public void RemoveFloor(int iLayer, int iX, int iY)
	{
		Remove(iLayer, iX, iY);
	}
}
