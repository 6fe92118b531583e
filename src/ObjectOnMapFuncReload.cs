using System.Text;
using UnityEngine;
using Newtonsoft.Json.Linq;

/// <summary>
/// A one-shot charge: the object is loaded or not. Use spends the charge, and a worker reloads it
/// through a reload task (no resource needed) while reloading is switched on.
/// </summary>
public class ObjectOnMapFuncReload : ObjectOnMapFunc
{
	// ----------------------------------------
	// Member
	// ----------------------------------------
	public ToolExt.SimpleCallBack	m_oReloadChange;

	private bool					m_bReload			= false;
	private bool					m_bReloadActive		= true;
	private GameObject				m_oReloadIcon;

	// ----------------------------------------
	// START
	// ----------------------------------------
	public override void OnEnable()
	{
		base.OnEnable();

		// A new object starts unloaded and waits for its first reload.
		m_bReload = false;
		m_bReloadActive = true;
		m_oReloadIcon = null;
	}

	public override void OnDisable()
	{
		base.OnDisable();

		RemoveTask();
	}

	public override void OnBuildFinished()
	{
		base.OnBuildFinished();

		UpdateTask();
	}

	// ----------------------------------------
	// RELOAD
	// ----------------------------------------
	public bool IsReload()
	{
		return m_bReload;
	}

	public void Use()
	{
		if (m_bReload)
		{
			m_bReload = false;

			if (m_oReloadChange != null)
			{
				m_oReloadChange();
			}
		}

		UpdateTask();
	}

	/// <summary>
	/// Called by the worker's task, which ends by itself: the task is left to finish rather than
	/// withdrawn here.
	/// </summary>
	public void Reload()
	{
		if (!m_bReload)
		{
			m_bReload = true;

			if (m_oReloadChange != null)
			{
				m_oReloadChange();
			}
		}

		HideReload();
	}

	public void SetActiveReload(bool bActive)
	{
		m_bReloadActive = bActive;
		UpdateTask();
	}

	public bool IsReloadActive()
	{
		return m_bReloadActive;
	}

	// ----------------------------------------
	// TASK
	// ----------------------------------------
	/// <summary>
	/// One reload task while unloaded and switched on; none otherwise.
	/// </summary>
	private void UpdateTask()
	{
		if (ToDoRefill.m_sToDoRefill == null || !MapManager.m_bIsMapLoaded || !isActiveAndEnabled)
		{
			return;
		}

		if (!m_bReload && m_bReloadActive &&
			(!(GetObjectOnMapAttach() is ObjectOnMapBuild) || (GetObjectOnMapAttach() as ObjectOnMapBuild).IsBuildFinish()))
		{
			if (ToDoRefill.m_sToDoRefill.GetTaskIDForRefill(this) == -1)
			{
				ToDoTaskRefill oToDoTaskRefill = new ToDoTaskRefill();
				oToDoTaskRefill.m_oReloadObject = this;
				ToDoRefill.m_sToDoRefill.AddTask(oToDoTaskRefill);
			}
			DisplayReload();
		}
		else
		{
			RemoveTask();
		}
	}

	private void RemoveTask()
	{
		if (ToDoRefill.m_sToDoRefill != null && MapManager.m_bIsMapLoaded && ToDoRefill.m_sToDoRefill.GetTaskIDForRefill(this) != -1)
		{
			ToDoRefill.m_sToDoRefill.RemoveReload(this);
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
		if (!m_bReload)
		{
			oStringBuilder.AppendLine(ScriptLocalization.EXTRA_INFO_RELOAD);
		}
		return oStringBuilder.ToString();
	}

	// ----------------------------------------
	// SERIALIZABLE
	// ----------------------------------------
	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["m_bReload"] = m_bReload;
		oData["m_bReloadActive"] = m_bReloadActive;
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif<bool>("m_bReload", ref m_bReload);
		oData.GetDataVerif<bool>("m_bReloadActive", ref m_bReloadActive);
	}
}
