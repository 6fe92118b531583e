using UnityEngine;

/// <summary>
/// The four corner markers shown around a selected object; the subclasses place and animate them.
/// </summary>
public abstract class CornerSelection : GUIAround
{
	public GameObject m_oCornerSelectionUpRight;
	public GameObject m_oCornerSelectionUpLeft;
	public GameObject m_oCornerSelectionDownRight;
	public GameObject m_oCornerSelectionDownLeft;
}
