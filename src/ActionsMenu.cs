/*
 * Holds the pooled list of ActionMenuItem entries shown for a target. AddAction stacks one entry
 * per action type, 20 units apart by default, and highlights the first entry added since the last
 * Clear. SetPostion starts a coroutine that keeps the menu over its map position every frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ActionsMenu : MonoBehaviour
{
	public static ActionsMenu m_sActionMenu;
	public Camera m_oGUICamera;
	public Camera m_oGameCamera;
	float m_fDecal;

	public PoolManager m_oMenuActionItemPool;
	public List<ActionMenuItem> m_oActionMenuItemList;
	public float m_fMenuItemsDecalY = -20.0f;

	[HideInInspector]
	public Vector3 m_oPositionOnMap = new Vector3();
	public Vector3 m_vDecalUI;
	public Vector3 m_vDecalInGame;

	public void Awake()
	{
		m_sActionMenu = this;
	}

	public void OnDestroy()
	{
		m_sActionMenu = null;
	}

	private void OnEnable()
	{
		// Each enable starts the menu empty.
		Clear();
	}

	private void OnDisable()
	{

	}

	/// <summary>
	/// Also resets the vertical stacking offset, so the next item starts at 0.
	/// </summary>
	public void Clear()
	{
		m_oMenuActionItemPool.FreeAll();
		m_oActionMenuItemList.Clear();
		m_fDecal = 0.0f;
	}

	public bool Empty()
	{
		return m_oActionMenuItemList.Count == 0;
	}

	public void AddAction( List<ActionTargetType> oActionTargetTypeList, MapBuilderInteraction.ActionPossibleTarget oActionPossibleTarget )
	{
		foreach( ActionTargetType	oType in oActionTargetTypeList)
		{			
			ActionMenuItem oActionItem = m_oMenuActionItemPool.GetFreeGameObject(0).GetComponent<ActionMenuItem>() ;
			m_oActionMenuItemList.Add( oActionItem );
			oActionItem.SetItem( MapBuilderInteraction.m_sMapEditorInteraction.GetActionTypeTargetName(oType), oType, oActionPossibleTarget, this);
			// With m_fMenuItemsDecalY at -20, entries sit at 0, -20, -40 and so on.
			oActionItem.transform.localPosition = new Vector3(0, m_fDecal);
			m_fDecal += m_fMenuItemsDecalY;

			if( m_oActionMenuItemList.Count == 1 )
			{
				oActionItem.SetColor(true);
			}
		}
	}

	public void	SetPostion( Vector3 oPositionOnMap )
	{
		m_oPositionOnMap = oPositionOnMap;

		StartCoroutine(UpdatePosition());
	}

	/// <summary>
	/// Maps the map position plus m_vDecalInGame into GUI space the same way Follow does, then adds
	/// m_vDecalUI. The loop never ends on its own.
	/// </summary>
	public IEnumerator UpdatePosition()
	{
		while(true)
		{
			Vector3 vDeltaPosition = m_oPositionOnMap + m_vDecalInGame - MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position;
			vDeltaPosition *= (MapBuilderInteraction.m_sMapEditorInteraction.m_oGUICamera.orthographicSize / MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.orthographicSize);
			transform.position = vDeltaPosition + MapBuilderInteraction.m_sMapEditorInteraction.m_oGUICamera.transform.position + m_vDecalUI;
			yield return null;
		}
	}
}
