/*
 * Builds and lays out the pooled icon buttons for the selected characters' actions, their queued
 * tasks, and the objects on the map. Selecting characters goes through AddCharacterListActionIcon:
 * one character shows all of its actions and powers, and several show only the ones they all
 * share. Each icon type gets a single button, cached in m_oActionButtonCharacterList, and every
 * character that has that action is linked to it. For a single selection, the character's task
 * pool is stored in m_oTaskPoolCharacterList and its queue callback is subscribed, so RefreshQueue
 * redraws the queue row whenever the queue changes. Object icons and the actions menu stay over
 * their targets by projecting world positions into GUI-camera space each frame.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class ActionIconManager : PoolManager
{
	/// <summary>
	/// Static access point, set in Awake and cleared in OnDestroy.
	/// </summary>
	public static ActionIconManager m_sActionIconManager;

	public enum PrefabButtonType{
		CHARACTER_ACTION_BUTTON = 0,
		QUEUE_ACTION,
		OBJECT_ON_MAP_BUTTON,
		CONTEXTUAL,
		UPGRADE_ACTION
	};

	public enum ActionIconAlign{
		VERTICAL,
		HORIZONTAL_CENTERED
	};

	/// <summary>
	/// Background colours indexed by the numeric value of an ActionIconType.
	/// </summary>
	public Color[] m_oColor = new Color[]{};	
	public Sprite[] m_oCharacterIcon;
	public Sprite[] m_oObjectOnMapIconIcon;
	public Color m_oColorIconDeactive = new Color(0.7f, 0.7f, 0.7f, 0.7f);
	public Color m_oColorIconWeapon = Color.black;

	const float F_DECAL_ICON 	   = 35.0f;
	const float F_DECAL_ICON_QUEUE = 30.0f;

	/// <summary>
	/// Maps each subscribed task pool back to its character, so the one-argument RefreshQueue
	/// callback can find whose queue changed.
	/// </summary>
	Dictionary< TaskPool, Character > m_oTaskPoolCharacterList = new Dictionary<TaskPool, Character>();
	/// <summary>
	/// One button per icon type for the current selection; it is cleared on every new selection,
	/// before any buttons are created.
	/// </summary>
	Dictionary< ActionIconButtonCharacterAction.ActionIconType, ActionIconButtonCharacterAction > m_oActionButtonCharacterList = new Dictionary<ActionIconButtonCharacterAction.ActionIconType, ActionIconButtonCharacterAction>();

	public override void	Awake()
	{
		base.Awake();

		m_sActionIconManager = this;
	}

	public override void OnDestroy()
	{
		base.OnDestroy();

		m_sActionIconManager = null;
	}

	/// <summary>
	/// The enum value picks the pool prefab. Values of 100000 or more are weapon ids offset by
	/// 100000 (for example, 100003 is weapon 3), whose sprite is read from the ObjectOnMapIcons
	/// pool. Lower values index m_oCharacterIcon directly.
	/// </summary>
	public GameObject	GetActionIconButton( PrefabButtonType ePrefabButtonType, ActionIconButtonCharacterAction.ActionIconType eActionIconType, bool bActive)
	{
		GameObject oTemp = GetFreeGameObject((int)ePrefabButtonType);
		ActionIconButton oActionIconButton = oTemp.GetComponent<ActionIconButton>();

		if( (int)eActionIconType >= 100000 )
		{
			// Weapon Icon
			int		iWeaponId = (int)eActionIconType - 100000;

			oActionIconButton.m_oActionSprite.sprite = ObjectOnMapIcons.m_sObjectOnMapIcons.AccessNextFreeGameObject(iWeaponId).GetComponent<Image>().sprite ;
		}
		else
		{
			oActionIconButton.m_oActionSprite.sprite = m_oCharacterIcon[ (int)eActionIconType ];				
		}

		// A new button is never marked as blocked. It is either active or shown in the deactive
		// grey.
		SetButtonDisplayActive( oActionIconButton, eActionIconType, bActive,false);

		// Turning each active object in the hierarchy off and on again fires its OnDisable and
		// OnEnable again, for a button just taken from the pool.
		Transform[] childrenTransform = oTemp.GetComponentsInChildren<Transform>();
		foreach(Transform childTransform in childrenTransform)
		{
			if( childTransform.gameObject.activeInHierarchy )
			{
				childTransform.gameObject.SetActive(false);
				childTransform.gameObject.SetActive(true);
			}
		}
		
		return oTemp;
	}

	/// <summary>
	/// Active wins over blocked. Blocked draws the sprite and the default background at 0.2 alpha.
	/// Otherwise both parts take m_oColorIconDeactive.
	/// </summary>
	public void SetButtonDisplayActive( ActionIconButton oActionIconButton, ActionIconButtonCharacterAction.ActionIconType eActionIconType, bool bActive, bool blocked )
	{
		var defaultColor = GetDefaultColor(eActionIconType);

		if (bActive)
		{
			oActionIconButton.m_oActionSprite.color = Color.white;
			oActionIconButton.m_oBackgroundIcon.color = defaultColor;
		}
		else if (blocked)
		{
			oActionIconButton.m_oActionSprite.color = new Color(1,1,1,0.2f);
			oActionIconButton.m_oBackgroundIcon.color = new Color(defaultColor.r, defaultColor.g, defaultColor.b, 0.2f);
		}
		else
		{
			oActionIconButton.m_oActionSprite.color = m_oColorIconDeactive;
			oActionIconButton.m_oBackgroundIcon.color = m_oColorIconDeactive;
		}		
	}

	/// <summary>
	/// Weapon icons (100000 or more) all share m_oColorIconWeapon. Every other type needs a
	/// matching entry in m_oColor.
	/// </summary>
	public Color GetDefaultColor( ActionIconButtonCharacterAction.ActionIconType eActionIconType )
	{
		if( (int)eActionIconType >= 100000 )
		{
			return m_oColorIconWeapon;
		}

		return	m_oColor[ (int)eActionIconType ];
	}

	/// <summary>
	/// Resets everything before building. All buttons under the anchor are hidden, the icon cache
	/// is emptied, and every old and new character is unsubscribed from the queue callback. This
	/// way a character is never subscribed twice. An empty list leaves nothing shown.
	/// </summary>
	public void		AddCharacterListActionIcon( List<Character> oCharacterList, GameObject oCharacterActionAnchor, ActionIconAlign oActionIconAlign )
	{
		RemoveAllActionIcon(oCharacterActionAnchor);
		m_oActionButtonCharacterList.Clear();
		// The values are copied because RemoveCharacterActionQueue removes entries from the
		// dictionary being enumerated.
		foreach(Character oPreviousCharacter in new List<Character>(m_oTaskPoolCharacterList.Values))
		{
			RemoveCharacterActionQueue(oPreviousCharacter);
		}
		m_oTaskPoolCharacterList.Clear();

		foreach(Character oCharacter in oCharacterList)
		{
			RemoveCharacterActionQueue(oCharacter);
		}

		// Multi command < Task in common
		if (oCharacterList.Count > 1)
		{
			// Counts how many times each icon type appears across all characters' actions and
			// powers.
			Dictionary< ActionIconButtonCharacterAction.ActionIconType, int > oCommonActionKey = new Dictionary<ActionIconButtonCharacterAction.ActionIconType, int>();

			// Init with All ActionType in count
			foreach(Character oCharacter in oCharacterList)
			{
				foreach (CharacterAI.ActionItem oActionItem in oCharacter.m_oCharaterAI.m_oActionItemList)
				{
					if( oCommonActionKey.ContainsKey(oActionItem.m_oActionIcon) )
					{
						oCommonActionKey[oActionItem.m_oActionIcon] ++;
					}
					else
					{
						oCommonActionKey.Add(oActionItem.m_oActionIcon,1);
					}
				}
				foreach (CharacterAI.PowerItem oPowerItem in oCharacter.m_oCharaterAI.m_oPowerItemList)
				{
					if( oCommonActionKey.ContainsKey(oPowerItem.m_oActionIcon) )
					{
						oCommonActionKey[oPowerItem.m_oActionIcon] ++;
					}
					else
					{
						oCommonActionKey.Add(oPowerItem.m_oActionIcon,1);
					}
				}
			}

			// Remove Action not in common
			HashSet< ActionIconButtonCharacterAction.ActionIconType >	oCommonActionType = new HashSet<ActionIconButtonCharacterAction.ActionIconType>();

			foreach(KeyValuePair< ActionIconButtonCharacterAction.ActionIconType, int > oAction in oCommonActionKey)
			{
				// An icon type is kept only if its count equals the number of characters. With 3
				// characters, an action that all three have (count 3) is kept, while one only two
				// have (count 2) is dropped.
				if( oAction.Value == oCharacterList.Count )
				{
					oCommonActionType.Add( oAction.Key );
				}
			}

			AddCharacterListActionIcon( oCharacterList, oCommonActionType, oCharacterActionAnchor, oActionIconAlign );
		}
		else if (oCharacterList.Count == 1)
		{
			AddOneCharacterActionIcon(oCharacterList[0], oCharacterActionAnchor, oActionIconAlign);
			// Only a single selection registers its task pool. Its queue is drawn once now and
			// again on each queue change.
			m_oTaskPoolCharacterList.Add(oCharacterList[0].m_oCharaterAI.m_oTaskPool ,oCharacterList[0]);
			RefreshQueue( oCharacterList[0].m_oCharaterAI.m_oTaskPool, oCharacterActionAnchor );
			oCharacterList[0].m_oCharaterAI.m_oTaskPool.m_oOnTaskOrderQueueCallback += new TaskPool.OnTaskOrderQueue( RefreshQueue );
		}
	}

	/// <summary>
	/// Runs the offsets once per character. Because buttons are cached by icon type, later
	/// characters link to the same buttons and put them back at the same offsets. Centred layout
	/// starts at -((n-1)*35)/2: for 3 common types that gives -35, 0 and 35. Vertical layout goes
	/// 0, -35, -70.
	/// </summary>
	public void		AddCharacterListActionIcon( List<Character> oCharacterList, HashSet< ActionIconButtonCharacterAction.ActionIconType > oCommonActionType, GameObject oCharacterActionAnchor, ActionIconAlign oActionIconAlign )
	{
		foreach(Character oCharacter in oCharacterList)
		{	
			float	fDecal = 0.0f;

			if( oActionIconAlign == ActionIconAlign.HORIZONTAL_CENTERED )
				fDecal = -((oCommonActionType.Count-1)*F_DECAL_ICON)*0.5f;

			foreach (CharacterAI.ActionItem oActionItem in oCharacter.m_oCharaterAI.m_oActionItemList)
			{
				if( oCommonActionType.Contains( oActionItem.m_oActionIcon ) )
				{
					AddActionITemLinkedButton	( oActionItem, oCharacter, fDecal, oCharacterActionAnchor, oActionIconAlign );
					if( oActionIconAlign == ActionIconAlign.HORIZONTAL_CENTERED )
						fDecal += F_DECAL_ICON;
					else
						fDecal -= F_DECAL_ICON;
				}
			}

			foreach (CharacterAI.PowerItem oPowerItem in oCharacter.m_oCharaterAI.m_oPowerItemList)
			{
				if( oCommonActionType.Contains( oPowerItem.m_oActionIcon ) )
				{
					AddActionITemLinkedButton	( oPowerItem, oCharacter, fDecal, oCharacterActionAnchor, oActionIconAlign );
					if( oActionIconAlign == ActionIconAlign.HORIZONTAL_CENTERED )
						fDecal += F_DECAL_ICON;
					else
						fDecal -= F_DECAL_ICON;
				}
			}
		}
	}

	/// <summary>
	/// The same layout over all of one character's actions and powers. Centring uses their combined
	/// count, so 2 actions and 2 powers start at -52.5.
	/// </summary>
	void		AddOneCharacterActionIcon( Character oCharacter, GameObject oCharacterActionAnchor, ActionIconAlign oActionIconAlign )
	{
		float	fDecal = 0.0f;

		if( oActionIconAlign == ActionIconAlign.HORIZONTAL_CENTERED )
			fDecal = -((oCharacter.m_oCharaterAI.m_oPowerItemList.Count + oCharacter.m_oCharaterAI.m_oActionItemList.Count -1)*F_DECAL_ICON)*0.5f;

		foreach (CharacterAI.ActionItem oActionItem in oCharacter.m_oCharaterAI.m_oActionItemList)
		{
			AddActionITemLinkedButton	( oActionItem, oCharacter, fDecal, oCharacterActionAnchor, oActionIconAlign );
			if( oActionIconAlign == ActionIconAlign.HORIZONTAL_CENTERED )
				fDecal += F_DECAL_ICON;
			else
				fDecal -= F_DECAL_ICON;
		}

		foreach (CharacterAI.PowerItem oPowerItem in oCharacter.m_oCharaterAI.m_oPowerItemList)
		{
			AddActionITemLinkedButton	( oPowerItem, oCharacter, fDecal, oCharacterActionAnchor, oActionIconAlign );
			if( oActionIconAlign == ActionIconAlign.HORIZONTAL_CENTERED )
				fDecal += F_DECAL_ICON;
			else
				fDecal -= F_DECAL_ICON;
		}
	}

	/// <summary>
	/// PowerItem values are passed here as ActionItem. Nothing is created when the anchor is null.
	/// The button's starting active state comes from whether the character is controlled. When the
	/// button already exists, that state is not updated.
	/// </summary>
	void		AddActionITemLinkedButton( CharacterAI.ActionItem oActionItem, Character oCharacter, float fDecal, GameObject oCharacterActionAnchor, ActionIconAlign oActionIconAlign )
	{
		if( oCharacterActionAnchor != null )
		{
			ActionIconButtonCharacterAction		oActionIconButtonCharacterAction = null;
			if( m_oActionButtonCharacterList.ContainsKey(oActionItem.m_oActionIcon) )
			{
				oActionIconButtonCharacterAction = m_oActionButtonCharacterList[ oActionItem.m_oActionIcon ];
			}
			else
			{
				GameObject	oActionIconButton = GetActionIconButton( PrefabButtonType.CHARACTER_ACTION_BUTTON, oActionItem.m_oActionIcon, oCharacter.m_oCharaterAI.IsControlled() );
				oActionIconButtonCharacterAction = oActionIconButton.GetComponent<ActionIconButtonCharacterAction>();
				m_oActionButtonCharacterList.Add( oActionItem.m_oActionIcon, oActionIconButtonCharacterAction );
			}

			oActionIconButtonCharacterAction.AddActionLinked( oActionItem, oCharacter );
			oActionIconButtonCharacterAction.transform.SetParent( oCharacterActionAnchor.transform, false );

			if(oActionIconAlign == ActionIconAlign.HORIZONTAL_CENTERED)
				oActionIconButtonCharacterAction.transform.localPosition = new Vector3( fDecal, 0.0f );
			else
				oActionIconButtonCharacterAction.transform.localPosition = new Vector3( 0.0f, fDecal );
		}
	}

	/// <summary>
	/// The task-pool callback form. It always draws into the main character action menu.
	/// </summary>
	void RefreshQueue( TaskPool oTaskPool )
	{
		RefreshQueue(oTaskPool, MapBuilderInteraction.m_sMapEditorInteraction.m_oCharacterActionMenu.gameObject);
	}

	/// <summary>
	/// Looks up the character for the pool, which throws if the pool was not registered. It hides
	/// every queue button under the anchor, then places one per queued order, starting at x=40 and
	/// stepping 30.
	/// </summary>
	void RefreshQueue( TaskPool oTaskPool, GameObject oCharacterActionAnchor )
	{
		Character oCharacter = m_oTaskPoolCharacterList[oTaskPool];

		ActionIconButtonQueue[] oActionIconButtonQueue = oCharacterActionAnchor.GetComponentsInChildren<ActionIconButtonQueue>();

		foreach(ActionIconButtonQueue oButton in oActionIconButtonQueue)
		{
			oButton.gameObject.SetActive(false);
		}
		
		float fDecalQueue = 40.0f;
		foreach (TaskOrderQueue oTaskOrderQueue in oCharacter.m_oCharaterAI.m_oTaskPool.GetTaskOrderQueue())
		{
			AddActionQueueButton(oTaskOrderQueue, oCharacter, fDecalQueue, oCharacterActionAnchor);
			// The offset moves on even when AddActionQueueButton skips an entry, leaving a gap in
			// the row.
			fDecalQueue += F_DECAL_ICON_QUEUE;
		}	
	}
	
	void AddActionQueueButton(TaskOrderQueue oTaskOrderQueue, Character oCharacter, float fDecal, GameObject oCharacterActionAnchor )
	{
		// Orders whose task maps to no ActionItem get no button.
		CharacterAI.ActionItem oaction = oCharacter.m_oCharaterAI.GetActionItemFromTask(oTaskOrderQueue.m_oTask);

		if( oaction != null )
		{
			GameObject oQueueButton = GetActionIconButton( PrefabButtonType.QUEUE_ACTION , oaction.m_oActionIcon, oCharacter.m_oCharaterAI.IsControlled());
			oQueueButton.GetComponent<ActionIconButtonQueue>().SetQueueAction(oTaskOrderQueue, oCharacter);
			oQueueButton.transform.SetParent(oCharacterActionAnchor.transform);
			oQueueButton.transform.localPosition = new Vector3( fDecal, 40.0f );
		}
	}

	/// <summary>
	/// Two separate checks, so one object can get both icons. Dismantlable builds get a cancel icon
	/// 40 units up with sprite 0, except crafters, phones and objects with a storage component.
	/// Crates get a place icon 60 units up with sprite 1.
	/// </summary>
	public void	AddActionOnObjectOnMap( ObjectOnMap oObjectOnMap )
	{
		if( oObjectOnMap is ObjectOnMapBuild && (oObjectOnMap as ObjectOnMapBuild).m_bCanBeDismantle &&
			!(oObjectOnMap is ObjectOnMapCrafter) && oObjectOnMap.GetComponent<ObjectOnMapFuncStorage>() == null &&
			!(oObjectOnMap is ObjectOnMapPhone) )
		{
			GameObject oActionIconButton = m_sActionIconManager.GetFreeGameObject((int)PrefabButtonType.OBJECT_ON_MAP_BUTTON);
			oActionIconButton.GetComponent<ActionIconButtonObjectOnMap>().SetObjectOnMapAction(oObjectOnMap, ActionIconButtonObjectOnMap.ObjectOnMapActionIconType.CANCEL_BUILD);
			oActionIconButton.transform.SetParent(oObjectOnMap.transform,false);
			// The coroutine runs on the button, so it stops when the pooled button is deactivated.
			oActionIconButton.GetComponent<ActionIconButtonObjectOnMap>().StartCoroutine(Follow( oActionIconButton, oObjectOnMap.gameObject, new Vector3( 0, 40.0f, 0.0f )));
			oActionIconButton.GetComponent<ActionIconButtonObjectOnMap>().m_oActionSprite.sprite = m_oObjectOnMapIconIcon[0];
		}
		if( oObjectOnMap is ObjectOnMapCrate )
		{
			GameObject oActionIconButton = m_sActionIconManager.GetFreeGameObject((int)PrefabButtonType.OBJECT_ON_MAP_BUTTON);
			oActionIconButton.GetComponent<ActionIconButtonObjectOnMap>().SetObjectOnMapAction(oObjectOnMap, ActionIconButtonObjectOnMap.ObjectOnMapActionIconType.PLACE_CRATE_OBJECT_ON_MAP);
			oActionIconButton.transform.SetParent(oObjectOnMap.transform,false);
			oActionIconButton.GetComponent<ActionIconButtonObjectOnMap>().StartCoroutine(Follow( oActionIconButton, oObjectOnMap.gameObject, new Vector3( 0, 60.0f, 0.0f )));
			oActionIconButton.GetComponent<ActionIconButtonObjectOnMap>().m_oActionSprite.sprite = m_oObjectOnMapIconIcon[1];
		}
	}

	/// <summary>
	/// Includes inactive children. Deactivating the button also ends its Follow loop.
	/// </summary>
	public void	RemoveAllOnObjectOnMapActionIcon( ObjectOnMap oObjectOnMap )
	{
		ActionIconButton[]	oActionIconButtonArray = oObjectOnMap.GetComponentsInChildren<ActionIconButton>(true);

		foreach(ActionIconButton oActionIconButton in oActionIconButtonArray)
		{
			oActionIconButton.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Removing a key that is missing, or a handler that is not subscribed, does nothing. That
	/// makes this call safe to repeat.
	/// </summary>
	public void RemoveCharacterActionQueue(Character oCharacter)
	{
		m_oTaskPoolCharacterList.Remove(oCharacter.m_oCharaterAI.m_oTaskPool);
		oCharacter.m_oCharaterAI.m_oTaskPool.m_oOnTaskOrderQueueCallback -= new TaskPool.OnTaskOrderQueue( RefreshQueue );
	}
	
	public void	RemoveAllActionIcon( GameObject oCharacterActionAnchor )
	{
		if( oCharacterActionAnchor != null )
		{
			ActionIconButton[]	oActionIconButtonArray = oCharacterActionAnchor.GetComponentsInChildren<ActionIconButton>(true);
			
			foreach(ActionIconButton oActionIconButton in oActionIconButtonArray)
			{
				oActionIconButton.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Runs only while the button is active and still parented to the object. The offset from the
	/// player camera is scaled by the ratio of the two orthographic sizes: a GUI size of 5 against
	/// a player size of 10 halves it.
	/// </summary>
	IEnumerator Follow(GameObject oActionButton, GameObject oGameObjectFollowed, Vector3 vDecal)
	{
		while(oActionButton.activeInHierarchy &&  oActionButton.transform.parent == oGameObjectFollowed.transform)
		{
			Vector3 vDeltaPosition = oGameObjectFollowed.transform.position - MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position;
			vDeltaPosition *= (MapBuilderInteraction.m_sMapEditorInteraction.m_oGUICamera.orthographicSize / MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.orthographicSize);
			oActionButton.transform.position = vDeltaPosition + MapBuilderInteraction.m_sMapEditorInteraction.m_oGUICamera.transform.position + vDecal;
			yield return null;
		}
	}
}
