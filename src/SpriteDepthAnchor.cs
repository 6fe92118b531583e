/*
 * Takes depth from the anchor object's y instead of its own, both on enable and by default.
 */
using UnityEngine;

public class SpriteDepthAnchor : SpriteDepth
{
	public GameObject m_oGameObjectAnchor;

	public override void OnEnable()
	{
		UpdateDepth(m_oGameObjectAnchor.transform.position.y);
	}

	public override void UpdateDepthDefault()
	{
		UpdateDepth(m_oGameObjectAnchor.transform.position.y);
	}
}
