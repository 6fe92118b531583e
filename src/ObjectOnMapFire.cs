/*
 * Tracks a fire burning on one grid cell. SetOnMap hooks the cell's callbacks for characters
 * entering and for objects being added or removed, gathers the destructible objects and trees
 * already there, flags the cell as burning and adds a first dose of heat. An outside caller then
 * drives UpdateFire each tick. In that update the fire goes out once the cell's heat falls below
 * 0.5, or the heat keeps rising while fuel remains; fuel and occupants are burned, and the flame
 * sprite is scaled to the heat. OnDisable undoes the hooks, stops the fire sound, clears the cell
 * if no other fire is on it and refreshes the neighbouring fires' surrounded flags.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;


public class ObjectOnMapFire : ObjectOnMap {
	/// <summary>
	/// Solidity taken from each active destructible per second of burning, so a solidity of 1 lasts
	/// about 1.5 seconds.
	/// </summary>
	private const float F_BURNING_DESTROY_POINT_PERSECOND = 0.66f;
	/// <summary>
	/// Below this heat UpdateHeat puts the fire out, and at this heat the flame sprite is drawn at
	/// its smallest scale.
	/// </summary>
	public const float F_BURNING_LOWEST_TEMP_BEFORE_EXTINGUISH = 0.5f;
	public const float F_BURNING_DEFAULT_TEMP_FIRE = 1f;
	/// <summary>
	/// Heat written back to the cell when the last fire on it goes out, below the 0.5 threshold.
	/// </summary>
	public const float F_BURNING_TEMP_WHEN_EXTINGUISH_FIRE = 0.1f;

	public GameObject m_oFireDisplay;
	/// <summary>
	/// Flame sprite scale read in Awake; UpdateFireDisplay lerps between this times m_fScaleEnd and
	/// this itself.
	/// </summary>
	private Vector3 m_fScaleStart;
	public float m_fScaleEnd;

	private GameObject m_oExtinguishIcon;
	private SoundInfo m_oSoundInfo;

	/// <summary>
	/// True when all eight neighbouring cells hold a fire; refreshed through UpdateNeighbourfire.
	/// </summary>
	public bool m_bIsSurroundedByfire = false;

	/// <summary>
	/// Trees on this cell. Their disable callbacks are hooked so the list is rebuilt when one goes
	/// away, and a non-empty list keeps the heat rising.
	/// </summary>
	private List<ObjectOnMapTree> oTreeList = new List<ObjectOnMapTree>();

	public ObjectOnMapFire() { }

	public override void Awake() {
		base.Awake();
		m_fScaleStart = m_oFireDisplay.transform.localScale;
	}

	public override void OnEnable() {
		base.OnEnable();
		m_oSoundInfo = SoundManager.m_sSoundManager.PlayGameSound(SoundName.FIRE, transform.position);
	}

	


	public override void OnDisable() {
		base.OnDisable();
		// Drops the fuel references; SetOnMap gathers them afresh if it runs again.
		oDestructibleObject.Clear();
		// These removals mirror the subscriptions made in SetOnMap and are skipped when the grid
		// position is NegativeOne.
		if (GridMap.m_sGridMap != null && !m_oGridPosition.Equals(IntVector2.NegativeOne)) {
			GridMap.m_sGridMap.m_oCaracterGridCallbackEnter[m_oGridPosition.x, m_oGridPosition.y] -= new GridMap.GridCallBack(OnCharacterEnter);
			GridMap.m_sGridMap.m_oObjectOnMapGridCallbackAddOnMap[m_oGridPosition.x, m_oGridPosition.y] -= new GridMap.GridObjectCallBack(OnFurnitureAdded);
			GridMap.m_sGridMap.m_oObjectOnMapGridCallbackRemoveFromMap[m_oGridPosition.x, m_oGridPosition.y] -= new GridMap.GridObjectCallBack(OnFurnitureRemoved);
		}
		RemoveFireToBeExtinguish();

        if (m_oSoundInfo != null && SoundManager.m_sSoundManager != null) {
			SoundManager.m_sSoundManager.StopSound(m_oSoundInfo);
			m_oSoundInfo = null;
		}

		if (GridMap.m_sGridMap != null && !m_oGridPosition.Equals(IntVector2.NegativeOne)) {
			ObjectOnMapFire oFire = GridMap.m_sGridMap.GetObjectOnMap<ObjectOnMapFire>(m_oGridPosition);
			// Another fire may still share the cell. Only when none is found is the burning flag
			// cleared and the heat set to 0.1.
			if (oFire == null) {
				GridMap.m_sGridMap.SetFire(m_oGridPosition.x, m_oGridPosition.y, false);
				if (Singleton<HeatManager>.m_sInstance != null) {
					GridMap.m_sGridMap.SetHeat(m_oGridPosition.x, m_oGridPosition.y, F_BURNING_TEMP_WHEN_EXTINGUISH_FIRE);
				}
			}
			
			UpdateNeighbourfire();
		}
		
	}

	/// <summary>
	/// Walks the 3x3 block including this cell, so this fire re-evaluates its own flag along with
	/// up to eight neighbours.
	/// </summary>
	public void UpdateNeighbourfire() {
		for (int x = -1; x < 2; x++) {
			for (int y = -1; y < 2; y++) {
				ObjectOnMapFire oFire = GridMap.m_sGridMap.GetObjectOnMap<ObjectOnMapFire>(new IntVector2(m_oGridPosition.x + x, m_oGridPosition.y + y));
				if (oFire != null) {
					oFire.UpdateSurroundedByfire();
				}
			}
		}
	}

	/// <summary>
	/// Starts true and returns false at the first neighbouring cell without a fire; the centre cell
	/// is skipped.
	/// </summary>
	public void UpdateSurroundedByfire() {
		m_bIsSurroundedByfire = true;
		for (int x = -1; x < 2; x++) {
			for (int y = -1; y < 2; y++) {
				if (x != 0 || y != 0) {
					ObjectOnMapFire oFire = GridMap.m_sGridMap.GetObjectOnMap<ObjectOnMapFire>(new IntVector2(m_oGridPosition.x + x, m_oGridPosition.y + y));
					if (oFire == null) {
						m_bIsSurroundedByfire = false;
						return;
					}
				}
			}
		}
	}

	public override void SetOnMap(Vector3 vPosition) {
		base.SetOnMap(vPosition);
		if (GridMap.m_sGridMap != null) {
			GridMap.m_sGridMap.m_oCaracterGridCallbackEnter[m_oGridPosition.x, m_oGridPosition.y] += new GridMap.GridCallBack(OnCharacterEnter);
			GridMap.m_sGridMap.m_oObjectOnMapGridCallbackAddOnMap[m_oGridPosition.x, m_oGridPosition.y] += new GridMap.GridObjectCallBack(OnFurnitureAdded);
			GridMap.m_sGridMap.m_oObjectOnMapGridCallbackRemoveFromMap[m_oGridPosition.x, m_oGridPosition.y] += new GridMap.GridObjectCallBack(OnFurnitureRemoved);
			// Objects already on the cell are collected here; later arrivals come in through
			// OnFurnitureAdded and leave through OnFurnitureRemoved.
			foreach (ObjectOnMapGrid oObjectOnMapGrid in GridMap.m_sGridMap.m_oObjectOnMapGrid[m_oGridPosition.x, m_oGridPosition.y]) {
				ObjectOnMapFuncDestructible oDestructibleObject = oObjectOnMapGrid.GetComponent<ObjectOnMapFuncDestructible>();
				if (oDestructibleObject != null) {
					this.oDestructibleObject.Add(oDestructibleObject);
				}
			}
			// Characters already standing on the cell are burned once now. OnCharacterEnter covers
			// later arrivals, and Burning covers each tick.
			foreach (Character oCharacter in GridMap.m_sGridMap.m_oGridCharacterList[m_oGridPosition.x, m_oGridPosition.y]) {
				Singleton<HeatManager>.m_sInstance.BurnCharacterByHeat(oCharacter, GridMap.m_sGridMap.m_fHeat[m_oGridPosition.x, m_oGridPosition.y]);
			}
			oTreeList = GridMap.m_sGridMap.GetObjectOnMapList<ObjectOnMapTree>(m_oGridPosition);
			foreach (ObjectOnMapTree oTree in oTreeList) {
				oTree.m_oCallbackOnDisable += new OnObjectOnMapCallback(OnTreeDisable);
            }
			UpdateFireDisplay();
		}
		UpdateNeighbourfire();
		GridMap.m_sGridMap.SetFire(m_oGridPosition.x, m_oGridPosition.y, true);
		// AddHeat multiplies by the per-second heat rate, so passing 1 adds one second's worth of
		// heat at once.
		AddHeat(F_BURNING_DEFAULT_TEMP_FIRE);

		// Si la zone est une zone à éteindre on la construit.
		// Si on construit un feu sur une case à éteindre directement dans le ToDo List.
		if (GridMap.m_sGridMap.GetZone(m_oGridPosition.x, m_oGridPosition.y, GridMap.ZoneType.FIRE_ZONE)) {
			AddFireToBeExtinguish();
		}
	}

	private void OnCharacterEnter(Character oCharacter, int iX, int iy) {
		Singleton<HeatManager>.m_sInstance.BurnCharacterByHeat(oCharacter, GridMap.m_sGridMap.m_fHeat[m_oGridPosition.x, m_oGridPosition.y]);
	}

	List<ObjectOnMapFuncDestructible> oDestructibleObject = new List<ObjectOnMapFuncDestructible>();
	private void OnFurnitureAdded(ObjectOnMapGrid oObjectOnMapGrid, int iX, int iy) {
		ObjectOnMapFuncDestructible oDestructibleObject = oObjectOnMapGrid.GetComponent<ObjectOnMapFuncDestructible>();
		if (oDestructibleObject != null) {
			this.oDestructibleObject.Add(oDestructibleObject);
		}
	}
	private void OnFurnitureRemoved(ObjectOnMapGrid oObjectOnMapGrid, int iX, int iy) {
		ObjectOnMapFuncDestructible oDestructibleObject = oObjectOnMapGrid.GetComponent<ObjectOnMapFuncDestructible>();
		if (oDestructibleObject != null) {
			this.oDestructibleObject.Remove(oDestructibleObject);
		}
	}

	/// <summary>
	/// Unhooks every tree in the old list, re-reads the cell's trees and hooks those, so a tree
	/// that went away drops out of the list.
	/// </summary>
	private void OnTreeDisable(ObjectOnMap oObjectOnMap) {
		foreach (ObjectOnMapTree oTree in oTreeList) {
			oTree.m_oCallbackOnDisable -= new OnObjectOnMapCallback(OnTreeDisable);
        }
		if (GridMap.m_sGridMap != null) {
			oTreeList = GridMap.m_sGridMap.GetObjectOnMapList<ObjectOnMapTree>(m_oGridPosition);
		}
		foreach (ObjectOnMapTree oTree in oTreeList) {
			oTree.m_oCallbackOnDisable += new OnObjectOnMapCallback(OnTreeDisable);
		}
	}

	/// <summary>
	/// Called from outside with the elapsed seconds. Heat is settled first so that burning and the
	/// flame size use this tick's value.
	/// </summary>
	public void UpdateFire(float fDeltaTime) {
		UpdateHeat(fDeltaTime);
		Burning(fDeltaTime);
		UpdateFireDisplay();
	}

	private void UpdateHeat(float fDeltaTime) {

		// Below 0.5 the object deactivates itself, which runs OnDisable and plays the extinguish
		// effect. Heat only rises while destructible objects or trees remain as fuel.
		if (GridMap.m_sGridMap.m_fHeat[m_oGridPosition.x, m_oGridPosition.y] < F_BURNING_LOWEST_TEMP_BEFORE_EXTINGUISH) {
			gameObject.SetActive(false);
			FXSystem.m_sFXSystem.StartFX(FXSystem.FX_TYPE.FIRE_OFF, m_oFireDisplay.transform.position);
		} else if (oDestructibleObject.Count > 0 || oTreeList.Count > 0) {
			AddHeat(fDeltaTime);
		}
	}

	private void AddHeat(float fDeltaTime) {
		float fHeatAdd = Singleton<HeatManager>.m_sInstance.F_HEAT_PRODUCE_BY_FIRE_PER_SECOND * fDeltaTime;
		GridMap.m_sGridMap.SetHeat(m_oGridPosition.x, m_oGridPosition.y, GridMap.m_sGridMap.m_fHeat[m_oGridPosition.x, m_oGridPosition.y] + fHeatAdd);
	}

	private void Burning(float fDeltaTime) {
		for (int i = 0; i < oDestructibleObject.Count; i++) {
			ObjectOnMapFuncDestructible oObjectOnMapFuncDestructible = oDestructibleObject[i];
			if (oObjectOnMapFuncDestructible.m_bActive) {
				oObjectOnMapFuncDestructible.m_fCurrentSolidity -= F_BURNING_DESTROY_POINT_PERSECOND * fDeltaTime;
				// If losing solidity deactivated the object and so removed it from the list,
				// stepping i back keeps the next entry from being skipped.
				if (oObjectOnMapFuncDestructible.gameObject.activeInHierarchy == false) {
					i--;
				}
			}
		}
		foreach (Character oCharacter in GridMap.m_sGridMap.m_oGridCharacterList[m_oGridPosition.x, m_oGridPosition.y]) {
			Singleton<HeatManager>.m_sInstance.BurnCharacterByHeat(oCharacter, GridMap.m_sGridMap.m_fHeat[m_oGridPosition.x, m_oGridPosition.y]);
		}
		foreach(ObjectOnMapTree oObjectOnMapTree in oTreeList) {
			oObjectOnMapTree.Burn(fDeltaTime);
		}
	}
	
	private void UpdateFireDisplay() {
		// Vector3.Lerp clamps its factor to 0..1. Heat 0.5 gives the smallest scale (start times
		// m_fScaleEnd), heat 1.0 the midpoint, and heat 1.5 or more the full starting scale.
		m_oFireDisplay.transform.localScale = Vector3.Lerp(m_fScaleStart * m_fScaleEnd, m_fScaleStart, GridMap.m_sGridMap.m_fHeat[m_oGridPosition.x, m_oGridPosition.y] - F_BURNING_LOWEST_TEMP_BEFORE_EXTINGUISH);
	}

	public void AddFireToBeExtinguish() {
		// Queues a task only once the map is loaded and this fire is active. Any existing task for
		// this fire is removed first, so the fire is listed once.
		if (MapManager.m_bIsMapLoaded && isActiveAndEnabled) {
			ToDoExtinguishFire.m_sToDoExtinguishFire.RemoveExtinguishFire(this);
			ToDoTaskExtinguishFire oTask = new ToDoTaskExtinguishFire();
			oTask.m_oFire = this;
			ToDoExtinguishFire.m_sToDoExtinguishFire.AddTask(oTask);
		}
		// The icon is fetched once and kept until RemoveFireToBeExtinguish; it is placed at the
		// flame's position, shifted 0.1 along negative z.
		if (m_oExtinguishIcon == null) {
			m_oExtinguishIcon = IconOnObjectManager.m_sIconManage.GetIcon(IconOnObjectManager.IconType.FIRE);
			}
		m_oExtinguishIcon.transform.position = m_oFireDisplay.transform.position + new Vector3(0, 0, -0.1f);
		}

	public void RemoveFireToBeExtinguish() {
		if (ToDoExtinguishFire.m_sToDoExtinguishFire != null) {
			ToDoExtinguishFire.m_sToDoExtinguishFire.RemoveExtinguishFire(this);
		}
		// Dropping the reference makes the next AddFireToBeExtinguish fetch a fresh icon.
		if (m_oExtinguishIcon != null) {
			m_oExtinguishIcon.SetActive(false);
			m_oExtinguishIcon = null;
		}
	}

	public override void AddData(JObject oData) {
		base.AddData(oData);
		// Saved as true when the to-do list returns a task ID other than -1 for this fire.
		oData["ToBeExtinguish"] = ToDoExtinguishFire.m_sToDoExtinguishFire.GetTaskIDForFire(this) != -1;
	}

	public override void GetData(JObject oData) {
		base.GetData(oData);
	}
}
