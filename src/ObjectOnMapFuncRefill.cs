using System.Text;
using UnityEngine;
using Newtonsoft.Json.Linq;

/// <summary>
/// A store of one resource type that the object uses up (fuel, ammunition, thread). Workers fill
/// it back from the inventory through a refill task, which is posted according to the refill
/// setting chosen by the player.
/// </summary>
public class ObjectOnMapFuncRefill : ObjectOnMapFunc
{
	public enum RefillActive
	{
		ACTIVE,
		INACTIVE,
		BELOW_PERCENT
	}

	/// <summary>
	/// Threshold of the below-percent setting; the refill panel shows it as "&lt;40%".
	/// </summary>
	private const float F_REFILL_BELOW_PERCENTAGE = 0.4f;

	// ----------------------------------------
	// Member
	// ----------------------------------------
	public int						m_iQuantityContain	= 0;
	public int						m_iQuantityFull		= 10;
	public int						m_iQuantityConsume	= 1;
	public ObjectOnMapType			m_oTypeReload		= ObjectOnMapType.NO_OBJECT;

	/// <summary>
	/// Progress of the unit being put in by the worker, from 0 to 1.
	/// </summary>
	[HideInInspector]
	public float					m_fReloadProgress	= 0f;

	public ToolExt.SimpleCallBack	m_oRefillcallBack;
	public ToolExt.SimpleCallBack	m_oConsumeCallBack;
	public ToolExt.SimpleCallBack	m_oOnEmptyCallBack;

	private RefillActive			m_eRefillActive		= RefillActive.ACTIVE;
	private GameObject				m_oReloadIcon;

	// ----------------------------------------
	// START
	// ----------------------------------------
	public override void OnEnable()
	{
		base.OnEnable();

		// A new object starts empty and waits for its first refill.
		m_iQuantityContain = 0;
		m_fReloadProgress = 0f;
		m_eRefillActive = RefillActive.ACTIVE;
		m_oReloadIcon = null;
	}

	public override void OnDisable()
	{
		base.OnDisable();

		RemoveTask();
		HideReload();
	}

	public override void OnBuildFinished()
	{
		base.OnBuildFinished();

		UpdateTask(false);
	}

	// ----------------------------------------
	// QUANTITY
	// ----------------------------------------
	public bool IsFull()
	{
		return m_iQuantityContain >= m_iQuantityFull;
	}

	public bool IsEmpty()
	{
		return m_iQuantityContain <= 0;
	}

	/// <summary>
	/// Uses one charge; the store never goes below zero. Emptying it fires the empty callback,
	/// and the refill task is posted again if the setting asks for it.
	/// </summary>
	public void ConsumeResource()
	{
		bool bWasEmpty = IsEmpty();

		m_iQuantityContain = Mathf.Max(0, m_iQuantityContain - m_iQuantityConsume);

		if (m_oConsumeCallBack != null)
		{
			m_oConsumeCallBack();
		}

		if (!bWasEmpty && IsEmpty() && m_oOnEmptyCallBack != null)
		{
			m_oOnEmptyCallBack();
		}

		UpdateTask(false);
	}

	/// <summary>
	/// Puts up to iQuantity units of the refill type from oCraftList into the store, limited by
	/// the room left; what is put in is taken out of the list. With 3 in the list, room for 2 and
	/// iQuantity 5, the store gains 2 and the list keeps 1.
	/// </summary>
	public void RefillResource(ref CraftList oCraftList, int iQuantity)
	{
		int iQuantityAdded = Mathf.Min(iQuantity, Mathf.Min(oCraftList.GetNbOnjectOnMap(m_oTypeReload), m_iQuantityFull - m_iQuantityContain));

		if (iQuantityAdded > 0)
		{
			oCraftList.Add(m_oTypeReload, -iQuantityAdded);
			m_iQuantityContain += iQuantityAdded;

			if (IsFull())
			{
				HideReload();
			}

			if (m_oRefillcallBack != null)
			{
				m_oRefillcallBack();
			}
		}
	}

	/// <summary>
	/// What is missing to be full, as a single-type list.
	/// </summary>
	public CraftList GetRefillNeeds()
	{
		return new CraftList(m_oTypeReload, Mathf.Max(0, m_iQuantityFull - m_iQuantityContain));
	}

	public bool NeedToRefill()
	{
		switch (m_eRefillActive)
		{
			case RefillActive.ACTIVE:
				return !IsFull();
			case RefillActive.BELOW_PERCENT:
				// With a store of 10, a refill is asked for from 3 units down.
				return m_iQuantityContain < m_iQuantityFull * F_REFILL_BELOW_PERCENTAGE;
			default:
				return false;
		}
	}

