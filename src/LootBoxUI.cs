/*
 * Runs one loot box in a group. A click opens it only once and plays a looping shake, then the box
 * reveals its contents, drops them on the map and checks whether the group is done. SetContain
 * must come before the click, because EndShaking reads the stored craft list. Open state and
 * visuals are reset on every enable.
 */
using UnityEngine;

public class LootBoxUI : MonoBehaviour 
{
	public GameObject					m_oFinishedOKButton;
	protected CraftList					m_oCraftlistGain;
	public LootBoxUI[]					m_oOtherBox;
	public bool							m_bOpen = false;
	
	public GameObject					m_oShakingRoot;
	SimpleTween<float> 					m_oShaking;
	public CraftListGUI					m_oCraftGUI;
	public GameObject					m_oFXOpen;
	float 								fShakingSize = 1.0f;

	public void OnEnable()
	{
		m_bOpen = false;
		m_oFinishedOKButton.SetActive(false);
		m_oFXOpen.SetActive(false);
		m_oShakingRoot.SetActive(true);
	}
	
	public void SetContain(CraftList oCraftList)
	{
		m_oCraftlistGain = oCraftList;
		m_oCraftGUI.gameObject.SetActive(false);
	}
	
	private void OnClick()
	{
		if(!m_bOpen)
		{
			m_bOpen = true;
			OpeningLootBox();
		}
	}
	
	void OpeningLootBox()
	{
		// The tween goes from 0 to 1 over 0.1 seconds and ping-pongs 10 times to move the shaking
		// root along x. It runs independent of time scale, and its end calls EndShaking.
		m_oShaking = new SimpleTween<float>(this, UpdateShaking, SimpleTweenType.EASE_INOUT_CUBIC, 0.0f, 1.0f, 0.1f);
		m_oShaking.SetLoop(LoopType.PING_PONG, 10);
		m_oShaking.m_EndFunction += EndShaking;
		m_oShaking.StartTimeScaleIndependant();
		
		SoundManager.m_sSoundManager.PlayGameSound(SoundName.LOOT_BOX_SHAKE, this.gameObject);
	}

	void UpdateShaking(float fValue)
	{
		m_oShakingRoot.transform.localPosition = new Vector3(fValue, 0.0f, 0.0f);
	}
	
	void EndShaking()
	{
		m_oCraftGUI.gameObject.SetActive(true);
		// A single item type shows its name and icon, while several types show icons with counts.
		if(m_oCraftlistGain.GetNbOneType() == 1)
			m_oCraftGUI.SetList(m_oCraftlistGain, false, CraftListGUI.DisplayType.djNAME | CraftListGUI.DisplayType.djICON);
		else
			m_oCraftGUI.SetList(m_oCraftlistGain, false, CraftListGUI.DisplayType.djICON | CraftListGUI.DisplayType.djNB);

		m_oShakingRoot.gameObject.SetActive(false);
		m_oFXOpen.SetActive(true);
		
		DropGoods();
		
		CheckAllBoxOpen();
		SoundManager.m_sSoundManager.PlayGameSound(SoundName.LOOT_BOX_OPEN, this.gameObject);
	}
	
	public void DropGoods()
	{
		Inventory.m_sInventory.Drop(m_oCraftlistGain, GetDropPosition());
	}
	
	IntVector2 GetDropPosition()
	{
		if(ObjectOnMapDoor.m_oFrontDoor != null)
		{
			return ObjectOnMapDoor.m_oFrontDoor.m_oGridPosition;
		}
		
		// Without a front door, goods drop at the grid cell of the first road entrance.
		return GridMap.m_sGridMap.GetGridPositionFromWorldPos(GridMap.m_sGridMap.m_oRoadEnterPosition[0]);
	}
	
	public void CheckAllBoxOpen()
	{
		bool bAllOpen = true;
		// Only the boxes listed in m_oOtherBox are checked, so with an empty array the finish
		// button shows as soon as this box opens.
		foreach(LootBoxUI oB in m_oOtherBox)
		{
			if(!oB.m_bOpen)
				bAllOpen = false;
		}
		if(bAllOpen)
		{
			m_oFinishedOKButton.SetActive(true);
		}
	}
}
