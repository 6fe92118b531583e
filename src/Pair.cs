/// <summary>
/// Two values kept together, e.g. a count and the kind of victim it replaces in a data row, or a
/// game event and its weight in a random draw.
/// </summary>
public class Pair<T1, T2>
{
	// -------------------------------------
	// Member data
	// -------------------------------------
	public T1 First;
	public T2 Second;


	// -------------------------------------
	// Constructors
	// -------------------------------------
	public Pair(T1 oFirst, T2 oSecond)
	{
		First = oFirst;
		Second = oSecond;
	}
}
