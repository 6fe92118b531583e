/*
 * Builds a vertical menu of room type buttons for a RoomTypeGUI with an exit entry at the bottom,
 * and shows a warning object while the menu is closed. SetRoomTypeGUI clears any menu and shows
 * the warning, and OnClickNoRoomType replaces the warning with the buttons. The exit entry clears
 * them and brings the warning back. Each shown entry is added to the map builder's input mask list
 * and removed again when cleared.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelectRoomType : MonoBehaviour {

	private RoomTypeGUI m_oRoomTypeGUI;

	private List<GameObject> m_oListButton = new List<GameObject>();

	private GameObject m_oExitButton;

	private float m_fDecalList = 12.0f;

	public GameObject m_oWarningNoRoomType;

	void OnDisable()
	{
		ClearRoomTypButtonList();

		if(MapBuilderInteraction.m_sMapEditorInteraction != null)
		{
			MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreen.m_oMaskList.Remove(m_oWarningNoRoomType.GetComponent<Object2DInputEvent>());
		}
	}

	public void ClearRoomTypButtonList()
	{
		foreach(GameObject oGameObject in m_oListButton)
		{
			if(MapBuilderInteraction.m_sMapEditorInteraction != null)
			{
				MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreen.m_oMaskList.Remove(oGameObject.GetComponent<Object2DInputEvent>());
			}
			oGameObject.SetActive(false);
		}

		m_oListButton.Clear();

		// The exit's tap handler is removed before the object is deactivated, so a later reuse of
		// that object does not also call OnExitSelection.
		if(m_oExitButton != null)
		{
			m_oExitButton.GetComponent<Object2DInputEvent>().CallbackTap -= OnExitSelection;
			m_oExitButton.SetActive(false);
			m_oExitButton = null;
		}
	}

	public void SetRoomTypeGUI(RoomTypeGUI oRoomTypeGUI)
	{
		m_oRoomTypeGUI = oRoomTypeGUI;
		ClearRoomTypButtonList();
		DisplayWarning();
	}

	public void DisplayWarning()
	{
		m_oWarningNoRoomType.SetActive(true);
		m_oWarningNoRoomType.transform.position = this.transform.position;
		Object2DInputEvent m_oObject2DInput = m_oWarningNoRoomType.GetComponent<Object2DInputEvent>();

		m_oObject2DInput.m_eInputCamera = Object2DInputEventManager.InputCamera.PLAYER_CAMERA;
		if(MapBuilderInteraction.m_sMapEditorInteraction != null)
		{
			// Removing before adding keeps the warning in the mask list only once when
			// DisplayWarning runs repeatedly.
			MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreen.m_oMaskList.Remove(m_oObject2DInput);
			MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreen.m_oMaskList.Add(m_oObject2DInput);
		}
	}

	public void OnClickNoRoomType()
	{
		m_oWarningNoRoomType.SetActive(false);

		// Buttons start at 11 * 12 / 2 = 66 above this object and step 12 down, so entries sit at
		// 66, 54, 42 and so on.
		float fDecal = (11.0f * m_fDecalList / 2.0f);

		// Index 0 is skipped, so the buttons cover values 1 up to one below LAST_ROOM_TYPE.
		for (int i = 1; i < (int)RoomType.LAST_ROOM_TYPE; ++i)
		{
			GameObject oRoomTypeButton = GUIProvider.m_sGUIProvider.GetGUIIngame(GUIProvider.GUIType.ROOM_TYPE_BUTTON);
			oRoomTypeButton.GetComponent<RoomTypeSelectionButton>().SetRoomTypeGUI(m_oRoomTypeGUI, (RoomType)i);

			Object2DInputEvent m_oObject2DInput = oRoomTypeButton.GetComponent<Object2DInputEvent>();
			m_oObject2DInput.m_eInputCamera = Object2DInputEventManager.InputCamera.PLAYER_CAMERA;

			MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreen.m_oMaskList.Add(m_oObject2DInput);

			oRoomTypeButton.transform.position = this.transform.position + new Vector3(0.0f, fDecal , 0.0f);

            fDecal -=  m_fDecalList;

			m_oListButton.Add(oRoomTypeButton);
		}

		// After the loop fDecal already holds the next slot below the last button, so the exit
		// sits one step under it.
		AddExit(fDecal);
	}

	public void AddExit(float fDecalY)
	{
		m_oExitButton = GUIProvider.m_sGUIProvider.GetGUIIngame(GUIProvider.GUIType.ROOM_TYPE_BUTTON);
		Object2DInputEvent oObject2DInput = m_oExitButton.GetComponent<Object2DInputEvent>();
		// Removing first keeps a pooled object that already carries this handler from ending up
		// with it twice.
		oObject2DInput.CallbackTap -= OnExitSelection;
		oObject2DInput.CallbackTap += OnExitSelection;

		MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreen.m_oMaskList.Add(oObject2DInput);

		oObject2DInput.m_eInputCamera = Object2DInputEventManager.InputCamera.PLAYER_CAMERA;

		m_oExitButton.transform.position = this.transform.position + new Vector3(0.0f, fDecalY, 0.0f);
		m_oExitButton.GetComponentInChildren<TMPro.TextMeshProUGUI>().text = "<color=#E2B06DFF>" + ScriptLocalization.GUI_ROOM_TYPE_EXIT + " >></color>";

        // Keeping the exit in m_oListButton means ClearRoomTypButtonList removes its mask entry
        // and deactivates it along with the buttons.
        m_oListButton.Add(m_oExitButton);
	}

	public void OnExitSelection(Object2DInputEvent oInput)
	{
		ClearRoomTypButtonList();
		DisplayWarning();
	}
}
