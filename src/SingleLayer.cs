using System;

/// <summary>
/// One layer chosen in the inspector, kept as its index (0 to 31), for gameObject.layer.
/// </summary>
[Serializable]
public struct SingleLayer
{
	// -------------------------------------
	// Member data
	// -------------------------------------
	public int m_iLayerIndex;

	public int LayerIndex
	{
		get { return m_iLayerIndex; }
	}
}
