/*
 * Lists the archived user alerts in a scrollable view. Each item comes from a pool and is bound to
 * one archived message. The list is rebuilt whenever the panel is shown.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UserAlertLogPanel : InGamePanel
{
	public GameListView m_oAlertLogs;
	public PoolManager m_oPoolManageUSeAlerItem;


	public override void OnEnable()
	{
		base.OnEnable();
		Show();
	}

	public override void OnDisable()
	{
		base.OnDisable();
		Hide();
	}


	public override void Show()
	{
		base.Show();
		RefreshLogList();
	}

	public override void Hide()
	{
		base.Hide();
	}

	public void RefreshLogList()
	{
		// Items are removed from the view and the pool is freed before anything is re-added, so no
		// item appears twice.
		m_oAlertLogs.RemoveAllItem();
		m_oPoolManageUSeAlerItem.FreeAll();
		int iCount = UserAlertManager.m_sUserAlertManager.m_oAlertMessageArchive.Count;

		// Walks the archive backwards, so the last archived message appears first.
		for (int iCurrentMessage = iCount - 1; iCurrentMessage >= 0; iCurrentMessage--)
		{
			GameObject oMessageLog = null;
			oMessageLog = m_oPoolManageUSeAlerItem.GetFreeGameObject();
			oMessageLog.GetComponent<AlertMessageItem>().SetAlerMessage(UserAlertManager.m_sUserAlertManager.m_oAlertMessageArchive[iCurrentMessage]);
			m_oAlertLogs.AddITem(oMessageLog);
		}

		m_oAlertLogs.ResetScrollBegin();
	}
}
