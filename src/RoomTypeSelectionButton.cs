/*
 * Labels a button with a room type and routes its taps to a RoomTypeGUI, which reads m_eRoomType
 * back from the tapped object.
 */
using TMPro;
using UnityEngine;

public class RoomTypeSelectionButton : MonoBehaviour
{
    private RoomTypeGUI m_oRoomTypeGUI;

    [HideInInspector]
    public RoomType m_eRoomType;

    Object2DInputEvent m_oObject2DInputEvent;

    void OnEnable()
    {
        m_oObject2DInputEvent = this.GetComponent<Object2DInputEvent>();        
    }

    void OnDisable()
    {
        // Assigning null removes every tap handler, so a re-enabled button holds none until
        // SetRoomTypeGUI runs again.
        m_oObject2DInputEvent.CallbackTap = null;
    }

    public void SetRoomTypeGUI(RoomTypeGUI oRoomTypeGUI, RoomType eRoomType)
    {
        m_oRoomTypeGUI = oRoomTypeGUI;
        m_eRoomType = eRoomType;

        GetComponentInChildren<TextMeshProUGUI>().text = RoomManager.GetRoomTypeName(eRoomType);

        m_oObject2DInputEvent.CallbackTap += oRoomTypeGUI.OnClickSelectTypeButton;
        m_oObject2DInputEvent.m_eInputCamera = Object2DInputEventManager.InputCamera.PLAYER_CAMERA;
    }
}
