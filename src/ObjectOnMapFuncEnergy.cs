/*
 * Base for objects that belong to an electricity network. Each finished build starts in a new
 * EnergyGrid of its own that is registered with the energy manager, and it is added to the
 * manager's object list only when it links to other grids. SetGrid replaces that grid later.
 * RefreshEnoughEnergy and RefreshNotEnoughEnergy set m_bHaveEnergy and fire the change hooks only
 * on a real transition. Selecting or placing the object shows the energy map overlay, and static
 * helpers convert between watts and ampere-hours at a fixed 220 volts.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class ObjectOnMapFuncEnergy : ObjectOnMapFunc
{
	private const float F_VOLT = 220f;

	public static bool m_bHelperMapDisplay;

	[HideInInspector]
	protected EnergyGrid m_oEnergyGrid;

	private ToolExt.SimpleCallBack m_oNotEnoughElectricity;

	private ToolExt.SimpleCallBack m_oEnoughElectricity;

	public ToolExt.SimpleCallBack m_oElectricityChange;

	public ToolExt.SimpleCallBack m_oPlugChange;

	public ToolExt.SimpleCallBack m_oEnergySetOnMap;

	protected ObjectOnMapBuild m_oObjectOnMapBuild;

	public bool m_bHaveEnergy;

	public ToolExt.SimpleCallBack m_oUpdatePowerTextDisplay;

	public ToolExt.SimpleCallBack m_oUpdateActiveExceptEnergy;

	private ObjectOnMapFuncActiveOnEnergy m_oObjectOnMapFuncActive;

	[HideInInspector]
	public bool m_bActiveConditionExcludingEnergy;

	public bool m_bLinkToOtherGrid = true;

	public override void OnEnable()
	{
		base.OnEnable();
		// Objects enabled before the map finishes loading start powered. Objects enabled
		// afterwards start unpowered until a refresh says otherwise.
		if (MapManager.m_bIsMapLoaded)
		{
			this.m_bHaveEnergy = false;
		}
		else
		{
			this.m_bHaveEnergy = true;
		}
		this.m_oObjectOnMapBuild = (this.GetObjectOnMapAttach() as ObjectOnMapBuild);
		this.Configure();
		// Stays true unless a sibling that activates on energy reports otherwise through
		// RefreshActive.
		this.m_bActiveConditionExcludingEnergy = true;
		this.m_oObjectOnMapFuncActive = base.GetComponent<ObjectOnMapFuncActiveOnEnergy>();
		if (this.m_oObjectOnMapFuncActive != null)
		{
			this.m_oObjectOnMapFuncActive.m_oOnActiveRefreshEvenIfNotChanged += this.RefreshActive;
		}
	}

	public virtual void Configure()
	{
	}

	public override void OnDisable()
	{
		base.OnDisable();
		if (Singleton<EnergyManager>.m_sInstance != null)
		{
			Singleton<EnergyManager>.m_sInstance.RemoveObjectEnergy(this);
		}
		if (this.m_oObjectOnMapFuncActive != null)
		{
			this.m_oObjectOnMapFuncActive.m_oOnActiveRefreshEvenIfNotChanged -= this.RefreshActive;
		}
	}

	public override void SetOnMap(Vector3 vPosition)
	{
		base.SetOnMap(vPosition);
		if (this.m_oEnergySetOnMap != null)
		{
			this.m_oEnergySetOnMap();
		}
	}

	public virtual void RefreshActive()
	{
		if (this.m_oObjectOnMapFuncActive != null)
		{
			// The sibling passes itself as the condition to leave out, so this flag ignores the
			// energy condition.
			this.m_bActiveConditionExcludingEnergy = this.m_oObjectOnMapFuncActive.IsCondidionActiveExcluding(this.m_oObjectOnMapFuncActive);
		}
		if (this.m_oUpdateActiveExceptEnergy != null)
		{
			this.m_oUpdateActiveExceptEnergy();
		}
	}

	public virtual void Refresh(float fDeltaTime)
	{
	}

	public virtual void RefreshEnoughEnergy()
	{
		// The enough-energy callback fires on every refresh, but the change hooks fire only when
		// coming from unpowered. A change from false to true fires them; true to true does not.
		bool bWasWithoutEnergy = !this.m_bHaveEnergy;
		this.m_bHaveEnergy = true;
		if (this.m_oEnoughElectricity != null)
		{
			this.m_oEnoughElectricity();
		}
		if (bWasWithoutEnergy)
		{
			if (this.m_oElectricityChange != null)
			{
				this.m_oElectricityChange();
			}
			this.ElectricityChange();
		}
	}

	public virtual void RefreshNotEnoughEnergy()
	{
		// Mirrors RefreshEnoughEnergy: the change hooks fire only when the object was powered
		// before this call.
		bool bHaveEnergy = this.m_bHaveEnergy;
		this.m_bHaveEnergy = false;
		if (this.m_oNotEnoughElectricity != null)
		{
			this.m_oNotEnoughElectricity();
		}
		if (bHaveEnergy)
		{
			if (this.m_oElectricityChange != null)
			{
				this.m_oElectricityChange();
			}
			this.ElectricityChange();
		}
	}

	public virtual void ElectricityChange()
	{
	}

	public override void OnBuildFinished()
	{
		base.OnBuildFinished();
		// Each finished build starts alone in a fresh grid. Objects with m_bLinkToOtherGrid false
		// are not added to the manager's object list.
		this.ResetGrid();
		if (this.m_bLinkToOtherGrid)
		{
			Singleton<EnergyManager>.m_sInstance.AddObjectEnergy(this);
		}
	}

	public void OnDeactivate()
	{
	}

	public void SetGrid(EnergyGrid oEnergyGrid)
	{
		this.m_oEnergyGrid = oEnergyGrid;
		if (this.m_oPlugChange != null)
		{
			this.m_oPlugChange();
		}
	}

	public void ResetGrid()
	{
		// The grid is registered with the manager before this object is added to it, and plug
		// listeners are told afterwards.
		this.m_oEnergyGrid = new EnergyGrid();
		Singleton<EnergyManager>.m_sInstance.AddGrid(this.m_oEnergyGrid);
		this.m_oEnergyGrid.AddToGrid(this);
		if (this.m_oPlugChange != null)
		{
			this.m_oPlugChange();
		}
	}

	public EnergyGrid GetGrid()
	{
		return this.m_oEnergyGrid;
	}

	public bool IsUnplug()
	{
		// Having no grid, or being the only member of a grid, both count as unplugged.
		return this.m_oEnergyGrid == null || this.m_oEnergyGrid.m_oEnergy.Count == 1;
	}

	public override void ShowGUIHelperOnSetting()
	{
		base.ShowGUIHelperOnSetting();
		if (this.DisplayEnergyMap())
		{
			Singleton<MapDisplayManager>.m_sInstance.m_oEnergyMapDisplay.ShowMap(MapDisplay.MapDisplayType.EDIT_DISPLAY_MAP);
		}
	}

	public override void HideGUIHelperOnSetting()
	{
		base.HideGUIHelperOnSetting();
		if (this.DisplayEnergyMap())
		{
			Singleton<MapDisplayManager>.m_sInstance.m_oEnergyMapDisplay.HideMap(MapDisplay.MapDisplayType.EDIT_DISPLAY_MAP);
		}
	}

	public override void OnSelected()
	{
		base.OnSelected();
		if (this.DisplayEnergyMap())
		{
			Singleton<MapDisplayManager>.m_sInstance.m_oEnergyMapDisplay.ShowMap(MapDisplay.MapDisplayType.EDIT_DISPLAY_MAP);
		}
	}

	public virtual bool DisplayEnergyMap()
	{
		return true;
	}

	public override void OnUnselected()
	{
		base.OnUnselected();
		// Unlike the show paths, this hide path checks the display manager for null before using
		// it.
		if (Singleton<MapDisplayManager>.m_sInstance != null && this.DisplayEnergyMap())
		{
			Singleton<MapDisplayManager>.m_sInstance.m_oEnergyMapDisplay.HideMap(MapDisplay.MapDisplayType.EDIT_DISPLAY_MAP);
		}
	}

	public abstract HashSet<EnergyGrid> GetEnergyAttachedToGridAround();

	public virtual IntVector2 GetEnergyConnectionPos()
	{
		return this.m_oObjectOnMapBuild.m_oGridPosition;
	}

	public void AddEnergyFunc<EnergyType>(IntVector2 oIntVector2, ref HashSet<EnergyGrid> oEnergyList)
	{
		// Collects the grids of other finished objects of type EnergyType whose connection point
		// is exactly this cell and which link to other grids. Objects already in this object's
		// grid are skipped, and the HashSet drops duplicate grids.
		List<ObjectOnMapGrid> objectOnMapGridList = GridMap.m_sGridMap.GetObjectOnMapGridList<ObjectOnMapGrid>(oIntVector2);
		foreach (ObjectOnMapGrid objectOnMapGrid in objectOnMapGridList)
		{
			foreach (ObjectOnMapFuncEnergy objectOnMapFuncEnergy in objectOnMapGrid.GetComponents<ObjectOnMapFuncEnergy>())
			{
				if (objectOnMapFuncEnergy is EnergyType && objectOnMapFuncEnergy != null && !(objectOnMapFuncEnergy == this) && !(objectOnMapFuncEnergy.GetGrid() == this.GetGrid()) && objectOnMapFuncEnergy.GetGrid() != null && (objectOnMapFuncEnergy.GetObjectOnMapAttach() as ObjectOnMapBuild).IsBuildFinish())
				{
					if (objectOnMapFuncEnergy.GetEnergyConnectionPos().Equals(oIntVector2) && objectOnMapFuncEnergy.m_bLinkToOtherGrid)
					{
						oEnergyList.Add(objectOnMapFuncEnergy.GetGrid());
					}
				}
			}
		}
	}

	public virtual string GetEnergyText()
	{
		return string.Empty;
	}

	public static float WattToAmperHour(float fWatt, float fIngameSecondDuration)
	{
		// For example, 440 W gives 2 A, and over an in-game duration worth 3 hours that is 6 Ah.
		float fAmpere = fWatt / F_VOLT;
		return fAmpere * DayNight.IngameSecondToHour(fIngameSecondDuration);
	}

	public static float AmperHourToWatt(float fAmperHour, float fIngameSecondDuration)
	{
		// Inverse of WattToAmperHour: 6 Ah over 3 hours gives 6 × 220 / 3 = 440 W.
		return fAmperHour * F_VOLT / DayNight.IngameSecondToHour(fIngameSecondDuration);
	}
}
