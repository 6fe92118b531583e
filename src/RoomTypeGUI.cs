/*
 * Shows a room's type title, one build error and its prestige, and keeps them current through the
 * room's status-change callback. SetRoom moves the subscription from the old room to the new one
 * and redraws. Each status change and each type chosen by a tap routed to OnClickSelectTypeButton
 * goes through UpdateRoomDisplay. That method shows the labels, hides them, or deactivates the
 * whole object when the room has no floors.
 */
using System.Text;
using TMPro;
using UnityEngine;

public class RoomTypeGUI : MonoBehaviour
{    
    private RoomManager.Room m_oRoom;

    // Title
    public TextMeshProUGUI m_oRoomTitle;

    //Error
    public TextMeshProUGUI m_oRoomError;

    //Prestige
    public TextMeshProUGUI m_oRoomPrestige;

    //Danger Level
    public TextMeshProUGUI m_oRoomEvilness;

    void OnDisable()
    {
        if (m_oRoom != null)
        {
            m_oRoom.m_oRoomStatusChangeCallback -= OnRoomStatusChange;
        }
    }

    /// <summary>
    /// The previous room is unsubscribed first, so only the latest room's changes redraw this
    /// display; oRoom must not be null since it is subscribed to and read straight away.
    /// </summary>
    public void SetRoom(RoomManager.Room oRoom)
    {
        if(m_oRoom != null)
        {
            m_oRoom.m_oRoomStatusChangeCallback -= OnRoomStatusChange;
        }

        m_oRoom = oRoom;
        m_oRoom.m_oRoomStatusChangeCallback += OnRoomStatusChange;
        UpdateRoomDisplay();
    }

    private void UpdateRoomDisplay()
    {
        if (m_oRoom.m_oRoomFloors.Count > 0)
        {
            // If the room is not selected, hide all
            if (m_oRoom.m_oRoomType == RoomType.ROOM_NOTYPE)
            {
                HideRoomInfo();
            }
            else
            {
                DisplayRoomInfo();
            }
        }
        else
        {
            // Deactivating an active object runs OnDisable, which drops the room subscription.
            this.gameObject.SetActive(false);
        }
    }

    public void OnRoomStatusChange()
    {
        UpdateRoomDisplay();
    }

    private void DisplayRoomInfo()
    {
        m_oRoomTitle.gameObject.SetActive(true);
        // Title of the room
        m_oRoomTitle.text = RoomManager.GetRoomTypeName(m_oRoom.m_oRoomType);

        StringBuilder oErrorSB = new StringBuilder();
        // Only one message is ever shown: a room that is not closed reports that and skips the
        // door check.
        if(!m_oRoom.m_bIsClosed)
        {
            oErrorSB.Append(ScriptLocalization.GUI_ROOM_ERROR_NOT_CLOSED);
        }
        else if(m_oRoom.m_oRoomDoors.Count == 0)
        {
            oErrorSB.Append(ScriptLocalization.GUI_ROOM_ERROR_NEED_DOOR);
        }

        m_oRoomError.text = oErrorSB.ToString();

        if(m_oRoomError.text == string.Empty)
        {
            m_oRoomError.gameObject.SetActive(false);
        }
        else
        {
            m_oRoomError.gameObject.SetActive(true);
        }


        float fRoomPrestige = m_oRoom.GetPrestige();

        // With zero prestige the label is hidden, so no earlier room's value stays shown.
        m_oRoomPrestige.gameObject.SetActive(fRoomPrestige != 0.0f);
        if (fRoomPrestige != 0.0f)
        {
            // The prestige is truncated to int and signed by the format, e.g. 3.7 gives "+3", -2.5
            // gives "-2", and 0.4, which passes the non-zero test, gives "0".
            m_oRoomPrestige.text = MonoExt.GetSpriteRichText("ICON_Prestige") + ScriptLocalization.PRESTIGE_LEVEL.Replace("[PRESTIGE_LEVEL]", ((int)fRoomPrestige).ToString("+#;-#;0"));
            m_oRoomPrestige.color = new Color(
                ColorManager.m_sInstance.PRESTIGE_TEXT_COLOR.r,
                ColorManager.m_sInstance.PRESTIGE_TEXT_COLOR.g,
                ColorManager.m_sInstance.PRESTIGE_TEXT_COLOR.b,
                0.5f
            );
        }
    }

    private void HideRoomInfo()
    {
        // Title of the room
        m_oRoomTitle.gameObject.SetActive(false);
        m_oRoomError.gameObject.SetActive(false);
        m_oRoomPrestige.gameObject.SetActive(false);
    }

    public void OnClickSelectTypeButton(Object2DInputEvent oButtonClicked)
    {
        // The tapped object must carry a RoomTypeSelectionButton, whose stored type becomes the
        // room's type before the display is redrawn.
        m_oRoom.SetRoomType(oButtonClicked.GetComponent<RoomTypeSelectionButton>().m_eRoomType);
        UpdateRoomDisplay();
    }
}
