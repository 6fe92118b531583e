/*
 * Keeps a text label showing the gold available in the inventory. It subscribes to gold changes in
 * Start, refreshes once, and unsubscribes on destroy if the inventory still exists.
 */
using UnityEngine;
using TMPro;

public class MoneyDisplay : MonoBehaviour {

	void    Start()
	{
		m_oQuantityText 	= GetComponent<TextMeshProUGUI>();
		Inventory.m_sInventory.AddCallback(ObjectOnMapType.GOLD, Refresh);
		Refresh();
	}

	void	OnDestroy()
	{
		if(Inventory.m_sInventory != null)
        	Inventory.m_sInventory.RemoveCallback(ObjectOnMapType.GOLD, Refresh);
	}
	
	void		Refresh()
	{
		m_oQuantityText.text 	= Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(ObjectOnMapType.GOLD).ToString();
	}
	TextMeshProUGUI 	m_oQuantityText;
}
