/*
 * Shows a facing by setting a sprite ID on the linked sprite builder's first current sprite. Each
 * of the four angles has its own configured ID, applied after the base rotation.
 */
using UnityEngine;

public class ObjectOnMapFuncGridRotateSprite : ObjectOnMapFuncGridRotate {

	public int m_iSpriteID_oFront;
	public int m_iSpriteID_oLeft;
	public int m_iSpriteID_oBack;
	public int m_iSpriteID_oRight;
	public ObjectOnMapFuncSpriteBuild m_oObjectOnMapFuncSprite;

	public override void OnEnable ()
	{
		base.OnEnable ();

		// SetRotate uses this link without a null check, so a missing builder is reported here
		// instead.
		Error.Assert (m_oObjectOnMapFuncSprite != null);
	}
	
	public override void SetRotate (Angle eAngle)
	{
		base.SetRotate (eAngle);

		switch (eAngle)
		{
		case Angle.FACE_FRONT:
			// Index 0 requires the builder's current list to hold at least one sprite before any
			// rotation.
			m_oObjectOnMapFuncSprite.m_oCurrentSpriteList[0].SetSprite (m_iSpriteID_oFront);
			break;
			case Angle.FACE_LEFT:
			m_oObjectOnMapFuncSprite.m_oCurrentSpriteList[0].SetSprite (m_iSpriteID_oLeft);
			break;
			case Angle.FACE_BACK:
			m_oObjectOnMapFuncSprite.m_oCurrentSpriteList[0].SetSprite (m_iSpriteID_oBack);
			break;
			case Angle.FACE_RIGHT:
			m_oObjectOnMapFuncSprite.m_oCurrentSpriteList[0].SetSprite (m_iSpriteID_oRight);
			break;
		}
	}
}
