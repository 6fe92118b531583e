/*
 * Fades a panel's children to transparency while the pointer is over m_oInput, and fades them back
 * when it leaves. The callbacks stay subscribed only between OnEnable and OnDisable.
 */
using UnityEngine;

public class HidePanelOnOver : MonoBehaviour
{
    public Object2DInputEvent m_oInput;
    public AnimateColorTransparencyChilds m_oAnimColor;

    private void OnEnable()
    {
        m_oInput.CallbackEnterOnOver += OnOver;
        m_oInput.CallbackLeaveOnOver += OnLeave;            
        // Resetting colours and refreshing the child list makes a re-enabled panel start opaque
        // and include any children added since.
        m_oAnimColor.ResetColorToDefault();
        m_oAnimColor.Refresh2DList();
    }

    private void OnDisable()
    {
        m_oInput.CallbackEnterOnOver -= OnOver;
        m_oInput.CallbackLeaveOnOver -= OnLeave;
    }

    private void OnOver(Object2DInputEvent oInput)
    {
        // Each fade-out restarts from default colours, so it always begins at full opacity.
        m_oAnimColor.ResetColorToDefault();
        m_oAnimColor.Refresh2DList();
        m_oAnimColor.m_oTransitionType = AnimateColorTransparencyChilds.TransitionType.TO_TRANSPARENCY;
        m_oAnimColor.AppearAnim();            
    }


    private void OnLeave(Object2DInputEvent oInput)
    {       
        m_oAnimColor.m_oTransitionType = AnimateColorTransparencyChilds.TransitionType.FROM_TRANSPARENCY;
        m_oAnimColor.AppearAnim();
    }
}
