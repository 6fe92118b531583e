/*
 * Tab header that, when clicked, shows its own panel and hides the panels of the active sibling
 * TabButtons under the same parent. Colors follow three states: selected, back and deactivated. A
 * deactivated tab ignores clicks. When an overlapping background is set, the front tab moves above
 * it in sibling order and back tabs move below it.
 */
using UnityEngine;
using UnityEngine.UI;

public class TabButton : MonoBehaviour 
{
	public bool m_bRadioFromParent;
	public GameObject m_oPanelOpened;
	public TMPro.TextMeshProUGUI m_oButtonLabel;
	public Image m_oButtonBack;
	
	public Color m_oColorBackTabSelected;

	public Color m_oColorBackTabBack;

	public Color m_oColorBackTabDeactivated;

	public Color m_oColorTextTabSelected;
	
	public Color m_oColorTextTabBack;
	
	public Color m_oColorTextTabDeactivated;

	private bool m_bTabActive = true;

	public GameObject m_oBackgroundOverlapingbutton;

	[AdvancedInspector.Inspect]
	public void OnClick()
	{
		if(m_bTabActive)
		{
			TabButton[] oTabButtonLlist = transform.parent.GetComponentsInChildren<TabButton>();
			foreach(TabButton oTabButton in oTabButtonLlist)
			{
				if(oTabButton != this)
				{
					oTabButton.OnBack();
				}
			}
		
			OnFront();
		}
	}
	
	public void ActiveTab(bool bActive)
	{
		m_bTabActive = bActive;
		
		if(!bActive)
		{
			m_oButtonLabel.color = m_oColorTextTabDeactivated;
			m_oButtonBack.color = m_oColorBackTabDeactivated;
		}
		else
		{
			// On reactivation, restores the look that matches whether its panel is currently open.
			bool bPanelOpened = m_oPanelOpened.activeInHierarchy;
			
			if(bPanelOpened)
			{
				OnFront();
			}
			else
			{
				OnBack();
			}
		}
	}
	
	private void OnBack()
	{
		m_oPanelOpened.SetActive(false);
		if(!m_bTabActive)
		{
			m_oButtonLabel.color = m_oColorTextTabDeactivated;
			m_oButtonBack.color = m_oColorBackTabDeactivated;
		}
		else
		{
			m_oButtonLabel.color = m_oColorTextTabBack;
			m_oButtonBack.color = m_oColorBackTabBack;
		}

		if(m_oBackgroundOverlapingbutton)
		{
			// Puts the tab just before the background so it is drawn behind it.
			transform.SetSiblingIndex(m_oBackgroundOverlapingbutton.transform.GetSiblingIndex() - 1);
		}
	}

	private void OnFront()
	{
		m_oPanelOpened.SetActive(true);
		if(!m_bTabActive)
		{
			m_oButtonLabel.color = m_oColorTextTabDeactivated;
			m_oButtonBack.color = m_oColorBackTabDeactivated;
		}
		else
		{
			m_oButtonLabel.color = m_oColorTextTabSelected;
			m_oButtonBack.color = m_oColorBackTabSelected;
		}

		if(m_oBackgroundOverlapingbutton && transform.GetSiblingIndex() < m_oBackgroundOverlapingbutton.transform.GetSiblingIndex())
		{
			// Taking the background's index moves the tab just after it, so the tab is drawn on
			// top.
			transform.SetSiblingIndex(m_oBackgroundOverlapingbutton.transform.GetSiblingIndex());
		}
	}
}
