/*
 * Fires the assigned game event when the button is clicked.
 */
using UnityEngine;

public class ButtonEventHappen : MonoBehaviour
{
    public GameEvent m_oGameEvent;

    void OnClick()
    {
        m_oGameEvent.Happen();
    }
}
