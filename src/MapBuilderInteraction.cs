/*
 * Turns mouse input on the game map into selections, orders for controlled characters, and
 * construction or marking actions, all driven by the state held in m_oState. Input arrives through
 * tap, press, release and click callbacks from two full-screen input objects, plus a right-click
 * callback; Update draws hover feedback every frame, and each handler switches on the current
 * state. SetState runs an exit block for the old state and an entry block for the new one, and
 * several entry blocks read fields that public starters such as AddZoneBlood, CancelBuild or
 * SwitchEvilFinger must set first. Spatial lookups go through GetObjectUnderPosition and
 * GetObjectUnderSquare over the grid map. ActionPossibleTarget collects candidate targets, which
 * GetActionTypePriority ranks and ExecuteActionSelectedOnTarget turns into character tasks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Awake stores the instance in the static m_sMapEditorInteraction, and other code, including
/// ObjectOnMapAction in this class, reaches it through that field. The last instance to run Awake
/// is the one stored, and OnDestroy sets the field back to null.
/// </summary>
public class MapBuilderInteraction : MonoBehaviour
{
	/// <summary>
	/// Tap and click events come from m_oInputFullScreen, and press and release events come from
	/// m_oInputFullScreenPRess. Right-clicks come from the global input manager. The selection
	/// square starts hidden so that it only appears once a drag begins.
	/// </summary>
	public void Awake()
	{
		MapBuilderInteraction.m_sMapEditorInteraction = this;
		this.m_oInputFullScreen.CallbackTap += this.OnTapEditorZone;
		this.m_oInputFullScreenPRess.CallbackRelease += this.OnReleaseEditorZone;
		this.m_oInputFullScreenPRess.CallbackPressed += this.OnPressedEditorZone;
		this.m_oInputFullScreen.CallbackOnClick += this.OnClickEditorZone;
		Managers.m_oInputManager.m_oOnMouseRightClickDownCallBack += this.OnRightClick;
		this.m_oDrawSquare.Hide();
	}

	/// <summary>
	/// Undoes every subscription made in Awake so that a destroyed component no longer receives
	/// callbacks. The input manager is checked for null before unsubscribing; the two input objects
	/// are not checked.
	/// </summary>
	public void OnDestroy()
	{
		MapBuilderInteraction.m_sMapEditorInteraction = null;
		this.m_oInputFullScreen.CallbackTap -= this.OnTapEditorZone;
		this.m_oInputFullScreenPRess.CallbackRelease -= this.OnReleaseEditorZone;
		this.m_oInputFullScreenPRess.CallbackPressed -= this.OnPressedEditorZone;
		this.m_oInputFullScreen.CallbackOnClick -= this.OnClickEditorZone;
		if (Managers.m_oInputManager != null)
		{
			Managers.m_oInputManager.m_oOnMouseRightClickDownCallBack -= this.OnRightClick;
		}
		// Only the list is emptied here. UnselectGameObject is not called, so no OnUnselected or
		// callback removal happens for the entries.
		this.m_oGameObjectSelectedList.Clear();
	}

	/// <summary>
	/// Fills a fresh ActionPossibleTarget with the nearest candidate for each target kind set in
	/// the filter. Each kind is looked up independently, so one call can return, for example, a
	/// food, a bed and a position at once; GetActionTypePriority orders them later. Distances are
	/// squared distances from the cursor. Comparisons use a strict less-than, so of two equally
	/// near candidates the first one found wins.
	/// </summary>
	private void GetActionTargetAtMousePos(Vector3 vMouseposition, ActionTargetType eActionTargetTypeFilter, out MapBuilderInteraction.ActionPossibleTarget oActiontarget)
	{
		oActiontarget = new MapBuilderInteraction.ActionPossibleTarget();
		MapBuilderInteraction.ObjectSelectedType eCharacterSelectedType = MapBuilderInteraction.ObjectSelectedType.NONE;
		// Either character kind turns on the CHARACTER bits. Without them, GetObjectUnderPosition
		// skips the character grid and the character list below comes back empty.
		if ((eActionTargetTypeFilter & (ActionTargetType.ON_ENNEMY | ActionTargetType.ON_FRIENDS)) != ActionTargetType.NO_TARGET)
		{
			eCharacterSelectedType |= MapBuilderInteraction.ObjectSelectedType.CHARACTER;
		}
		// When position targets are allowed and the cursor cell has fog value -1 and rock type 0,
		// the method returns with only the position set, skipping every object search.
		if ((eActionTargetTypeFilter & ActionTargetType.ON_POSITION) != ActionTargetType.NO_TARGET)
		{
			IntVector2 gridPositionFromWorldPos = GridMap.m_sGridMap.GetGridPositionFromWorldPos(vMouseposition);
			if (GridMap.m_sGridMap.m_iFogOfWar[gridPositionFromWorldPos.x, gridPositionFromWorldPos.y] == -1 && GridMap.m_sGridMap.m_iRockType[gridPositionFromWorldPos.x, gridPositionFromWorldPos.y] == 0)
			{
				oActiontarget.m_bPositionTargetSet = true;
				oActiontarget.m_vPositionTarget = vMouseposition;
				return;
			}
		}
		List<Character> oCharacterList = this.GetObjectUnderPosition<Character>(vMouseposition, eCharacterSelectedType);
		if ((eActionTargetTypeFilter & ActionTargetType.ON_ENNEMY) != ActionTargetType.NO_TARGET)
		{
			// Enemies are the uncontrolled characters (bFriends false) and friends are the
			// controlled ones (bFriends true), both searched in the same list.
			oActiontarget.m_oCharacterTargetEnnemy = MapBuilderInteraction.GetClosestCharacter(false, oCharacterList, vMouseposition);
		}
		if ((eActionTargetTypeFilter & ActionTargetType.ON_FRIENDS) != ActionTargetType.NO_TARGET)
		{
			oActiontarget.m_oCharacterTargetFriends = MapBuilderInteraction.GetClosestCharacter(true, oCharacterList, vMouseposition);
		}
		// Finds the nearest character of any side. The resulting squared distance becomes the
		// starting threshold of the repair search below.
		Character oClosestCharacter = null;
		float fClosestDistance = float.MaxValue;
		foreach (Character oCharacter in oCharacterList)
		{
			if (oClosestCharacter == null)
			{
				oClosestCharacter = oCharacter;
				fClosestDistance = Vector3.SqrMagnitude(oCharacter.transform.position - vMouseposition);
			}
			else
			{
				float fDistance = Vector3.SqrMagnitude(oCharacter.transform.position - vMouseposition);
				if (fDistance < fClosestDistance)
				{
					fClosestDistance = fDistance;
					oClosestCharacter = oCharacter;
				}
			}
		}
		if ((eActionTargetTypeFilter & ActionTargetType.ON_REPAIR) != ActionTargetType.NO_TARGET)
		{
			// The repair search starts from the nearest character's squared distance, or
			// float.MaxValue when no character was found. A damaged, active destructible is
			// therefore kept only if it is closer to the cursor than every character in the list.
			List<ObjectOnMap> oBuildList = this.GetObjectUnderPosition<ObjectOnMap>(vMouseposition, MapBuilderInteraction.ObjectSelectedType.BUILD);
			ObjectOnMap oObjectToRepair = null;
			foreach (ObjectOnMap oObjectOnMap in oBuildList)
			{
				ObjectOnMapFuncDestructible oDestructible = oObjectOnMap.GetComponent<ObjectOnMapFuncDestructible>();
				if (oDestructible != null && oDestructible.m_bActive && oDestructible.IsDamaghed())
				{
					float fDistance = Vector3.SqrMagnitude(oObjectOnMap.GetCenterWorldPos() - vMouseposition);
					if (fDistance < fClosestDistance)
					{
						fClosestDistance = fDistance;
						oObjectToRepair = oObjectOnMap;
					}
				}
			}
			if (oObjectToRepair != null && (eActionTargetTypeFilter & ActionTargetType.ON_REPAIR) != ActionTargetType.NO_TARGET)
			{
				oActiontarget.m_oObjectToRepair = oObjectToRepair;
			}
		}
		// The object list is gathered once and shared by every GetClosest call below. Its mask
		// mixes natural objects, moving and quantity objects, fire and four build layers, so both
		// the per-cell object lists and the grid-object list of the cursor cell are scanned.
		if ((eActionTargetTypeFilter & (ActionTargetType.ON_BUILD | ActionTargetType.ON_INTERACT_MACHINE | ActionTargetType.ON_BODY_PART | ActionTargetType.ON_BED | ActionTargetType.ON_FOOD | ActionTargetType.ON_WOOD | ActionTargetType.ON_FIRE | ActionTargetType.ON_EQUIPEMENT | ActionTargetType.ON_PICKED_MUSROOM | ActionTargetType.ON_REFILL | ActionTargetType.ON_RELOAD | ActionTargetType.ON_TRAINNING)) != ActionTargetType.NO_TARGET)
		{
			List<ObjectOnMap> oObjectOnMapList = this.GetObjectUnderPosition<ObjectOnMap>(vMouseposition, MapBuilderInteraction.ObjectSelectedType.ROCK | MapBuilderInteraction.ObjectSelectedType.TREE | MapBuilderInteraction.ObjectSelectedType.MUSHROOM | MapBuilderInteraction.ObjectSelectedType.OBJECT_BUILD_WIRE_UNDERGROUND | MapBuilderInteraction.ObjectSelectedType.OBJECT_BUILD_UNDERGROUND | MapBuilderInteraction.ObjectSelectedType.OBJECT_BUILD_ON_GROUND | MapBuilderInteraction.ObjectSelectedType.OBJECT_BUILD_ON_FLOOR | MapBuilderInteraction.ObjectSelectedType.MOVING_OBJECT | MapBuilderInteraction.ObjectSelectedType.QUANTITY_OBJECT | MapBuilderInteraction.ObjectSelectedType.FIRE);
			if ((eActionTargetTypeFilter & ActionTargetType.ON_FOOD) != ActionTargetType.NO_TARGET)
			{
				// GetClosest receives its threshold by value and keeps its own running minimum.
				// Each kind therefore starts from float.MaxValue independently of the others.
				fClosestDistance = float.MaxValue;
				oActiontarget.m_oFood = this.GetClosest<ObjectOnMapFood>(vMouseposition, fClosestDistance, oObjectOnMapList);
			}
			if ((eActionTargetTypeFilter & ActionTargetType.ON_BED) != ActionTargetType.NO_TARGET)
			{
				fClosestDistance = float.MaxValue;
				oActiontarget.m_oBed = this.GetClosest<ObjectOnMapMonsterBed>(vMouseposition, fClosestDistance, oObjectOnMapList);
			}
			if ((eActionTargetTypeFilter & ActionTargetType.ON_WOOD) != ActionTargetType.NO_TARGET)
			{
				fClosestDistance = float.MaxValue;
				oActiontarget.m_oObjectWood = this.GetClosest<ObjectOnMapTree>(vMouseposition, fClosestDistance, oObjectOnMapList);
			}
			if ((eActionTargetTypeFilter & ActionTargetType.ON_FIRE) != ActionTargetType.NO_TARGET)
			{
				fClosestDistance = float.MaxValue;
				oActiontarget.m_oObjectFire = this.GetClosest<ObjectOnMapFire>(vMouseposition, fClosestDistance, oObjectOnMapList);
			}
			if ((eActionTargetTypeFilter & ActionTargetType.ON_PICKED_MUSROOM) != ActionTargetType.NO_TARGET)
			{
				fClosestDistance = float.MaxValue;
				oActiontarget.m_oObjectMushroom = this.GetClosest<ObjectOnMapMushroom>(vMouseposition, fClosestDistance, oObjectOnMapList);
			}
			if ((eActionTargetTypeFilter & ActionTargetType.ON_BODY_PART) != ActionTargetType.NO_TARGET)
			{
				fClosestDistance = float.MaxValue;
				oActiontarget.m_oBodyPart = this.GetClosest<ObjectOnMapBodyPart>(vMouseposition, fClosestDistance, oObjectOnMapList);
			}
			if ((eActionTargetTypeFilter & ActionTargetType.ON_INTERACT_MACHINE) != ActionTargetType.NO_TARGET)
			{
				fClosestDistance = float.MaxValue;
				oActiontarget.m_oResearchMachine = this.GetClosest<ObjectOnMapResearch>(vMouseposition, fClosestDistance, oObjectOnMapList);
				fClosestDistance = float.MaxValue;
				oActiontarget.m_oHealingPad = this.GetClosest<ObjectOnMapHealing>(vMouseposition, fClosestDistance, oObjectOnMapList);
				fClosestDistance = float.MaxValue;
				oActiontarget.m_oCrafter = this.GetClosest<ObjectOnMapCrafter>(vMouseposition, fClosestDistance, oObjectOnMapList);
				fClosestDistance = float.MaxValue;
				oActiontarget.m_oInvocation = this.GetClosest<ObjectOnMapInvocation>(vMouseposition, fClosestDistance, oObjectOnMapList);
				fClosestDistance = float.MaxValue;
				oActiontarget.m_oTreadmill = this.GetClosest<ObjectOnMapFuncEnergyGeneratorFromWalking>(vMouseposition, fClosestDistance, oObjectOnMapList);
			}
			if ((eActionTargetTypeFilter & ActionTargetType.ON_EQUIPEMENT) != ActionTargetType.NO_TARGET)
			{
				fClosestDistance = float.MaxValue;
				oActiontarget.m_oEquipement = this.GetClosest<ObjectOnMapFuncEquipement>(vMouseposition, fClosestDistance, oObjectOnMapList);
			}
			if ((eActionTargetTypeFilter & ActionTargetType.ON_REFILL) != ActionTargetType.NO_TARGET)
			{
				fClosestDistance = float.MaxValue;
				oActiontarget.m_oObjectRefill = this.GetClosest<ObjectOnMapFuncRefill>(vMouseposition, fClosestDistance, oObjectOnMapList);
			}
			if ((eActionTargetTypeFilter & ActionTargetType.ON_RELOAD) != ActionTargetType.NO_TARGET)
			{
				fClosestDistance = float.MaxValue;
				oActiontarget.m_oObjectReload = this.GetClosest<ObjectOnMapFuncReload>(vMouseposition, fClosestDistance, oObjectOnMapList);
			}
			if ((eActionTargetTypeFilter & ActionTargetType.ON_TRAINNING) != ActionTargetType.NO_TARGET)
			{
				fClosestDistance = float.MaxValue;
				oActiontarget.m_oObjectOnMapTraining = this.GetClosest<ObjectOnMapTrainingBasic>(vMouseposition, fClosestDistance, oObjectOnMapList);
			}
		}
		if ((eActionTargetTypeFilter & ActionTargetType.ON_OBJECT_MOVING) != ActionTargetType.NO_TARGET)
		{
			// Moving objects are eligible only when they can be grabbed, are not in storage and
			// are not reserved for a task.
			List<ObjectOnMapMoving> oMovingList = this.GetObjectUnderPosition<ObjectOnMapMoving>(vMouseposition, MapBuilderInteraction.ObjectSelectedType.MOVING_OBJECT | MapBuilderInteraction.ObjectSelectedType.QUANTITY_OBJECT);
			fClosestDistance = float.MaxValue;
			foreach (ObjectOnMapMoving objectOnMapMoving in oMovingList)
			{
				if (objectOnMapMoving.CanBeGrabbed() && !objectOnMapMoving.IsInStorage() && !objectOnMapMoving.IsReserveForTask())
				{
					float fDistance = Vector3.SqrMagnitude(objectOnMapMoving.GetCenterWorldPos() - vMouseposition);
					if (fDistance < fClosestDistance)
					{
						fClosestDistance = fDistance;
						oActiontarget.m_oObjectMoving = objectOnMapMoving;
					}
				}
			}
		}
		if ((eActionTargetTypeFilter & ActionTargetType.ON_BUILD) != ActionTargetType.NO_TARGET)
		{
			// Only unfinished builds are candidates for the build target.
			List<ObjectOnMapBuild> oBuildUnderList = this.GetObjectUnderPosition<ObjectOnMapBuild>(vMouseposition, MapBuilderInteraction.ObjectSelectedType.BUILD);
			fClosestDistance = float.MaxValue;
			foreach (ObjectOnMapBuild objectOnMapBuild in oBuildUnderList)
			{
				if (!objectOnMapBuild.IsBuildFinish())
				{
					float fDistance = Vector3.SqrMagnitude(objectOnMapBuild.GetCenterWorldPos() - vMouseposition);
					if (fDistance < fClosestDistance)
					{
						fClosestDistance = fDistance;
						oActiontarget.m_oBuild = objectOnMapBuild;
					}
				}
			}
		}
		// The position is set again here, whatever else was found. Any filter containing
		// ON_POSITION therefore always ends with a position target.
		if ((eActionTargetTypeFilter & ActionTargetType.ON_POSITION) != ActionTargetType.NO_TARGET)
		{
			oActiontarget.m_bPositionTargetSet = true;
			oActiontarget.m_vPositionTarget = vMouseposition;
		}
		if ((eActionTargetTypeFilter & ActionTargetType.ON_BLOOD) != ActionTargetType.NO_TARGET)
		{
			// Blood is targeted per cell: any blood quantity above zero in the cursor cell records
			// that cell.
			IntVector2 gridPositionFromWorldPos2 = GridMap.m_sGridMap.GetGridPositionFromWorldPos(vMouseposition);
			if (GridMap.m_sGridMap.m_oBloodQuantity[gridPositionFromWorldPos2.x, gridPositionFromWorldPos2.y] > 0f)
			{
				oActiontarget.m_oBloodPosition = gridPositionFromWorldPos2;
				oActiontarget.m_oBloodSet = true;
			}
		}
		if ((eActionTargetTypeFilter & ActionTargetType.ON_STONE) != ActionTargetType.NO_TARGET)
		{
			// Rock is also targeted per cell: a rock type above zero records the cell for digging.
			IntVector2 gridPositionFromWorldPos3 = GridMap.m_sGridMap.GetGridPositionFromWorldPos(vMouseposition);
			if (GridMap.m_sGridMap.m_iRockType[gridPositionFromWorldPos3.x, gridPositionFromWorldPos3.y] > 0)
			{
				oActiontarget.m_oRockPosition = gridPositionFromWorldPos3;
				oActiontarget.m_bRockSet = true;
			}
		}
	}

	/// <summary>
	/// Returns the nearest character whose controlled state equals bFriends, or null when none
	/// matches. Example: A is controlled at squared distance 4 and B is uncontrolled at 1; with
	/// bFriends true the result is A, even though B is nearer.
	/// </summary>
	private static Character GetClosestCharacter(bool bFriends, List<Character> oCharacterlist, Vector3 vMouseposition)
	{
		Character result = null;
		float fClosestDistance = float.MaxValue;
		foreach (Character character in oCharacterlist)
		{
			if (character.m_oCharaterAI.IsControlled() == bFriends)
			{
				if (result == null)
				{
					result = character;
					fClosestDistance = Vector3.SqrMagnitude(character.transform.position - vMouseposition);
				}
				else
				{
					float fDistance = Vector3.SqrMagnitude(character.transform.position - vMouseposition);
					if (fDistance < fClosestDistance)
					{
						fClosestDistance = fDistance;
						result = character;
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Returns the nearest T among the given objects, or null. An ObjectOnMap or any of its
	/// subclasses is matched by casting the list entry. A subclass of ObjectOnMapFunc is matched by
	/// looking the component up on the entry. Any other T matches nothing. The threshold argument
	/// is passed by value, so the caller's variable is never changed.
	/// </summary>
	private T GetClosest<T>(Vector3 oMousPos, float fSquareDistanceClosestElement, List<ObjectOnMap> oUnderMouseList) where T : class
	{
		T result = null;
		bool bIsObjectOnMap = typeof(T).IsSubclassOf(typeof(ObjectOnMap)) || typeof(T) == typeof(ObjectOnMap);
		bool bIsObjectOnMapFunc = typeof(T).IsSubclassOf(typeof(ObjectOnMapFunc));
		foreach (ObjectOnMap objectOnMap in oUnderMouseList)
		{
			T oCandidate = null;
			if (bIsObjectOnMap)
			{
				oCandidate = objectOnMap as T;
			}
			else if (bIsObjectOnMapFunc)
			{
				oCandidate = objectOnMap.GetComponent<T>();
			}
			if (oCandidate != null)
			{
				float fDistance = 0f;
				Object2DInputEvent oInputEvent = objectOnMap.GetComponent<Object2DInputEvent>();
				// With an Object2DInputEvent, distance is measured to the center shifted by the
				// scaled anchor; otherwise it is measured to the plain center. Example: center
				// (10, 5) and anchor (0, 2) give the reference point (10, 7).
				if (oInputEvent != null)
				{
					Vector3 vAnchorPos = objectOnMap.GetCenterWorldPos();
					vAnchorPos.y += oInputEvent.GetScaledAnchorPos().y;
					vAnchorPos.x += oInputEvent.GetScaledAnchorPos().x;
					fDistance = Vector3.SqrMagnitude(vAnchorPos - oMousPos);
				}
				else
				{
					fDistance = Vector3.SqrMagnitude(objectOnMap.GetCenterWorldPos() - oMousPos);
				}
				if (fDistance < fSquareDistanceClosestElement)
				{
					fSquareDistanceClosestElement = fDistance;
					result = oCandidate;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Picks the character and the object to select at the cursor, cycling through overlapping
	/// candidates on repeated clicks. The ref arguments carry the previous pick in and the new pick
	/// out. Characters need a fog value of at least 1 at the cursor cell and objects a value above
	/// -1; otherwise the matching output becomes null.
	/// </summary>
	private void GetObjectSelectTypeAtMousePos(Vector3 vMouseposition, MapBuilderInteraction.ObjectSelectedType oObjectSelectedType, ref Character oCharacterUnderMouse, ref ObjectOnMap oObjectOnMapUnderMouse)
	{
		float fClosestDistance = float.MaxValue;
		IntVector2 gridPositionFromWorldPos = GridMap.m_sGridMap.GetGridPositionFromWorldPos(vMouseposition);
		bool bCharacterVisible = GridMap.m_sGridMap.m_iFogOfWar[gridPositionFromWorldPos.x, gridPositionFromWorldPos.y] >= 1;
		bool bObjectVisible = GridMap.m_sGridMap.m_iFogOfWar[gridPositionFromWorldPos.x, gridPositionFromWorldPos.y] > -1;
		if (bCharacterVisible)
		{
			List<Character> oCharacterList = this.GetObjectUnderPosition<Character>(vMouseposition, oObjectSelectedType & MapBuilderInteraction.ObjectSelectedType.CHARACTER);
			bool bSameCharacterList = false;
			int iCharacterIndex = 0;
			// The candidates count as the same stack only when the stored list has the same length
			// and holds the same characters in the same order. The index of the previous pick is
			// recorded during that comparison.
			if (this.m_oCharacterClickList.Count > 0 && this.m_oCharacterClickList.Count == oCharacterList.Count)
			{
				bSameCharacterList = true;
				for (int i = 0; i < this.m_oCharacterClickList.Count; i++)
				{
					if (oCharacterList[i] != this.m_oCharacterClickList[i])
					{
						bSameCharacterList = false;
						break;
					}
					if (oCharacterUnderMouse == oCharacterList[i])
					{
						iCharacterIndex = i;
					}
				}
			}
			// On a repeated click the pick advances to the entry after the previous one, wrapping
			// around. Example: for stack [A, B, C] with B picked before, the index becomes 2 and C
			// is picked; with C picked, (2 + 1) % 3 = 0 gives A. If the previous pick is not in
			// the stack, the index stays 0 and the second entry is chosen.
			if (bSameCharacterList)
			{
				iCharacterIndex = (iCharacterIndex + 1) % this.m_oCharacterClickList.Count;
				oCharacterUnderMouse = this.m_oCharacterClickList[iCharacterIndex];
			}
			else
			{
				// For a new stack the nearest character is chosen, and the list is stored so that
				// the next click on the same spot can cycle. An empty list yields null.
				Character oClosestCharacter = null;
				foreach (Character oCharacter in oCharacterList)
				{
					if (oClosestCharacter == null)
					{
						oClosestCharacter = oCharacter;
						fClosestDistance = Vector3.SqrMagnitude(oCharacter.transform.position - vMouseposition);
					}
					else
					{
						float fDistance = Vector3.SqrMagnitude(oCharacter.transform.position - vMouseposition);
						if (fDistance < fClosestDistance)
						{
							fClosestDistance = fDistance;
							oClosestCharacter = oCharacter;
						}
					}
				}
				this.m_oCharacterClickList = oCharacterList;
				oCharacterUnderMouse = oClosestCharacter;
			}
		}
		else
		{
			oCharacterUnderMouse = null;
		}
		if (bObjectVisible)
		{
			// The CHARACTER bits are removed so only object kinds are searched. The results are
			// then sorted so that higher ObjectSelectedType values come first.
			MapBuilderInteraction.ObjectSelectedType eObjectSelectedTypeNoCharacter = oObjectSelectedType & ~MapBuilderInteraction.ObjectSelectedType.CHARACTER;
			List<ObjectOnMap> oObjectOnMapList = this.GetObjectUnderPosition<ObjectOnMap>(vMouseposition, eObjectSelectedTypeNoCharacter);
			oObjectOnMapList.Sort(new Comparison<ObjectOnMap>(this.ComparePrioritySelectObjectType));
			bool bSameObjectList = false;
			int iObjectIndex = 0;
			if (this.m_oObjectOnMapClickList.Count > 0 && this.m_oObjectOnMapClickList.Count == oObjectOnMapList.Count)
			{
				bSameObjectList = true;
				for (int j = 0; j < oObjectOnMapList.Count; j++)
				{
					if (oObjectOnMapList[j] != this.m_oObjectOnMapClickList[j])
					{
						bSameObjectList = false;
						break;
					}
					if (oObjectOnMapUnderMouse == oObjectOnMapList[j])
					{
						iObjectIndex = j;
					}
				}
			}
			// Cycles objects the same way as characters. The early return keeps the stored list as
			// it is.
			if (bSameObjectList)
			{
				iObjectIndex = (iObjectIndex + 1) % this.m_oObjectOnMapClickList.Count;
				oObjectOnMapUnderMouse = this.m_oObjectOnMapClickList[iObjectIndex];
				return;
			}
			// For a new stack the top entry after sorting is chosen. An empty result selects
			// nothing.
			this.m_oObjectOnMapClickList = oObjectOnMapList;
			if (this.m_oObjectOnMapClickList.Count > 0)
			{
				oObjectOnMapUnderMouse = this.m_oObjectOnMapClickList[0];
				return;
			}
			oObjectOnMapUnderMouse = null;
			return;
		}
		else
		{
			oObjectOnMapUnderMouse = null;
		}
	}

	/// <summary>
	/// Sort comparison that orders objects by descending ObjectSelectedType value. Example: with a
	/// FLOOR (8) first and a TREE (2) second, 8 is not below 2, so the result is -1 and the floor
	/// sorts ahead of the tree. Equal types return 0, and List.Sort is not stable, so their
	/// relative order is not guaranteed.
	/// </summary>
	private int ComparePrioritySelectObjectType(ObjectOnMap oFirstObject, ObjectOnMap oSecondObject)
	{
		int iFirstType = (int)MapBuilderInteraction.GetObjectType(oFirstObject.gameObject);
		int iSecondType = (int)MapBuilderInteraction.GetObjectType(oSecondObject.gameObject);
		if (iFirstType == iSecondType)
		{
			return 0;
		}
		if (iFirstType < iSecondType)
		{
			return 1;
		}
		return -1;
	}

	/// <summary>
	/// Delegates to StartOrder, so it also replaces any queued orders.
	/// </summary>
	public void AddOrder(Character oCharacter, Task oTask, ActionInfo oActionInfo)
	{
		this.StartOrder(oCharacter, oTask, oActionInfo);
	}

	/// <summary>
	/// Clears the character's queued orders before starting the new one. Each order given here
	/// therefore replaces, rather than follows, what was queued.
	/// </summary>
	public void StartOrder(Character oCharacter, Task oTask, ActionInfo oActionInfo)
	{
		oCharacter.m_oCharaterAI.m_oTaskPool.ClearTaskOrderQueue();
		oCharacter.m_oCharaterAI.m_oTaskPool.StartOrder(oTask, oActionInfo);
	}

	/// <summary>
	/// Commits every current preview to the map. For each preview, a pooled object of the same type
	/// is taken, receives the preview's data and is placed at the preview's position.
	/// </summary>
	private void SettingPreviewObject()
	{
		// If the first preview is a build that has reached its on-map instance limit, nothing is
		// placed and an error is shown.
		if (this.m_oObjectOnMapPreview[0] is ObjectOnMapBuild && (this.m_oObjectOnMapPreview[0] as ObjectOnMapBuild).MaxOnMapInstance())
		{
			this.DisplayErrorOnSettingPreview(ScriptLocalization.GUI_FEEDBACK_MAX_INSTANCE);
			return;
		}
		foreach (ObjectOnMap objectOnMap in this.m_oObjectOnMapPreview)
		{
			bool bCanSet = true;
			// Grid-based previews are skipped one by one when their cells are not free. Other
			// previews are always placed.
			if (objectOnMap is ObjectOnMapGrid && !GridMap.m_sGridMap.IsObjectOnMapGridFree(objectOnMap as ObjectOnMapGrid))
			{
				bCanSet = false;
			}
			if (bCanSet)
			{
				ObjectOnMap oObjectOnMapSet = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject((int)objectOnMap.GetObjectOnMapType()).GetComponent<ObjectOnMap>();
				// The name and unique ID are saved before CopyData and restored after it. The
				// placed object therefore keeps its own values whatever CopyData copies.
				string sName = oObjectOnMapSet.name;
				string sUniqueID = oObjectOnMapSet.m_sUniqueID;
				oObjectOnMapSet.CopyData(objectOnMap);
				oObjectOnMapSet.name = sName;
				oObjectOnMapSet.m_sUniqueID = sUniqueID;
				oObjectOnMapSet.SetOnMap(objectOnMap.transform.position);
				this.FXOnSetPreview(objectOnMap);
			}
		}
		// The sound plays even when every preview was skipped.
		SoundManager.m_sSoundManager.PlayGameSound(SoundName.BUILD_SET_PREVIEW, base.transform.position);
	}

	/// <summary>
	/// Plays effect 27 once per covered cell for grid objects, or once on the object itself
	/// otherwise. A grid object covers m_iGridWidth cells to the right and m_iGridHeight rows
	/// downward from m_oGridPosition. Example: position (10, 20) with width 2 and height 3 covers x
	/// 10 to 11 and y 20, 19, 18, which gives six effects.
	/// </summary>
	private void FXOnSetPreview(ObjectOnMap oObjectOnMapPReview)
	{
		if (oObjectOnMapPReview is ObjectOnMapGrid)
		{
			ObjectOnMapGrid objectOnMapGrid = oObjectOnMapPReview as ObjectOnMapGrid;
			for (int i = objectOnMapGrid.m_oGridPosition.x; i < objectOnMapGrid.m_oGridPosition.x + objectOnMapGrid.m_iGridWidth; i++)
			{
				for (int j = objectOnMapGrid.m_oGridPosition.y; j > objectOnMapGrid.m_oGridPosition.y - objectOnMapGrid.m_iGridHeight; j--)
				{
					FXSystem.m_sFXSystem.StartFX(27, GridMap.m_sGridMap.GetCenterCell(new IntVector2(i, j)));
				}
			}
			return;
		}
		FXSystem.m_sFXSystem.StartFX(27, oObjectOnMapPReview.gameObject);
	}

	/// <summary>
	/// Shows the error at the lone preview. For several previews it is shown at the grid midpoint
	/// between the drag start and end, using integer division. Example: start (2, 4) and end (7, 9)
	/// give cell (4, 6).
	/// </summary>
	private void DisplayErrorOnSettingPreview(string oErrorMessage)
	{
		if (this.m_oObjectOnMapPreview.Count == 1)
		{
			TextFeedBack.m_sTextFeedBack.DisplayText(oErrorMessage, this.m_oObjectOnMapPreview[0].transform.position, true, Color.red, 0.5f);
			return;
		}
		IntVector2 pos = new IntVector2((this.m_oSettingObjetStartPoint.x + this.m_oSettingObjetEndPoint.x) / 2, (this.m_oSettingObjetStartPoint.y + this.m_oSettingObjetEndPoint.y) / 2);
		TextFeedBack.m_sTextFeedBack.DisplayText(oErrorMessage, GridMap.m_sGridMap.GetWorldPosUperLeftFromGridPosition(pos), true, Color.red, 1f);
	}

	/// <summary>
	/// Acts only between a tap and its release, and only when the cursor has entered a new grid
	/// cell. The tap sets the end point to (-1, -1), so the first call always proceeds.
	/// </summary>
	private void SettingPreviewObjectOnMapFromMousPos()
	{
		Vector3 vMousePosition;
		if (this.GetMouseWorldPos(out vMousePosition) && this.m_bSettingObjectAfterTap)
		{
			IntVector2 gridPositionFromWorldPos = GridMap.m_sGridMap.GetGridPositionFromWorldPos(vMousePosition);
			if (gridPositionFromWorldPos.Equals(this.m_oSettingObjetEndPoint))
			{
				return;
			}
			this.m_oSettingObjetEndPoint = gridPositionFromWorldPos;
			SoundManager.m_sSoundManager.PlayGameSound(SoundName.CONSTRUCTION_CLICK, this.m_oPlayerCamera.transform.position);
			// Non-trap walls are laid as a line: the previews are rebuilt on every new cell and
			// committed later on release. Any other object is placed immediately each time a new
			// cell is reached.
			if (this.m_oObjectOnMapPreview[0] is ObjectOnMapWall && this.m_oObjectOnMapPreview[0].GetComponent<ObjectOnMapFuncTrapWall>() == null)
			{
				this.CleanPreview();
				this.m_bSettingObjectDrag = true;
				int iMinX = ToolExt.MinInt(this.m_oSettingObjetStartPoint.x, gridPositionFromWorldPos.x);
				int iMaxX = ToolExt.MaxInt(this.m_oSettingObjetStartPoint.x, gridPositionFromWorldPos.x);
				int iMinY = ToolExt.MinInt(this.m_oSettingObjetStartPoint.y, gridPositionFromWorldPos.y);
				int iMaxY = ToolExt.MaxInt(this.m_oSettingObjetStartPoint.y, gridPositionFromWorldPos.y);
				// The line follows the axis with the larger extent and stays on the start row or
				// column; ties go vertical. Example: start (5, 5) and cursor (9, 7) give 4 > 2, so
				// previews go at x 5 to 9 on row 5, five cells in all. Cells outside the grid are
				// skipped.
				if (iMaxX - iMinX > iMaxY - iMinY)
				{
					for (int i = iMinX; i < iMaxX + 1; i++)
					{
						if (GridMap.m_sGridMap.IsValidGridCoordinate(i, this.m_oSettingObjetStartPoint.y))
						{
							this.AddPreview(GridMap.m_sGridMap.GetCenterCell(new IntVector2(i, this.m_oSettingObjetStartPoint.y)));
						}
					}
				}
				else
				{
					for (int j = iMinY; j < iMaxY + 1; j++)
					{
						if (GridMap.m_sGridMap.IsValidGridCoordinate(this.m_oSettingObjetStartPoint.x, j))
						{
							this.AddPreview(GridMap.m_sGridMap.GetCenterCell(new IntVector2(this.m_oSettingObjetStartPoint.x, j)));
						}
					}
				}
				// Passing false leaves out previews on blocked cells, so the cost shown covers
				// only the wall segments that can be placed.
				this.RefreshPReviewCraftCost(false);
				return;
			}
			this.SettingPreviewObject();
		}
	}

	/// <summary>
	/// Removes the extinguish marking from every fire that overlaps the rectangle.
	/// </summary>
	private void CancelFireAction(Vector3 oStartPosition, Vector3 oEndPosition)
	{
		foreach (ObjectOnMapFire objectOnMapFire in this.GetObjectUnderSquare<ObjectOnMapFire>(oStartPosition, oEndPosition, MapBuilderInteraction.ObjectSelectedType.FIRE))
		{
			objectOnMapFire.RemoveFireToBeExtinguish();
		}
	}

	/// <summary>
	/// Removes the picking marking from every mushroom that overlaps the rectangle.
	/// </summary>
	private void CancelMushroomAction(Vector3 oStartPosition, Vector3 oEndPosition)
	{
		foreach (ObjectOnMapGetPicked objectOnMapGetPicked in this.GetObjectUnderSquare<ObjectOnMapGetPicked>(oStartPosition, oEndPosition, MapBuilderInteraction.ObjectSelectedType.MUSHROOM))
		{
			objectOnMapGetPicked.RemoveToBePicked();
		}
	}

	/// <summary>
	/// CANCEL_PREVIEW stops construction of unfinished builds in the rectangle and leaves finished
	/// ones alone. Any other mode starts a coroutine that dismantles finished builds.
	/// </summary>
	private void CancelBuildAction(Vector3 oStartPosition, Vector3 oEndPosition, MapBuilderInteraction.CancelBuildType eCancelBuildType)
	{
		List<ObjectOnMapBuild> objectUnderSquare = this.GetObjectUnderSquare<ObjectOnMapBuild>(oStartPosition, oEndPosition, MapBuilderInteraction.ObjectSelectedType.BUILD);
		if (eCancelBuildType == MapBuilderInteraction.CancelBuildType.CANCEL_PREVIEW)
		{
			foreach (ObjectOnMapBuild objectOnMapBuild in objectUnderSquare)
			{
				if (!objectOnMapBuild.IsBuildFinish())
				{
					objectOnMapBuild.StopConstruction();
				}
			}
			return;
		}
		base.StartCoroutine(this.DemolishProgressive(objectUnderSquare));
	}

	/// <summary>
	/// Dismantles one build per frame: all eligible non-floor builds first, then floors in a second
	/// pass. A build qualifies only if it is finished and flagged as dismantlable. Each build is
	/// re-tested when the loop reaches it, so a change made while earlier frames ran is taken into
	/// account.
	/// </summary>
	private IEnumerator DemolishProgressive(List<ObjectOnMapBuild> oBuildList)
	{
		foreach (ObjectOnMapBuild objectOnMapBuild in oBuildList)
		{
			if (!(objectOnMapBuild is ObjectOnMapFloor) && objectOnMapBuild.IsBuildFinish() && objectOnMapBuild.m_bCanBeDismantle)
			{
				objectOnMapBuild.Dismantle();
				yield return null;
			}
		}
		foreach (ObjectOnMapBuild oFloorBuild in oBuildList)
		{
			if (oFloorBuild is ObjectOnMapFloor && oFloorBuild.IsBuildFinish() && oFloorBuild.m_bCanBeDismantle)
			{
				oFloorBuild.Dismantle();
				yield return null;
			}
		}
		yield break;
	}

	/// <summary>
	/// Removes the chopping marking from every tree that overlaps the rectangle.
	/// </summary>
	private void CancelTreeAction(Vector3 oStartPosition, Vector3 oEndPosition)
	{
		foreach (ObjectOnMapTree objectOnMapTree in this.GetObjectUnderSquare<ObjectOnMapTree>(oStartPosition, oEndPosition, MapBuilderInteraction.ObjectSelectedType.TREE))
		{
			objectOnMapTree.RemoveTreeToBeChop();
		}
	}

	/// <summary>
	/// Cancels rock tasks over the world rectangle through RockManager, then unmarks each rock
	/// object found in it.
	/// </summary>
	private void CancelRockAction(Vector3 oStartPosition, Vector3 oEndPosition)
	{
		List<ObjectOnMapRock> objectUnderSquare = this.GetObjectUnderSquare<ObjectOnMapRock>(oStartPosition, oEndPosition, MapBuilderInteraction.ObjectSelectedType.ROCK);
		IntVector2 gridPositionFromWorldPos = GridMap.m_sGridMap.GetGridPositionFromWorldPos(oStartPosition);
		IntVector2 gridPositionFromWorldPos2 = GridMap.m_sGridMap.GetGridPositionFromWorldPos(oEndPosition);
		RockManager.m_sRockManager.CancelTask(oStartPosition, oEndPosition);
		foreach (ObjectOnMapRock objectOnMapRock in objectUnderSquare)
		{
			objectOnMapRock.RemoveRockToBePicked();
		}
	}

	/// <summary>
	/// Non-forced add: an object of a different type than the current selection is ignored.
	/// </summary>
	private void AddSelection(GameObject oGameObjectSelected)
	{
		this.AddSelection(oGameObjectSelected, false);
	}

	/// <summary>
	/// Adds an object to the selection or toggles it off. The selection holds one
	/// ObjectSelectedType at a time, judged from its first entry. An object of a different type is
	/// refused, or, with bforceType, the selection is cleared first. An object that is already
	/// selected is unselected instead.
	/// </summary>
	private void AddSelection(GameObject oGameObjectSelected, bool bforceType)
	{
		if (this.m_oGameObjectSelectedList.Count > 0)
		{
			MapBuilderInteraction.ObjectSelectedType objectListType = this.GetObjectListType(this.m_oGameObjectSelectedList);
			MapBuilderInteraction.ObjectSelectedType objectType = MapBuilderInteraction.GetObjectType(oGameObjectSelected);
			if (objectListType != objectType)
			{
				if (bforceType)
				{
					this.ClearSelection();
				}
				else
				{
					return;
				}
			}
			if (this.m_oGameObjectSelectedList.Contains(oGameObjectSelected))
			{
				this.UnselectGameObject(oGameObjectSelected);
				return;
			}
		}
		this.SelectGameObject(oGameObjectSelected);
	}

	/// <summary>
	/// Iterates over a copy because UnselectGameObject removes entries from
	/// m_oGameObjectSelectedList, and changing that list while enumerating it would throw.
	/// </summary>
	public void ClearSelection()
	{
		foreach (GameObject oSelected in new List<GameObject>(this.m_oGameObjectSelectedList))
		{
			this.UnselectGameObject(oSelected);
		}
	}

	/// <summary>
	/// Reverses SelectGameObject for one object. It hides the selection marker, removes the object
	/// from the lists, calls OnUnselected, drops the disable callbacks and refreshes menus and
	/// panels. Objects that are not selected are ignored.
	/// </summary>
	public void UnselectGameObject(GameObject oGameObjectSelected)
	{
		if (!this.m_oGameObjectSelectedList.Contains(oGameObjectSelected))
		{
			return;
		}
		// Only the first CornerSelection in the hierarchy is handled. It is deactivated, and it is
		// detached from the object only while its parent is active in the hierarchy.
		CornerSelection[] oCorners = oGameObjectSelected.GetComponentsInChildren<CornerSelection>(true);
		if (oCorners.Length != 0)
		{
			oCorners[0].gameObject.SetActive(false);
			if (oCorners[0].transform.parent.gameObject.activeInHierarchy)
			{
				oCorners[0].transform.SetParent(null);
			}
		}
		this.m_oGameObjectSelectedList.Remove(oGameObjectSelected);
		Character[] oCharacters = oGameObjectSelected.GetComponentsInChildren<Character>(true);
		if (oCharacters.Length != 0)
		{
			oCharacters[0].OnUnselected();
			// SelectGameObject added this callback. Removing it stops OnSelectedCharacterDisable
			// from firing for a character that is no longer selected.
			oCharacters[0].m_oCallDisable -= this.OnSelectedCharacterDisable;
			this.m_oCharacterSelected.Remove(oCharacters[0]);
			this.RefreshCharacterActionITem();
		}
		ObjectOnMap[] oObjectsOnMap = oGameObjectSelected.GetComponentsInChildren<ObjectOnMap>(true);
		if (oObjectsOnMap.Length != 0)
		{
			oObjectsOnMap[0].OnUnselected();
			oObjectsOnMap[0].m_oCallbackOnDisable -= this.OnSelectedObjectOnMapDisable;
			this.m_ObjectOnMapSelected.Remove(oObjectsOnMap[0]);
		}
		this.RefreshSelectedPanel();
	}

	/// <summary>
	/// Shows a pooled corner marker on the object, adds it to the general list and registers it as
	/// a character and/or a map object. A character on a mission gets the marker but is not added
	/// to m_oCharacterSelected and gets no OnSelected or disable callback. AddSelection, not this
	/// method, checks for duplicates.
	/// </summary>
	public void SelectGameObject(GameObject oGameObjectSelected)
	{
		GameObject oCornerSelection = this.m_oCornerSelectionPool.GetFreeGameObject(0);
		oCornerSelection.GetComponent<CornerSelection>().DisplayOnObject(oGameObjectSelected);
		this.m_oGameObjectSelectedList.Add(oGameObjectSelected);
		Character oCharacter = oGameObjectSelected.GetComponent<Character>();
		if (oCharacter != null && oCharacter.GetSituation() != Character.CharacterSituation.MISSION)
		{
			oCharacter.OnSelected();
			oCharacter.m_oCallDisable += this.OnSelectedCharacterDisable;
			this.m_oCharacterSelected.Add(oCharacter);
			this.RefreshCharacterActionITem();
		}
		ObjectOnMap oObjectOnMap = oGameObjectSelected.GetComponent<ObjectOnMap>();
		if (oObjectOnMap != null)
		{
			oObjectOnMap.OnSelected();
			oObjectOnMap.m_oCallbackOnDisable += this.OnSelectedObjectOnMapDisable;
			this.m_ObjectOnMapSelected.Add(oObjectOnMap);
		}
		this.RefreshSelectedPanel();
	}

	/// <summary>
	/// This is a forced add, so selecting a monster replaces a selection of another type.
	/// </summary>
	public void AddSelectMonster(Monster oMonster)
	{
		this.AddSelection(oMonster.gameObject, true);
	}

	/// <summary>
	/// With exactly one monster selected, the search starts after its index in the global monster
	/// list, and the selection is kept if no candidate is found. Otherwise the selection is cleared
	/// and the search starts at index 0.
	/// </summary>
	public void SelectNextMonster()
	{
		if (this.m_oCharacterSelected.Count == 1 && this.m_oCharacterSelected[0] is Monster)
		{
			int iStartIndex = Monster.m_sMonsterList.IndexOf(this.m_oCharacterSelected[0] as Monster);
			Monster nextMonsterSelected = this.GetNextMonsterSelected(iStartIndex);
			if (nextMonsterSelected != null)
			{
				this.ClearSelection();
				this.AddSelectMonster(nextMonsterSelected);
				return;
			}
		}
		else
		{
			this.ClearSelection();
			Monster nextMonsterSelected2 = this.GetNextMonsterSelected(-1);
			if (nextMonsterSelected2 != null)
			{
				this.AddSelectMonster(nextMonsterSelected2);
			}
		}
	}

	/// <summary>
	/// Scans the monster list once, starting after iStartIndex and wrapping around, for the first
	/// monster that is active, controlled and not on a mission. The start entry itself is checked
	/// last. Example: with 4 monsters and start 2, the order is 3, 0, 1, 2. Returns null for an
	/// empty list or when nothing matches; a start of -1 begins at 0.
	/// </summary>
	private Monster GetNextMonsterSelected(int iStartIndex)
	{
		int count = Monster.m_sMonsterList.Count;
		if (count == 0)
		{
			return null;
		}
		iStartIndex = (iStartIndex + 1) % count;
		for (int i = 0; i < count; i++)
		{
			if (Monster.m_sMonsterList[iStartIndex].IsActiveAndControlled() && Monster.m_sMonsterList[iStartIndex].GetSituation() != Character.CharacterSituation.MISSION)
			{
				return Monster.m_sMonsterList[iStartIndex];
			}
			iStartIndex = (iStartIndex + 1) % count;
		}
		return null;
	}

	/// <summary>
	/// Clears the selection, then force-adds each active monster. The first add fixes the selection
	/// type, so each later monster must classify the same way to be added.
	/// </summary>
	public void SelectAllMonster()
	{
		this.ClearSelection();
		foreach (Monster oMonster in Monster.m_sMonsterActiveList)
		{
			this.AddSelectMonster(oMonster);
		}
	}

	/// <summary>
	/// Unselects each active monster. Other selected objects stay selected.
	/// </summary>
	public void UnselectAllMonster()
	{
		foreach (Monster monster in Monster.m_sMonsterActiveList)
		{
			this.UnselectGameObject(monster.gameObject);
		}
	}

	/// <summary>
	/// Ignores its argument and unselects the first selected object that is no longer active in the
	/// hierarchy. The break is needed because UnselectGameObject removes from the list being
	/// enumerated. At most one object is unselected per call.
	/// </summary>
	private void OnSelectedObjectOnMapDisable(ObjectOnMap oObjectOnMap)
	{
		foreach (GameObject oSelected in this.m_oGameObjectSelectedList)
		{
			if (!oSelected.activeInHierarchy)
			{
				this.UnselectGameObject(oSelected);
				break;
			}
		}
	}

	/// <summary>
	/// Subscribed in SelectGameObject, so a character that gets disabled leaves the selection.
	/// </summary>
	private void OnSelectedCharacterDisable(Character oCharacter)
	{
		this.UnselectGameObject(oCharacter.gameObject);
	}

	/// <summary>
	/// Either Control key makes clicks and squares add to the selection instead of replacing it.
	/// </summary>
	public bool AddingSelectionKey()
	{
		return Input.GetKey(KeyCode.RightControl) || Input.GetKey(KeyCode.LeftControl);
	}

	/// <summary>
	/// Each panel shows only for a single matching selection. The monster panel shows for one
	/// selected monster, and only while that panel is active and enabled. The object panel shows
	/// for one selected map object. The non-monster panel shows for one selected character without
	/// the MONSTER family bit. Panels that do not exist are skipped.
	/// </summary>
	private void RefreshSelectedPanel()
	{
		if (MonsterPanel.m_sMonsterPanel != null)
		{
			if (this.m_oCharacterSelected.Count == 1 && this.m_oCharacterSelected[0].GetComponent<Monster>() != null && MonsterPanel.m_sMonsterPanel.isActiveAndEnabled)
			{
				Monster oMonster = this.m_oCharacterSelected[0].GetComponent<Monster>();
				MonsterPanel.m_sMonsterPanel.Show();
				MonsterPanel.m_sMonsterPanel.SetMonster(oMonster);
			}
			else
			{
				MonsterPanel.m_sMonsterPanel.Hide();
			}
		}
		if (ObjectOnMapPanel.m_sObjectOnMapPanel != null)
		{
			if (this.m_oGameObjectSelectedList.Count == 1 && this.m_oGameObjectSelectedList[0].GetComponent<ObjectOnMap>() != null)
			{
				ObjectOnMapPanel.m_sObjectOnMapPanel.Show();
				ObjectOnMapPanel.m_sObjectOnMapPanel.SetObjectOnMap(this.m_oGameObjectSelectedList[0].GetComponent<ObjectOnMap>());
			}
			else
			{
				ObjectOnMapPanel.m_sObjectOnMapPanel.Hide();
			}
		}
		if (NonMonsterPanel.m_sNonMonsterPanel != null)
		{
			if (this.NonMonsterSelected())
			{
				NonMonsterPanel.m_sNonMonsterPanel.Show();
				NonMonsterPanel.m_sNonMonsterPanel.SetNonMonster(this.m_oGameObjectSelectedList[0].GetComponent<Character>());
				return;
			}
			NonMonsterPanel.m_sNonMonsterPanel.Hide();
		}
	}

	private bool NonMonsterSelected()
	{
		// True only for exactly one selected game object that is a character and whose family has
		// no MONSTER bit.
		return this.m_oGameObjectSelectedList.Count == 1 && this.m_oGameObjectSelectedList[0].GetComponent<Character>() != null && (this.m_oGameObjectSelectedList[0].GetComponent<Character>().m_eCharacterFamily & CharacterFamily.MONSTER) == 0;
	}

	/// <summary>
	/// Hides all three action menus and then shows one. One character gets the non-monster menu or
	/// the single menu; several characters get the multi menu. SetCharacter is called only for a
	/// single controlled character, while the icon manager receives the whole selection either way.
	/// </summary>
	public void RefreshCharacterActionITem()
	{
		if (this.m_oCharacterActionMenu != null && this.m_oCharacterActionMenuMulti != null)
		{
			this.m_oCharacterActionMenu.gameObject.SetActive(false);
			this.m_oCharacterActionMenuMulti.gameObject.SetActive(false);
			this.m_oCharacterNonMonsterActionMenu.gameObject.SetActive(false);
			if (this.m_oCharacterSelected.Count > 0)
			{
				CharacterActionMenu characterActionMenu = null;
				if (this.m_oCharacterSelected.Count == 1)
				{
					if (this.NonMonsterSelected())
					{
						characterActionMenu = this.m_oCharacterNonMonsterActionMenu;
					}
					else
					{
						characterActionMenu = this.m_oCharacterActionMenu;
					}
				}
				else if (this.m_oCharacterSelected.Count > 1)
				{
					characterActionMenu = this.m_oCharacterActionMenuMulti;
				}
				characterActionMenu.gameObject.SetActive(true);
				if (this.m_oCharacterSelected.Count == 1 && this.m_oCharacterSelected[0].m_oCharaterAI.IsControlled())
				{
					characterActionMenu.SetCharacter(this.m_oCharacterSelected[0]);
				}
				if (ActionIconManager.m_sActionIconManager != null)
				{
					ActionIconManager.m_sActionIconManager.AddCharacterListActionIcon(this.m_oCharacterSelected, characterActionMenu.gameObject, ActionIconManager.ActionIconAlign.VERTICAL);
				}
			}
		}
	}

	/// <summary>
	/// Only the first selected character is checked; the others are not considered.
	/// </summary>
	private bool IsControlableCharacterSelected()
	{
		if (this.m_oCharacterSelected.Count <= 0)
		{
			return false;
		}
		Character oCharacter = this.m_oCharacterSelected[0].GetComponent<Character>();
		return !(oCharacter == null) && oCharacter.m_oCharaterAI.IsControlled();
	}

	/// <summary>
	/// Returns the union of the target kinds every controlled selected character can use. Example:
	/// one character allowing ON_FOOD and another allowing ON_WOOD give ON_FOOD | ON_WOOD, so hover
	/// and right-click search for both.
	/// </summary>
	private ActionTargetType GetActionTargetTypeFromControlableCharacterSelected()
	{
		ActionTargetType actionTargetType = ActionTargetType.NO_TARGET;
		foreach (Character character in this.m_oCharacterSelected)
		{
			if (character.m_oCharaterAI.IsControlled())
			{
				actionTargetType |= character.m_oCharaterAI.m_oActionTargetTypeContextPossible;
			}
		}
		return actionTargetType;
	}

	/// <summary>
	/// Classifies a game object by its components, and the first match wins, so the order of checks
	/// sets precedence. For example, a controlled character returns CONTROLLED_CHARACTER even if it
	/// is also a Monster. Body parts return two bits, BODY_PART and MOVING_OBJECT, so they match
	/// masks asking for either. Anything unmatched returns NONE, which matches no mask.
	/// </summary>
	private static MapBuilderInteraction.ObjectSelectedType GetObjectType(GameObject oGameObject)
	{
		if (oGameObject.GetComponent<Character>() != null && oGameObject.GetComponent<Character>().m_oCharaterAI.IsControlled())
		{
			return MapBuilderInteraction.ObjectSelectedType.CONTROLLED_CHARACTER;
		}
		if (oGameObject.GetComponent<Monster>() != null)
		{
			return MapBuilderInteraction.ObjectSelectedType.MONSTERS_NOT_CONTROLLED;
		}
		if (oGameObject.GetComponent<Victim>() != null)
		{
			return MapBuilderInteraction.ObjectSelectedType.VICTIM_NOT_CONTROLLED;
		}
		if (oGameObject.GetComponent<Hunter>() != null)
		{
			return MapBuilderInteraction.ObjectSelectedType.HUNTER_NOT_CONTROLLED;
		}
		if (oGameObject.GetComponent<ForestCreature>() != null)
		{
			return MapBuilderInteraction.ObjectSelectedType.FOREST_CREATURE_NOT_CONTROLLED;
		}
		if (oGameObject.GetComponent<ObjectOnMapTree>() != null)
		{
			return MapBuilderInteraction.ObjectSelectedType.TREE;
		}
		if (oGameObject.GetComponent<ObjectOnMapMushroom>() != null)
		{
			return MapBuilderInteraction.ObjectSelectedType.MUSHROOM;
		}
		if (oGameObject.GetComponent<ObjectOnMapRock>() != null)
		{
			return MapBuilderInteraction.ObjectSelectedType.ROCK;
		}
		if (oGameObject.GetComponent<ObjectOnMapWall>() != null)
		{
			return MapBuilderInteraction.ObjectSelectedType.WALL;
		}
		if (oGameObject.GetComponent<ObjectOnMapBuildOnFloor>() != null)
		{
			return MapBuilderInteraction.ObjectSelectedType.OBJECT_BUILD_ON_FLOOR;
		}
		if (oGameObject.GetComponent<ObjectOnMapDoor>() != null)
		{
			return MapBuilderInteraction.ObjectSelectedType.DOOR;
		}
		if (oGameObject.GetComponent<ObjectOnMapFloor>() != null)
		{
			return MapBuilderInteraction.ObjectSelectedType.FLOOR;
		}
		// Ground builds that carry an energy wire component are classed as
		// OBJECT_BUILD_WIRE_UNDERGROUND; other ground builds are classed as
		// OBJECT_BUILD_ON_GROUND.
		if (oGameObject.GetComponent<ObjectOnMapBuildGround>() != null)
		{
			if (oGameObject.GetComponent<ObjectOnMapFuncEnergyWire>() != null)
			{
				return MapBuilderInteraction.ObjectSelectedType.OBJECT_BUILD_WIRE_UNDERGROUND;
			}
			return MapBuilderInteraction.ObjectSelectedType.OBJECT_BUILD_ON_GROUND;
		}
		else
		{
			if (oGameObject.GetComponent<ObjectOnMapBuildUnderground>() != null)
			{
				return MapBuilderInteraction.ObjectSelectedType.OBJECT_BUILD_UNDERGROUND;
			}
			if (oGameObject.GetComponent<ObjectOnMapBodyPart>() != null)
			{
				return MapBuilderInteraction.ObjectSelectedType.BODY_PART | MapBuilderInteraction.ObjectSelectedType.MOVING_OBJECT;
			}
			if (oGameObject.GetComponent<ObjectOnMapMoving>() != null)
			{
				return MapBuilderInteraction.ObjectSelectedType.MOVING_OBJECT;
			}
			if (oGameObject.GetComponent<ObjectOnMapAdvertisingPanel>() != null)
			{
				return MapBuilderInteraction.ObjectSelectedType.ADVERTISING_PANEL;
			}
			if (oGameObject.GetComponent<ObjectOnMapFire>() != null)
			{
				return MapBuilderInteraction.ObjectSelectedType.FIRE;
			}
			if (oGameObject.GetComponent<ObjectOnMapRoadVehicle>() != null)
			{
				return MapBuilderInteraction.ObjectSelectedType.VEHICULE_ON_ROAD;
			}
			if (oGameObject.GetComponent<ObjectOnMapCemetary>() != null)
			{
				return MapBuilderInteraction.ObjectSelectedType.CEMETARY;
			}
			return MapBuilderInteraction.ObjectSelectedType.NONE;
		}
	}

	/// <summary>
	/// A list's type is the type of its first entry, or NONE when the list is empty. AddSelection
	/// relies on this to keep one type per selection.
	/// </summary>
	private MapBuilderInteraction.ObjectSelectedType GetObjectListType(List<GameObject> oGameObjectList)
	{
		if (oGameObjectList.Count == 0)
		{
			return MapBuilderInteraction.ObjectSelectedType.NONE;
		}
		return MapBuilderInteraction.GetObjectType(oGameObjectList[0]);
	}

	/// <summary>
	/// A character that enters fog of war is removed from the selection.
	/// </summary>
	public void CharacterEnterFogOfWar(Character oCharacter)
	{
		this.UnselectGameObject(oCharacter.gameObject);
	}

	/// <summary>
	/// Starts placement of the object type at the given pool index. The next free pooled object is
	/// read as a template to choose the mode. Non-trap floors go to SET_FLOOR, non-trap walls to
	/// SET_WALL and energy wires to SET_WIRE, each with its own preview type and tilemap.
	/// Everything else goes to SETTING_OBJECT_ON_MAP.
	/// </summary>
	public void OnMenuItemObjectOnMapTap(int iObjectOnMapIndex)
	{
		this.m_iSettingObjectOnMapIndex = iObjectOnMapIndex;
		Vector3 zero = Vector3.zero;
		this.CleanPreview();
		ObjectOnMap oObjectOnMap = ObjectOnMapManager.m_sObjectOnMapManager.AccessNextFreeGameObject(this.m_iSettingObjectOnMapIndex).GetComponent<ObjectOnMap>();
		if (oObjectOnMap is ObjectOnMapFloor && !(oObjectOnMap.GetComponent<ObjectOnMapFuncTrapWall>() != null))
		{
			this.m_oObjectOnMapFloorTemp = (oObjectOnMap as ObjectOnMapFloor);
			this.SetState(MapBuilderInteraction.BuilderState.SET_FLOOR);
			return;
		}
		if (oObjectOnMap is ObjectOnMapWall && oObjectOnMap.GetComponent<ObjectOnMapFuncTrapWall>() == null)
		{
			this.m_oObjectOnMapConnectTemp = (oObjectOnMap as ObjectOnMapWall);
			// Walls draw previews on the wall tilemap without updating neighbouring tiles.
			this.m_oPreviewConnectType = GUIProvider.GUIType.WALL_PREVIEW;
			this.m_oObjectOnMapConnectTemp.ShowGUIHelperOnSetting();
			this.m_oAutoTilemapConnectTemp = GridMap.m_sGridMap.m_oTileMapWall;
			this.m_bUpdateNeighboorTileMapOnPreview = false;
			this.SetState(MapBuilderInteraction.BuilderState.SET_WALL);
			return;
		}
		if (oObjectOnMap.GetComponent<ObjectOnMapFuncEnergyWire>() != null)
		{
			this.m_oObjectOnMapConnectTemp = (oObjectOnMap as ObjectOnMapBuild);
			// Wires draw previews on the wire highlight tilemap and update neighbouring tiles.
			this.m_oPreviewConnectType = GUIProvider.GUIType.WIRE_PREVIEW;
			this.m_oObjectOnMapConnectTemp.ShowGUIHelperOnSetting();
			this.m_oAutoTilemapConnectTemp = GridMap.m_sGridMap.m_oTileMapWireHighlight;
			this.m_bUpdateNeighboorTileMapOnPreview = true;
			this.SetState(MapBuilderInteraction.BuilderState.SET_WIRE);
			return;
		}
		this.SetState(MapBuilderInteraction.BuilderState.SETTING_OBJECT_ON_MAP);
	}

	/// <summary>
	/// Lists the target kinds found, in a fixed order with the highest priority first; the list
	/// feeds the hover text and the action menu. Repair is listed only when no blood cell was
	/// found, so the two never appear together. Position, when set, is always last. Most fields use
	/// Unity's object truth test, which also treats destroyed objects as absent.
	/// </summary>
	private List<ActionTargetType> GetActionTypePriority(MapBuilderInteraction.ActionPossibleTarget oActiontarget)
	{
		List<ActionTargetType> oTargetTypes = new List<ActionTargetType>();
		if (oActiontarget.m_oCharacterTargetEnnemy != null)
		{
			oTargetTypes.Add(ActionTargetType.ON_ENNEMY);
		}
		if (oActiontarget.m_oCharacterTargetFriends != null)
		{
			oTargetTypes.Add(ActionTargetType.ON_FRIENDS);
		}
		if (oActiontarget.m_oObjectFire)
		{
			oTargetTypes.Add(ActionTargetType.ON_FIRE);
		}
		if (oActiontarget.m_oBuild)
		{
			oTargetTypes.Add(ActionTargetType.ON_BUILD);
		}
		if (oActiontarget.m_oResearchMachine != null || oActiontarget.m_oHealingPad != null || oActiontarget.m_oCrafter != null || oActiontarget.m_oInvocation != null || oActiontarget.m_oTreadmill != null)
		{
			oTargetTypes.Add(ActionTargetType.ON_INTERACT_MACHINE);
		}
		if (oActiontarget.m_oBodyPart)
		{
			oTargetTypes.Add(ActionTargetType.ON_BODY_PART);
		}
		if (oActiontarget.m_oBed)
		{
			oTargetTypes.Add(ActionTargetType.ON_BED);
		}
		if (oActiontarget.m_oFood)
		{
			oTargetTypes.Add(ActionTargetType.ON_FOOD);
		}
		if (oActiontarget.m_oBloodSet)
		{
			oTargetTypes.Add(ActionTargetType.ON_BLOOD);
		}
		else if (oActiontarget.m_oObjectToRepair)
		{
			oTargetTypes.Add(ActionTargetType.ON_REPAIR);
		}
		if (oActiontarget.m_oObjectMoving)
		{
			oTargetTypes.Add(ActionTargetType.ON_OBJECT_MOVING);
		}
		if (oActiontarget.m_oEquipement)
		{
			oTargetTypes.Add(ActionTargetType.ON_EQUIPEMENT);
		}
		if (oActiontarget.m_oObjectWood)
		{
			oTargetTypes.Add(ActionTargetType.ON_WOOD);
		}
		if (oActiontarget.m_oObjectMushroom)
		{
			oTargetTypes.Add(ActionTargetType.ON_PICKED_MUSROOM);
		}
		if (oActiontarget.m_bRockSet)
		{
			oTargetTypes.Add(ActionTargetType.ON_STONE);
		}
		if (oActiontarget.m_oObjectRefill)
		{
			oTargetTypes.Add(ActionTargetType.ON_REFILL);
		}
		if (oActiontarget.m_oObjectReload)
		{
			oTargetTypes.Add(ActionTargetType.ON_RELOAD);
		}
		if (oActiontarget.m_oObjectOnMapTraining)
		{
			oTargetTypes.Add(ActionTargetType.ON_TRAINNING);
		}
		if (oActiontarget.m_bPositionTargetSet)
		{
			oTargetTypes.Add(ActionTargetType.ON_POSITION);
		}
		return oTargetTypes;
	}

	/// <summary>
	/// Turns one chosen target kind into orders. An enemy target orders every able selected
	/// character, a position moves the whole able group, and food is tried for every able character
	/// with feedback per character. Every other kind orders one character chosen by
	/// GetSelectedCharacterCycle. Most kinds first look up the matching to-do task ID and give the
	/// order only when it is not -1. Unknown kinds do nothing.
	/// </summary>
	public void ExecuteActionSelectedOnTarget(ActionTargetType oActionTargetType, MapBuilderInteraction.ActionPossibleTarget oActiontarget)
	{
		Character character = null;
		ActionInfo oActionInfo = null;
		switch (oActionTargetType)
		{
		case ActionTargetType.ON_ENNEMY:
			foreach (Character oCharacter in this.m_oCharacterSelected)
			{
				if (oCharacter.isActiveAndEnabled && (oCharacter.m_oCharaterAI.m_oActionTargetTypeContextPossible & ActionTargetType.ON_ENNEMY) != ActionTargetType.NO_TARGET)
				{
					// Characters without a default power item are skipped without feedback.
					CharacterAI.PowerItem defaultPowerItem = oCharacter.m_oCharaterAI.GetDefaultPowerItem();
					if (defaultPowerItem != null)
					{
						this.AddOrder(oCharacter, defaultPowerItem.m_oTask, new ActionInfo(oCharacter, oActiontarget.m_oCharacterTargetEnnemy));
					}
				}
			}
			return;
		case ActionTargetType.ON_POSITION:
			this.CharacterListMoveTo(this.m_oCharacterSelected, oActiontarget.m_vPositionTarget);
			return;
		case ActionTargetType.ON_BLOOD:
			character = this.GetSelectedCharacterCycle(ActionTargetType.ON_BLOOD);
			oActionInfo = new ActionInfo();
			oActionInfo.m_iTaskToDoID = -1;
			// If the cell lies outside any blood zone, a cleaning task is created for it first so
			// that the ID lookup below can find one. Inside a blood zone no task is added here,
			// and the lookup relies on one that already exists.
			if (!GridMap.m_sGridMap.GetZone(oActiontarget.m_oBloodPosition.x, oActiontarget.m_oBloodPosition.y, GridMap.ZoneType.BLOOD_ZONE))
			{
				CleanBloodManager.m_sCleanBloodManager.AddTaskCleanBlood(oActiontarget.m_oBloodPosition.x, oActiontarget.m_oBloodPosition.y);
			}
			oActionInfo.m_iTaskToDoID = ToDoCleanBlood.m_sToDoCleanBloods.GetTaskIDForBloodPos(oActiontarget.m_oBloodPosition);
			if (oActionInfo.m_iTaskToDoID != -1)
			{
				this.StartOrder(character, character.m_oCharaterAI.m_oTaskPool.GetTask(typeof(TaskWatchCleanBlood)), oActionInfo);
				return;
			}
			return;
		case ActionTargetType.ON_FOOD:
			foreach (Character oCharacter in this.m_oCharacterSelected)
			{
				if (oCharacter.isActiveAndEnabled && (oCharacter.m_oCharaterAI.m_oActionTargetTypeContextPossible & ActionTargetType.ON_FOOD) != ActionTargetType.NO_TARGET)
				{
					// The checks run in order, with a message for the first failure. The character
					// must be able to eat the item, the item must not be fully reserved, and the
					// character must be hungry unless the food is special to it.
					if (oCharacter.CanEat(oActiontarget.m_oFood))
					{
						if (!oActiontarget.m_oFood.IsFullyReserveForTask())
						{
							if (oCharacter.GetQuantityToEat() > 0 || oCharacter.IsSpecialFood(oActiontarget.m_oFood))
							{
								this.StartOrder(oCharacter, oCharacter.m_oCharaterAI.m_oTaskPool.GetTask(typeof(TaskWatchFeedStorage)), new ActionInfo(oActiontarget.m_oFood));
							}
							else
							{
								TextFeedBack.m_sTextFeedBack.DisplayText(ScriptLocalization.CONTEXTUAL_ERROR_ACTION_NO_HUNGRY, oActiontarget.m_oFood.GetCenterWorldPos());
							}
						}
						else
						{
							TextFeedBack.m_sTextFeedBack.DisplayText(ScriptLocalization.CONTEXTUAL_ERROR_ACTION_RESERVED, oActiontarget.m_oFood.GetCenterWorldPos());
						}
					}
					else
					{
						TextFeedBack.m_sTextFeedBack.DisplayText(ScriptLocalization.CONTEXTUAL_ERROR_ACTION_CAN_T_EAT, oActiontarget.m_oFood.GetCenterWorldPos());
					}
				}
			}
			return;
		case ActionTargetType.ON_OBJECT_MOVING:
		{
			Vector3 vStoragePosition = new Vector3();
			// The object must be storable and a free storage place must exist. Only the object is
			// passed on to the order, not the storage position found.
			bool bCanStore = oActiontarget.m_oObjectMoving.CanBeStore();
			if (bCanStore)
			{
				bCanStore = StorageManager.m_sStorageManager.FindClosestEmptyStorage(oActiontarget.m_oObjectMoving, ref vStoragePosition);
			}
			if (bCanStore)
			{
				if (oActiontarget.m_oObjectMoving.isActiveAndEnabled)
				{
					character = this.GetSelectedCharacterCycle(ActionTargetType.ON_OBJECT_MOVING);
					oActionInfo = new ActionInfo();
					oActionInfo.m_oActionTarget.m_oObjectOnMap = oActiontarget.m_oObjectMoving;
					this.StartOrder(character, character.m_oCharaterAI.m_oTaskPool.GetTask(typeof(TaskWatchCarryToStorage)), oActionInfo);
					return;
				}
			}
			else
			{
				TextFeedBack.m_sTextFeedBack.DisplayText(ScriptLocalization.CONTEXTUAL_ERROR_ACTION_NO_STORAGE_PLACE, oActiontarget.m_oObjectMoving.GetCenterWorldPos());
			}
			return;
		}
		case ActionTargetType.ON_EQUIPEMENT:
		{
			character = this.GetSelectedCharacterCycle(ActionTargetType.ON_EQUIPEMENT);
			string sErrorMessage = string.Empty;
			// The slot check fills sErrorMessage. When the slot is not free or not compatible, the
			// message is shown at the object the equipment is attached to.
			if (character.m_oCharacterEquipementSlots.FreeSlotAndCompatibleWithOtherEquipement(oActiontarget.m_oEquipement, ref sErrorMessage))
			{
				oActionInfo = new ActionInfo();
				oActionInfo.m_oActionTarget.m_oObjectOnMap = oActiontarget.m_oEquipement.GetComponent<ObjectOnMap>();
				this.StartOrder(character, character.m_oCharaterAI.m_oTaskPool.GetTask(typeof(TaskOrderEquipe)), oActionInfo);
			}
			else
			{
				TextFeedBack.m_sTextFeedBack.DisplayText(sErrorMessage, oActiontarget.m_oEquipement.GetObjectOnMapAttach().GetCenterWorldPos());
			}
			return;
		}
		case ActionTargetType.ON_BED:
			character = this.GetSelectedCharacterCycle(ActionTargetType.ON_BED);
			// Only monsters can be ordered to a bed. The bed is assigned even when unfinished, but
			// the sleep order is given only once it is built.
			if (character is Monster && oActiontarget.m_oBed.isActiveAndEnabled)
			{
				oActiontarget.m_oBed.AssignMonster(character as Monster);
				if (oActiontarget.m_oBed.IsBuildFinish())
				{
					this.StartOrder(character, character.m_oCharaterAI.m_oTaskPool.GetTask(typeof(TaskWatchSleep)), new ActionInfo(character));
				}
			}
			return;
		case ActionTargetType.ON_REPAIR:
			character = this.GetSelectedCharacterCycle(ActionTargetType.ON_REPAIR);
			oActionInfo = new ActionInfo();
			oActionInfo.m_iTaskToDoID = ToDoRepair.m_sToDoRepair.GetTaskIDForRepair(oActiontarget.m_oObjectToRepair.GetComponent<ObjectOnMapFuncDestructible>());
			if (oActionInfo.m_iTaskToDoID != -1)
			{
				this.StartOrder(character, character.m_oCharaterAI.m_oTaskPool.GetTask(typeof(TaskWatchRepair)), oActionInfo);
				return;
			}
			return;
		case ActionTargetType.ON_BUILD:
		{
			// A build can be worked on when its price is affordable or when work has already
			// started, meaning its percentage is above zero.
			bool bCanBuild = Inventory.m_sInventory.CanAfford(oActiontarget.m_oBuild.GetCraftPrice());
			if (!bCanBuild)
			{
				bCanBuild = (oActiontarget.m_oBuild.m_fPercentageBuild > 0f);
			}
			if (bCanBuild)
			{
				if (oActiontarget.m_oBuild.isActiveAndEnabled)
				{
					character = this.GetSelectedCharacterCycle(ActionTargetType.ON_BUILD);
					oActionInfo = new ActionInfo();
					oActionInfo.m_iTaskToDoID = ToDoCraftBuild.m_sToDoCraftBuild.GetTaskIDForBluild(oActiontarget.m_oBuild);
					if (oActionInfo.m_iTaskToDoID != -1)
					{
						this.StartOrder(character, character.m_oCharaterAI.m_oTaskPool.GetTask(typeof(TaskWatchCraftBuild)), oActionInfo);
					}
				}
			}
			else
			{
				TextFeedBack.m_sTextFeedBack.DisplayText(ScriptLocalization.GUI_FEEDBACK_CAN_T_AFFORD, oActiontarget.m_oBuild.GetCenterWorldPos());
			}
			return;
		}
		case ActionTargetType.ON_STONE:
			character = this.GetSelectedCharacterCycle(ActionTargetType.ON_STONE);
			oActionInfo = new ActionInfo();
			// The rock is marked before the checks, so it stays marked even when no order follows
			// because the rock is gone or unreachable.
			RockManager.m_sRockManager.MarkRockToPickUp(oActiontarget.m_oRockPosition.x, oActiontarget.m_oRockPosition.y);
			if (GridMap.m_sGridMap.m_iRockType[oActiontarget.m_oRockPosition.x, oActiontarget.m_oRockPosition.y] > 0 && RockManager.m_sRockManager.IsAccessiblePositionToPickStone(oActiontarget.m_oRockPosition, character.transform.position))
			{
				oActionInfo.m_iTaskToDoID = ToDoDigStone.m_sToDoPickStone.GetTaskIDForStone(oActiontarget.m_oRockPosition);
				if (oActionInfo.m_iTaskToDoID != -1)
				{
					this.StartOrder(character, character.m_oCharaterAI.m_oTaskPool.GetTask(typeof(TaskWatchDigStone)), oActionInfo);
					return;
				}
			}
			return;
		case ActionTargetType.ON_INTERACT_MACHINE:
			character = this.GetSelectedCharacterCycle(ActionTargetType.ON_INTERACT_MACHINE);
			oActionInfo = new ActionInfo();
			// Only the first non-null machine kind is handled, in the order research, healing pad,
			// crafter, invocation, treadmill.
			if (oActiontarget.m_oResearchMachine != null)
			{
				oActionInfo.m_iTaskToDoID = ToDoResearch.m_sToDoResearch.GetTaskIDResearch(oActiontarget.m_oResearchMachine);
				if (oActionInfo.m_iTaskToDoID != -1)
				{
					this.StartOrder(character, character.m_oCharaterAI.m_oTaskPool.GetTask(typeof(TaskWatchResearch)), oActionInfo);
					return;
				}
			}
			else
			{
				if (oActiontarget.m_oHealingPad != null)
				{
					// A pad with a patient sends the character to treat that patient. An empty pad
					// sends the character to lie on it as the patient.
					if (oActiontarget.m_oHealingPad.HasPatient())
					{
						oActionInfo.m_iTaskToDoID = ToDoDoctor.m_sToDoDoctor.GetTaskIDForHealingPad(oActiontarget.m_oHealingPad);
						if (oActionInfo.m_iTaskToDoID != -1)
						{
							this.StartOrder(character, character.m_oCharaterAI.m_oTaskPool.GetTask(typeof(TaskWatchDoctor)), oActionInfo);
							return;
						}
					}
					else
					{
						oActionInfo.m_oActionTarget.m_oObjectOnMap = oActiontarget.m_oHealingPad;
						this.StartOrder(character, character.m_oCharaterAI.m_oTaskPool.GetTask(typeof(TaskOrderBeHealPatient)), oActionInfo);
					}
					return;
				}
				if (oActiontarget.m_oCrafter != null)
				{
					// Crafters are dispatched by type tests in this order. An is-test also matches
					// subclasses, so a class derived from an earlier one in the chain takes that
					// earlier branch.
					if (oActiontarget.m_oCrafter is ObjectOnMapPress)
					{
						oActionInfo.m_iTaskToDoID = ToDoCraftPress.m_sToDoCraftPress.GetTaskIDForCrafter(oActiontarget.m_oCrafter);
						if (oActionInfo.m_iTaskToDoID != -1)
						{
							this.StartOrder(character, character.m_oCharaterAI.m_oTaskPool.GetTask(typeof(TaskWatchCraftPress)), oActionInfo);
							return;
						}
					}
					else if (oActiontarget.m_oCrafter is ObjectOnMapPressDesk)
					{
						oActionInfo.m_iTaskToDoID = ToDoCraftPressDesk.m_sToDoCraftPressDesk.GetTaskIDForCrafter(oActiontarget.m_oCrafter);
						if (oActionInfo.m_iTaskToDoID != -1)
						{
							this.StartOrder(character, character.m_oCharaterAI.m_oTaskPool.GetTask(typeof(TaskWatchCraftPressDesk)), oActionInfo);
							return;
						}
					}
					else if (oActiontarget.m_oCrafter is ObjectOnMapComputer)
					{
						oActionInfo.m_iTaskToDoID = ToDoCraftSpam.m_sToDoCraftSpam.GetTaskIDForCrafter(oActiontarget.m_oCrafter);
						if (oActionInfo.m_iTaskToDoID != -1)
						{
							this.StartOrder(character, character.m_oCharaterAI.m_oTaskPool.GetTask(typeof(TaskWatchCraftSpam)), oActionInfo);
							return;
						}
					}
					else if (oActiontarget.m_oCrafter is ObjectOnMapResearchBenchBasic)
					{
						oActionInfo.m_iTaskToDoID = ToDoCraftResearchPointsBasic.m_sToDoCraftResearchPointsBasic.GetTaskIDForCrafter(oActiontarget.m_oCrafter);
						if (oActionInfo.m_iTaskToDoID != -1)
						{
							this.StartOrder(character, character.m_oCharaterAI.m_oTaskPool.GetTask(typeof(TaskWatchCraftResearchPointsBasic)), oActionInfo);
							return;
						}
					}
					else if (oActiontarget.m_oCrafter is ObjectOnMapResearchBenchAdvanced)
					{
						oActionInfo.m_iTaskToDoID = ToDoCraftResearchPointsAdvanced.m_sToDoCraftResearchPointsAdvanced.GetTaskIDForCrafter(oActiontarget.m_oCrafter);
						if (oActionInfo.m_iTaskToDoID != -1)
						{
							this.StartOrder(character, character.m_oCharaterAI.m_oTaskPool.GetTask(typeof(TaskWatchCraftResearchPointsAdvanced)), oActionInfo);
							return;
						}
					}
					else if (oActiontarget.m_oCrafter is ObjectOnMapSmokeHouse)
					{
						oActionInfo.m_iTaskToDoID = ToDoCraftSmokeHouse.m_sToDoCraftSmokeHouse.GetTaskIDForCrafter(oActiontarget.m_oCrafter);
						if (oActionInfo.m_iTaskToDoID != -1)
						{
							this.StartOrder(character, character.m_oCharaterAI.m_oTaskPool.GetTask(typeof(TaskWatchCraftSmokeHouse)), oActionInfo);
							return;
						}
					}
					else if (oActiontarget.m_oCrafter is ObjectOnMapKitchen)
					{
						oActionInfo.m_iTaskToDoID = ToDoCraftKitchen.m_sToDoCraftKitchen.GetTaskIDForCrafter(oActiontarget.m_oCrafter);
						if (oActionInfo.m_iTaskToDoID != -1)
						{
							this.StartOrder(character, character.m_oCharaterAI.m_oTaskPool.GetTask(typeof(TaskWatchCraftKitchen)), oActionInfo);
							return;
						}
					}
					else if (oActiontarget.m_oCrafter is ObjectOnMapPotion)
					{
						oActionInfo.m_iTaskToDoID = ToDoCraftPotion.m_sToDoCraftPotion.GetTaskIDForCrafter(oActiontarget.m_oCrafter);
						if (oActionInfo.m_iTaskToDoID != -1)
						{
							this.StartOrder(character, character.m_oCharaterAI.m_oTaskPool.GetTask(typeof(TaskWatchCraftPotion)), oActionInfo);
							return;
						}
					}
					else if (oActiontarget.m_oCrafter is ObjectOnMapBench)
					{
						oActionInfo.m_iTaskToDoID = ToDoCraftBench.m_sToDoCraftBench.GetTaskIDForCrafter(oActiontarget.m_oCrafter);
						if (oActionInfo.m_iTaskToDoID != -1)
						{
							this.StartOrder(character, character.m_oCharaterAI.m_oTaskPool.GetTask(typeof(TaskWatchCraftBench)), oActionInfo);
							return;
						}
					}
					else if (oActiontarget.m_oCrafter is ObjectOnMapBenchAdvanced)
					{
						oActionInfo.m_iTaskToDoID = ToDoCraftBenchAdvanced.m_sToDoCraftBenchAdvanced.GetTaskIDForCrafter(oActiontarget.m_oCrafter);
						if (oActionInfo.m_iTaskToDoID != -1)
						{
							this.StartOrder(character, character.m_oCharaterAI.m_oTaskPool.GetTask(typeof(TaskWatchCraftBenchAdvanced)), oActionInfo);
							return;
						}
					}
				}
				else if (oActiontarget.m_oInvocation != null)
				{
					oActionInfo.m_iTaskToDoID = ToDoCraftInvocation.m_sToDoCraftInvocation.GetTaskIDForInvocation(oActiontarget.m_oInvocation);
					if (oActionInfo.m_iTaskToDoID != -1)
					{
						this.StartOrder(character, character.m_oCharaterAI.m_oTaskPool.GetTask(typeof(TaskWatchCraftInvocation)), oActionInfo);
						return;
					}
				}
				else if (oActiontarget.m_oTreadmill != null)
				{
					oActionInfo.m_iTaskToDoID = ToDoPowerWalk.m_sToDoPowerWalk.GetTaskIDForPowerWalk(oActiontarget.m_oTreadmill);
					// If the treadmill has no walking task yet, one is added and looked up again.
					// The task found is then forced onto the treadmill before the order is given.
					if (oActionInfo.m_iTaskToDoID == -1)
					{
						oActiontarget.m_oTreadmill.AddTask();
						oActionInfo.m_iTaskToDoID = ToDoPowerWalk.m_sToDoPowerWalk.GetTaskIDForPowerWalk(oActiontarget.m_oTreadmill);
					}
					if (oActionInfo.m_iTaskToDoID != -1)
					{
						oActiontarget.m_oTreadmill.ForcePoweerWalkTask(oActionInfo.m_iTaskToDoID);
						this.StartOrder(character, character.m_oCharaterAI.m_oTaskPool.GetTask(typeof(TaskWatchPowerWalk)), oActionInfo);
						return;
					}
				}
			}
			return;
		case ActionTargetType.ON_WOOD:
			character = this.GetSelectedCharacterCycle(ActionTargetType.ON_WOOD);
			oActionInfo = new ActionInfo();
			// Inactive trees are ignored. Active ones are marked for chopping before the task
			// lookup.
			if (oActiontarget.m_oObjectWood.isActiveAndEnabled)
			{
				oActiontarget.m_oObjectWood.AddTreeToBeChop();
				oActionInfo.m_iTaskToDoID = ToDoChopWood.m_sToDoChopWood.GetTaskIDForWood(oActiontarget.m_oObjectWood);
				if (oActionInfo.m_iTaskToDoID != -1)
				{
					this.StartOrder(character, character.m_oCharaterAI.m_oTaskPool.GetTask(typeof(TaskWatchChopWood)), oActionInfo);
					return;
				}
			}
			return;
		case ActionTargetType.ON_FIRE:
			character = this.GetSelectedCharacterCycle(ActionTargetType.ON_FIRE);
			oActionInfo = new ActionInfo();
			// Inactive fires are ignored. Active ones are marked for extinguishing before the task
			// lookup.
			if (oActiontarget.m_oObjectFire.isActiveAndEnabled)
			{
				oActiontarget.m_oObjectFire.AddFireToBeExtinguish();
				oActionInfo.m_iTaskToDoID = ToDoExtinguishFire.m_sToDoExtinguishFire.GetTaskIDForFire(oActiontarget.m_oObjectFire);
				if (oActionInfo.m_iTaskToDoID != -1)
				{
					this.StartOrder(character, character.m_oCharaterAI.m_oTaskPool.GetTask(typeof(TaskWatchExtinguishFire)), oActionInfo);
					return;
				}
			}
			return;
		case ActionTargetType.ON_PICKED_MUSROOM:
			character = this.GetSelectedCharacterCycle(ActionTargetType.ON_PICKED_MUSROOM);
			oActionInfo = new ActionInfo();
			// Inactive mushrooms are ignored. Active ones are marked for picking before the task
			// lookup.
			if (oActiontarget.m_oObjectMushroom.isActiveAndEnabled)
			{
				oActiontarget.m_oObjectMushroom.AddToBePicked();
				oActionInfo.m_iTaskToDoID = ToDoPick.m_sToDoPick.GetTaskIDForPicked(oActiontarget.m_oObjectMushroom);
				if (oActionInfo.m_iTaskToDoID != -1)
				{
					this.StartOrder(character, character.m_oCharaterAI.m_oTaskPool.GetTask(typeof(TaskWatchPick)), oActionInfo);
					return;
				}
			}
			return;
		case ActionTargetType.ON_BODY_PART:
			character = this.GetSelectedCharacterCycle(ActionTargetType.ON_BODY_PART);
			oActionInfo = new ActionInfo();
			oActionInfo.m_iTaskToDoID = ToDoProcessCorps.m_sToDoProcessCorps.GetTaskIDForProcessBodyPart(oActiontarget.m_oBodyPart);
			if (oActionInfo.m_iTaskToDoID != -1)
			{
				this.StartOrder(character, character.m_oCharaterAI.m_oTaskPool.GetTask(typeof(TaskWatchProcessCorps)), oActionInfo);
				return;
			}
			return;
		case ActionTargetType.ON_REFILL:
			character = this.GetSelectedCharacterCycle(ActionTargetType.ON_REFILL);
			oActionInfo = new ActionInfo();
			// A full container shows feedback at the object it is attached to. Otherwise its task
			// is updated before the lookup.
			if (!oActiontarget.m_oObjectRefill.IsFull())
			{
				oActiontarget.m_oObjectRefill.UpdateTask(true);
				oActionInfo.m_iTaskToDoID = ToDoRefill.m_sToDoRefill.GetTaskIDForRefill(oActiontarget.m_oObjectRefill);
				if (oActionInfo.m_iTaskToDoID != -1)
				{
					this.StartOrder(character, character.m_oCharaterAI.m_oTaskPool.GetTask(typeof(TaskWatchCraftRefill)), oActionInfo);
					return;
				}
			}
			else
			{
				TextFeedBack.m_sTextFeedBack.DisplayText(ScriptLocalization.CONTEXTUAL_ERROR_ALREADY_REFILL, oActiontarget.m_oObjectRefill.GetObjectOnMapAttach().GetCenterWorldPos());
			}
			return;
		case ActionTargetType.ON_RELOAD:
			character = this.GetSelectedCharacterCycle(ActionTargetType.ON_RELOAD);
			oActionInfo = new ActionInfo();
			// Reloading uses the refill to-do list and the refill task type.
			if (!oActiontarget.m_oObjectReload.IsReload())
			{
				oActionInfo.m_iTaskToDoID = ToDoRefill.m_sToDoRefill.GetTaskIDForRefill(oActiontarget.m_oObjectReload);
				if (oActionInfo.m_iTaskToDoID != -1)
				{
					this.StartOrder(character, character.m_oCharaterAI.m_oTaskPool.GetTask(typeof(TaskWatchCraftRefill)), oActionInfo);
					return;
				}
			}
			else
			{
				TextFeedBack.m_sTextFeedBack.DisplayText(ScriptLocalization.CONTEXTUAL_ERROR_ALREADY_RELOAD, oActiontarget.m_oObjectReload.GetObjectOnMapAttach().GetCenterWorldPos());
			}
			return;
		case ActionTargetType.ON_TRAINNING:
			character = this.GetSelectedCharacterCycle(ActionTargetType.ON_TRAINNING);
			oActionInfo = new ActionInfo();
			oActionInfo.m_iTaskToDoID = ToDoTraining.m_sToDoTrainingh.GetTaskIDForTraining(oActiontarget.m_oObjectOnMapTraining);
			if (oActionInfo.m_iTaskToDoID != -1)
			{
				this.StartOrder(character, character.m_oCharaterAI.m_oTaskPool.GetTask(typeof(TaskWatchTraining)), oActionInfo);
				return;
			}
			return;
		default:
			return;
		}
	}

	/// <summary>
	/// Rotates through the selected characters that can perform the action, one step at a time.
	/// For example, with 4 characters starting at 0, the indices checked are 1, 2, 3 and 0.
	/// Returns null when none qualifies or nothing is selected.
	/// </summary>
	private Character GetSelectedCharacterCycle(ActionTargetType eActionTargetType)
	{
		int count = this.m_oCharacterSelected.Count;
		for (int i = 1; i < count + 1; i++)
		{
			// The index is a field, so successive calls continue from the last chosen character
			// and spread orders across the selection. The modulo also brings a stale index back
			// into range when the selection has shrunk. Example: index 5 with 3 selected gives (5
			// + 1) % 3 = 0.
			this.m_iCharacterDoActionIndexInList = (this.m_iCharacterDoActionIndexInList + 1) % count;
			if ((this.m_oCharacterSelected[this.m_iCharacterDoActionIndexInList].m_oCharaterAI.m_oActionTargetTypeContextPossible & eActionTargetType) != ActionTargetType.NO_TARGET)
			{
				return this.m_oCharacterSelected[this.m_iCharacterDoActionIndexInList];
			}
		}
		return null;
	}

	/// <summary>
	/// Moves every given character that accepts position targets to one of the positions
	/// GroupCharacterPlacementAroundPos computes around the target. Characters and positions are
	/// paired by index, and characters without ON_POSITION are left alone.
	/// </summary>
	public void CharacterListMoveTo(List<Character> oCharacterSelected, Vector3 vTarget)
	{
		List<Character> oMovableCharacterList = new List<Character>();
		foreach (Character character in oCharacterSelected)
		{
			if ((character.m_oCharaterAI.m_oActionTargetTypeContextPossible & ActionTargetType.ON_POSITION) != ActionTargetType.NO_TARGET)
			{
				oMovableCharacterList.Add(character);
			}
		}
		List<Vector3> oPositionList;
		GroupCharacterPlacement.GroupCharacterPlacementAroundPos(oMovableCharacterList, vTarget, out oPositionList);
		// The loop runs over the position list, so each position needs a character at the same
		// index.
		for (int i = 0; i < oPositionList.Count; i++)
		{
			this.AddOrder(oMovableCharacterList[i], oMovableCharacterList[i].m_oCharaterAI.m_oTaskPool.GetTask(typeof(TaskOrderGoToAndStay)), new ActionInfo(oMovableCharacterList[i], oPositionList[i]));
		}
	}

	/// <summary>
	/// Maps a single target kind to its localized label. NO_TARGET and unlisted values give an
	/// empty string.
	/// </summary>
	public string GetActionTypeTargetName(ActionTargetType oActionTargetType)
	{
		switch (oActionTargetType)
		{
		case ActionTargetType.NO_TARGET:
			return string.Empty;
		case ActionTargetType.ON_ENNEMY:
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_ENNEMY;
		case ActionTargetType.ON_FRIENDS:
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_FRIENDS;
		case ActionTargetType.ON_POSITION:
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_POSITION;
		case ActionTargetType.ON_SELF:
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_SELF;
		case ActionTargetType.ON_DESTRUCTIBLE_OBJECT_ON_MAP:
			return ScriptLocalization.CONTEXTUAL_ACTION_DESTROY_DESTRUCTIBLE;
		case ActionTargetType.ON_BLOOD:
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_BLOOD;
		case ActionTargetType.ON_FOOD:
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_FOOD;
		case ActionTargetType.ON_OBJECT_MOVING:
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_OBJECT_MOVING;
		case ActionTargetType.ON_BED:
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_OBJECT_BED;
		case ActionTargetType.ON_REPAIR:
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_REPAIR;
		case ActionTargetType.ON_BUILD:
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_BUILD;
		case ActionTargetType.ON_WOOD:
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_WOOD;
		case ActionTargetType.ON_FIRE:
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_FIRE;
		case ActionTargetType.ON_EQUIPEMENT:
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_EQUIPE;
		case ActionTargetType.ON_STONE:
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_STONE;
		case ActionTargetType.ON_INTERACT_MACHINE:
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_INTERACT_MACHINE;
		case ActionTargetType.ON_PICKED_MUSROOM:
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_PICK_MUSHROOM;
		case ActionTargetType.ON_BODY_PART:
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_BODY_PART;
		case ActionTargetType.ON_REFILL:
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_REFILL;
		case ActionTargetType.ON_RELOAD:
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_RELOAD;
		case ActionTargetType.ON_TRAINNING:
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_TRAINING;
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// Collects objects whose clickable box contains the point, from the 5 by 5 cells around the
	/// cursor cell (range 2, so x - 2 to x + 2). The mask groups decide which grid lists are
	/// scanned: CHARACTER bits scan the character lists, NOT_BUILD_OBJECT_ON_MAP bits scan the
	/// object lists, and BUILD bits scan only the cursor cell's grid-object list, without a box
	/// test. Each object's own type must also share a bit with the mask. Results that are not of
	/// type T are logged and dropped.
	/// </summary>
	private List<T> GetObjectUnderPosition<T>(Vector3 oMousPos, MapBuilderInteraction.ObjectSelectedType oObjectSelectedType) where T : class
	{
		List<MonoBehaviour> oFoundList = new List<MonoBehaviour>();
		IntVector2 gridPositionFromWorldPos = GridMap.m_sGridMap.GetGridPositionFromWorldPos(oMousPos);
		int iRange = 2;
		for (int i = gridPositionFromWorldPos.x - iRange; i < gridPositionFromWorldPos.x + 1 + iRange; i++)
		{
			for (int j = gridPositionFromWorldPos.y - iRange; j < gridPositionFromWorldPos.y + 1 + iRange; j++)
			{
				if (GridMap.m_sGridMap.IsValidGridCoordinate(i, j))
				{
					if ((oObjectSelectedType & MapBuilderInteraction.ObjectSelectedType.CHARACTER) != MapBuilderInteraction.ObjectSelectedType.NONE)
					{
						foreach (Character character in GridMap.m_sGridMap.m_oGridCharacterList[i, j])
						{
							if (character.GetComponent<Object2DInputEvent>().isInsideBoundingBox(oMousPos.x, oMousPos.y) && (MapBuilderInteraction.GetObjectType(character.gameObject) & oObjectSelectedType) != MapBuilderInteraction.ObjectSelectedType.NONE)
							{
								oFoundList.Add(character);
							}
						}
					}
					if ((oObjectSelectedType & MapBuilderInteraction.ObjectSelectedType.NOT_BUILD_OBJECT_ON_MAP) != MapBuilderInteraction.ObjectSelectedType.NONE)
					{
						foreach (ObjectOnMap objectOnMap in GridMap.m_sGridMap.m_oObjectOnMap[i, j])
						{
							Object2DInputEvent oInputEvent = objectOnMap.GetComponent<Object2DInputEvent>();
							if (oInputEvent != null && oInputEvent.isInsideBoundingBox(oMousPos.x, oMousPos.y))
							{
								// Quantity objects match through the QUANTITY_OBJECT bit rather
								// than through their type, and are skipped while they sit in a
								// closed storage.
								if (objectOnMap is ObjectOnMapQuantityType && (oObjectSelectedType & MapBuilderInteraction.ObjectSelectedType.QUANTITY_OBJECT) != MapBuilderInteraction.ObjectSelectedType.NONE)
								{
									if (!(objectOnMap as ObjectOnMapQuantityType).IsInClosedStorage())
									{
										oFoundList.Add(objectOnMap);
									}
								}
								else if ((MapBuilderInteraction.GetObjectType(objectOnMap.gameObject) & oObjectSelectedType) != MapBuilderInteraction.ObjectSelectedType.NONE)
								{
									oFoundList.Add(objectOnMap);
								}
							}
						}
					}
				}
			}
		}
		// Grid objects are taken from the cursor cell alone, and their type is the only test.
		if ((oObjectSelectedType & MapBuilderInteraction.ObjectSelectedType.BUILD) != MapBuilderInteraction.ObjectSelectedType.NONE)
		{
			foreach (ObjectOnMapGrid objectOnMapGrid in GridMap.m_sGridMap.m_oObjectOnMapGrid[gridPositionFromWorldPos.x, gridPositionFromWorldPos.y])
			{
				if ((MapBuilderInteraction.GetObjectType(objectOnMapGrid.gameObject) & oObjectSelectedType) != MapBuilderInteraction.ObjectSelectedType.NONE)
				{
					oFoundList.Add(objectOnMapGrid);
				}
			}
		}
		List<T> oResultList = new List<T>();
		foreach (MonoBehaviour monoBehaviour in oFoundList)
		{
			if (monoBehaviour is T)
			{
				oResultList.Add(monoBehaviour as T);
			}
			else
			{
				Debug.LogError("Called GetObjectUnderPosition with wrong type  " + typeof(T).ToString() + " enum : " + oObjectSelectedType.ToString());
			}
		}
		return oResultList;
	}

	/// <summary>
	/// Rectangle version of GetObjectUnderPosition: it collects objects that overlap the world
	/// rectangle between the two points. Characters and map objects are searched in the rectangle's
	/// cells plus a one-cell margin; grid objects are searched in the rectangle's cells only.
	/// Example: corner cells (3, 5) and (6, 2) scan x 2 to 7 and y 1 to 6 for characters and
	/// objects, and x 3 to 6 and y 2 to 5 for grid objects.
	/// </summary>
	private List<T> GetObjectUnderSquare<T>(Vector3 oStarPoint, Vector3 oEndPoint, MapBuilderInteraction.ObjectSelectedType oObjectSelectedType) where T : class
	{
		List<MonoBehaviour> oFoundList = new List<MonoBehaviour>();
		float fMinX = Mathf.Min(oStarPoint.x, oEndPoint.x);
		float fMaxX = Mathf.Max(oStarPoint.x, oEndPoint.x);
		float fMinY = Mathf.Min(oStarPoint.y, oEndPoint.y);
		float fMaxY = Mathf.Max(oStarPoint.y, oEndPoint.y);
		IntVector2 gridPositionFromWorldPos = GridMap.m_sGridMap.GetGridPositionFromWorldPos(oStarPoint);
		IntVector2 gridPositionFromWorldPos2 = GridMap.m_sGridMap.GetGridPositionFromWorldPos(oEndPoint);
		int iMinX = ToolExt.MinInt(gridPositionFromWorldPos.x, gridPositionFromWorldPos2.x);
		int iMaxX = ToolExt.MaxInt(gridPositionFromWorldPos.x, gridPositionFromWorldPos2.x);
		int iMinY = ToolExt.MinInt(gridPositionFromWorldPos.y, gridPositionFromWorldPos2.y);
		int iMaxY = ToolExt.MaxInt(gridPositionFromWorldPos.y, gridPositionFromWorldPos2.y);
		int iMargin = 1;
		for (int i = iMinX - iMargin; i < iMaxX + 1 + iMargin; i++)
		{
			for (int j = iMinY - iMargin; j < iMaxY + 1 + iMargin; j++)
			{
				if (GridMap.m_sGridMap.IsValidGridCoordinate(i, j))
				{
					if ((oObjectSelectedType & MapBuilderInteraction.ObjectSelectedType.CHARACTER) != MapBuilderInteraction.ObjectSelectedType.NONE)
					{
						foreach (Character character in GridMap.m_sGridMap.m_oGridCharacterList[i, j])
						{
							// IsOverlaped receives the rectangle as left, top, right, bottom.
							if (character.GetComponent<Object2DInputEvent>().IsOverlaped(fMinX, fMaxY, fMaxX, fMinY) && (MapBuilderInteraction.GetObjectType(character.gameObject) & oObjectSelectedType) != MapBuilderInteraction.ObjectSelectedType.NONE)
							{
								oFoundList.Add(character);
							}
						}
					}
					if ((oObjectSelectedType & MapBuilderInteraction.ObjectSelectedType.NOT_BUILD_OBJECT_ON_MAP) != MapBuilderInteraction.ObjectSelectedType.NONE)
					{
						foreach (ObjectOnMap objectOnMap in GridMap.m_sGridMap.m_oObjectOnMap[i, j])
						{
							Object2DInputEvent oInputEvent = objectOnMap.GetComponent<Object2DInputEvent>();
							if (oInputEvent != null && oInputEvent.IsOverlaped(fMinX, fMaxY, fMaxX, fMinY))
							{
								if (objectOnMap is ObjectOnMapQuantityType && (oObjectSelectedType & MapBuilderInteraction.ObjectSelectedType.QUANTITY_OBJECT) != MapBuilderInteraction.ObjectSelectedType.NONE)
								{
									if (!(objectOnMap as ObjectOnMapQuantityType).IsInClosedStorage())
									{
										oFoundList.Add(objectOnMap);
									}
								}
								else if ((MapBuilderInteraction.GetObjectType(objectOnMap.gameObject) & oObjectSelectedType) != MapBuilderInteraction.ObjectSelectedType.NONE)
								{
									oFoundList.Add(objectOnMap);
								}
							}
						}
					}
				}
			}
		}
		for (int k = iMinX; k < iMaxX + 1; k++)
		{
			for (int l = iMinY; l < iMaxY + 1; l++)
			{
				if (GridMap.m_sGridMap.IsValidGridCoordinate(k, l) && (oObjectSelectedType & MapBuilderInteraction.ObjectSelectedType.BUILD) != MapBuilderInteraction.ObjectSelectedType.NONE)
				{
					foreach (ObjectOnMapGrid objectOnMapGrid in GridMap.m_sGridMap.m_oObjectOnMapGrid[k, l])
					{
						if ((MapBuilderInteraction.GetObjectType(objectOnMapGrid.gameObject) & oObjectSelectedType) != MapBuilderInteraction.ObjectSelectedType.NONE)
						{
							oFoundList.Add(objectOnMapGrid);
						}
					}
				}
			}
		}
		List<T> oResultList = new List<T>();
		foreach (MonoBehaviour monoBehaviour in oFoundList)
		{
			if (monoBehaviour is T)
			{
				oResultList.Add(monoBehaviour as T);
			}
			else
			{
				Debug.LogError("Called GetObjectUnderSquare with wrong type  " + typeof(T).ToString() + " enum : " + oObjectSelectedType.ToString());
			}
		}
		return oResultList;
	}

	/// <summary>
	/// Toggles tree selection mode: calling it while already in the mode returns to DEFAULT. The
	/// fire, rock, mushroom and demolish starters below work the same way.
	/// </summary>
	public void StartSelectTree()
	{
		if (this.m_oState == MapBuilderInteraction.BuilderState.SELECT_TREE)
		{
			this.SetState(MapBuilderInteraction.BuilderState.DEFAULT);
			return;
		}
		this.SetState(MapBuilderInteraction.BuilderState.SELECT_TREE);
	}

	public void StartExtinguishFire()
	{
		if (this.m_oState == MapBuilderInteraction.BuilderState.SELECT_FIRE)
		{
			this.SetState(MapBuilderInteraction.BuilderState.DEFAULT);
			return;
		}
		this.SetState(MapBuilderInteraction.BuilderState.SELECT_FIRE);
	}

	public void StartPickStone()
	{
		if (this.m_oState == MapBuilderInteraction.BuilderState.SELECT_ROCK)
		{
			this.SetState(MapBuilderInteraction.BuilderState.DEFAULT);
			return;
		}
		this.SetState(MapBuilderInteraction.BuilderState.SELECT_ROCK);
	}

	public void StartPickMushroom()
	{
		if (this.m_oState == MapBuilderInteraction.BuilderState.SELECT_MUSHROOM)
		{
			this.SetState(MapBuilderInteraction.BuilderState.DEFAULT);
			return;
		}
		this.SetState(MapBuilderInteraction.BuilderState.SELECT_MUSHROOM);
	}

	/// <summary>
	/// Each cancel starter sets the cancel kind before calling CancelAction, because the
	/// CANCEL_ACTION entry block reads it to choose the icon and the instruction.
	/// </summary>
	public void CancelBuild()
	{
		this.m_eCancelActionType = MapBuilderInteraction.CancelActionType.CANCEL_BUILD;
		this.CancelAction();
	}

	public void CancelRock()
	{
		this.m_eCancelActionType = MapBuilderInteraction.CancelActionType.CANCEL_ROCK;
		this.CancelAction();
	}

	public void CancelHarvesPlant()
	{
		this.m_eCancelActionType = MapBuilderInteraction.CancelActionType.CANCEL_HARVEST_PLANT;
		this.CancelAction();
	}

	public void CancelTree()
	{
		this.m_eCancelActionType = MapBuilderInteraction.CancelActionType.CANCEL_TREE;
		this.CancelAction();
	}

	/// <summary>
	/// When already cancelling, the state is left and re-entered, because SetState ignores a switch
	/// to the current state. This reruns the entry block so the icon follows the new cancel kind.
	/// </summary>
	public void CancelAction()
	{
		if (this.m_oState == MapBuilderInteraction.BuilderState.CANCEL_ACTION)
		{
			this.SetState(MapBuilderInteraction.BuilderState.DEFAULT);
			this.SetState(MapBuilderInteraction.BuilderState.CANCEL_ACTION);
			return;
		}
		this.SetState(MapBuilderInteraction.BuilderState.CANCEL_ACTION);
	}

	public void DemolishAction()
	{
		if (this.m_oState == MapBuilderInteraction.BuilderState.DEMOLISH)
		{
			this.SetState(MapBuilderInteraction.BuilderState.DEFAULT);
			return;
		}
		this.SetState(MapBuilderInteraction.BuilderState.DEMOLISH);
	}

	public void ResetToDefaultState()
	{
		this.SetState(MapBuilderInteraction.BuilderState.DEFAULT);
	}

	/// <summary>
	/// Toggles the mode. The finger object is stored before SetState because the EVIL_FINGER entry
	/// block calls StartDisplayTarget on it. When toggling off, the exit block uses the stored
	/// finger and then clears it.
	/// </summary>
	public void SwitchEvilFinger(ObjectOnMapEvilFinger oObjectOnMapEvilFinger)
	{
		if (this.m_oState == MapBuilderInteraction.BuilderState.EVIL_FINGER)
		{
			this.SetState(MapBuilderInteraction.BuilderState.DEFAULT);
			return;
		}
		this.m_oEvilFinger = oObjectOnMapEvilFinger;
		this.SetState(MapBuilderInteraction.BuilderState.EVIL_FINGER);
	}

	/// <summary>
	/// Unlike the toggles, calling this again while in ALARM_RALLY just stores the new alarm and
	/// stays in the mode.
	/// </summary>
	public void StartAlarmRallyPlacement(ObjectOnMapAlarm oObjectOnMapAlarm)
	{
		this.m_oAlarm = oObjectOnMapAlarm;
		this.SetState(MapBuilderInteraction.BuilderState.ALARM_RALLY);
	}

	/// <summary>
	/// Configures the zone tool before entering the state: the cell test, the per-cell action, the
	/// preview GUI type and the sound. These are read later by the zone handlers, and the zone kind
	/// by SetState's entry block.
	/// </summary>
	public void AddZoneBlood()
	{
		this.m_oZoneChangeType = MapBuilderInteraction.ZoneChangeType.CHANGE_BLOOD_ZONE;
		this.m_oPreviewZoneType = GUIProvider.GUIType.BLOOD_ZONE_PREVIEW_ADD;
		this.m_oCanAZone = new MapBuilderInteraction.CanDoAction(this.CanAddZone);
		this.m_oChangeZone = new MapBuilderInteraction.MarkDoAction(this.MarkAddBloodZone);
		this.m_oZoneSoundName = SoundName.BUILD;
		this.SetState(MapBuilderInteraction.BuilderState.ADD_ZONE);
	}

	/// <summary>
	/// Same setup as AddZoneBlood, but clears blood-zone cells and uses the removal preview.
	/// </summary>
	public void RemoveZoneBlood()
	{
		this.m_oZoneChangeType = MapBuilderInteraction.ZoneChangeType.CHANGE_BLOOD_ZONE;
		this.m_oPreviewZoneType = GUIProvider.GUIType.BLOOD_ZONE_PREVIEW_REMOVE;
		this.m_oCanAZone = new MapBuilderInteraction.CanDoAction(this.CanAddZone);
		this.m_oChangeZone = new MapBuilderInteraction.MarkDoAction(this.RemoveAddBloodZone);
		this.m_oZoneSoundName = SoundName.BUILD;
		this.SetState(MapBuilderInteraction.BuilderState.REMOVE_ZONE);
	}

	/// <summary>
	/// Same setup for fire zones, marking cells.
	/// </summary>
	public void AddZoneFire()
	{
		this.m_oZoneChangeType = MapBuilderInteraction.ZoneChangeType.CHANGE_FIRE_ZONE;
		this.m_oPreviewZoneType = GUIProvider.GUIType.FIRE_ZONE_PREVIEW_ADD;
		this.m_oCanAZone = new MapBuilderInteraction.CanDoAction(this.CanAddZone);
		this.m_oChangeZone = new MapBuilderInteraction.MarkDoAction(this.MarkAddFireZone);
		this.m_oZoneSoundName = SoundName.BUILD;
		this.SetState(MapBuilderInteraction.BuilderState.ADD_ZONE);
	}

	/// <summary>
	/// Same setup for fire zones, clearing cells.
	/// </summary>
	public void RemoveZoneFire()
	{
		this.m_oZoneChangeType = MapBuilderInteraction.ZoneChangeType.CHANGE_FIRE_ZONE;
		this.m_oPreviewZoneType = GUIProvider.GUIType.FIRE_ZONE_PREVIEW_REMOVE;
		this.m_oCanAZone = new MapBuilderInteraction.CanDoAction(this.CanAddZone);
		this.m_oChangeZone = new MapBuilderInteraction.MarkDoAction(this.RemoveAddFireZone);
		this.m_oZoneSoundName = SoundName.BUILD;
		this.SetState(MapBuilderInteraction.BuilderState.REMOVE_ZONE);
	}

	/// <summary>
	/// Every cell accepts a zone change, so zone previews never show a blocked cell.
	/// </summary>
	private bool CanAddZone(IntVector2 oPos)
	{
		return true;
	}

	/// <summary>
	/// Sets or clears one zone flag on one cell. The three methods below do the same for the other
	/// combinations.
	/// </summary>
	private void MarkAddBloodZone(int iX, int iY)
	{
		GridMap.m_sGridMap.SetZone(iX, iY, GridMap.ZoneType.BLOOD_ZONE, true);
	}

	private void RemoveAddBloodZone(int iX, int iY)
	{
		GridMap.m_sGridMap.SetZone(iX, iY, GridMap.ZoneType.BLOOD_ZONE, false);
	}

	private void MarkAddFireZone(int iX, int iY)
	{
		GridMap.m_sGridMap.SetZone(iX, iY, GridMap.ZoneType.FIRE_ZONE, true);
	}

	private void RemoveAddFireZone(int iX, int iY)
	{
		GridMap.m_sGridMap.SetZone(iX, iY, GridMap.ZoneType.FIRE_ZONE, false);
	}

	/// <summary>
	/// Steps through the map objects of an inventory type on each click and focuses the camera on
	/// the chosen one. The caller keeps the index through the ref argument. It is advanced modulo
	/// the list's Count, so the list must hold at least one object. Virtual inventory types are
	/// ignored. Example: index 2 with 3 objects selects entry 0.
	/// </summary>
	public void OnClickObjectInventoryUI(ObjectOnMapType oObjectType, ref int iIndex)
	{
		if (!Inventory.m_sInventory.IsVirtual(oObjectType))
		{
			if (!this.AddingSelectionKey())
			{
				this.ClearSelection();
			}
			List<ObjectOnMap> listOfObjectOnMapTye = Inventory.m_sInventory.GetListOfObjectOnMapTye(oObjectType);
			iIndex = (iIndex + 1) % listOfObjectOnMapTye.Count;
			ObjectOnMap objectOnMap = listOfObjectOnMapTye[iIndex];
			this.AddSelection(objectOnMap.gameObject);
			this.m_oPlayerCamera.GetComponent<CameraPanning>().FocusOnTargetStart(objectOnMap.gameObject);
		}
	}

	/// <summary>
	/// Starts targeting for a character action. Self-targeted actions are ordered at once for each
	/// controlled character whose power can start, with no state change. Other actions enter
	/// ACTION_TARGET: the items are stored for Update and OnRightClick, the button's display is
	/// blocked until the state is left, and the cursor shows the action icon. Only the first item's
	/// zone type and task title are used.
	/// </summary>
	public void ActionTarget(List<ActionIconButtonCharacterAction.CharacterActionItem> oCharacterItemAttached, Sprite oActionIconSpriteID, ActionIconButtonCharacterAction oActionIconButtonCharacterAction)
	{
		if (oCharacterItemAttached[0].m_oActionITem.m_oActionZoneType == ActionTargetType.ON_SELF)
		{
			foreach (ActionIconButtonCharacterAction.CharacterActionItem characterActionItem in oCharacterItemAttached)
			{
				if (characterActionItem.m_oCharacter.m_oCharaterAI.IsControlled() && characterActionItem.m_oActionITem.IsPowerCanBeStarted())
				{
					this.AddOrder(characterActionItem.m_oCharacter, characterActionItem.m_oActionITem.m_oTask, new ActionInfo(characterActionItem.m_oCharacter));
				}
			}
			return;
		}
		this.m_oCharacterItemAttached = oCharacterItemAttached;
		this.m_oActionIconButtonCharacterAction = oActionIconButtonCharacterAction;
		this.m_oActionIconButtonCharacterAction.m_bBlockDisplay = true;
		MouseIcon.m_sMouseIcon.ShowIconWithSprite(MouseIcon.MouseIconType.CHARACTER_ACTION, oActionIconSpriteID);
		this.m_oMouseInstruction.ShowRightClick(this.m_oCharacterItemAttached[0].m_oActionITem.m_oTask.GetTaskTitle());
		this.m_oMouseInstruction.ShowLeftClick(ScriptLocalization.MOUSE_EXIT_MODE);
		this.SetState(MapBuilderInteraction.BuilderState.ACTION_TARGET);
	}

	/// <summary>
	/// Handles an object's action button. CANCEL_BUILD dismantles a finished build or stops an
	/// unfinished one; non-build objects are ignored.
	/// </summary>
	public void ObjectOnMapAction(ObjectOnMap oObjectOnMap, ActionIconButtonObjectOnMap.ObjectOnMapActionIconType oObjectOnMapAction)
	{
		ObjectOnMapBuild objectOnMapBuild = oObjectOnMap as ObjectOnMapBuild;
		if (oObjectOnMapAction == ActionIconButtonObjectOnMap.ObjectOnMapActionIconType.CANCEL_BUILD)
		{
			if (objectOnMapBuild != null)
			{
				if (objectOnMapBuild.IsBuildFinish())
				{
					objectOnMapBuild.Dismantle();
					return;
				}
				objectOnMapBuild.StopConstruction();
				return;
			}
		}
		else if (oObjectOnMapAction == ActionIconButtonObjectOnMap.ObjectOnMapActionIconType.PLACE_CRATE_OBJECT_ON_MAP)
		{
			// A crate starts placement of the object type it contains.
			MapBuilderInteraction.m_sMapEditorInteraction.OnMenuItemObjectOnMapTap((int)(oObjectOnMap as ObjectOnMapCrate).GetObjectOnMapTypeInside());
		}
	}

	/// <summary>
	/// Takes a pooled object of the type being placed, positions it, sets its display from whether
	/// its cells are free, and shows its placement helper. The craft list shown is not recomputed
	/// here.
	/// </summary>
	private void AddPreview(Vector3 position)
	{
		this.m_oObjectOnMapPreview.Add(ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject(this.m_iSettingObjectOnMapIndex).GetComponent<ObjectOnMap>());
		ObjectOnMap objectOnMap = this.m_oObjectOnMapPreview[this.m_oObjectOnMapPreview.Count - 1];
		objectOnMap.SetPosition(position);
		this.UpdePreviewDisplayAndCraftList(objectOnMap);
		objectOnMap.ShowGUIHelperOnSetting();
		MouseIcon.m_sMouseIcon.ShowCraftList(this.m_oPreviewCraftList, true, false);
	}

	/// <summary>
	/// Moves all previews to one position and re-evaluates their display. The craft list is emptied
	/// so the caller can rebuild it, as Update does right afterwards with RefreshPReviewCraftCost.
	/// </summary>
	private void MovePreview(Vector3 position)
	{
		this.m_oPreviewCraftList.Clear();
		foreach (ObjectOnMap objectOnMap in this.m_oObjectOnMapPreview)
		{
			objectOnMap.SetPosition(position);
			this.UpdePreviewDisplayAndCraftList(objectOnMap);
		}
	}

	/// <summary>
	/// Only builds change display: PREVIEW on free cells and PREVIEW_CAN_T_ON_POSITION otherwise.
	/// Other objects are left as they are.
	/// </summary>
	private void UpdePreviewDisplayAndCraftList(ObjectOnMap oObjectOnMapPreview)
	{
		if (oObjectOnMapPreview is ObjectOnMapBuild)
		{
			if (GridMap.m_sGridMap.IsObjectOnMapGridFree(oObjectOnMapPreview as ObjectOnMapGrid))
			{
				(oObjectOnMapPreview as ObjectOnMapBuild).SetDisplay(ObjectOnMapDisplayType.PREVIEW);
				return;
			}
			(oObjectOnMapPreview as ObjectOnMapBuild).SetDisplay(ObjectOnMapDisplayType.PREVIEW_CAN_T_ON_POSITION);
		}
	}

	/// <summary>
	/// Appends the price of each build preview to the craft list without clearing it first, so
	/// callers clear it beforehand, through MovePreview or CleanPreview. bAlsoOnNotPossible makes
	/// blocked previews count too.
	/// </summary>
	private void RefreshPReviewCraftCost(bool bAlsoOnNotPossible)
	{
		foreach (ObjectOnMap objectOnMap in this.m_oObjectOnMapPreview)
		{
			ObjectOnMapBuild objectOnMapBuild = objectOnMap as ObjectOnMapBuild;
			if (!(objectOnMapBuild == null))
			{
				if (objectOnMapBuild.m_oTypeDisplay == ObjectOnMapDisplayType.PREVIEW)
				{
					this.m_oPreviewCraftList.Add(objectOnMapBuild.GetCraftPrice());
				}
				else if (objectOnMapBuild.m_oTypeDisplay == ObjectOnMapDisplayType.PREVIEW_CAN_T_ON_POSITION && bAlsoOnNotPossible)
				{
					this.m_oPreviewCraftList.Add(objectOnMapBuild.GetCraftPrice());
				}
			}
		}
		MouseIcon.m_sMouseIcon.ShowCraftList(this.m_oPreviewCraftList, true, false);
	}

	/// <summary>
	/// Deactivates every preview object, hides its helper, and empties both the preview list and
	/// the craft list shown by the cursor.
	/// </summary>
	private void CleanPreview()
	{
		foreach (ObjectOnMap objectOnMap in this.m_oObjectOnMapPreview)
		{
			objectOnMap.gameObject.SetActive(false);
			objectOnMap.HideGUIHelperOnSetting();
		}
		this.m_oObjectOnMapPreview.Clear();
		this.m_oPreviewCraftList.Clear();
		MouseIcon.m_sMouseIcon.ShowCraftList(this.m_oPreviewCraftList, true, false);
	}

	/// <summary>
	/// Expects a build preview. Its price is removed from the craft list, but the object stays in
	/// m_oObjectOnMapPreview.
	/// </summary>
	private void RemovePreview(ObjectOnMap oObjectOnMap)
	{
		oObjectOnMap.gameObject.SetActive(false);
		oObjectOnMap.HideGUIHelperOnSetting();
		this.m_oPreviewCraftList.Remove((oObjectOnMap as ObjectOnMapBuild).GetCraftPrice());
		MouseIcon.m_sMouseIcon.ShowCraftList(this.m_oPreviewCraftList, true, false);
	}

	/// <summary>
	/// Rotation is offered only for a single preview that has a grid rotation component.
	/// </summary>
	private bool PreviewCanRotate()
	{
		return this.m_oObjectOnMapPreview.Count == 1 && this.m_oObjectOnMapPreview[0].GetComponent<ObjectOnMapFuncGridRotate>() != null;
	}

	/// <summary>
	/// Deactivates each GUI marker in the list and empties the list.
	/// </summary>
	private void ClearPreview(List<GameObject> oPreviewDigList)
	{
		foreach (GameObject oPreview in oPreviewDigList)
		{
			oPreview.SetActive(false);
		}
		oPreviewDigList.Clear();
	}

	/// <summary>
	/// Applies an action to the cell under each preview marker. For each cell the action runs first
	/// and the test after it, so the test sees the cell after the action. The message shows at the
	/// cursor only when markers existed and no cell passed the test; a null message shows nothing.
	/// </summary>
	private void PreviewToAction(Vector3 vMousePos, List<GameObject> oPreviewDigList, string sErrorMessage, MapBuilderInteraction.CanDoAction oCanDoAction, MapBuilderInteraction.MarkDoAction oMarkDoAction)
	{
		bool bAnyDone = false;
		foreach (GameObject oPreview in oPreviewDigList)
		{
			IntVector2 gridPositionFromWorldPos = GridMap.m_sGridMap.GetGridPositionFromWorldPos(oPreview.transform.position);
			oMarkDoAction(gridPositionFromWorldPos.x, gridPositionFromWorldPos.y);
			bAnyDone |= oCanDoAction(gridPositionFromWorldPos);
		}
		if (!bAnyDone && oPreviewDigList.Count != 0 && sErrorMessage != null)
		{
			TextFeedBack.m_sTextFeedBack.DisplayText(sErrorMessage, vMousePos);
		}
	}

	/// <summary>
	/// Square preview with no blocked list and a test that always passes, so every valid cell
	/// counts.
	/// </summary>
	private int AddSquarePreview(Vector3 vEndPos, IntVector2 oStartPoint, List<GameObject> oPreviewList, SoundName eSoundName, GUIProvider.GUIType eGUIType)
	{
		return this.AddSquarePreview(vEndPos, oStartPoint, oPreviewList, null, new MapBuilderInteraction.CanDoAction(this.AlwaysCanDoAction), eSoundName, eGUIType, eGUIType);
	}

	/// <summary>
	/// Lays preview markers on every valid cell of the rectangle between the start cell and the
	/// cursor cell, reusing existing markers and fetching new ones only as needed. Cells that fail
	/// the test go to the blocked list when one is given; otherwise they join the main list and are
	/// counted too. Returns the number of main-list cells. Example: start (2, 3) and cursor (4, 1)
	/// cover x 2 to 4 and y 1 to 3, nine cells. The sound plays only when the cursor cell changes.
	/// </summary>
	private int AddSquarePreview(Vector3 vEndPos, IntVector2 oStartPoint, List<GameObject> oPreviewList, List<GameObject> oPreviewCantList, MapBuilderInteraction.CanDoAction oCanDoAction, SoundName eSoundName, GUIProvider.GUIType eGUIType, GUIProvider.GUIType eGUITypeCan_t)
	{
		int iCount = 0;
		IntVector2 gridPositionFromWorldPos = GridMap.m_sGridMap.GetGridPositionFromWorldPos(vEndPos);
		if (!this.m_oEndPos.Equals(gridPositionFromWorldPos))
		{
			this.m_oEndPos = gridPositionFromWorldPos;
			if (eSoundName != SoundName.NO_SOUND)
			{
				SoundManager.m_sSoundManager.PlayGameSound(eSoundName, this.m_oPlayerCamera.transform.position);
			}
		}
		List<GameObject> oNewPreviewList = new List<GameObject>();
		List<GameObject> oNewPreviewCantList = new List<GameObject>();
		int iPreviewIndex = 0;
		int iPreviewCantIndex = 0;
		for (int i = ToolExt.MinInt(oStartPoint.x, gridPositionFromWorldPos.x); i < ToolExt.MaxInt(oStartPoint.x, gridPositionFromWorldPos.x) + 1; i++)
		{
			for (int j = ToolExt.MinInt(oStartPoint.y, gridPositionFromWorldPos.y); j < ToolExt.MaxInt(oStartPoint.y, gridPositionFromWorldPos.y) + 1; j++)
			{
				if (GridMap.m_sGridMap.IsValidGridCoordinate(i, j))
				{
					if (!oCanDoAction(new IntVector2(i, j)) && oPreviewCantList != null)
					{
						this.AddPreview(oPreviewCantList, ref oNewPreviewCantList, ref iPreviewCantIndex, eGUITypeCan_t, i, j);
					}
					else
					{
						this.AddPreview(oPreviewList, ref oNewPreviewList, ref iPreviewIndex, eGUIType, i, j);
						iCount++;
					}
				}
			}
		}
		// Surplus reused markers are hidden and dropped, and new ones are appended, so each list
		// ends up matching exactly the cells drawn by this call.
		this.RefreshPreviewList(iPreviewIndex, oPreviewList, oNewPreviewList);
		this.RefreshPreviewList(iPreviewCantIndex, oPreviewCantList, oNewPreviewCantList);
		return iCount;
	}

	/// <summary>
	/// Lays connected previews along the axis with the larger extent, on the start row or column;
	/// ties, including a single cell, go vertical. End cells get border types and middle cells get
	/// straight types, and a single cell gets BOTTOM_BORDER. Failing cells are still drawn and
	/// flagged through SetPreviewType; only passing cells are counted. Example: start (1, 1) and
	/// cursor (4, 2) give x 1 to 4 on row 1, typed LEFT_BORDER, HORIZONTAL, HORIZONTAL,
	/// RIGHT_BORDER.
	/// </summary>
	private int AddLinePreview(Vector3 vEndPos, IntVector2 oStartPoint, List<GameObject> oPreviewList, MapBuilderInteraction.CanDoAction oCanDoAction, SoundName eSoundName, GUIProvider.GUIType eGUIType)
	{
		int iCount = 0;
		IntVector2 gridPositionFromWorldPos = GridMap.m_sGridMap.GetGridPositionFromWorldPos(vEndPos);
		if (!this.m_oEndPos.Equals(gridPositionFromWorldPos))
		{
			this.m_oEndPos = gridPositionFromWorldPos;
			if (eSoundName != SoundName.NO_SOUND)
			{
				SoundManager.m_sSoundManager.PlayGameSound(eSoundName, this.m_oPlayerCamera.transform.position);
			}
		}
		int iPreviewIndex = 0;
		List<GameObject> oNewPreviewList = new List<GameObject>();
		bool bHorizontal = ToolExt.AbsInt(oStartPoint.x - gridPositionFromWorldPos.x) > ToolExt.AbsInt(oStartPoint.y - gridPositionFromWorldPos.y);
		if (bHorizontal)
		{
			int iStartX = ToolExt.MinInt(oStartPoint.x, gridPositionFromWorldPos.x);
			int iEndX = ToolExt.MaxInt(oStartPoint.x, gridPositionFromWorldPos.x) + 1;
			for (int i = iStartX; i < iEndX; i++)
			{
				GameObject oPreview = this.AddPreview(oPreviewList, ref oNewPreviewList, ref iPreviewIndex, eGUIType, i, oStartPoint.y);
				bool bCanDo = oCanDoAction(new IntVector2(i, oStartPoint.y));
				if (i == iStartX)
				{
					oPreview.GetComponent<ConnectPreview>().SetPreviewType(this.m_oAutoTilemapConnectTemp, i, oStartPoint.y, ConnectPreview.WallPreviewType.LEFT_BORDER, bCanDo, this.m_bUpdateNeighboorTileMapOnPreview);
				}
				else if (i == iEndX - 1)
				{
					oPreview.GetComponent<ConnectPreview>().SetPreviewType(this.m_oAutoTilemapConnectTemp, i, oStartPoint.y, ConnectPreview.WallPreviewType.RIGHT_BORDER, bCanDo, this.m_bUpdateNeighboorTileMapOnPreview);
				}
				else
				{
					oPreview.GetComponent<ConnectPreview>().SetPreviewType(this.m_oAutoTilemapConnectTemp, i, oStartPoint.y, ConnectPreview.WallPreviewType.HORIZONTAL, bCanDo, this.m_bUpdateNeighboorTileMapOnPreview);
				}
				if (bCanDo)
				{
					iCount++;
				}
			}
		}
		else
		{
			int iStartY = ToolExt.MinInt(oStartPoint.y, gridPositionFromWorldPos.y);
			int iEndY = ToolExt.MaxInt(oStartPoint.y, gridPositionFromWorldPos.y) + 1;
			for (int j = iStartY; j < iEndY; j++)
			{
				GameObject oPreview = this.AddPreview(oPreviewList, ref oNewPreviewList, ref iPreviewIndex, eGUIType, oStartPoint.x, j);
				bool bCanDo = oCanDoAction(new IntVector2(oStartPoint.x, j));
				if (j == iStartY)
				{
					oPreview.GetComponent<ConnectPreview>().SetPreviewType(this.m_oAutoTilemapConnectTemp, oStartPoint.x, j, ConnectPreview.WallPreviewType.BOTTOM_BORDER, bCanDo, this.m_bUpdateNeighboorTileMapOnPreview);
				}
				else if (j == iEndY - 1)
				{
					oPreview.GetComponent<ConnectPreview>().SetPreviewType(this.m_oAutoTilemapConnectTemp, oStartPoint.x, j, ConnectPreview.WallPreviewType.TOP_BORDER, bCanDo, this.m_bUpdateNeighboorTileMapOnPreview);
				}
				else
				{
					oPreview.GetComponent<ConnectPreview>().SetPreviewType(this.m_oAutoTilemapConnectTemp, oStartPoint.x, j, ConnectPreview.WallPreviewType.VERTICAL, bCanDo, this.m_bUpdateNeighboorTileMapOnPreview);
				}
				if (bCanDo)
				{
					iCount++;
				}
			}
		}
		this.RefreshPreviewList(iPreviewIndex, oPreviewList, oNewPreviewList);
		return iCount;
	}

	/// <summary>
	/// Null lists are skipped, which lets the square preview run without a blocked list. Entries
	/// from iIndexx onward were not reused this time; they are hidden and removed before the new
	/// markers are appended.
	/// </summary>
	private void RefreshPreviewList(int iIndexx, List<GameObject> oPreviewList, List<GameObject> oNewPreviewList)
	{
		if (oPreviewList != null)
		{
			for (int i = iIndexx; i < oPreviewList.Count; i++)
			{
				oPreviewList[i].gameObject.SetActive(false);
			}
			oPreviewList.RemoveRange(iIndexx, oPreviewList.Count - iIndexx);
			oPreviewList.AddRange(oNewPreviewList);
		}
	}

	/// <summary>
	/// Reuses the next existing marker while any remain, advancing iPreviewIndex. After that it
	/// fetches a new GUI marker and adds it to the new list instead. New markers therefore follow
	/// the reused ones in cell order.
	/// </summary>
	private GameObject AddPreview(List<GameObject> oPreviewList, ref List<GameObject> oNewPreviewList, ref int iPreviewIndex, GUIProvider.GUIType eGUITypePreview, int i, int j)
	{
		if (iPreviewIndex < oPreviewList.Count)
		{
			GameObject oPreview = oPreviewList[iPreviewIndex];
			oPreview.transform.position = GridMap.m_sGridMap.GetCenterCell(new IntVector2(i, j));
			iPreviewIndex++;
			return oPreview;
		}
		GameObject oNewPreview = GUIProvider.m_sGUIProvider.GetGUIIngame(eGUITypePreview);
		oNewPreview.transform.position = GridMap.m_sGridMap.GetCenterCell(new IntVector2(i, j));
		oNewPreviewList.Add(oNewPreview);
		return oNewPreview;
	}

	private bool AlwaysCanDoAction(IntVector2 oPos)
	{
		return true;
	}

	/// <summary>
	/// The test is delegated to the floor template chosen in OnMenuItemObjectOnMapTap.
	/// </summary>
	private bool FloorCanDoAction(IntVector2 oPos)
	{
		return this.m_oObjectOnMapFloorTemp.CanSet(oPos.x, oPos.y);
	}

	/// <summary>
	/// Places a floor at the cell when the template allows it. Floor previews already in that cell
	/// are stopped first so the new floor replaces them. The position passed is the cell's
	/// upper-left world point.
	/// </summary>
	private void FloorDoAction(int iX, int iY)
	{
		if (this.FloorCanDoAction(new IntVector2(iX, iY)))
		{
			List<ObjectOnMapFloor> objectOnMapGridList = GridMap.m_sGridMap.GetObjectOnMapGridList<ObjectOnMapFloor>(new IntVector2(iX, iY));
			foreach (ObjectOnMapFloor objectOnMapFloor in objectOnMapGridList)
			{
				if (objectOnMapFloor.m_oTypeDisplay == ObjectOnMapDisplayType.PREVIEW)
				{
					objectOnMapFloor.StopConstruction();
				}
			}
			ObjectOnMap oObjectOnMap = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject((int)this.m_oObjectOnMapFloorTemp.GetObjectOnMapType()).GetComponent<ObjectOnMap>();
			oObjectOnMap.SetOnMap(GridMap.m_sGridMap.GetWorldPosUperLeftFromGridPosition(new IntVector2(iX, iY)));
			this.FXOnSetPreview(oObjectOnMap);
		}
	}

	/// <summary>
	/// Shows the template's price multiplied by the count. Example: 6 placeable floor cells
	/// multiply the price of one floor by 6.
	/// </summary>
	private void RefreshPreviewCraftCost(int iNbFloor, ObjectOnMapBuild oObjectOnMapBuild)
	{
		this.m_oPreviewCraftList.Clear();
		this.m_oPreviewCraftList.Add(oObjectOnMapBuild.GetCraftPrice());
		this.m_oPreviewCraftList.MultObjectOnMapType(iNbFloor);
		MouseIcon.m_sMouseIcon.ShowCraftList(this.m_oPreviewCraftList, true, false);
	}

	/// <summary>
	/// Shows the rectangle size as width X height, for example 3X2.
	/// </summary>
	private void RefreshSizeRRoomOK(int iWidth, int iHeight)
	{
		bool bSmall = RoomManager.Room.IsSmall(iWidth * iHeight, iWidth, iHeight);
		MouseIcon.m_sMouseIcon.ShowText(iWidth.ToString() + "X" + iHeight.ToString());
	}

	/// <summary>
	/// The test is delegated to the wall or wire template chosen in OnMenuItemObjectOnMapTap.
	/// </summary>
	private bool ConnectCanDoAction(IntVector2 oPos)
	{
		return this.m_oObjectOnMapConnectTemp.CanSet(oPos.x, oPos.y);
	}

	/// <summary>
	/// Works like FloorDoAction, but only previews of the same object type in the cell are stopped,
	/// so a wire preview does not remove a wall preview there.
	/// </summary>
	private void ConnectDoAction(int iX, int iY)
	{
		if (this.ConnectCanDoAction(new IntVector2(iX, iY)))
		{
			List<ObjectOnMapBuild> objectOnMapGridList = GridMap.m_sGridMap.GetObjectOnMapGridList<ObjectOnMapBuild>(new IntVector2(iX, iY));
			foreach (ObjectOnMapBuild objectOnMapBuild in objectOnMapGridList)
			{
				if (objectOnMapBuild.m_oTypeDisplay == ObjectOnMapDisplayType.PREVIEW && objectOnMapBuild.GetObjectOnMapType() == this.m_oObjectOnMapConnectTemp.GetObjectOnMapType())
				{
					objectOnMapBuild.StopConstruction();
				}
			}
			ObjectOnMap oObjectOnMap = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject((int)this.m_oObjectOnMapConnectTemp.GetObjectOnMapType()).GetComponent<ObjectOnMap>();
			oObjectOnMap.SetOnMap(GridMap.m_sGridMap.GetWorldPosUperLeftFromGridPosition(new IntVector2(iX, iY)));
			this.FXOnSetPreview(oObjectOnMap);
		}
	}

	/// <summary>
	/// Shows the given length as plain text by the cursor.
	/// </summary>
	private void RefreshWallK(int iLength)
	{
		MouseIcon.m_sMouseIcon.ShowText(iLength.ToString());
	}

	/// <summary>
	/// Reads the first tracked input position for the given input's camera and tests it against the
	/// full-screen input's active zone.
	/// </summary>
	private bool IsMouseInsideInput(Object2DInputEvent oInput)
	{
		Vector3[] vInputWorldPos = Object2DInputEventManager.m_oInputWorldPos[(int)oInput.m_eInputCamera];
		return this.m_oInputFullScreen.isInActiveZone(vInputWorldPos[0].x, vInputWorldPos[0].y);
	}

	/// <summary>
	/// Converts the first finger's screen position to world space through the player camera.
	/// Returns false with a zero vector when no finger is tracked.
	/// </summary>
	private bool GetMouseWorldPos(out Vector3 oMousePosition)
	{
		InputManager.FingerInput fingerInput = InputManager.FingersList[0];
		if (fingerInput != null)
		{
			Vector3 vViewportPos = Managers.m_oScreenManager.GetViewportPos_From_ScreenPos(fingerInput.fPositionX, fingerInput.fPositionY);
			oMousePosition = Managers.m_oScreenManager.GetWorldPos_From_ViewportPos(vViewportPos, this.m_oPlayerCamera);
			// z is forced to 0 so that distances and grid lookups use only x and y.
			oMousePosition.z = 0f;
			return true;
		}
		oMousePosition = Vector3.zero;
		return false;
	}

	/// <summary>
	/// Unhighlights the previous set before highlighting the new one, so only one set is lit at a
	/// time. Null entries, including destroyed Unity objects, are skipped.
	/// </summary>
	public void ChangeHightLightList(List<ObjectOnMap> oObjectOnMapList)
	{
		this.StopHighLightList();
		this.m_oObjectOnMaphHightLight.AddRange(oObjectOnMapList);
		foreach (ObjectOnMap objectOnMap in oObjectOnMapList)
		{
			if (objectOnMap != null)
			{
				objectOnMap.Highlight();
			}
		}
	}

	public void StopHighLightList()
	{
		foreach (ObjectOnMap objectOnMap in this.m_oObjectOnMaphHightLight)
		{
			if (objectOnMap != null)
			{
				objectOnMap.StopHighlight();
			}
		}
		this.m_oObjectOnMaphHightLight.Clear();
	}

	/// <summary>
	/// Highlights only the nearest object of the given kinds under the cursor and keeps it in
	/// m_oClosestHighLight, which the tree and mushroom click handlers act on. With nothing under
	/// the cursor, the field is reset to null.
	/// </summary>
	public void HightLighClosest(Vector3 oMousPos, MapBuilderInteraction.ObjectSelectedType oObjectSelectedType)
	{
		this.m_oHighLightList = this.GetObjectUnderPosition<ObjectOnMap>(oMousPos, oObjectSelectedType);
		if (this.m_oHighLightList.Count > 0)
		{
			float fClosestDistance = float.MaxValue;
			this.m_oClosestHighLight = this.GetClosest<ObjectOnMap>(oMousPos, fClosestDistance, this.m_oHighLightList);
			if (this.m_oClosestHighLight != null)
			{
				this.m_oHighLightList.Clear();
				this.m_oHighLightList.Add(this.m_oClosestHighLight);
				this.ChangeHightLightList(this.m_oHighLightList);
				return;
			}
		}
		else
		{
			this.m_oClosestHighLight = null;
		}
	}

	/// <summary>
	/// Unlights the characters the evil finger last targeted and forgets them.
	/// </summary>
	public void StopHighLightListCharacter()
	{
		foreach (Character character in this.m_oCharacterHighLight)
		{
			character.m_oCharacterDisplay.StopHighlight();
		}
		this.m_oCharacterHighLight.Clear();
	}

	/// <summary>
	/// Lights the characters currently in m_oCharacterHighLight.
	/// </summary>
	public void HighLightListCharacter()
	{
		foreach (Character character in this.m_oCharacterHighLight)
		{
			character.m_oCharacterDisplay.Highlight();
		}
	}

	/// <summary>
	/// Runs the exit block of the old state, then the entry block of the new one; a request for the
	/// current state does nothing. Exit blocks hide cursor hints, drop previews and reset per-mode
	/// flags, and entry blocks show icons and instructions. Some entry blocks read fields that must
	/// be set beforehand: the cancel kind, the zone kind and the evil finger.
	/// </summary>
	private void SetState(MapBuilderInteraction.BuilderState eNewState)
	{
		MapBuilderInteraction.BuilderState state = this.m_oState;
		if (state != eNewState)
		{
			// m_oState changes before the exit block runs, so anything called from an exit block
			// already sees the new state.
			this.m_oState = eNewState;
			switch (state)
			{
			case MapBuilderInteraction.BuilderState.DEFAULT:
				// Leaving DEFAULT ends any square selection, empties the right-click menu,
				// unlights hover targets and clears the hover dig marker.
				this.m_bSelectionSquare = false;
				this.m_oDrawSquare.Hide();
				ActionsMenu.m_sActionMenu.Clear();
				this.m_oActiontarget.StopHighLight();
				this.ClearPreview(this.m_oPreviewDig);
				break;
			case MapBuilderInteraction.BuilderState.SETTING_OBJECT_ON_MAP:
				// Leaving placement discards the previews and resets all three tap, press and drag
				// flags, so the next placement starts clean.
				this.CleanPreview();
				this.m_bSettingObjectAfterTap = false;
				this.m_bSettingObjectDrag = false;
				this.m_bSettingObjectPessed = false;
				MouseIcon.m_sMouseIcon.HideAll();
				WorkingPosition.HideAll();
				this.m_oMouseInstruction.HideAll();
				break;
			case MapBuilderInteraction.BuilderState.SELECT_TREE:
			case MapBuilderInteraction.BuilderState.SELECT_FIRE:
				this.m_oDrawSquare.Hide();
				MouseIcon.m_sMouseIcon.HideAll();
				this.m_oMouseInstruction.HideAll();
				this.StopHighLightList();
				break;
			case MapBuilderInteraction.BuilderState.SELECT_MUSHROOM:
				this.m_oDrawSquare.Hide();
				MouseIcon.m_sMouseIcon.HideAll();
				this.m_oMouseInstruction.HideAll();
				break;
			case MapBuilderInteraction.BuilderState.SELECT_ROCK:
				this.ClearPreview(this.m_oPreviewDig);
				this.m_bStartSquare = false;
				MouseIcon.m_sMouseIcon.HideAll();
				this.m_oMouseInstruction.HideAll();
				break;
			case MapBuilderInteraction.BuilderState.SET_FLOOR:
				this.ClearPreview(this.m_oPreviewFloor);
				this.ClearPreview(this.m_oPreviewFloorCant);
				this.m_bStartSquare = false;
				MouseIcon.m_sMouseIcon.HideAll();
				this.m_oMouseInstruction.HideAll();
				this.CleanPreview();
				WorkingPosition.HideAll();
				this.m_oObjectOnMapFloorTemp = null;
				break;
			case MapBuilderInteraction.BuilderState.SET_WIRE:
			case MapBuilderInteraction.BuilderState.SET_WALL:
				this.ClearPreview(this.m_oPreviewConnect);
				this.m_bStartSquare = false;
				MouseIcon.m_sMouseIcon.HideAll();
				this.m_oMouseInstruction.HideAll();
				this.CleanPreview();
				WorkingPosition.HideAll();
				// The connect template is hidden and cleared on exit. OnMenuItemObjectOnMapTap
				// sets it again before the next SET_WALL or SET_WIRE.
				this.m_oObjectOnMapConnectTemp.HideGUIHelperOnSetting();
				this.m_oObjectOnMapConnectTemp = null;
				break;
			case MapBuilderInteraction.BuilderState.CANCEL_ACTION:
			case MapBuilderInteraction.BuilderState.DEMOLISH:
				this.m_bSelectionSquare = false;
				this.m_oDrawSquare.Hide();
				MouseIcon.m_sMouseIcon.HideAll();
				this.m_oMouseInstruction.HideAll();
				this.StopHighLightList();
				break;
			case MapBuilderInteraction.BuilderState.ACTION_TARGET:
				MouseIcon.m_sMouseIcon.HideAll();
				this.m_oMouseInstruction.HideAll();
				this.m_oActiontarget.StopHighLight();
				this.m_oActiontarget.m_bPositionTargetSet = false;
				this.m_bTargetSelected = false;
				// Releases the block set by ActionTarget so the action button can display again.
				this.m_oActionIconButtonCharacterAction.m_bBlockDisplay = false;
				this.m_oActionIconButtonCharacterAction.HideAction();
				break;
			case MapBuilderInteraction.BuilderState.ACTION_DROP_DOWN_MENU:
				ActionsMenu.m_sActionMenu.Clear();
				break;
			case MapBuilderInteraction.BuilderState.ADD_ZONE:
			case MapBuilderInteraction.BuilderState.REMOVE_ZONE:
				this.m_bStartSquare = false;
				MouseIcon.m_sMouseIcon.HideAll();
				this.m_oMouseInstruction.HideAll();
				// Both zone tilemaps are hidden, whichever zone was being edited.
				GridMap.m_sGridMap.m_oAutoTileMapZoneBlood.gameObject.SetActive(false);
				GridMap.m_sGridMap.m_oAutoTileMapZoneFire.gameObject.SetActive(false);
				this.ClearPreview(this.m_oZonePreview);
				break;
			case MapBuilderInteraction.BuilderState.EVIL_FINGER:
				if (MouseIcon.m_sMouseIcon != null)
				{
					MouseIcon.m_sMouseIcon.HideAll();
				}
				this.m_oMouseInstruction.HideAll();
				// The finger stops displaying its target and is forgotten, and the characters it
				// lit are unlit.
				this.m_oEvilFinger.EndDisplayTarget();
				this.m_oEvilFinger = null;
				this.StopHighLightListCharacter();
				break;
			case MapBuilderInteraction.BuilderState.ALARM_RALLY:
				MouseIcon.m_sMouseIcon.HideAll();
				this.m_oMouseInstruction.HideAll();
				this.m_oAlarm = null;
				break;
			}
			state = this.m_oState;
			switch (state)
			{
			case MapBuilderInteraction.BuilderState.DEFAULT:
				return;
			case MapBuilderInteraction.BuilderState.SETTING_OBJECT_ON_MAP:
				MouseIcon.m_sMouseIcon.HideAll();
				WorkingPosition.ShowAll();
				this.m_oMouseInstruction.ShowLeftClick(ScriptLocalization.MOUSE_BUILD_HERE);
				this.m_oMouseInstruction.ShowRightClick(ScriptLocalization.MOUSE_CANCEL);
				break;
			case MapBuilderInteraction.BuilderState.SELECT_TREE:
				MouseIcon.m_sMouseIcon.ShowIcon(MouseIcon.MouseIconType.AXE);
				this.m_oMouseInstruction.ShowLeftClick(ScriptLocalization.MENU_CHOP_WOOD);
				this.m_oMouseInstruction.ShowRightClick(ScriptLocalization.MOUSE_CANCEL);
				return;
			case MapBuilderInteraction.BuilderState.SELECT_FIRE:
				MouseIcon.m_sMouseIcon.ShowIcon(MouseIcon.MouseIconType.EXTINGUISH_FIRE);
				this.m_oMouseInstruction.ShowLeftClick(ScriptLocalization.MENU_EXTINGUISH_FIRE);
				this.m_oMouseInstruction.ShowRightClick(ScriptLocalization.MOUSE_CANCEL);
				return;
			case MapBuilderInteraction.BuilderState.SELECT_MUSHROOM:
				MouseIcon.m_sMouseIcon.ShowIcon(MouseIcon.MouseIconType.PICKED_MUSHROOM);
				this.m_oMouseInstruction.ShowLeftClick(ScriptLocalization.MENU_PICK);
				this.m_oMouseInstruction.ShowRightClick(ScriptLocalization.MOUSE_CANCEL);
				return;
			case MapBuilderInteraction.BuilderState.SELECT_ROCK:
				MouseIcon.m_sMouseIcon.ShowIcon(MouseIcon.MouseIconType.ROCK_PICK);
				this.m_oMouseInstruction.ShowLeftClick(ScriptLocalization.MENU_PICK_STONE);
				this.m_oMouseInstruction.ShowRightClick(ScriptLocalization.MOUSE_CANCEL);
				return;
			case MapBuilderInteraction.BuilderState.SET_FLOOR:
				MouseIcon.m_sMouseIcon.HideAll();
				WorkingPosition.ShowAll();
				this.m_oMouseInstruction.ShowLeftClick(ScriptLocalization.MOUSE_BUILD_HERE);
				this.m_oMouseInstruction.ShowRightClick(ScriptLocalization.MOUSE_CANCEL);
				// Entry also clears the floor markers, as leaving SET_FLOOR does.
				this.ClearPreview(this.m_oPreviewFloor);
				this.ClearPreview(this.m_oPreviewFloorCant);
				return;
			case MapBuilderInteraction.BuilderState.SET_WIRE:
			case MapBuilderInteraction.BuilderState.SET_WALL:
				MouseIcon.m_sMouseIcon.HideAll();
				WorkingPosition.ShowAll();
				this.m_oMouseInstruction.ShowLeftClick(ScriptLocalization.MOUSE_BUILD_HERE);
				this.m_oMouseInstruction.ShowRightClick(ScriptLocalization.MOUSE_CANCEL);
				this.ClearPreview(this.m_oPreviewConnect);
				return;
			case MapBuilderInteraction.BuilderState.CANCEL_ACTION:
				switch (this.m_eCancelActionType)
				{
				case MapBuilderInteraction.CancelActionType.CANCEL_BUILD:
					MouseIcon.m_sMouseIcon.ShowIcon(MouseIcon.MouseIconType.CANCEL_BUILD);
					this.m_oMouseInstruction.ShowLeftClick(ScriptLocalization.MENU_CANCEL_ACTION_BUILD);
					break;
				case MapBuilderInteraction.CancelActionType.CANCEL_ROCK:
					MouseIcon.m_sMouseIcon.ShowIcon(MouseIcon.MouseIconType.CANCEL_ROCK);
					this.m_oMouseInstruction.ShowLeftClick(ScriptLocalization.MENU_CANCEL_ROCK_GATHERING);
					break;
				case MapBuilderInteraction.CancelActionType.CANCEL_TREE:
					MouseIcon.m_sMouseIcon.ShowIcon(MouseIcon.MouseIconType.CANCEL_TREE);
					this.m_oMouseInstruction.ShowLeftClick(ScriptLocalization.MENU_CANCEL_TREE);
					break;
				case MapBuilderInteraction.CancelActionType.CANCEL_HARVEST_PLANT:
					MouseIcon.m_sMouseIcon.ShowIcon(MouseIcon.MouseIconType.CANCEL_HARVEST_PLANT);
					this.m_oMouseInstruction.ShowLeftClick(ScriptLocalization.MENU_CANCEL_GATHERING_RESOURCE);
					break;
				}
				this.m_oMouseInstruction.ShowRightClick(ScriptLocalization.MOUSE_CANCEL);
				return;
			case MapBuilderInteraction.BuilderState.DEMOLISH:
				MouseIcon.m_sMouseIcon.ShowIcon(MouseIcon.MouseIconType.DEMOLISH);
				this.m_oMouseInstruction.ShowLeftClick(ScriptLocalization.MENU_DEMOLISH);
				this.m_oMouseInstruction.ShowRightClick(ScriptLocalization.MOUSE_CANCEL);
				return;
			case MapBuilderInteraction.BuilderState.ACTION_TARGET:
				// The flag starts false so that OnRightClick can tell whether an order was given.
				this.m_bTargetSelected = false;
				return;
			case MapBuilderInteraction.BuilderState.ACTION_DROP_DOWN_MENU:
				return;
			case MapBuilderInteraction.BuilderState.ADD_ZONE:
				switch (this.m_oZoneChangeType)
				{
				case MapBuilderInteraction.ZoneChangeType.CHANGE_BLOOD_ZONE:
					MouseIcon.m_sMouseIcon.ShowIcon(MouseIcon.MouseIconType.CLEAN_BLOOD);
					this.m_oMouseInstruction.ShowLeftClick(ScriptLocalization.MENU_ADD_ZONE_BLOOD);
					GridMap.m_sGridMap.m_oAutoTileMapZoneBlood.gameObject.SetActive(true);
					break;
				case MapBuilderInteraction.ZoneChangeType.CHANGE_FIRE_ZONE:
					MouseIcon.m_sMouseIcon.ShowIcon(MouseIcon.MouseIconType.EXTINGUISH_FIRE);
					this.m_oMouseInstruction.ShowLeftClick(ScriptLocalization.MENU_ADD_ZONE_FIRE);
					GridMap.m_sGridMap.m_oAutoTileMapZoneFire.gameObject.SetActive(true);
					break;
				}
				this.m_oMouseInstruction.ShowRightClick(ScriptLocalization.MOUSE_CANCEL);
				return;
			case MapBuilderInteraction.BuilderState.REMOVE_ZONE:
				switch (this.m_oZoneChangeType)
				{
				case MapBuilderInteraction.ZoneChangeType.CHANGE_BLOOD_ZONE:
					MouseIcon.m_sMouseIcon.ShowIcon(MouseIcon.MouseIconType.CLEAN_BLOOD);
					this.m_oMouseInstruction.ShowLeftClick(ScriptLocalization.MENU_REMOVE_ZONE_BLOOD);
					GridMap.m_sGridMap.m_oAutoTileMapZoneBlood.gameObject.SetActive(true);
					break;
				case MapBuilderInteraction.ZoneChangeType.CHANGE_FIRE_ZONE:
					MouseIcon.m_sMouseIcon.ShowIcon(MouseIcon.MouseIconType.EXTINGUISH_FIRE);
					this.m_oMouseInstruction.ShowLeftClick(ScriptLocalization.MENU_REMOVE_ZONE_FIRE);
					GridMap.m_sGridMap.m_oAutoTileMapZoneFire.gameObject.SetActive(true);
					break;
				}
				this.m_oMouseInstruction.ShowRightClick(ScriptLocalization.MOUSE_CANCEL);
				return;
			case MapBuilderInteraction.BuilderState.EVIL_FINGER:
				this.m_oMouseInstruction.ShowLeftClick(ScriptLocalization.MENU_EVIL_FINGER);
				this.m_oMouseInstruction.ShowRightClick(ScriptLocalization.MOUSE_CANCEL);
				this.m_oEvilFinger.StartDisplayTarget();
				return;
			case MapBuilderInteraction.BuilderState.ALARM_RALLY:
				MouseIcon.m_sMouseIcon.ShowIcon(MouseIcon.MouseIconType.CHARACTER_ACTION);
				this.m_oMouseInstruction.ShowLeftClick(ScriptLocalization.GUI_ALARM_PLACE_RALLY);
				this.m_oMouseInstruction.ShowRightClick(ScriptLocalization.MOUSE_CANCEL);
				return;
			default:
				return;
			}
		}
	}

	/// <summary>
	/// Draws per-frame hover feedback for the current state. In DEFAULT it shows target hints and
	/// refreshes the right-click menu; in building and marking modes it shows previews that follow
	/// the cursor; in selection modes it shows highlights; in ACTION_TARGET it previews the action.
	/// The tap, press and release handlers do the committing.
	/// </summary>
	private void Update()
	{
		switch (this.m_oState)
		{
		case MapBuilderInteraction.BuilderState.DEFAULT:
		{
			// Last frame's highlights are removed first and reapplied at the end, so targets no
			// longer under the cursor lose their highlight.
			this.m_oActiontarget.StopHighLight();
			Vector3 vMouseposition;
			if (this.GetMouseWorldPos(out vMouseposition))
			{
				IntVector2 gridPositionFromWorldPos = GridMap.m_sGridMap.GetGridPositionFromWorldPos(vMouseposition);
				if (this.IsControlableCharacterSelected())
				{
					this.m_oActionTargetTypeListTemp.Clear();
					this.m_oActiontargetTemp.Clear();
					// Targets are searched only while the cursor is inside the full-screen input
					// zone. Otherwise the temporary list stays empty.
					if (this.IsMouseInsideInput(this.m_oInputFullScreen))
					{
						this.GetActionTargetAtMousePos(vMouseposition, this.GetActionTargetTypeFromControlableCharacterSelected(), out this.m_oActiontargetTemp);
						this.m_oActionTargetTypeListTemp = this.GetActionTypePriority(this.m_oActiontargetTemp);
					}
					// Kinds flagged EXCLUDE_CONTEXTUAL are dropped, so they never appear as hover
					// hints or menu entries.
					this.m_oActionTargetTypeListTemp.RemoveAll((ActionTargetType s) => (s & ActionTargetType.EXCLUDE_CONTEXTUAL) != ActionTargetType.NO_TARGET);
					// The texts are rebuilt only when the target kinds or target objects change.
					// ObjectEqual ignores positions, so moving over plain ground keeps the same
					// text.
					if (!this.m_oCurrentActionTargetType.SequenceEqual(this.m_oActionTargetTypeListTemp) || !this.m_oActiontarget.ObjectEqual(this.m_oActiontargetTemp))
					{
						this.m_oActiontarget = this.m_oActiontargetTemp;
						this.m_oCurrentActionTargetType = this.m_oActionTargetTypeListTemp;
						string sTargetNames = string.Empty;
						foreach (ActionTargetType oActionTargetType in this.m_oActionTargetTypeListTemp)
						{
							sTargetNames = sTargetNames + this.GetActionTypeTargetName(oActionTargetType) + "\n";
						}
						this.m_oMouseInstruction.ShowLeftClick(ScriptLocalization.MOUSE_EXIT_MODE);
						// A single kind shows its name directly on the right-click hint. Several
						// kinds show the drop-down hint, followed by their names in small grey
						// text.
						if (this.m_oActionTargetTypeListTemp.Count == 1)
						{
							this.m_oMouseInstruction.ShowRightClick(sTargetNames);
						}
						else
						{
							this.m_oMouseInstruction.ShowRightClick(ScriptLocalization.MOUSE_DROP_DOWN_MENU + "\n" + MonoExt.GetRichTextColor(Color.grey, MonoExt.GetRichTextSize(80, sTargetNames)));
						}
						MouseIcon.m_sMouseIcon.ShowText(sTargetNames);
					}
					if (this.m_oActionTargetTypeListTemp.Count == 0)
					{
						this.m_oCurrentActionTargetType.Clear();
						MouseIcon.m_sMouseIcon.HideAll();
						this.m_oMouseInstruction.HideAll();
						MouseIcon.m_sMouseIcon.ShowText(string.Empty);
					}
				}
				else
				{
					// Without a controllable selection, the cursor shows map information for the
					// cell instead.
					this.m_oCurrentActionTargetType.Clear();
					MouseIcon.m_sMouseIcon.HideAll();
					this.m_oMouseInstruction.HideAll();
					MouseIcon.m_sMouseIcon.ShowText(Singleton<MapDisplayManager>.m_sInstance.GetMapInfoOnCell(gridPositionFromWorldPos.x, gridPositionFromWorldPos.y));
				}
				this.m_oActiontarget.HighLight();
				// A rock on the hovered cell shows a single dig marker carrying the rock's craft
				// list.
				CraftList rockOnPosition = RockManager.m_sRockManager.GetRockOnPosition(GridMap.m_sGridMap.GetGridPositionFromWorldPos(vMouseposition));
				if (rockOnPosition != null)
				{
					this.ClearPreview(this.m_oPreviewDig);
					this.AddSquarePreview(vMouseposition, gridPositionFromWorldPos, this.m_oPreviewDig, SoundName.NO_SOUND, GUIProvider.GUIType.DIG_CELL_ZONE_CONTAIN);
					this.m_oPreviewDig[0].GetComponentInChildren<CraftListGUI>().SetList(rockOnPosition, false, CraftListGUI.DisplayType.HAVE | CraftListGUI.DisplayType.COMPARAISON | CraftListGUI.DisplayType.QUALITY);
				}
				else
				{
					this.ClearPreview(this.m_oPreviewDig);
				}
			}
			// While the right-click menu is open, its entries follow the targets at the menu's map
			// position, not at the cursor. The friend target is cleared before comparing, so it
			// never reaches the menu.
			if (!ActionsMenu.m_sActionMenu.Empty() && ActionsMenu.m_sActionMenu.isActiveAndEnabled)
			{
				MapBuilderInteraction.ActionPossibleTarget actionPossibleTarget = new MapBuilderInteraction.ActionPossibleTarget();
				this.GetActionTargetAtMousePos(ActionsMenu.m_sActionMenu.m_oPositionOnMap, this.GetActionTargetTypeFromControlableCharacterSelected(), out actionPossibleTarget);
				actionPossibleTarget.m_oCharacterTargetFriends = null;
				if (!this.m_oActiontargetRightClick.ObjectEqual(actionPossibleTarget))
				{
					this.m_oActiontargetRightClick = actionPossibleTarget;
					List<ActionTargetType> actionTypePriority = this.GetActionTypePriority(this.m_oActiontargetRightClick);
					actionTypePriority.RemoveAll((ActionTargetType s) => (s & ActionTargetType.EXCLUDE_CONTEXTUAL) != ActionTargetType.NO_TARGET);
					ActionsMenu.m_sActionMenu.Clear();
					ActionsMenu.m_sActionMenu.AddAction(actionTypePriority, this.m_oActiontargetRightClick);
				}
			}
			break;
		}
		case MapBuilderInteraction.BuilderState.SETTING_OBJECT_ON_MAP:
			// Before the tap, the previews follow the cursor. Between tap and release they stay
			// put while the press and release handlers place them.
			if (!this.m_bSettingObjectAfterTap)
			{
				Vector3 vMousePosition;
				if (this.GetMouseWorldPos(out vMousePosition))
				{
					if (this.m_oObjectOnMapPreview.Count > 0)
					{
						// Non-trap wall previews are cleared and recreated each frame instead of
						// being moved.
						if (this.m_oObjectOnMapPreview[0] is ObjectOnMapWall && this.m_oObjectOnMapPreview[0].GetComponent<ObjectOnMapFuncTrapWall>() == null)
						{
							this.CleanPreview();
							this.AddPreview(vMousePosition);
						}
						else
						{
							this.MovePreview(vMousePosition);
						}
					}
					else
					{
						this.AddPreview(vMousePosition);
						if (this.PreviewCanRotate())
						{
							this.m_oMouseInstruction.ShowMiddleClick(ScriptLocalization.MOUSE_ROTATE);
						}
					}
					// Passing true includes blocked previews, so the cost is shown even where the
					// object cannot go.
					this.RefreshPReviewCraftCost(true);
				}
			}
			// The RotateObject button turns a single rotatable preview, but only before a tap.
			if (Input.GetButtonDown("RotateObject") && !this.m_bSettingObjectAfterTap && this.PreviewCanRotate())
			{
				this.m_oObjectOnMapPreview[0].GetComponent<ObjectOnMapFuncGridRotate>().RotateObject();
				return;
			}
			break;
		case MapBuilderInteraction.BuilderState.SELECT_TREE:
		{
			Vector3 vMousePosition;
			// Until a square drag starts, the nearest tree under the cursor is highlighted.
			if (!this.m_bSelectionSquare && this.GetMouseWorldPos(out vMousePosition))
			{
				this.StopHighLightList();
				this.HightLighClosest(vMousePosition, MapBuilderInteraction.ObjectSelectedType.TREE);
				return;
			}
			break;
		}
		case MapBuilderInteraction.BuilderState.SELECT_FIRE:
			break;
		case MapBuilderInteraction.BuilderState.SELECT_MUSHROOM:
		{
			Vector3 vMousePosition;
			if (!this.m_bSelectionSquare && this.GetMouseWorldPos(out vMousePosition))
			{
				this.StopHighLightList();
				this.HightLighClosest(vMousePosition, MapBuilderInteraction.ObjectSelectedType.MUSHROOM);
				return;
			}
			break;
		}
		case MapBuilderInteraction.BuilderState.SELECT_ROCK:
		{
			Vector3 vMousePosition;
			// Before a drag starts, a single dig marker sits on the hovered cell. The previous
			// marker is hidden and a new one is fetched each frame.
			if (!this.m_bStartSquare && this.GetMouseWorldPos(out vMousePosition))
			{
				this.ClearPreview(this.m_oPreviewDig);
				GameObject oPreview = GUIProvider.m_sGUIProvider.GetGUIIngame(GUIProvider.GUIType.DIG_CELL_ZONE_PREVIEW);
				oPreview.transform.position = GridMap.m_sGridMap.GetCenterCell(GridMap.m_sGridMap.GetGridPositionFromWorldPos(vMousePosition));
				this.m_oPreviewDig.Add(oPreview);
				return;
			}
			break;
		}
		case MapBuilderInteraction.BuilderState.SET_FLOOR:
		{
			Vector3 vMousePosition;
			// Before a drag starts, one floor marker shows whether the hovered cell accepts a
			// floor, together with the cost of one floor and a 1X1 size.
			if (!this.m_bStartSquare && this.GetMouseWorldPos(out vMousePosition))
			{
				this.ClearPreview(this.m_oPreviewFloor);
				this.ClearPreview(this.m_oPreviewFloorCant);
				IntVector2 gridPositionFromWorldPos2 = GridMap.m_sGridMap.GetGridPositionFromWorldPos(vMousePosition);
				GUIProvider.GUIType eGUIType = GUIProvider.GUIType.FLOOR_PREVIEW;
				if (!this.FloorCanDoAction(gridPositionFromWorldPos2))
				{
					eGUIType = GUIProvider.GUIType.FLOOR_PREVIEW_CAN_T;
				}
				GameObject oPreview = GUIProvider.m_sGUIProvider.GetGUIIngame(eGUIType);
				oPreview.transform.position = GridMap.m_sGridMap.GetCenterCell(gridPositionFromWorldPos2);
				if (eGUIType == GUIProvider.GUIType.FLOOR_PREVIEW)
				{
					this.m_oPreviewFloor.Add(oPreview);
				}
				else
				{
					this.m_oPreviewFloorCant.Add(oPreview);
				}
				this.RefreshPreviewCraftCost(1, this.m_oObjectOnMapFloorTemp);
				this.RefreshSizeRRoomOK(1, 1);
				return;
			}
			break;
		}
		case MapBuilderInteraction.BuilderState.SET_WIRE:
		case MapBuilderInteraction.BuilderState.SET_WALL:
		{
			Vector3 vMousePosition;
			// Before a drag starts, one connect marker of type SINGLE shows whether the hovered
			// cell accepts the wall or wire, together with the cost of one piece and a length of
			// 1.
			if (!this.m_bStartSquare && this.GetMouseWorldPos(out vMousePosition))
			{
				this.ClearPreview(this.m_oPreviewConnect);
				IntVector2 gridPositionFromWorldPos3 = GridMap.m_sGridMap.GetGridPositionFromWorldPos(vMousePosition);
				GameObject oPreview = GUIProvider.m_sGUIProvider.GetGUIIngame(this.m_oPreviewConnectType);
				oPreview.GetComponent<ConnectPreview>().SetPreviewType(this.m_oAutoTilemapConnectTemp, gridPositionFromWorldPos3.x, gridPositionFromWorldPos3.y, ConnectPreview.WallPreviewType.SINGLE, this.ConnectCanDoAction(gridPositionFromWorldPos3), this.m_bUpdateNeighboorTileMapOnPreview);
				oPreview.transform.position = GridMap.m_sGridMap.GetCenterCell(gridPositionFromWorldPos3);
				this.m_oPreviewConnect.Add(oPreview);
				this.RefreshPreviewCraftCost(1, this.m_oObjectOnMapConnectTemp);
				this.RefreshWallK(1);
				return;
			}
			break;
		}
		case MapBuilderInteraction.BuilderState.CANCEL_ACTION:
			break;
		case MapBuilderInteraction.BuilderState.DEMOLISH:
		{
			Vector3 vMousePosition;
			if (!this.m_bSelectionSquare && this.GetMouseWorldPos(out vMousePosition))
			{
				this.StopHighLightList();
				this.HightLighClosest(vMousePosition, MapBuilderInteraction.ObjectSelectedType.BUILD);
				return;
			}
			break;
		}
		// Targets are searched with the action's own zone type, not with the selection's context
		// kinds. Each controlled character then previews the action on the current target.
		case MapBuilderInteraction.BuilderState.ACTION_TARGET:
		{
			this.m_oActiontarget.StopHighLight();
			Vector3 vMousePosition;
			if (this.GetMouseWorldPos(out vMousePosition))
			{
				this.GetActionTargetAtMousePos(vMousePosition, this.m_oCharacterItemAttached[0].m_oActionITem.m_oActionZoneType, out this.m_oActiontarget);
			}
			this.m_oActiontarget.HighLight();
			foreach (ActionIconButtonCharacterAction.CharacterActionItem characterActionItem in this.m_oCharacterItemAttached)
			{
				if (characterActionItem.m_oCharacter.m_oCharaterAI.IsControlled())
				{
					characterActionItem.m_oCharacter.m_oCharacterDisplay.m_oDrawAction.PreviewAction(this.m_oActiontarget, characterActionItem.m_oActionITem.m_oTask);
				}
			}
			break;
		}
		case MapBuilderInteraction.BuilderState.ADD_ZONE:
		{
			Vector3 vMousePosition;
			// Before a drag starts, one zone marker sits on the hovered cell.
			if (!this.m_bStartSquare && this.GetMouseWorldPos(out vMousePosition))
			{
				this.ClearPreview(this.m_oZonePreview);
				GameObject oPreview = GUIProvider.m_sGUIProvider.GetGUIIngame(this.m_oPreviewZoneType);
				oPreview.transform.position = GridMap.m_sGridMap.GetCenterCell(GridMap.m_sGridMap.GetGridPositionFromWorldPos(vMousePosition));
				this.m_oZonePreview.Add(oPreview);
				break;
			}
			break;
		}
		case MapBuilderInteraction.BuilderState.REMOVE_ZONE:
		{
			Vector3 vMousePosition;
			if (!this.m_bStartSquare && this.GetMouseWorldPos(out vMousePosition))
			{
				this.ClearPreview(this.m_oZonePreview);
				GameObject oPreview = GUIProvider.m_sGUIProvider.GetGUIIngame(this.m_oPreviewZoneType);
				oPreview.transform.position = GridMap.m_sGridMap.GetCenterCell(GridMap.m_sGridMap.GetGridPositionFromWorldPos(vMousePosition));
				this.m_oZonePreview.Add(oPreview);
				break;
			}
			break;
		}
		case MapBuilderInteraction.BuilderState.EVIL_FINGER:
		{
			Vector3 vMousePosition;
			// The finger's target follows the cursor, and the characters it would hit are lit.
			if (this.GetMouseWorldPos(out vMousePosition))
			{
				this.m_oEvilFinger.DisplayTarget(vMousePosition);
				this.StopHighLightListCharacter();
				this.m_oCharacterHighLight = this.m_oEvilFinger.GetTargetedCharacterList(vMousePosition);
				this.HighLightListCharacter();
				return;
			}
			break;
		}
		case MapBuilderInteraction.BuilderState.ALARM_RALLY:
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Handles the start of a press. The cursor world position is stored as the anchor for squares,
	/// and the open action menu is hidden. Depending on the state, the tap then arms a selection
	/// square, records a start cell for square or line previews, or leaves a targeting mode.
	/// </summary>
	private void OnTapEditorZone(Object2DInputEvent oInput)
	{
		ActionsMenu.m_sActionMenu.gameObject.SetActive(false);
		Vector3 vMousePosition;
		this.GetMouseWorldPos(out vMousePosition);
		this.m_vMousPosTapSquareSelection = vMousePosition;
		switch (this.m_oState)
		{
		case MapBuilderInteraction.BuilderState.DEFAULT:
			this.m_bSelectionSquare = true;
			break;
		case MapBuilderInteraction.BuilderState.SETTING_OBJECT_ON_MAP:
			// The end point is set to (-1, -1), so the first comparison with a real cell always
			// differs.
			this.m_oSettingObjetStartPoint = GridMap.m_sGridMap.GetGridPositionFromWorldPos(this.m_vMousPosTapSquareSelection);
			this.m_oSettingObjetEndPoint = new IntVector2(-1, -1);
			this.m_bSettingObjectAfterTap = true;
			break;
		case MapBuilderInteraction.BuilderState.SELECT_TREE:
		case MapBuilderInteraction.BuilderState.SELECT_FIRE:
			this.m_bSelectionSquare = true;
			break;
		case MapBuilderInteraction.BuilderState.SELECT_MUSHROOM:
			this.m_bSelectionSquare = true;
			break;
		case MapBuilderInteraction.BuilderState.SELECT_ROCK:
		case MapBuilderInteraction.BuilderState.SET_FLOOR:
		case MapBuilderInteraction.BuilderState.SET_WIRE:
		case MapBuilderInteraction.BuilderState.SET_WALL:
			// Start and end both become the tapped cell, so the first press compares against it.
			this.m_bStartSquare = true;
			this.m_oStartPos = GridMap.m_sGridMap.GetGridPositionFromWorldPos(vMousePosition);
			this.m_oEndPos = this.m_oStartPos;
			break;
		case MapBuilderInteraction.BuilderState.CANCEL_ACTION:
		case MapBuilderInteraction.BuilderState.DEMOLISH:
			this.m_bSelectionSquare = true;
			break;
		case MapBuilderInteraction.BuilderState.ACTION_TARGET:
			this.SetState(MapBuilderInteraction.BuilderState.DEFAULT);
			break;
		case MapBuilderInteraction.BuilderState.ACTION_DROP_DOWN_MENU:
			this.SetState(MapBuilderInteraction.BuilderState.DEFAULT);
			break;
		case MapBuilderInteraction.BuilderState.ADD_ZONE:
		case MapBuilderInteraction.BuilderState.REMOVE_ZONE:
			this.m_bStartSquare = true;
			this.m_oStartPos = GridMap.m_sGridMap.GetGridPositionFromWorldPos(vMousePosition);
			this.m_oEndPos = this.m_oStartPos;
			break;
		case MapBuilderInteraction.BuilderState.EVIL_FINGER:
			// Each tap grows the finger's range.
			this.m_oEvilFinger.IncreaseTargetRange(vMousePosition);
			break;
		case MapBuilderInteraction.BuilderState.ALARM_RALLY:
			break;
		}
	}

	/// <summary>
	/// Runs while the press is held. It extends previews, highlights objects inside the dragged
	/// square and grows the evil finger range. After the state switch, the selection square is
	/// drawn once the cursor is more than the square root of 10 (about 3.16) world units from the
	/// tap.
	/// </summary>
	private void OnPressedEditorZone(Object2DInputEvent oInput)
	{
		Vector3 vMousePosition;
		switch (this.m_oState)
		{
		case MapBuilderInteraction.BuilderState.DEFAULT:
			break;
		case MapBuilderInteraction.BuilderState.SETTING_OBJECT_ON_MAP:
			this.m_bSettingObjectPessed = true;
			this.SettingPreviewObjectOnMapFromMousPos();
			break;
		case MapBuilderInteraction.BuilderState.SELECT_TREE:
			// Highlights refresh only once the cursor has left the tap point.
			if (this.GetMouseWorldPos(out vMousePosition) && !this.m_vMousPosTapSquareSelection.Equals(vMousePosition))
			{
				this.ChangeHightLightList(this.GetObjectUnderSquare<ObjectOnMap>(this.m_vMousPosTapSquareSelection, vMousePosition, MapBuilderInteraction.ObjectSelectedType.TREE));
			}
			break;
		case MapBuilderInteraction.BuilderState.SELECT_FIRE:
			break;
		case MapBuilderInteraction.BuilderState.SELECT_MUSHROOM:
			if (this.GetMouseWorldPos(out vMousePosition) && !this.m_vMousPosTapSquareSelection.Equals(vMousePosition))
			{
				this.ChangeHightLightList(this.GetObjectUnderSquare<ObjectOnMap>(this.m_vMousPosTapSquareSelection, vMousePosition, MapBuilderInteraction.ObjectSelectedType.MUSHROOM));
			}
			break;
		case MapBuilderInteraction.BuilderState.SELECT_ROCK:
			if (this.m_bStartSquare && this.GetMouseWorldPos(out vMousePosition))
			{
				this.AddSquarePreview(vMousePosition, this.m_oStartPos, this.m_oPreviewDig, SoundName.PICK_AXE_CLICK, GUIProvider.GUIType.DIG_CELL_ZONE_PREVIEW);
			}
			break;
		case MapBuilderInteraction.BuilderState.SET_FLOOR:
			if (this.m_bStartSquare && this.GetMouseWorldPos(out vMousePosition))
			{
				IntVector2 gridPositionFromWorldPos = GridMap.m_sGridMap.GetGridPositionFromWorldPos(vMousePosition);
				// Previews and texts are recomputed only when the cursor reaches a new cell. The
				// size text counts cells on both axes inclusively: start (2, 2) to (4, 5) shows
				// 3X4.
				if (!gridPositionFromWorldPos.Equals(this.m_oEndPos))
				{
					int iNbFloor = this.AddSquarePreview(vMousePosition, this.m_oStartPos, this.m_oPreviewFloor, this.m_oPreviewFloorCant, new MapBuilderInteraction.CanDoAction(this.FloorCanDoAction), SoundName.CONSTRUCTION_CLICK, GUIProvider.GUIType.FLOOR_PREVIEW, GUIProvider.GUIType.FLOOR_PREVIEW_CAN_T);
					this.RefreshPreviewCraftCost(iNbFloor, this.m_oObjectOnMapFloorTemp);
					this.RefreshSizeRRoomOK(ToolExt.AbsInt(gridPositionFromWorldPos.x - this.m_oStartPos.x) + 1, ToolExt.AbsInt(gridPositionFromWorldPos.y - this.m_oStartPos.y) + 1);
				}
			}
			break;
		case MapBuilderInteraction.BuilderState.SET_WIRE:
		case MapBuilderInteraction.BuilderState.SET_WALL:
			if (this.m_bStartSquare && this.GetMouseWorldPos(out vMousePosition))
			{
				IntVector2 gridPositionFromWorldPos2 = GridMap.m_sGridMap.GetGridPositionFromWorldPos(vMousePosition);
				if (!gridPositionFromWorldPos2.Equals(this.m_oEndPos))
				{
					int iNbConnect = this.AddLinePreview(vMousePosition, this.m_oStartPos, this.m_oPreviewConnect, new MapBuilderInteraction.CanDoAction(this.ConnectCanDoAction), SoundName.CONSTRUCTION_CLICK, this.m_oPreviewConnectType);
					this.RefreshPreviewCraftCost(iNbConnect, this.m_oObjectOnMapConnectTemp);
					// The length text is |dx| + |dy| + 1. For a straight drag from (2, 2) to (5,
					// 2), this gives 4.
					this.RefreshWallK(ToolExt.AbsInt(gridPositionFromWorldPos2.x - this.m_oStartPos.x) + (ToolExt.AbsInt(gridPositionFromWorldPos2.y - this.m_oStartPos.y) + 1));
				}
			}
			break;
		case MapBuilderInteraction.BuilderState.CANCEL_ACTION:
			break;
		case MapBuilderInteraction.BuilderState.DEMOLISH:
			if (this.GetMouseWorldPos(out vMousePosition) && !this.m_vMousPosTapSquareSelection.Equals(vMousePosition))
			{
				this.ChangeHightLightList(this.GetObjectUnderSquare<ObjectOnMap>(this.m_vMousPosTapSquareSelection, vMousePosition, MapBuilderInteraction.ObjectSelectedType.BUILD));
			}
			break;
		case MapBuilderInteraction.BuilderState.ACTION_TARGET:
			break;
		case MapBuilderInteraction.BuilderState.ACTION_DROP_DOWN_MENU:
			this.SetState(MapBuilderInteraction.BuilderState.DEFAULT);
			break;
		case MapBuilderInteraction.BuilderState.ADD_ZONE:
			if (this.m_bStartSquare && this.GetMouseWorldPos(out vMousePosition))
			{
				this.AddSquarePreview(vMousePosition, this.m_oStartPos, this.m_oZonePreview, this.m_oZoneSoundName, this.m_oPreviewZoneType);
			}
			break;
		case MapBuilderInteraction.BuilderState.REMOVE_ZONE:
			if (this.m_bStartSquare && this.GetMouseWorldPos(out vMousePosition))
			{
				this.AddSquarePreview(vMousePosition, this.m_oStartPos, this.m_oZonePreview, this.m_oZoneSoundName, this.m_oPreviewZoneType);
			}
			break;
		case MapBuilderInteraction.BuilderState.EVIL_FINGER:
			if (this.GetMouseWorldPos(out vMousePosition))
			{
				this.m_oEvilFinger.IncreaseTargetRange(vMousePosition);
			}
			break;
		case MapBuilderInteraction.BuilderState.ALARM_RALLY:
			break;
		}
		if (this.m_bSelectionSquare)
		{
			this.GetMouseWorldPos(out vMousePosition);
			// 10 is compared against the squared distance, so the threshold is a distance equal to
			// the square root of 10.
			if ((vMousePosition - this.m_vMousPosTapSquareSelection).sqrMagnitude > 10f)
			{
				this.m_oDrawSquare.Show();
				float minimum = Mathf.Min(this.m_vMousPosTapSquareSelection.x, vMousePosition.x);
				float maximum = Mathf.Max(this.m_vMousPosTapSquareSelection.x, vMousePosition.x);
				float minimum2 = Mathf.Min(this.m_vMousPosTapSquareSelection.y, vMousePosition.y);
				float maximum2 = Mathf.Max(this.m_vMousPosTapSquareSelection.y, vMousePosition.y);
				this.m_oDrawSquare.SetSqaureCorner(new Vector3(minimum, minimum2), new Vector3(maximum, maximum2));
			}
		}
	}

	/// <summary>
	/// Handles a click. It ends any square first, then selects something, marks a single object or
	/// applies the tool at the cursor, depending on the state.
	/// </summary>
	private void OnClickEditorZone(Object2DInputEvent oInput)
	{
		this.m_bSelectionSquare = false;
		this.m_oDrawSquare.Hide();
		Vector3 vMousePosition;
		switch (this.m_oState)
		{
		case MapBuilderInteraction.BuilderState.DEFAULT:
			if (this.GetMouseWorldPos(out vMousePosition))
			{
				// ALL searches every kind. The previous click's picks are passed in so repeated
				// clicks cycle through stacked characters and objects.
				this.GetObjectSelectTypeAtMousePos(vMousePosition, MapBuilderInteraction.ObjectSelectedType.ALL, ref this.m_oCharacterTargetClick, ref this.m_oObjectOnMapClick);
				if (this.m_oCharacterTargetClick == null)
				{
					this.ClearSelection();
				}
				else
				{
					// Without Control, the click replaces the selection. With Control, the
					// character is toggled in or out.
					if (!this.AddingSelectionKey())
					{
						this.ClearSelection();
					}
					this.AddSelection(this.m_oCharacterTargetClick.gameObject);
				}
				// An object is selected only when no character ended up selected. Road vehicles
				// get OnSelected but never join the selection.
				if (this.m_oGameObjectSelectedList.Count == 0 && this.m_oObjectOnMapClick != null)
				{
					if ((MapBuilderInteraction.GetObjectType(this.m_oObjectOnMapClick.gameObject) & MapBuilderInteraction.ObjectSelectedType.VEHICULE_ON_ROAD) != MapBuilderInteraction.ObjectSelectedType.NONE)
					{
						this.m_oObjectOnMapClick.OnSelected();
					}
					else
					{
						this.AddSelection(this.m_oObjectOnMapClick.gameObject);
					}
				}
			}
			break;
		case MapBuilderInteraction.BuilderState.SETTING_OBJECT_ON_MAP:
			break;
		case MapBuilderInteraction.BuilderState.SELECT_TREE:
			// Marks only the highlighted nearest tree. Update's TREE search in this mode is what
			// sets that highlight.
			if (this.m_oClosestHighLight != null && this.GetMouseWorldPos(out vMousePosition))
			{
				(this.m_oClosestHighLight as ObjectOnMapTree).AddTreeToBeChop();
				SoundManager.m_sSoundManager.PlayGameSound(SoundName.WOOD_AXE_CLICK, this.m_oPlayerCamera.transform.position);
				this.StopHighLightList();
			}
			break;
		case MapBuilderInteraction.BuilderState.SELECT_FIRE:
			if (this.GetMouseWorldPos(out vMousePosition))
			{
				// Unlike trees and mushrooms, every fire under the cursor is marked, not only the
				// nearest one.
				List<ObjectOnMapFire> oFireList = this.GetObjectUnderPosition<ObjectOnMapFire>(vMousePosition, MapBuilderInteraction.ObjectSelectedType.FIRE);
				foreach (ObjectOnMapFire objectOnMapFire in oFireList)
				{
					objectOnMapFire.AddFireToBeExtinguish();
				}
				SoundManager.m_sSoundManager.PlayGameSound(SoundName.EXTINGUISH_FIRE, this.m_oPlayerCamera.transform.position);
			}
			break;
		case MapBuilderInteraction.BuilderState.SELECT_MUSHROOM:
			if (this.m_oClosestHighLight != null && this.GetMouseWorldPos(out vMousePosition))
			{
				(this.m_oClosestHighLight as ObjectOnMapMushroom).AddToBePicked();
				SoundManager.m_sSoundManager.PlayGameSound(SoundName.WOOD_AXE_CLICK, this.m_oPlayerCamera.transform.position);
				this.StopHighLightList();
			}
			break;
		case MapBuilderInteraction.BuilderState.SELECT_ROCK:
			this.m_bStartSquare = false;
			if (this.GetMouseWorldPos(out vMousePosition))
			{
				// Marks the previewed dig cells for picking and shows an error when none needs it.
				this.PreviewToAction(vMousePosition, this.m_oPreviewDig, ScriptLocalization.GUI_FEED_BACK_CAN_T_DIG, new MapBuilderInteraction.CanDoAction(RockManager.m_sRockManager.IsRockNeedPicked), new MapBuilderInteraction.MarkDoAction(RockManager.m_sRockManager.MarkRockToPickUp));
				SoundManager.m_sSoundManager.PlayGameSound(SoundName.PICK_AXE_CLICK, this.m_oPlayerCamera.transform.position);
			}
			break;
		case MapBuilderInteraction.BuilderState.SET_FLOOR:
			this.m_bStartSquare = false;
			if (this.GetMouseWorldPos(out vMousePosition))
			{
				this.PreviewToAction(vMousePosition, this.m_oPreviewFloor, null, new MapBuilderInteraction.CanDoAction(this.FloorCanDoAction), new MapBuilderInteraction.MarkDoAction(this.FloorDoAction));
				SoundManager.m_sSoundManager.PlayGameSound(SoundName.CONSTRUCTION_CLICK, this.m_oPlayerCamera.transform.position);
			}
			break;
		case MapBuilderInteraction.BuilderState.SET_WIRE:
		case MapBuilderInteraction.BuilderState.SET_WALL:
			this.m_bStartSquare = false;
			if (this.GetMouseWorldPos(out vMousePosition))
			{
				this.PreviewToAction(vMousePosition, this.m_oPreviewConnect, null, new MapBuilderInteraction.CanDoAction(this.ConnectCanDoAction), new MapBuilderInteraction.MarkDoAction(this.ConnectDoAction));
				SoundManager.m_sSoundManager.PlayGameSound(SoundName.CONSTRUCTION_CLICK, this.m_oPlayerCamera.transform.position);
			}
			break;
		case MapBuilderInteraction.BuilderState.CANCEL_ACTION:
			if (this.GetMouseWorldPos(out vMousePosition))
			{
				// A click cancels at a single point: both rectangle corners coincide, so only
				// objects overlapping that point are found.
				switch (this.m_eCancelActionType)
				{
				case MapBuilderInteraction.CancelActionType.CANCEL_BUILD:
					this.CancelBuildAction(vMousePosition, vMousePosition, MapBuilderInteraction.CancelBuildType.CANCEL_PREVIEW);
					break;
				case MapBuilderInteraction.CancelActionType.CANCEL_ROCK:
					this.CancelRockAction(vMousePosition, vMousePosition);
					break;
				case MapBuilderInteraction.CancelActionType.CANCEL_TREE:
					this.CancelTreeAction(vMousePosition, vMousePosition);
					break;
				case MapBuilderInteraction.CancelActionType.CANCEL_HARVEST_PLANT:
					this.CancelMushroomAction(vMousePosition, vMousePosition);
					break;
				}
			}
			break;
		case MapBuilderInteraction.BuilderState.DEMOLISH:
			if (this.GetMouseWorldPos(out vMousePosition))
			{
				// Dismantles finished builds overlapping the point, one per frame through the
				// coroutine.
				this.CancelBuildAction(vMousePosition, vMousePosition, MapBuilderInteraction.CancelBuildType.CANCEL_BUILD);
				this.StopHighLightList();
			}
			break;
		case MapBuilderInteraction.BuilderState.ACTION_TARGET:
			break;
		case MapBuilderInteraction.BuilderState.ACTION_DROP_DOWN_MENU:
			this.SetState(MapBuilderInteraction.BuilderState.DEFAULT);
			break;
		case MapBuilderInteraction.BuilderState.ADD_ZONE:
		case MapBuilderInteraction.BuilderState.REMOVE_ZONE:
			break;
		case MapBuilderInteraction.BuilderState.EVIL_FINGER:
			break;
		case MapBuilderInteraction.BuilderState.ALARM_RALLY:
			break;
		}
	}

	/// <summary>
	/// Handles the end of a press. It commits the squares and previews built during the drag, then
	/// resets the per-drag flags. A square no bigger than the square root of 10 world units is
	/// dropped without effect.
	/// </summary>
	private void OnReleaseEditorZone(Object2DInputEvent oInput)
	{
		MapBuilderInteraction.BuilderState state = this.m_oState;
		switch (state)
		{
		case MapBuilderInteraction.BuilderState.DEFAULT:
		{
			if (this.m_bSelectionSquare)
			{
				Vector3 vMousePosition;
				this.GetMouseWorldPos(out vMousePosition);
				if ((vMousePosition - this.m_vMousPosTapSquareSelection).sqrMagnitude > 10f)
				{
					if (!this.AddingSelectionKey())
					{
						this.ClearSelection();
					}
					List<Character> objectUnderSquare = this.GetObjectUnderSquare<Character>(this.m_vMousPosTapSquareSelection, vMousePosition, MapBuilderInteraction.ObjectSelectedType.CHARACTER);
					foreach (Character character in objectUnderSquare)
					{
						// Only controlled characters are added from a square; other characters
						// inside it are ignored.
						if (character.m_oCharaterAI.IsControlled())
						{
							this.AddSelection(character.gameObject);
						}
					}
				}
				this.m_oDrawSquare.Hide();
				this.m_bSelectionSquare = false;
				return;
			}
			break;
		}
		case MapBuilderInteraction.BuilderState.SETTING_OBJECT_ON_MAP:
			// A tap released without any press event has placed nothing yet, so placement is
			// triggered here.
			if (!this.m_bSettingObjectPessed)
			{
				this.SettingPreviewObjectOnMapFromMousPos();
			}
			this.m_bSettingObjectPessed = false;
			// After a wall drag, the whole line of previews is committed in one go and then
			// discarded.
			if (this.m_bSettingObjectDrag)
			{
				this.SettingPreviewObject();
				this.CleanPreview();
				this.m_bSettingObjectDrag = false;
			}
			// Clearing the flag lets Update move the preview with the cursor again.
			this.m_bSettingObjectAfterTap = false;
			break;
		case MapBuilderInteraction.BuilderState.SELECT_TREE:
		{
			if (this.m_bSelectionSquare)
			{
				Vector3 vMousePosition;
				this.GetMouseWorldPos(out vMousePosition);
				if ((vMousePosition - this.m_vMousPosTapSquareSelection).sqrMagnitude > 10f)
				{
					List<ObjectOnMapTree> oTreeList = this.GetObjectUnderSquare<ObjectOnMapTree>(this.m_vMousPosTapSquareSelection, vMousePosition, MapBuilderInteraction.ObjectSelectedType.TREE);
					foreach (ObjectOnMapTree objectOnMapTree in oTreeList)
					{
						objectOnMapTree.AddTreeToBeChop();
					}
					SoundManager.m_sSoundManager.PlayGameSound(SoundName.WOOD_AXE_CLICK, this.m_oPlayerCamera.transform.position);
				}
				this.m_oDrawSquare.Hide();
				this.m_bSelectionSquare = false;
				this.StopHighLightList();
				return;
			}
			break;
		}
		case MapBuilderInteraction.BuilderState.SELECT_FIRE:
		{
			if (this.m_bSelectionSquare)
			{
				Vector3 vMousePosition;
				this.GetMouseWorldPos(out vMousePosition);
				if ((vMousePosition - this.m_vMousPosTapSquareSelection).sqrMagnitude > 10f)
				{
					List<ObjectOnMapFire> oFireList = this.GetObjectUnderSquare<ObjectOnMapFire>(this.m_vMousPosTapSquareSelection, vMousePosition, MapBuilderInteraction.ObjectSelectedType.FIRE);
					foreach (ObjectOnMapFire objectOnMapFire in oFireList)
					{
						objectOnMapFire.AddFireToBeExtinguish();
					}
					SoundManager.m_sSoundManager.PlayGameSound(SoundName.EXTINGUISH_FIRE, this.m_oPlayerCamera.transform.position);
				}
				this.m_oDrawSquare.Hide();
				this.m_bSelectionSquare = false;
				return;
			}
			break;
		}
		case MapBuilderInteraction.BuilderState.SELECT_MUSHROOM:
		{
			if (this.m_bSelectionSquare)
			{
				Vector3 vMousePosition;
				this.GetMouseWorldPos(out vMousePosition);
				if ((vMousePosition - this.m_vMousPosTapSquareSelection).sqrMagnitude > 10f)
				{
					List<ObjectOnMapMushroom> oMushroomList = this.GetObjectUnderSquare<ObjectOnMapMushroom>(this.m_vMousPosTapSquareSelection, vMousePosition, MapBuilderInteraction.ObjectSelectedType.MUSHROOM);
					foreach (ObjectOnMapMushroom objectOnMapMushroom in oMushroomList)
					{
						objectOnMapMushroom.AddToBePicked();
					}
					SoundManager.m_sSoundManager.PlayGameSound(SoundName.WOOD_AXE_CLICK, this.m_oPlayerCamera.transform.position);
				}
				this.m_oDrawSquare.Hide();
				this.m_bSelectionSquare = false;
				this.StopHighLightList();
				return;
			}
			break;
		}
		case MapBuilderInteraction.BuilderState.SELECT_ROCK:
		{
			if (this.m_bStartSquare)
			{
				Vector3 vMouseposition;
				if (this.GetMouseWorldPos(out vMouseposition))
				{
					// Marks every previewed cell for digging. The message appears when none of
					// them needs picking.
					this.PreviewToAction(vMouseposition, this.m_oPreviewDig, ScriptLocalization.GUI_FEED_BACK_CAN_T_DIG, new MapBuilderInteraction.CanDoAction(RockManager.m_sRockManager.IsRockNeedPicked), new MapBuilderInteraction.MarkDoAction(RockManager.m_sRockManager.MarkRockToPickUp));
					SoundManager.m_sSoundManager.PlayGameSound(SoundName.PICK_AXE_CLICK, this.m_oPlayerCamera.transform.position);
				}
				this.ClearPreview(this.m_oPreviewDig);
				this.m_bStartSquare = false;
				return;
			}
			break;
		}
		case MapBuilderInteraction.BuilderState.SET_FLOOR:
		{
			if (this.m_bStartSquare)
			{
				Vector3 vMouseposition2;
				if (this.GetMouseWorldPos(out vMouseposition2))
				{
					// Places a floor on every previewed placeable cell. Blocked-cell markers live
					// in the other list and are only cleared.
					this.PreviewToAction(vMouseposition2, this.m_oPreviewFloor, null, new MapBuilderInteraction.CanDoAction(this.FloorCanDoAction), new MapBuilderInteraction.MarkDoAction(this.FloorDoAction));
					SoundManager.m_sSoundManager.PlayGameSound(SoundName.BUILD, this.m_oPlayerCamera.transform.position);
				}
				this.ClearPreview(this.m_oPreviewFloor);
				this.ClearPreview(this.m_oPreviewFloorCant);
				this.m_bStartSquare = false;
				return;
			}
			break;
		}
		case MapBuilderInteraction.BuilderState.SET_WIRE:
		case MapBuilderInteraction.BuilderState.SET_WALL:
		{
			if (this.m_bStartSquare)
			{
				Vector3 vMouseposition3;
				if (this.GetMouseWorldPos(out vMouseposition3))
				{
					// Places a wall or wire on every previewed connect cell that accepts one.
					this.PreviewToAction(vMouseposition3, this.m_oPreviewConnect, null, new MapBuilderInteraction.CanDoAction(this.ConnectCanDoAction), new MapBuilderInteraction.MarkDoAction(this.ConnectDoAction));
					SoundManager.m_sSoundManager.PlayGameSound(SoundName.BUILD, this.m_oPlayerCamera.transform.position);
				}
				this.ClearPreview(this.m_oPreviewConnect);
				this.m_bStartSquare = false;
				return;
			}
			break;
		}
		case MapBuilderInteraction.BuilderState.CANCEL_ACTION:
			if (this.m_bSelectionSquare)
			{
				Vector3 vMousePosition;
				this.GetMouseWorldPos(out vMousePosition);
				if ((vMousePosition - this.m_vMousPosTapSquareSelection).sqrMagnitude > 10f)
				{
					switch (this.m_eCancelActionType)
					{
					case MapBuilderInteraction.CancelActionType.CANCEL_BUILD:
						this.CancelBuildAction(this.m_vMousPosTapSquareSelection, vMousePosition, MapBuilderInteraction.CancelBuildType.CANCEL_PREVIEW);
						break;
					case MapBuilderInteraction.CancelActionType.CANCEL_ROCK:
						this.CancelRockAction(this.m_vMousPosTapSquareSelection, vMousePosition);
						break;
					case MapBuilderInteraction.CancelActionType.CANCEL_TREE:
						this.CancelTreeAction(this.m_vMousPosTapSquareSelection, vMousePosition);
						break;
					case MapBuilderInteraction.CancelActionType.CANCEL_HARVEST_PLANT:
						this.CancelMushroomAction(this.m_vMousPosTapSquareSelection, vMousePosition);
						break;
					}
				}
				this.m_oDrawSquare.Hide();
				this.m_bSelectionSquare = false;
				return;
			}
			break;
		case MapBuilderInteraction.BuilderState.DEMOLISH:
			if (this.m_bSelectionSquare)
			{
				Vector3 oEndPosition;
				this.GetMouseWorldPos(out oEndPosition);
				if ((oEndPosition - this.m_vMousPosTapSquareSelection).sqrMagnitude > 10f)
				{
					this.CancelBuildAction(this.m_vMousPosTapSquareSelection, oEndPosition, MapBuilderInteraction.CancelBuildType.CANCEL_BUILD);
				}
				this.m_oDrawSquare.Hide();
				this.m_bSelectionSquare = false;
				this.StopHighLightList();
				return;
			}
			break;
		case MapBuilderInteraction.BuilderState.ACTION_TARGET:
			return;
		case MapBuilderInteraction.BuilderState.ACTION_DROP_DOWN_MENU:
			this.SetState(MapBuilderInteraction.BuilderState.DEFAULT);
			return;
		case MapBuilderInteraction.BuilderState.ADD_ZONE:
		case MapBuilderInteraction.BuilderState.REMOVE_ZONE:
			if (this.m_bStartSquare)
			{
				Vector3 vMousePosition;
				if (this.GetMouseWorldPos(out vMousePosition))
				{
					// Uses the cell test and action chosen by the zone starter, so the same code
					// serves adding and removing blood or fire zones.
					this.PreviewToAction(vMousePosition, this.m_oZonePreview, null, this.m_oCanAZone, this.m_oChangeZone);
					SoundManager.m_sSoundManager.PlayGameSound(this.m_oZoneSoundName, this.m_oPlayerCamera.transform.position);
				}
				this.ClearPreview(this.m_oZonePreview);
				this.m_bStartSquare = false;
				return;
			}
			break;
		case MapBuilderInteraction.BuilderState.EVIL_FINGER:
		{
			Vector3 vMouseposition4;
			if (this.GetMouseWorldPos(out vMouseposition4))
			{
				// The evil finger strikes at the release point, then the range grown during the
				// press is reset.
				this.m_oEvilFinger.HitPosition(vMouseposition4);
			}
			this.m_oEvilFinger.ResetTargetRange();
			return;
		}
		case MapBuilderInteraction.BuilderState.ALARM_RALLY:
		{
			Vector3 vMouseposition5;
			if (this.GetMouseWorldPos(out vMouseposition5))
			{
				// The alarm receives the rally point, and the state stays ALARM_RALLY until a
				// right-click.
				this.m_oAlarm.HitPosition(vMouseposition5);
			}
			break;
		}
		default:
			return;
		}
	}

	/// <summary>
	/// In DEFAULT with a controllable selection, a single possible action runs at once and several
	/// open the drop-down menu at the cursor. In ACTION_TARGET it gives the pending action. In
	/// every other mode it returns to DEFAULT.
	/// </summary>
	public void OnRightClick()
	{
		Vector3 vMouseWorldPos = Vector3.zero;
		switch (this.m_oState)
		{
		case MapBuilderInteraction.BuilderState.DEFAULT:
			if (this.GetMouseWorldPos(out vMouseWorldPos))
			{
				IntVector2 gridPositionFromWorldPos = GridMap.m_sGridMap.GetGridPositionFromWorldPos(vMouseWorldPos);
			}
			if (this.GetMouseWorldPos(out vMouseWorldPos) && this.IsControlableCharacterSelected())
			{
				this.GetActionTargetAtMousePos(vMouseWorldPos, this.GetActionTargetTypeFromControlableCharacterSelected(), out this.m_oActiontargetRightClick);
				List<ActionTargetType> actionTypePriority = this.GetActionTypePriority(this.m_oActiontargetRightClick);
				actionTypePriority.RemoveAll((ActionTargetType s) => (s & ActionTargetType.EXCLUDE_CONTEXTUAL) != ActionTargetType.NO_TARGET);
				this.m_oActiontargetRightClick.m_oCharacterTargetFriends = null;
				if (actionTypePriority.Count == 1)
				{
					ActionsMenu.m_sActionMenu.Clear();
					this.ExecuteActionSelectedOnTarget(actionTypePriority[0], this.m_oActiontargetRightClick);
					return;
				}
				if (actionTypePriority.Count > 1)
				{
					ActionsMenu.m_sActionMenu.gameObject.SetActive(true);
					ActionsMenu.m_sActionMenu.Clear();
					ActionsMenu.m_sActionMenu.AddAction(actionTypePriority, this.m_oActiontargetRightClick);
					ActionsMenu.m_sActionMenu.SetPostion(vMouseWorldPos);
					MouseIcon.m_sMouseIcon.ShowText(string.Empty);
					return;
				}
			}
			break;
		case MapBuilderInteraction.BuilderState.SETTING_OBJECT_ON_MAP:
			this.SetState(MapBuilderInteraction.BuilderState.DEFAULT);
			return;
		case MapBuilderInteraction.BuilderState.SELECT_TREE:
			this.SetState(MapBuilderInteraction.BuilderState.DEFAULT);
			return;
		case MapBuilderInteraction.BuilderState.SELECT_FIRE:
			this.SetState(MapBuilderInteraction.BuilderState.DEFAULT);
			return;
		case MapBuilderInteraction.BuilderState.SELECT_MUSHROOM:
			this.SetState(MapBuilderInteraction.BuilderState.DEFAULT);
			return;
		case MapBuilderInteraction.BuilderState.SELECT_ROCK:
			this.SetState(MapBuilderInteraction.BuilderState.DEFAULT);
			return;
		case MapBuilderInteraction.BuilderState.SET_FLOOR:
			this.SetState(MapBuilderInteraction.BuilderState.DEFAULT);
			return;
		case MapBuilderInteraction.BuilderState.SET_WIRE:
		case MapBuilderInteraction.BuilderState.SET_WALL:
			this.SetState(MapBuilderInteraction.BuilderState.DEFAULT);
			return;
		case MapBuilderInteraction.BuilderState.CANCEL_ACTION:
			this.SetState(MapBuilderInteraction.BuilderState.DEFAULT);
			return;
		case MapBuilderInteraction.BuilderState.DEMOLISH:
			this.SetState(MapBuilderInteraction.BuilderState.DEFAULT);
			return;
		case MapBuilderInteraction.BuilderState.ACTION_TARGET:
			// Move orders go through CharacterListMoveTo, so each controlled character gets its
			// own position from the group placement.
			if (this.m_oCharacterItemAttached[0].m_oActionITem.m_oTask is TaskOrderGoToAndStay)
			{
				List<Character> oCharacters = new List<Character>();
				foreach (ActionIconButtonCharacterAction.CharacterActionItem characterActionItem in this.m_oCharacterItemAttached)
				{
					if (characterActionItem.m_oCharacter.m_oCharaterAI.IsControlled())
					{
						oCharacters.Add(characterActionItem.m_oCharacter);
					}
				}
				this.CharacterListMoveTo(oCharacters, this.m_oActiontarget.m_vPositionTarget);
			}
			else
			{
				foreach (ActionIconButtonCharacterAction.CharacterActionItem characterActionItem2 in this.m_oCharacterItemAttached)
				{
					if (characterActionItem2.m_oCharacter.m_oCharaterAI.IsControlled() && characterActionItem2.m_oActionITem.IsPowerCanBeStarted())
					{
						// Targets are preferred in the order friend, then enemy, then position. A
						// character with none of these gets no order.
						if (this.m_oActiontarget.m_oCharacterTargetFriends != null)
						{
							this.AddOrder(characterActionItem2.m_oCharacter, characterActionItem2.m_oActionITem.m_oTask, new ActionInfo(characterActionItem2.m_oCharacter, this.m_oActiontarget.m_oCharacterTargetFriends));
							this.m_bTargetSelected = true;
						}
						else if (this.m_oActiontarget.m_oCharacterTargetEnnemy != null)
						{
							this.AddOrder(characterActionItem2.m_oCharacter, characterActionItem2.m_oActionITem.m_oTask, new ActionInfo(characterActionItem2.m_oCharacter, this.m_oActiontarget.m_oCharacterTargetEnnemy));
							this.m_bTargetSelected = true;
						}
						else if (this.m_oActiontarget.m_bPositionTargetSet)
						{
							this.AddOrder(characterActionItem2.m_oCharacter, characterActionItem2.m_oActionITem.m_oTask, new ActionInfo(characterActionItem2.m_oCharacter, this.m_oActiontarget.m_vPositionTarget));
							this.m_bTargetSelected = true;
						}
						if (characterActionItem2.m_oActionITem.m_oTask is TaskOrderPower)
						{
							characterActionItem2.m_oCharacter.m_oCharacterDisplay.m_oDrawAction.DisplaySetActionTarget(characterActionItem2.m_oActionITem.m_oTask as TaskOrderPower, this.m_oActiontarget);
						}
					}
				}
			}
			// The mode is left only when at least one order was given; otherwise it stays active.
			if (this.m_bTargetSelected)
			{
				this.SetState(MapBuilderInteraction.BuilderState.DEFAULT);
				return;
			}
			break;
		case MapBuilderInteraction.BuilderState.ACTION_DROP_DOWN_MENU:
			this.SetState(MapBuilderInteraction.BuilderState.DEFAULT);
			return;
		case MapBuilderInteraction.BuilderState.ADD_ZONE:
		case MapBuilderInteraction.BuilderState.REMOVE_ZONE:
			this.SetState(MapBuilderInteraction.BuilderState.DEFAULT);
			return;
		case MapBuilderInteraction.BuilderState.EVIL_FINGER:
			this.SetState(MapBuilderInteraction.BuilderState.DEFAULT);
			return;
		case MapBuilderInteraction.BuilderState.ALARM_RALLY:
			this.SetState(MapBuilderInteraction.BuilderState.DEFAULT);
			return;
		default:
			return;
		}
	}

	/// <summary>
	/// The current input mode. Change it only through SetState so that the exit and entry blocks
	/// run.
	/// </summary>
	public MapBuilderInteraction.BuilderState m_oState;

	public static MapBuilderInteraction m_sMapEditorInteraction;

	/// <summary>
	/// Source of tap and click events.
	/// </summary>
	public Object2DInputEvent m_oInputFullScreen;

	/// <summary>
	/// Source of press and release events.
	/// </summary>
	public Object2DInputEvent m_oInputFullScreenPRess;

	public Camera m_oPlayerCamera;

	public Camera m_oGUICamera;

	public PoolManager m_oCornerSelectionPool;

	/// <summary>
	/// World position of the last tap. It is the anchor corner for selection squares and the
	/// reference point for the drag threshold.
	/// </summary>
	private Vector3 m_vMousPosTapSquareSelection;

	public DrawSquare m_oDrawSquare;

	/// <summary>
	/// True from a tap in a square-capable mode until the release or click that consumes it.
	/// </summary>
	public bool m_bSelectionSquare;

	/// <summary>
	/// Grid cell of the tap during placement. The end point below is the last cell reached and is
	/// compared to skip repeated work on the same cell.
	/// </summary>
	public IntVector2 m_oSettingObjetStartPoint;

	public IntVector2 m_oSettingObjetEndPoint;

	/// <summary>
	/// True between a tap and its release in SETTING_OBJECT_ON_MAP. While it is set, Update stops
	/// moving the preview.
	/// </summary>
	public bool m_bSettingObjectAfterTap;

	/// <summary>
	/// Set when a press event arrives during placement, so the release knows placement has already
	/// happened.
	/// </summary>
	public bool m_bSettingObjectPessed;

	/// <summary>
	/// Set when a wall drag has built a line of previews that the release must commit.
	/// </summary>
	public bool m_bSettingObjectDrag;

	/// <summary>
	/// Pool index of the object type being placed, set by OnMenuItemObjectOnMapTap.
	/// </summary>
	public int m_iSettingObjectOnMapIndex;

	/// <summary>
	/// Costs shown next to the cursor for the current previews.
	/// </summary>
	public CraftList m_oPreviewCraftList;

	/// <summary>
	/// Map objects used as placement previews and committed by SettingPreviewObject.
	/// </summary>
	private List<ObjectOnMap> m_oObjectOnMapPreview = new List<ObjectOnMap>();

	/// <summary>
	/// Every selected game object, in selection order. Its first entry sets the selection's type.
	/// </summary>
	private List<GameObject> m_oGameObjectSelectedList = new List<GameObject>();

	/// <summary>
	/// Selected characters not on a mission; the source for orders and action menus.
	/// </summary>
	private List<Character> m_oCharacterSelected = new List<Character>();

	private List<ObjectOnMap> m_ObjectOnMapSelected = new List<ObjectOnMap>();

	/// <summary>
	/// Start and last cells of the current square or line drag. m_oEndPos also decides when the
	/// drag sounds play.
	/// </summary>
	public IntVector2 m_oStartPos;

	public IntVector2 m_oEndPos;

	/// <summary>
	/// True from a tap until release in the rock, floor, connect and zone modes. While it is set,
	/// Update stops drawing the single hover marker.
	/// </summary>
	private bool m_bStartSquare;

	/// <summary>
	/// Dig markers shown on hover and during rock drags.
	/// </summary>
	private List<GameObject> m_oPreviewDig = new List<GameObject>();

	private List<GameObject> m_oPreviewBlood = new List<GameObject>();

	private MapBuilderInteraction.ZoneChangeType m_oZoneChangeType;

	/// <summary>
	/// Zone markers for the current add or remove drag.
	/// </summary>
	private List<GameObject> m_oZonePreview = new List<GameObject>();

	private GUIProvider.GUIType m_oPreviewZoneType;

	/// <summary>
	/// Cell test and cell action for the zone tool, set by the zone starters.
	/// </summary>
	private MapBuilderInteraction.CanDoAction m_oCanAZone;

	private MapBuilderInteraction.MarkDoAction m_oChangeZone;

	private SoundName m_oZoneSoundName;

	/// <summary>
	/// Floor markers split into placeable cells and blocked cells.
	/// </summary>
	private List<GameObject> m_oPreviewFloor = new List<GameObject>();

	private List<GameObject> m_oPreviewFloorCant = new List<GameObject>();

	public ObjectOnMapEvilFinger m_oEvilFinger;

	public ObjectOnMapAlarm m_oAlarm;

	/// <summary>
	/// Character and action pairs of the pending targeted action, set by ActionTarget.
	/// </summary>
	private List<ActionIconButtonCharacterAction.CharacterActionItem> m_oCharacterItemAttached;

	private ActionIconButtonCharacterAction m_oActionIconButtonCharacterAction;

	public CharacterActionMenu m_oCharacterActionMenu;

	public CharacterActionMenu m_oCharacterActionMenuMulti;

	public CharacterActionMenu m_oCharacterNonMonsterActionMenu;

	private bool m_bTargetSelected;

	/// <summary>
	/// Floor template consulted by FloorCanDoAction. It is set for SET_FLOOR and cleared on exit.
	/// </summary>
	private ObjectOnMapFloor m_oObjectOnMapFloorTemp;

	/// <summary>
	/// Line markers for wall and wire drags.
	/// </summary>
	private List<GameObject> m_oPreviewConnect = new List<GameObject>();

	private GUIProvider.GUIType m_oPreviewConnectType;

	/// <summary>
	/// Wall or wire template consulted by ConnectCanDoAction.
	/// </summary>
	private ObjectOnMapBuild m_oObjectOnMapConnectTemp;

	/// <summary>
	/// Tilemap passed to the line previews: the wall tilemap for walls, the wire highlight tilemap
	/// for wires.
	/// </summary>
	private AutoTilemapConnect m_oAutoTilemapConnectTemp;

	/// <summary>
	/// Passed to SetPreviewType: true for wires, false for walls.
	/// </summary>
	private bool m_bUpdateNeighboorTileMapOnPreview;

	/// <summary>
	/// Nearest object found by HightLighClosest; the tree and mushroom clicks act on it.
	/// </summary>
	private ObjectOnMap m_oClosestHighLight;

	/// <summary>
	/// Objects currently lit through ChangeHightLightList; StopHighLightList unlights them.
	/// </summary>
	private List<ObjectOnMap> m_oObjectOnMaphHightLight = new List<ObjectOnMap>();

	private List<ObjectOnMap> m_oHighLightList = new List<ObjectOnMap>();

	/// <summary>
	/// Characters lit by the evil finger target.
	/// </summary>
	private List<Character> m_oCharacterHighLight = new List<Character>();

	private MapBuilderInteraction.CancelActionType m_eCancelActionType;

	/// <summary>
	/// Targets last shown in DEFAULT, or the cursor targets in ACTION_TARGET.
	/// </summary>
	private MapBuilderInteraction.ActionPossibleTarget m_oActiontarget = new MapBuilderInteraction.ActionPossibleTarget();

	/// <summary>
	/// Target kinds behind the hover text currently shown.
	/// </summary>
	private List<ActionTargetType> m_oCurrentActionTargetType = new List<ActionTargetType>();

	/// <summary>
	/// Targets used by the right-click menu and by a direct right-click order.
	/// </summary>
	private MapBuilderInteraction.ActionPossibleTarget m_oActiontargetRightClick = new MapBuilderInteraction.ActionPossibleTarget();

	/// <summary>
	/// Last stacks found by a click. An identical new stack triggers cycling.
	/// </summary>
	public List<Character> m_oCharacterClickList = new List<Character>();

	public List<ObjectOnMap> m_oObjectOnMapClickList = new List<ObjectOnMap>();

	/// <summary>
	/// Rotating index into m_oCharacterSelected, used by GetSelectedCharacterCycle.
	/// </summary>
	private int m_iCharacterDoActionIndexInList;

	/// <summary>
	/// Last clicked character and object, passed by ref into GetObjectSelectTypeAtMousePos to cycle
	/// picks.
	/// </summary>
	public Character m_oCharacterTargetClick;

	public ObjectOnMap m_oObjectOnMapClick;

	public MouseInstruction m_oMouseInstruction;

	/// <summary>
	/// Per-frame scratch data for the DEFAULT hover search.
	/// </summary>
	private List<ActionTargetType> m_oActionTargetTypeListTemp = new List<ActionTargetType>();

	private MapBuilderInteraction.ActionPossibleTarget m_oActiontargetTemp = new MapBuilderInteraction.ActionPossibleTarget();

	/// <summary>
	/// Input modes of the interaction. SetState gives most of them exit and entry blocks, and every
	/// input handler switches on them.
	/// </summary>
	public enum BuilderState
	{
		DEFAULT,
		SETTING_OBJECT_ON_MAP,
		SELECT_TREE,
		SELECT_FIRE,
		SELECT_MUSHROOM,
		SELECT_ROCK,
		SET_FLOOR,
		SET_WIRE,
		SET_WALL,
		CANCEL_ACTION,
		DEMOLISH,
		ACTION_TARGET,
		CONTEXTUAL_ACTION,
		ACTION_DROP_DOWN_MENU,
		ADD_ZONE,
		REMOVE_ZONE,
		EVIL_FINGER,
		ALARM_RALLY
	}

	/// <summary>
	/// Bit flags classifying selectable things. GetObjectType returns one or two bits, and searches
	/// test them against composite masks. ROCK is 1 and TREE is 2 implicitly, then each kind has
	/// its own bit up to CEMETARY at 2^21.
	/// </summary>
	public enum ObjectSelectedType
	{
		NONE,
		ROCK,
		TREE,
		MUSHROOM = 4,
		FLOOR = 8,
		WALL = 16,
		DOOR = 32,
		OBJECT_BUILD_WIRE_UNDERGROUND = 64,
		OBJECT_BUILD_UNDERGROUND = 128,
		OBJECT_BUILD_ON_GROUND = 256,
		OBJECT_BUILD_ON_FLOOR = 512,
		BODY_PART = 1024,
		MOVING_OBJECT = 2048,
		QUANTITY_OBJECT = 4096,
		FIRE = 8192,
		ADVERTISING_PANEL = 16384,
		FOREST_CREATURE_NOT_CONTROLLED = 32768,
		HUNTER_NOT_CONTROLLED = 65536,
		VICTIM_NOT_CONTROLLED = 131072,
		MONSTERS_NOT_CONTROLLED = 262144,
		CONTROLLED_CHARACTER = 524288,
		VEHICULE_ON_ROAD = 1048576,
		CEMETARY = 2097152,
		/// <summary>
		/// CHARACTER = 1015808, the five character bits: 32768 + 65536 + 131072 + 262144 + 524288.
		/// </summary>
		CHARACTER = 1015808,
		/// <summary>
		/// ALL = 4194303 = 2^22 - 1, every bit from ROCK to CEMETARY.
		/// </summary>
		ALL = 4194303,
		/// <summary>
		/// BUILD = 17400 = FLOOR 8 + WALL 16 + DOOR 32 + 64 + 128 + 256 + 512 + ADVERTISING_PANEL
		/// 16384. These bits make searches scan the grid-object lists.
		/// </summary>
		BUILD = 17400,
		/// <summary>
		/// TO_BE_PICKED has the same value as MUSHROOM.
		/// </summary>
		TO_BE_PICKED = 4,
		/// <summary>
		/// NOT_BUILD_OBJECT_ON_MAP = 15367 = ROCK 1 + TREE 2 + MUSHROOM 4 + BODY_PART 1024 +
		/// MOVING_OBJECT 2048 + QUANTITY_OBJECT 4096 + FIRE 8192. These bits make searches scan the
		/// per-cell object lists.
		/// </summary>
		NOT_BUILD_OBJECT_ON_MAP = 15367,
		/// <summary>
		/// ON_SELECT_ONLY has the same value as VEHICULE_ON_ROAD.
		/// </summary>
		ON_SELECT_ONLY = 1048576
	}

	/// <summary>
	/// Mode of CancelBuildAction: stop unfinished builds, or dismantle finished ones.
	/// </summary>
	private enum CancelBuildType
	{
		CANCEL_PREVIEW,
		CANCEL_BUILD
	}

	/// <summary>
	/// Which marking a CANCEL_ACTION click or square removes; it also sets that mode's icon and
	/// instruction.
	/// </summary>
	private enum CancelActionType
	{
		CANCEL_BUILD,
		CANCEL_ROCK,
		CANCEL_TREE,
		CANCEL_HARVEST_PLANT
	}

	/// <summary>
	/// Which grid zone the zone tool edits.
	/// </summary>
	private enum ZoneChangeType
	{
		CHANGE_BLOOD_ZONE,
		CHANGE_FIRE_ZONE
	}

	/// <summary>
	/// Cell test used by previews and PreviewToAction.
	/// </summary>
	private delegate bool CanDoAction(IntVector2 oPos);

	/// <summary>
	/// Cell action applied by PreviewToAction.
	/// </summary>
	private delegate void MarkDoAction(int iX, int iY);

	/// <summary>
	/// Holds the candidate targets found at one point, at most one per kind, plus flags for
	/// position, blood and rock cells. GetActionTargetAtMousePos fills it, GetActionTypePriority
	/// ranks it, and ExecuteActionSelectedOnTarget acts on it.
	/// </summary>
	public class ActionPossibleTarget
	{
		/// <summary>
		/// Lights every target that is set. Function components (equipment, treadmill, refill,
		/// reload) are lit through the object they are attached to. Position, blood and rock cells
		/// have nothing to light.
		/// </summary>
		public void HighLight()
		{
			this.HightLight(this.m_oCharacterTargetFriends);
			this.HightLight(this.m_oCharacterTargetEnnemy);
			this.HightLight(this.m_oFood);
			this.HightLight(this.m_oObjectMoving);
			if (this.m_oEquipement != null)
			{
				this.HightLight(this.m_oEquipement.GetObjectOnMapAttach());
			}
			this.HightLight(this.m_oBed);
			this.HightLight(this.m_oObjectToRepair);
			this.HightLight(this.m_oObjectWood);
			this.HightLight(this.m_oObjectFire);
			this.HightLight(this.m_oBuild);
			this.HightLight(this.m_oBodyPart);
			this.HightLight(this.m_oResearchMachine);
			this.HightLight(this.m_oHealingPad);
			this.HightLight(this.m_oCrafter);
			this.HightLight(this.m_oInvocation);
			if (this.m_oTreadmill != null)
			{
				this.HightLight(this.m_oTreadmill.GetObjectOnMapAttach());
			}
			this.HightLight(this.m_oObjectMushroom);
			if (this.m_oObjectRefill != null)
			{
				this.HightLight(this.m_oObjectRefill.GetObjectOnMapAttach());
			}
			if (this.m_oObjectReload != null)
			{
				this.HightLight(this.m_oObjectReload.GetObjectOnMapAttach());
			}
			this.HightLight(this.m_oObjectOnMapTraining);
		}

		/// <summary>
		/// Mirror of HighLight, so a target lit there is unlit here as long as the fields have not
		/// changed in between.
		/// </summary>
		public void StopHighLight()
		{
			this.StopHighLight(this.m_oCharacterTargetFriends);
			this.StopHighLight(this.m_oCharacterTargetEnnemy);
			this.StopHighLight(this.m_oFood);
			this.StopHighLight(this.m_oObjectMoving);
			if (this.m_oEquipement != null)
			{
				this.StopHighLight(this.m_oEquipement.GetObjectOnMapAttach());
			}
			this.StopHighLight(this.m_oBed);
			this.StopHighLight(this.m_oObjectToRepair);
			this.StopHighLight(this.m_oObjectWood);
			this.StopHighLight(this.m_oObjectFire);
			this.StopHighLight(this.m_oBuild);
			this.StopHighLight(this.m_oBodyPart);
			this.StopHighLight(this.m_oResearchMachine);
			this.StopHighLight(this.m_oHealingPad);
			this.StopHighLight(this.m_oCrafter);
			if (this.m_oTreadmill != null)
			{
				this.StopHighLight(this.m_oTreadmill.GetObjectOnMapAttach());
			}
			this.StopHighLight(this.m_oInvocation);
			this.StopHighLight(this.m_oObjectMushroom);
			if (this.m_oObjectRefill != null)
			{
				this.StopHighLight(this.m_oObjectRefill.GetObjectOnMapAttach());
			}
			if (this.m_oObjectReload != null)
			{
				this.StopHighLight(this.m_oObjectReload.GetObjectOnMapAttach());
			}
			this.StopHighLight(this.m_oObjectOnMapTraining);
		}

		public void HightLight(ObjectOnMap oObjectOnMap)
		{
			if (oObjectOnMap != null)
			{
				oObjectOnMap.Highlight();
			}
		}

		public void StopHighLight(ObjectOnMap oObjectOnMap)
		{
			if (oObjectOnMap != null)
			{
				oObjectOnMap.StopHighlight();
			}
		}

		public void HightLight(Character oCharacter)
		{
			if (oCharacter != null)
			{
				oCharacter.m_oCharacterDisplay.Highlight();
			}
		}

		public void StopHighLight(Character oCharacter)
		{
			if (oCharacter != null)
			{
				oCharacter.m_oCharacterDisplay.StopHighlight();
			}
		}

		/// <summary>
		/// Compares target references and the three cell flags, but not the positions themselves.
		/// Two results on different plain ground cells therefore compare equal.
		/// </summary>
		public bool ObjectEqual(MapBuilderInteraction.ActionPossibleTarget oActionPossibleTarget)
		{
			return this.m_oCharacterTargetFriends == oActionPossibleTarget.m_oCharacterTargetFriends && this.m_oCharacterTargetEnnemy == oActionPossibleTarget.m_oCharacterTargetEnnemy && this.m_bPositionTargetSet == oActionPossibleTarget.m_bPositionTargetSet && this.m_oBloodSet == oActionPossibleTarget.m_oBloodSet && this.m_oFood == oActionPossibleTarget.m_oFood && this.m_oObjectMoving == oActionPossibleTarget.m_oObjectMoving && this.m_oEquipement == oActionPossibleTarget.m_oEquipement && this.m_oBed == oActionPossibleTarget.m_oBed && this.m_oObjectToRepair == oActionPossibleTarget.m_oObjectToRepair && this.m_oObjectWood == oActionPossibleTarget.m_oObjectWood && this.m_oObjectFire == oActionPossibleTarget.m_oObjectFire && this.m_bRockSet == oActionPossibleTarget.m_bRockSet && this.m_oBuild == oActionPossibleTarget.m_oBuild && this.m_oBodyPart == oActionPossibleTarget.m_oBodyPart && this.m_oResearchMachine == oActionPossibleTarget.m_oResearchMachine && this.m_oHealingPad == oActionPossibleTarget.m_oHealingPad && this.m_oCrafter == oActionPossibleTarget.m_oCrafter && this.m_oInvocation == oActionPossibleTarget.m_oInvocation && this.m_oTreadmill == oActionPossibleTarget.m_oTreadmill && this.m_oObjectMushroom == oActionPossibleTarget.m_oObjectMushroom && this.m_oObjectRefill == oActionPossibleTarget.m_oObjectRefill && this.m_oObjectReload == oActionPossibleTarget.m_oObjectReload && this.m_oObjectOnMapTraining == oActionPossibleTarget.m_oObjectOnMapTraining;
		}

		/// <summary>
		/// Resets every target and flag, which lets the same instance be reused as per-frame
		/// scratch.
		/// </summary>
		public void Clear()
		{
			this.m_oCharacterTargetFriends = null;
			this.m_oCharacterTargetEnnemy = null;
			this.m_vPositionTarget = Vector3.zero;
			this.m_bPositionTargetSet = false;
			this.m_oBloodPosition = IntVector2.Zero;
			this.m_oBloodSet = false;
			this.m_oFood = null;
			this.m_oObjectMoving = null;
			this.m_oEquipement = null;
			this.m_oBed = null;
			this.m_oObjectToRepair = null;
			this.m_oObjectWood = null;
			this.m_oObjectFire = null;
			this.m_oRockPosition = IntVector2.Zero;
			this.m_bRockSet = false;
			this.m_oBuild = null;
			this.m_oBodyPart = null;
			this.m_oResearchMachine = null;
			this.m_oHealingPad = null;
			this.m_oCrafter = null;
			this.m_oInvocation = null;
			this.m_oTreadmill = null;
			this.m_oObjectMushroom = null;
			this.m_oObjectRefill = null;
			this.m_oObjectReload = null;
			this.m_oObjectOnMapTraining = null;
		}

		public Character m_oCharacterTargetFriends;

		public Character m_oCharacterTargetEnnemy;

		/// <summary>
		/// Meaningful only when m_bPositionTargetSet is true. The blood and rock cells pair with
		/// their flags in the same way.
		/// </summary>
		public Vector3 m_vPositionTarget = default(Vector3);

		public bool m_bPositionTargetSet;

		public IntVector2 m_oBloodPosition;

		public bool m_oBloodSet;

		public ObjectOnMapFood m_oFood;

		public ObjectOnMapMoving m_oObjectMoving;

		public ObjectOnMapFuncEquipement m_oEquipement;

		public ObjectOnMapMonsterBed m_oBed;

		public ObjectOnMap m_oObjectToRepair;

		public ObjectOnMapTree m_oObjectWood;

		public ObjectOnMapFire m_oObjectFire;

		public IntVector2 m_oRockPosition = IntVector2.Zero;

		public bool m_bRockSet;

		public ObjectOnMapBuild m_oBuild;

		public ObjectOnMapBodyPart m_oBodyPart;

		public ObjectOnMapResearch m_oResearchMachine;

		public ObjectOnMapHealing m_oHealingPad;

		public ObjectOnMapCrafter m_oCrafter;

		public ObjectOnMapInvocation m_oInvocation;

		public ObjectOnMapFuncEnergyGeneratorFromWalking m_oTreadmill;

		public ObjectOnMapMushroom m_oObjectMushroom;

		public ObjectOnMapFuncRefill m_oObjectRefill;

		public ObjectOnMapFuncReload m_oObjectReload;

		public ObjectOnMapTrainingBasic m_oObjectOnMapTraining;
	}
}
