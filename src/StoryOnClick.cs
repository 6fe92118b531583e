/*
 * Shows a sequence of page objects one at a time, moving to the next on each tap and closing
 * itself after the last. While it runs, the currently active buttons are deactivated. Finish
 * reactivates them and sets the flag that IsFinished reports.
 */
using UnityEngine;
using System.Collections;

public class        StoryOnClick : MonoBehaviour
{
    public GameObject[]             PageList;

    private int                     iPageReadIndex;

    private bool                    m_bFinished;

    public bool                     m_bFade = true;

    private Object2DInputEvent      m_oObject2DInput;
    private AllButtonActivation     m_oAllButtonActivation = new AllButtonActivation();

    private void    Awake()
    {
        // Only an input component added here gets the 1000x1000 tap area and the OnPageClick
        // hookup. An existing component is used as it is.
        if (GetComponent<Object2DInputEvent>() == null)
        {
            Object2DInputEvent curObject2DInputEvent = gameObject.AddComponent<Object2DInputEvent>();

            curObject2DInputEvent.m_fWidth = 1000;
            curObject2DInputEvent.m_fHeight = 1000;
            curObject2DInputEvent.CallbackTap += OnPageClick;
        }
        m_oObject2DInput = GetComponent<Object2DInputEvent>();
    }

    void    Start()
    {
        m_oAllButtonActivation.DeactivateAllCurrentActiveButtons();
        m_oObject2DInput.m_nInputActivate = true;

        // With no pages, the story finishes at once.
        if (PageList.Length > 0)
        {
            foreach (GameObject curObject in PageList)
            {
                curObject.SetActive(false);
            }
            PageList[0].SetActive(true);
        }
        else
        {
            Finish();
        }
    }

    void OnPageClick(Object2DInputEvent oObject2DInputEvent)
    {
        // Advances while a next page exists; with 3 pages, a tap on index 2 finishes instead.
        if (iPageReadIndex + 1 < PageList.Length)
        {
            StartCoroutine(ChangePage());
        }
        else
        {
            Finish();
        }
    }

    IEnumerator ChangePage()
    {
        if (m_bFade == true)
        {
            GlobalTools.m_oFadeAnim.FadeInFullScreen();
            // Waits for the full-screen fade to complete before the pages are swapped.
            yield return new WaitForSeconds(GlobalTools.m_oFadeAnim.fFadeDuration);
        }
        PageList[iPageReadIndex].SetActive(false);
        iPageReadIndex++;
        PageList[iPageReadIndex].SetActive(true);
        if (m_bFade == true)
        {
            GlobalTools.m_oFadeAnim.FadeOutFullScreen();
        }
    }

    public bool     IsFinished()
    {
        return (m_bFinished);
    }

    public void     Finish()
    {
        foreach (GameObject curObject in PageList)
        {
            curObject.SetActive(false);
        }
        gameObject.SetActive(false);
        m_oAllButtonActivation.ReactivateButtons();
        m_bFinished = true;
    }
}
