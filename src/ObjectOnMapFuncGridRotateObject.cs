/*
 * Shows the model child that matches a grid object's facing. After the base rotation runs, all
 * four direction children are hidden and only the one for the given angle is switched on. When a
 * sprite builder is linked, its current sprite list is pointed at that child's tk2d sprites and
 * its colour is reapplied.
 */
using UnityEngine;

public class ObjectOnMapFuncGridRotateObject : ObjectOnMapFuncGridRotate
{
	public GameObject m_oFront;
	public GameObject m_oLeft;
	public GameObject m_oBack;
	public GameObject m_oRight;

	public ObjectOnMapFuncSpriteBuild m_oFuncSprite;

	public override void Awake ()
	{
		base.Awake ();
	}
	
	public override void SetRotate (Angle eAngle)
	{
		base.SetRotate (eAngle);
		
		// Hiding all four first leaves at most one child active. An angle outside the four cases
		// leaves every child hidden.
		m_oFront.SetActive (false);
		m_oLeft.SetActive (false);
		m_oBack.SetActive (false);
		m_oRight.SetActive (false);
		
		switch (eAngle)
		{
			case Angle.FACE_FRONT:
				m_oFront.SetActive (true);
				if (m_oFuncSprite != null)
					m_oFuncSprite.m_oCurrentSpriteList =  m_oFront.GetComponentsInChildren <tk2dSprite>();
				break;
			case Angle.FACE_LEFT:
				m_oLeft.SetActive (true);
				if (m_oFuncSprite != null)
					m_oFuncSprite.m_oCurrentSpriteList =  m_oLeft.GetComponentsInChildren <tk2dSprite>();
				break;
			case Angle.FACE_BACK:
				m_oBack.SetActive (true);
				if (m_oFuncSprite != null)
					m_oFuncSprite.m_oCurrentSpriteList =  m_oBack.GetComponentsInChildren <tk2dSprite>();
				break;
			case Angle.FACE_RIGHT:
				m_oRight.SetActive (true);
				if (m_oFuncSprite != null)
					m_oFuncSprite.m_oCurrentSpriteList =  m_oRight.GetComponentsInChildren <tk2dSprite>();
				break;
		}

		// This runs after the switch so the colour lands on the sprites of the newly shown child.
		if (m_oFuncSprite != null)
			m_oFuncSprite.SetColor ();
	}

	bool IsNear (IntVector2 oPosition)
	{
		return oPosition.x >= m_oObjectOnMapGrid.m_oGridPosition.x - 1 &&
			   oPosition.x <= m_oObjectOnMapGrid.m_oGridPosition.x + m_oObjectOnMapGrid.m_iGridWidth &&
			   oPosition.y >= m_oObjectOnMapGrid.m_oGridPosition.y - m_oObjectOnMapGrid.m_iGridHeight &&
			   oPosition.y <  m_oObjectOnMapGrid.m_oGridPosition.y + 1;
	}
}
