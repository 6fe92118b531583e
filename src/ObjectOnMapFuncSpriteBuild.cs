/*
 * Recolours a building to match its display mode and construction state. SetColor picks the
 * preview look and additive tint from the linked ObjectOnMapBuild, and runs again whenever
 * SetDisplay changes the mode or OnBuildFinished completes construction.
 */
using UnityEngine;

public class ObjectOnMapFuncSpriteBuild : ObjectOnMapFunc 
{
	public tk2dSprite[] m_oCurrentSpriteList;
	private GameSpriteColor m_oGameSpritecolor;
	

	public void OnDestroy()
	{
	}

	public override void OnDisable()
	{
		base.OnDisable();
	}
	
	/// <summary>
	/// Both components are looked up once and cached. The linked object must be an
	/// ObjectOnMapBuild, because each branch reads it through that cast. On the map, an inactive
	/// function gives a near-black tint, a finished build gives the normal look, and an unfinished
	/// build keeps the preview look.
	/// </summary>
	public void SetColor()
	{
		if(m_oGameSpritecolor == null)
		{
			m_oGameSpritecolor = GetComponent<GameSpriteColor>();
		}
		if(m_oObjectOnMapLinked == null)
		{
			m_oObjectOnMapLinked = GetComponent<ObjectOnMap>();
		}
	
		switch((m_oObjectOnMapLinked as ObjectOnMapBuild).m_oTypeDisplay)
		{
			case ObjectOnMapDisplayType.ON_MAP:
			if(!(m_oObjectOnMapLinked as ObjectOnMapBuild).m_bIsFunctionActive)
			{
				m_oGameSpritecolor.SetPreviewLook(false);
				m_oGameSpritecolor.SetAddColor(new Color(0.05f,0.05f,0.05f,1));
			}
			else if((m_oObjectOnMapLinked as ObjectOnMapBuild).IsBuildFinish())
			{
				m_oGameSpritecolor.SetPreviewLook(false);
				m_oGameSpritecolor.SetAddColor(GameSpriteColor.C_COLOR_ADD_DEFAULT);
			}
			else
			{
				m_oGameSpritecolor.SetPreviewLook(true);
				m_oGameSpritecolor.SetAddColor(GameSpriteColor.C_COLOR_ADD_DEFAULT);
			}
			break;
			case ObjectOnMapDisplayType.PREVIEW:
			m_oGameSpritecolor.SetPreviewLook(true);
			m_oGameSpritecolor.SetAddColor(GameSpriteColor.C_COLOR_ADD_DEFAULT);
			break;
			// A placement that is not allowed uses the preview look with its second flag set and a
			// translucent red tint.
			case ObjectOnMapDisplayType.PREVIEW_CAN_T_ON_POSITION:
			m_oGameSpritecolor.SetPreviewLook(true,true);
			m_oGameSpritecolor.SetAddColor(new Color(1,0,0,0.7f));
			break;
		}
	}

	public override void SetDisplay(ObjectOnMapDisplayType eObjectOnMapDisplayType)
	{
		base.SetDisplay(eObjectOnMapDisplayType);
		SetColor();
	}

	/// <summary>
	/// Child SpriteDepth components reset their depth only after the base placement, so they work
	/// from the final position.
	/// </summary>
	public override void SetOnMap(Vector3 vPosition)
	{
		base.SetOnMap(vPosition);
		//if it is a bedroom we need to change depth after because it had to be over the floor;
		SpriteDepth[] oSpriteList = GetComponentsInChildren<SpriteDepth>();
		if(oSpriteList.Length>0)
		{
			foreach(SpriteDepth oSprite in oSpriteList)
			{
				oSprite.UpdateDepthDefault();
			}
		}
	}

	public override void OnBuildFinished()
	{
		base.OnBuildFinished();
		SetColor();
	}
	
	
}
