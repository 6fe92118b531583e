/// <summary>
/// The tile map of the electric wires (and of their highlight, showing which are live); the
/// energy view shows one or the other.
/// </summary>
public class AutoTilemapWire : AutoTilemapConnect
{
}
