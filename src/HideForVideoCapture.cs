/*
 * Hides its object when VideoCapture.m_bAllShow is false, and records once, at the first hide,
 * whether the object had been visible. SetShow(true) then re-enables only objects that were
 * visible.
 */
using UnityEngine;

public class HideForVideoCapture : MonoBehaviour
{
    bool mShowSave;
    bool m_bInitSave;

    public void OnEnable()
    {
        if (!VideoCapture.m_bAllShow)
        {
            gameObject.SetActive(false);
            if (!m_bInitSave)
            {
                m_bInitSave = true;
                mShowSave = true;
            }
        }
    }


    /// <summary>
    /// The first hide saves true if the object was active and false if it was already hidden.
    /// m_bInitSave then stays set, so the saved value never changes.
    /// </summary>
    public void SetShow(bool bShow)
    {
        if(!bShow)
        {
            if (gameObject.activeInHierarchy)
            {
                gameObject.SetActive(false);
                if (!m_bInitSave)
                {
                    m_bInitSave = true;
                    mShowSave = true;
                }
            }
            else
            {
                if (!m_bInitSave)
                {
                    m_bInitSave = true;
                    mShowSave = false;
                }
            }
        }
        else if(mShowSave)
        {
            gameObject.SetActive(true);
        }
        
    }





}
