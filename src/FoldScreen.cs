/*
 * Fold-out screen that opens or closes when its own input is tapped and closes on a tap on a
 * full-screen input. Opening one with bCloseOther closes every other FoldScreen found under the
 * same parent and under m_oOtherFoldScreenRoot, so only one screen in the group stays open.
 * Callbacks are added in OnEnable and removed in OnDisable, and each enable starts with the screen
 * closed.
 */
using System.Collections.Generic;
using UnityEngine;

public class FoldScreen : MonoBehaviour
{
    public GameObject m_oScreen;
    public Object2DInputEvent m_oObject2DInput;
    bool m_bVisible;

    public Object2DAnimate[] m_oAnimOnSwitchOn;
    public Object2DAnimate[] m_oAnimOnSwitchOff;

    public Object2DInputEvent m_oObject2DInputFullScreenMasked;
    public InGamePanel m_oPanelLinked;
    public GameObject m_oUIWhenOpen;

    public GameObject[] m_oOtherFoldScreenRoot;
    List<FoldScreen> m_oFoldScreen = new List<FoldScreen>();

    private void OnEnable()
    {
        m_oObject2DInput.CallbackEnterOnOver += OnOverEnter;
        m_oObject2DInput.CallbackTap += OnTap;

        // Contains keeps duplicates out of the mask list across repeated enables.
        if (!m_oObject2DInputFullScreenMasked.m_oMaskList.Contains(m_oObject2DInput))
            m_oObject2DInputFullScreenMasked.m_oMaskList.Add(m_oObject2DInput);
        m_oObject2DInputFullScreenMasked.CallbackTap += OnTapOutside;

        m_oScreen.SetActive(false);
        m_bVisible = false;

        m_oFoldScreen.AddRange(transform.parent.GetComponentsInChildren<FoldScreen>());
        foreach (GameObject oRoot in m_oOtherFoldScreenRoot)
            m_oFoldScreen.AddRange(oRoot.GetComponentsInChildren<FoldScreen>());

        if (m_oUIWhenOpen != null)
            m_oUIWhenOpen.SetActive(false);
    }

    private void OnDisable()
    {
        m_oObject2DInput.CallbackEnterOnOver -= OnOverEnter;
        m_oObject2DInput.CallbackTap -= OnTap;
        m_oObject2DInputFullScreenMasked.CallbackTap -= OnTapOutside;
    }


    /// <summary>
    /// The screen, the extra UI and the linked panel follow bVisible on every call, but the
    /// animations run only when the state actually changes.
    /// </summary>
    public void SwitchVisible(bool bVisible, bool bCloseOther)
    {
        m_oScreen.SetActive(bVisible);
        if (m_oUIWhenOpen != null)
            m_oUIWhenOpen.SetActive(bVisible);
        if (m_oPanelLinked != null)
        {
            if (bVisible)
                m_oPanelLinked.Show();
            else
                m_oPanelLinked.Hide();

        }
        if (m_bVisible != bVisible)
        {
            m_bVisible = bVisible;
            ColorBackground();

        }

        if (bCloseOther && m_bVisible)
        {
            // The others are closed with bCloseOther set to false so they do not close the group
            // again; this screen is skipped because it is in its own list.
            foreach (FoldScreen oFoldScreen in m_oFoldScreen)
            {
                if (oFoldScreen != this)
                    oFoldScreen.SwitchVisible(false, false);
            }
        }

    }

    void OnOverEnter(Object2DInputEvent oObject2DInput)
    {
    }

    void OnTap(Object2DInputEvent oObject2DInput)
    {
        SwitchVisible(!m_bVisible, true);
    }

    public void Close()
    {
        SwitchVisible(false, true);
    }

    /// <summary>
    /// Stops the opposite set of animations before playing the set for the current state.
    /// </summary>
    public void ColorBackground()
    {
        if (m_bVisible)
        {
            foreach (Object2DAnimate oAnim in m_oAnimOnSwitchOff)
                oAnim.StopAnim();
            foreach (Object2DAnimate oAnim in m_oAnimOnSwitchOn)
                oAnim.AppearAnim();
        }
        else
        {
            foreach (Object2DAnimate oAnim in m_oAnimOnSwitchOn)
                oAnim.StopAnim();
            foreach (Object2DAnimate oAnim in m_oAnimOnSwitchOff)
                oAnim.AppearAnim();

        }
    }

    public virtual void OnTapOutside(Object2DInputEvent oObject2DInput)
    {
        SwitchVisible(false, true);
    }
}