	public bool IsEnoughInInventoryToRefill()
	{
		return Inventory.m_sInventory != null && Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(m_oTypeReload) > 0;
	}

	// ----------------------------------------
	// SETTING
	// ----------------------------------------
	public void SetActiveRefill(RefillActive eRefillActive)
	{
		m_eRefillActive = eRefillActive;
		UpdateTask(false);
	}

	public RefillActive RefilldActiveType()
	{
		return m_eRefillActive;
	}

	// ----------------------------------------
	// TASK
	// ----------------------------------------
	/// <summary>
	/// Posts one refill task while a refill is needed, or always when forced (the player's order)
	/// unless the store is full. Otherwise a task posted by the setting is withdrawn; a forced one
	/// stays until done or the store is full.
	/// </summary>
	public void UpdateTask(bool bForced)
	{
		if (!CanPostTask())
		{
			return;
		}

		int iTaskID = ToDoRefill.m_sToDoRefill.GetTaskIDForRefill(this);

		if (!IsFull() && (bForced || NeedToRefill()))
		{
			if (iTaskID == -1)
			{
				ToDoTaskRefill oToDoTaskRefill = new ToDoTaskRefill();
				oToDoTaskRefill.m_oRefillObject = this;
				oToDoTaskRefill.m_bRefillForced = bForced;
				ToDoRefill.m_sToDoRefill.AddTask(oToDoTaskRefill);
			}
			else if (bForced)
			{
				(ToDoRefill.m_sToDoRefill.GetTaskFromId(iTaskID) as ToDoTaskRefill).m_bRefillForced = true;
			}

			DisplayReload();
		}
		else if (iTaskID != -1)
		{
			ToDoTaskRefill oToDoTaskRefill = ToDoRefill.m_sToDoRefill.GetTaskFromId(iTaskID) as ToDoTaskRefill;
			if (IsFull() || !oToDoTaskRefill.m_bRefillForced)
			{
				RemoveTask();
			}
		}
		else
		{
			HideReload();
		}
	}

	/// <summary>
	/// No task during map loading (the saved ones come back with the to-do list), nor before the
	/// object is built.
	/// </summary>
	private bool CanPostTask()
	{
		return ToDoRefill.m_sToDoRefill != null && MapManager.m_bIsMapLoaded && isActiveAndEnabled &&
			   (!(GetObjectOnMapAttach() is ObjectOnMapBuild) || (GetObjectOnMapAttach() as ObjectOnMapBuild).IsBuildFinish());
	}

	private void RemoveTask()
	{
		if (ToDoRefill.m_sToDoRefill != null && MapManager.m_bIsMapLoaded)
		{
			ToDoRefill.m_sToDoRefill.RemoveRefill(this);
		}
		HideReload();
	}

	private void DisplayReload()
	{
		if (m_oReloadIcon == null && GUIProvider.m_sGUIProvider != null)
		{
			m_oReloadIcon = GUIProvider.m_sGUIProvider.GetGUIIngame(GUIProvider.GUIType.RELOAD_REFILL);
		}
		if (m_oReloadIcon != null)
		{
			m_oReloadIcon.transform.position = GetObjectOnMapAttach().GetCenterWorldPos();
		}
	}

	private void HideReload()
	{
		if (m_oReloadIcon != null)
		{
			m_oReloadIcon.SetActive(false);
			m_oReloadIcon = null;
		}
	}

	// ----------------------------------------
	// GUI
	// ----------------------------------------
	public override string GetExtraInfo()
	{
		StringBuilder oStringBuilder = new StringBuilder();
		oStringBuilder.Append(base.GetExtraInfo());
		oStringBuilder.AppendLine(ScriptLocalization.REFILL_INFO.Replace("[FILLING]", m_iQuantityContain.ToString() + "/" + m_iQuantityFull.ToString()));
		return oStringBuilder.ToString();
	}

	// ----------------------------------------
	// SERIALIZABLE
	// ----------------------------------------
	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["m_iQuantityContain"] = m_iQuantityContain;
		oData["m_fReloadProgress"] = m_fReloadProgress;
		oData["m_eRefillActive"] = JToken.FromObject(m_eRefillActive);
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif<int>("m_iQuantityContain", ref m_iQuantityContain);
		oData.GetDataVerif<float>("m_fReloadProgress", ref m_fReloadProgress);
		oData.GetDataVerif<RefillActive>("m_eRefillActive", ref m_eRefillActive);
	}
}
