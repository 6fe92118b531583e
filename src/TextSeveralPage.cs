/*
 * Shows text split into pages on the "[PAGE]" marker, one page at a time in a text mesh. SetText
 * resets to the first page. Moves come from tap callbacks on two buttons, hooked on enable and
 * unhooked on disable, or from the vertical input axis, and each move refreshes the page and the
 * buttons.
 */
using System;
using UnityEngine;

//-----------------------------------------------------------
// Description : Bubulle, ALlow to display several pages.
//-----------------------------------------------------------
public class TextSeveralPage : MonoBehaviour
{
	public GameObject m_oPageNextButton;
	public GameObject m_oPagePrevButton;
	public GameObject m_oCloseTextButton;
	
	public tk2dTextMesh m_oTextMesh;
	
	private string[] m_oPageList;
	private int m_iCurrentPage;
	private float fOldGetAxisX;
	private bool m_bGoUp;
	private bool m_bGoDown;

	private void OnEnable()
	{
		m_oPageNextButton.GetComponent<Object2DInputEvent>().CallbackTap += NextPage;
		m_oPagePrevButton.GetComponent<Object2DInputEvent>().CallbackTap += PrevPage;
		
		if(m_oCloseTextButton != null)
		{
			m_oCloseTextButton.SetActive(false);
		}
	}

    private void OnDisable()
    {
        if (m_oPageNextButton != null)
        {
            m_oPageNextButton.GetComponent<Object2DInputEvent>().CallbackTap -= NextPage;
        }

        if (m_oPagePrevButton != null)
        {
            m_oPagePrevButton.GetComponent<Object2DInputEvent>().CallbackTap -= PrevPage;
        }
    }
	
	public void SetText(string sText)
	{
		m_iCurrentPage = 0;
		// StringSplitOptions.None keeps empty pages: "A[PAGE]B" gives two pages, and text without
		// the marker gives one.
		m_oPageList = sText.Split(new string[]{"[PAGE]"}, StringSplitOptions.None);
	
		DisplayPage();
	
		UpdateButton();
	}
	
	private void NextPage(Object2DInputEvent oObject2DInputEvent)
	{
		if(m_iCurrentPage < m_oPageList.Length - 1)
		{
			m_iCurrentPage++;
			DisplayPage();
			UpdateButton();
		}
	}
	
	private void PrevPage(Object2DInputEvent oObject2DInputEvent)
	{
		if(m_iCurrentPage > 0)
		{
			m_iCurrentPage--;
			DisplayPage();
			UpdateButton();
		}
	}
	
	private void DisplayPage()
	{
		m_oTextMesh.text = m_oPageList[m_iCurrentPage];
	}

	// Update the button by desactivatng the button when we want the last or the first page.
	private void UpdateButton()
	{
		// On the last page the next button is hidden and the close button, hidden in OnEnable, is
		// shown. It stays shown if the reader goes back.
		if(m_iCurrentPage == m_oPageList.Length - 1)
		{
			m_oPageNextButton.SetActive(false);
			
			if(m_oCloseTextButton != null)
			{
				m_oCloseTextButton.SetActive(true);
			}
		}
		else
		{
			m_oPageNextButton.SetActive(true);
		}
		
		if(m_iCurrentPage == 0)
		{
			m_oPagePrevButton.SetActive(false);
		}
		else
		{
			m_oPagePrevButton.SetActive(true);
		}
	}

	private void Update()
	{
		// Acts once per push. Up while the axis is positive and rising calls PrevPage, then the
		// flag blocks repeats until the axis stops rising; down mirrors this with NextPage. Both
		// read the page list that SetText fills.
		if(Input.GetAxis("Vertical") > fOldGetAxisX && Input.GetAxis("Vertical") > 0)
		{
			if(!m_bGoUp)
			{
				PrevPage(null);
			}
			
			m_bGoUp = true;
		}
		else
		{
			m_bGoUp = false;
		}
		
		if(Input.GetAxis("Vertical") < fOldGetAxisX && Input.GetAxis("Vertical") < 0)
		{
			if(!m_bGoDown)
			{
				NextPage(null);
			}
			
			m_bGoDown = true;
		}
		else
		{
			m_bGoDown = false;
		}
		
		fOldGetAxisX = Input.GetAxis("Vertical");
	}
}
