/*
 * Shows a list of intro objects one at a time, starting with the first in Awake, so at least one
 * element is required. Once GoNext or Skip passes the end, End calls m_oOnFinished in play mode.
 * Outside play mode it wraps the index and shows that object again: with 3 objects, index 3
 * becomes 3 % 3 = 0.
 */
using UnityEngine;
using AdvancedInspector;

public class IntroGame : MonoBehaviour
{
    public GameObject[] m_oIntro;
    public int m_iIndex;

    public ToolExt.SimpleCallBack m_oOnFinished;

    void Awake()
    {
        foreach (GameObject o in m_oIntro)
        {
            o.SetActive(false);
        }

        m_iIndex = 0;
        m_oIntro[m_iIndex].SetActive(true);
    }

    [Inspect]
    void GoNext()
    {        
        m_oIntro[m_iIndex].SetActive(false);

        m_iIndex++;

        if (m_iIndex >= m_oIntro.Length)
        {
            End();
        }
        else
        {
            m_oIntro[m_iIndex].SetActive(true);
        }
    }

    void Skip()
    {
        m_oIntro[m_iIndex].SetActive(false);
        End();
    }

    void End()
    {
        if (Application.isPlaying)
        {
            if(m_oOnFinished != null)
                m_oOnFinished();
        }
        else
        {
            m_iIndex = m_iIndex % m_oIntro.Length;
            m_oIntro[m_iIndex].SetActive(true);
        }
    }
}
