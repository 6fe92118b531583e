/*
 * Keeps a row of pooled buttons, one per pending event message config, centred on the parent.
 * Clicking a button opens the shared event message box with its config, if the box is not already
 * showing, and removes the button. Removing a config also closes the box when the box is
 * displaying that config.
 */
using System.Collections.Generic;
using UnityEngine;

public class EventMessageBoxManager : Singleton<EventMessageBoxManager>
{
	public EventMessageBox m_oEventMessageBox;
	public PoolManager m_oMessageButtonPool;
	List<GameEventButton> m_oMessageButtonList = new List<GameEventButton>();
	public float m_fButtonWidth = 20;
	
	private void OnEnable()
	{
	}

	private void OnDisable()
	{
		// Iterates over a copy because RemoveButton removes entries from the list.
		List<GameEventButton> loopList = new List<GameEventButton>(m_oMessageButtonList);
		foreach (GameEventButton oButton in loopList)
		{
			if(oButton != null)
				RemoveButton(oButton);
		}
	}

	public void AddMessageBox(MessageBox.MessageBoxConfig oMessageBoxConfig, float fTimeLimit)
	{
		GameObject oGameObject = m_oMessageButtonPool.GetFreeGameObject(0);
		GameEventButton oButtonItem = oGameObject.GetComponent<GameEventButton>();
		oButtonItem.SetMessage(oMessageBoxConfig, fTimeLimit);
		// The click handler is attached here and detached in RemoveButton, so a pooled object that
		// is reused later does not call it twice.
		oGameObject.GetComponent<Object2DInputEvent>().CallbackOnClick += OnButtonClicked;
		m_oMessageButtonList.Add(oButtonItem);

		UpdateButtonPosition();

	}

	public void RemoveMessageBox(MessageBox.MessageBoxConfig oMessageBoxConfig)
	{
		foreach (GameEventButton oButton in m_oMessageButtonList)
		{
			if (oButton.m_oMessageBoxConfig == oMessageBoxConfig)
			{
				RemoveButton(oButton);
				// Stops at the first match, which also avoids continuing a foreach over a list
				// that was just modified.
				break;
			}
		}

		if( m_oEventMessageBox.m_oMessageBoxConfigEvent == oMessageBoxConfig )
			m_oEventMessageBox.CloseMessageBox();
	}

	public void RemoveButton(GameEventButton oGameEventButton)
	{
		oGameEventButton.gameObject.SetActive(false);
		m_oMessageButtonList.Remove(oGameEventButton);
		oGameEventButton.GetComponent <Object2DInputEvent>().CallbackOnClick -= OnButtonClicked;
		UpdateButtonPosition();
	}

	void UpdateButtonPosition()
	{
		float fWidth = m_oMessageButtonList.Count * m_fButtonWidth;
		// Centres the row: three buttons of width 20 sit at x -20, 0 and 20.
		float fPosX = -fWidth / 2 + m_fButtonWidth / 2;

		foreach (GameEventButton oButton in m_oMessageButtonList)
		{
			oButton.gameObject.transform.localPosition = new Vector3(fPosX, 0, 0);
			fPosX += m_fButtonWidth;
		}
	}
	void OnButtonClicked(Object2DInputEvent oInput)
	{
		if (m_oEventMessageBox.isActiveAndEnabled == false)
		{
			m_oEventMessageBox.gameObject.SetActive(true);
			GameEventButton oButton = oInput.GetComponent<GameEventButton>();
			m_oEventMessageBox.StartMessageBox(oButton.m_oMessageBoxConfig);
			RemoveButton(oButton);
		}
	}		
}
