using UnityEngine;

/// <summary>
/// The sprite of an object that can be carried around: it can be hidden while the object is held
/// or worn, and its depth follows the object on the ground.
/// </summary>
public class ObjectOnMapFuncMovingSprite : ObjectOnMapFunc
{
	public tk2dSprite	m_oSprite;

	/// <summary>
	/// Only the renderer is switched, so the sprite keeps its place in the hierarchy.
	/// </summary>
	public void Show(bool bShow)
	{
		if (m_oSprite != null)
		{
			Renderer oRenderer = m_oSprite.GetComponent<Renderer>();
			if (oRenderer != null)
			{
				oRenderer.enabled = bShow;
			}
		}
	}

	/// <summary>
	/// A held or worn object is drawn by its carrier, so only a free object takes the depth of
	/// its place on the map.
	/// </summary>
	public override void UpdateSprite()
	{
		base.UpdateSprite();

		ObjectOnMapMoving oObjectOnMapMoving = GetObjectOnMapAttach() as ObjectOnMapMoving;
		if (m_oSprite != null && (oObjectOnMapMoving == null || (!oObjectOnMapMoving.IsGrabbed() && !oObjectOnMapMoving.IsEquiped())))
		{
			SpriteDepth oSpriteDepth = m_oSprite.GetComponent<SpriteDepth>();
			if (oSpriteDepth != null)
			{
				oSpriteDepth.UpdateDepthDefault();
			}
		}
	}
}
