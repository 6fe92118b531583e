/*
 * Shows one advertisement choice in the advertising list: its title, the letters, newspapers and
 * spam it costs, a lock notice when the needed crafting buildings are missing, and one icon per
 * victim category with counts. SetAdvertisement must run after OnEnable, because OnEnable
 * allocates m_oVictimsDisplayData to match m_oVictimIcons and SetAdvertisement fills it. Victim
 * counts come from two lists in AdvertisingManager, a base list and a malus list. They are tallied
 * per category into VictimTypeItem slots and then written to the icon texts. Clicking an item that
 * is not locked passes the slots and icons to the owning AdvertisingPanel for the detail view.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using TMPro;
using I2.Loc;

public class AdvertItem : MonoBehaviour 
{

	public float m_fDeltaXBetweenHead=4.0f;

	AdvertisingPanel m_oAdvertisingPanel;
	
	AdvertisementType m_eAdvertisementType;
	
	public TextMeshProUGUI m_oTitle;

	public CraftListGUI m_oLetter;
	public CraftListGUI m_oNewsPaper;
	public CraftListGUI m_oSpam;

	public TextMeshProUGUI m_oDesc;

	public GameObject  oAnchorHeadList;
	
	public TextMeshProUGUI m_oNbVictim;
	
	public TextMeshProUGUI m_VictimDescription;
	
	public GameObject m_oSelected;
	public GameObject m_oLocked;
	public TextMeshProUGUI m_oLockedText;
	
	int		m_iNbLetter;
	int		m_iNbNewsPpaper;
	int		m_iiNbSpam;
	
	bool	m_bLocked;
	

	float	m_fBonusMalusNbVitimPercentage;
	
	bool	m_bNbVictimTextInit;
	
	public VictimTypeItem [] m_oVictimsDisplayData;
	public Image[] m_oVictimIcons;
	public TextMeshProUGUI [] m_VictimNumberTexts;
	public TextMeshProUGUI [] m_VictimTypeTexts;
	
	/// <summary>
	/// Pooled head objects placed by the anchor-based AddSpriteAtEnd; ClearSprite deactivates them
	/// and empties the list.
	/// </summary>
	List<GameObject> m_oSpriteList = new List<GameObject>();
	
	int [] m_oVictimNumbers;
	
	//==============================
	public void OnEnable()
	{
		// A finished build can unlock this advert, so the lock is rechecked then; OnDisable
		// removes both handlers.
		ObjectOnMapBuild.m_oCallbackOnBuildFinished += CallbackOnBuildFinished;
		SuspicionManager.m_sSuspicionManager.m_oOnSuspicionChange+=RefreshSuspicionAndNbVictims;
		m_bNbVictimTextInit=false;
		// One slot per icon: slot i drives m_oVictimIcons[i], m_VictimNumberTexts[i] and
		// m_VictimTypeTexts[i].
		m_oVictimsDisplayData=new VictimTypeItem[m_oVictimIcons.Length];
		}
		
	//==============================	
	public void OnDisable()
	{
		if (m_oAdvertisingPanel!=null)
		m_oAdvertisingPanel.m_oChangeViewedAdvertisementType-=UpdateSelected;
		if (SuspicionManager.m_sSuspicionManager!=null)
			SuspicionManager.m_sSuspicionManager.m_oOnSuspicionChange-=RefreshSuspicionAndNbVictims;
		ObjectOnMapBuild.m_oCallbackOnBuildFinished -= CallbackOnBuildFinished;
		ClearSprite();
	}
	//==============================
	public void SetAdvertisement(AdvertisingPanel oAdvertisingPanel, AdvertisementType eAdvertisementType)
	{
		m_oAdvertisingPanel=oAdvertisingPanel;
		
		m_eAdvertisementType=eAdvertisementType;

		m_oVictimNumbers=new int[m_oVictimIcons.Length]; 

		m_oAdvertisingPanel.m_oChangeViewedAdvertisementType+=UpdateSelected;
		
		m_oTitle.text=Singleton<AdvertisingManager>.m_sInstance.GetAdverTitle(m_eAdvertisementType);
		
		m_iNbLetter=Singleton<AdvertisingManager>.m_sInstance.GetNbLetterForAdvertisement(m_eAdvertisementType);
		
		// Clears slots left from a previous advertisement so counts restart at zero for this one.
		for (int i=0;i<m_oVictimsDisplayData.Length;i++)
		{
			m_oVictimsDisplayData[i]=null;
		}
		// Each resource row shows only when the advert needs at least one of that item.
		if (m_iNbLetter>0)
		{
			m_oLetter.gameObject.SetActive(true);
			m_oLetter.SetList(new CraftList(ObjectOnMapType.LETTER, m_iNbLetter), true, CraftListGUI.DisplayType.DISPLAY_INVENTORY_QUANTITY);
				
		}
		else
		{
			m_oLetter.gameObject.SetActive(false);
		}
		
		m_iNbNewsPpaper=Singleton<AdvertisingManager>.m_sInstance.GetNbNewPaperForAdvertisement(m_eAdvertisementType);
		if (m_iNbNewsPpaper>0)
		{
				m_oNewsPaper.gameObject.SetActive(true);
				m_oNewsPaper.SetList(new CraftList(ObjectOnMapType.NEWS_PAPER_ANYONE, m_iNbNewsPpaper), true, CraftListGUI.DisplayType.DISPLAY_INVENTORY_QUANTITY);
		}
		else
		{
			m_oNewsPaper.gameObject.SetActive(false);
		}
		
		m_iiNbSpam=Singleton<AdvertisingManager>.m_sInstance.GetNbSpamForAdvertisement(m_eAdvertisementType);
		if (m_iiNbSpam>0)
		{
				m_oSpam.gameObject.SetActive(true);
				m_oSpam.SetList(new CraftList(ObjectOnMapType.SPAM, m_iiNbSpam), true, CraftListGUI.DisplayType.DISPLAY_INVENTORY_QUANTITY);
		}
		else
		{
			m_oSpam.gameObject.SetActive(false);
		}
		

		ClearSprite();
		
		
		
		CharacterType [] oCharacterArray=Singleton<AdvertisingManager>.m_sInstance.GetCharacterFromAdvertising(m_eAdvertisementType, false);
		
		// Hides every icon first; AddSpriteAtEnd reactivates only the slots it fills.
		foreach(Image i in m_oVictimIcons)
		{
			i.transform.parent.gameObject.SetActive(false);
		}
		
		// Base list: each character adds one to m_iNbWithout of its category slot, creating the
		// slot if needed.
		for (int iActiveElement=0;iActiveElement<oCharacterArray.Length;iActiveElement++)
			AddSpriteAtEnd(CharacterSpawn.m_sCharacterSpawn.GetRandomHeadSpriteIDOfVictim(oCharacterArray[iActiveElement]), oCharacterArray[iActiveElement]);
		
		
		CharacterType[] oCharacterMalusArray=Singleton<AdvertisingManager>.m_sInstance.GetCharacterFromAdvertising(m_eAdvertisementType, true);
		// Malus list: each character adds one to m_iNbWithMalus of an existing slot of its
		// category; a category that got no slot from the base list is not counted here.
		for (int iActiveElement = 0; iActiveElement < oCharacterMalusArray.Length; iActiveElement++)
		{
			for(int iLoopVictimIndex = 0; iLoopVictimIndex<m_oVictimsDisplayData.Length; iLoopVictimIndex++)
			{
				if (m_oVictimsDisplayData[iLoopVictimIndex]!=null
					&& m_oVictimsDisplayData[iLoopVictimIndex].m_eType == Victim.GetVictimCat(oCharacterMalusArray[iActiveElement]))
				{
						m_oVictimsDisplayData[iLoopVictimIndex].m_iNbWithMalus++;
						break;
				}
			}
		}


		// Slots fill from index 0 with no gaps, so the non-null entries are exactly the icons in
		// use.
		for (int i=0;i<m_oVictimsDisplayData.Length;i++)
		{
			if (m_oVictimsDisplayData[i]!=null)
			{
				setVictimIcon(i, m_oVictimsDisplayData[i].m_eType, m_oVictimsDisplayData[i].m_iNbWithMalus, m_oVictimsDisplayData[i].m_iNbWithout);
			}
		}
		
		
		// Both run after the slots are set so the selection marker and lock overlay match the new
		// advertisement.
		UpdateSelected();
		UpdateLocked();
		
		
	}
	//==============================
	void UpdateLocked()
	{
		string oLocking=ScriptLocalization.ADVERT_LOCKED;
		// Reset before the three checks, which can only set it to true; the header string grows by
		// one line per missing crafter.
		m_bLocked=false;

		AddLocking(m_iNbLetter, ObjectOnMapType.LETTER, ref m_bLocked, ref oLocking);
		AddLocking(m_iNbNewsPpaper, ObjectOnMapType.NEWS_PAPER_ANYONE, ref m_bLocked, ref oLocking);
		AddLocking(m_iiNbSpam, ObjectOnMapType.SPAM, ref m_bLocked, ref oLocking);
		
		if (m_bLocked)
		{
			m_oLocked.gameObject.SetActive(true);
			m_oLockedText.text=oLocking;
		}
		else
		{
			m_oLocked.gameObject.SetActive(false);
		}
	}
	//==============================
	void RefreshSuspicionAndNbVictims()
	{

	}
	//==============================
	void CallbackOnBuildFinished(ObjectOnMapBuild oObjectOnMapBuild)
	{
		// Only builds of letters, newspapers or spam trigger a recheck.
		if (oObjectOnMapBuild.GetObjectOnMapType()==ObjectOnMapType.LETTER ||oObjectOnMapBuild.GetObjectOnMapType()==ObjectOnMapType.NEWS_PAPER_ANYONE||oObjectOnMapBuild.GetObjectOnMapType()==ObjectOnMapType.SPAM)
		UpdateLocked();
	}
	//==============================
	void AddLocking(int iNbCraftNeededOfType, ObjectOnMapType oObjectOnMapType, ref bool bLocked, ref string oLockingList)
	{
		// Zero needed means that resource never locks the advert.
		if (iNbCraftNeededOfType>0)
		{
				// Locked when no object of the crafter type is on the map; for example, an advert
				// needing letters with no letter crafter built appends a new line "- " plus that
				// crafter's title.
				ObjectOnMapType oCrafterType=Singleton<CraftManager>.m_sInstance.m_oCrafterOfObject[oObjectOnMapType];
				if (!ObjectOnMap.m_oObjectOnMapListByType.ContainsKey(oCrafterType) || ObjectOnMap.m_oObjectOnMapListByType[oCrafterType].Count==0)
				{
					bLocked=true;
					oLockingList+="\n- "+ InfoManager.m_sInfoManager.GetTitle(oCrafterType);
				}
		}
	}
	//==============================
	void AddSpriteAtEnd(int iSpriteId, CharacterType eVictimType)
	{
		
		// A slot already holding this category gets its count raised; otherwise the first empty
		// slot takes the category. If every slot holds another category, the character is not
		// recorded.
		for (int i=0;i<m_oVictimsDisplayData.Length;i++)
		{
			if (m_oVictimsDisplayData[i]!=null)
				{
					if (m_oVictimsDisplayData[i].m_eType==Victim.GetVictimCat(eVictimType))
						{
							m_oVictimsDisplayData[i].m_iNbWithout++;	
							break;
						}
				}
			else
			if (m_oVictimsDisplayData[i]==null)
			{
				m_oVictimsDisplayData[i]=new VictimTypeItem(Victim.GetVictimCat(eVictimType));
							
					Image oCurrentVictimIcon = m_oVictimIcons[i];
					oCurrentVictimIcon.transform.parent.gameObject.SetActive(true);
					
					// The tooltip on the icon's parent shows the category name and description.
					OverlayTargetInfo oVictimOverlayTarget=oCurrentVictimIcon.transform.parent.GetComponentInChildren<OverlayTargetInfo>();
					
					oVictimOverlayTarget.SetDynamicText(Victim.GetVictimCatName(eVictimType)+"\n"+Victim.GetVictimCatDesc(eVictimType));
					
					// The panel's shared tk2d sprite is switched to the head id so its source
					// texture can be copied into a UI Sprite covering the whole texture.
					m_oAdvertisingPanel.m_oSpriteConverter.SetSprite(iSpriteId);
					tk2dSpriteDefinition oSpriteDef=  m_oAdvertisingPanel.m_oSpriteConverter.GetCurrentSpriteDef();
					
					oCurrentVictimIcon.sprite= Sprite.Create(oSpriteDef.sourceTexture2D, new Rect(0.0f,0.0f ,oSpriteDef.sourceTexture2D.width, oSpriteDef.sourceTexture2D.height), oSpriteDef.GetUntrimmedBounds().center);
			
					m_oVictimsDisplayData[i].m_iNbWithout++;
					break;
			}
			
		}
		
		
	}
	//==============================
	void setVictimIcon(int iconIndex, VictimCategory eVictimType, int iNmbWithMalus, int iWithoutMalus)
	{
		m_VictimNumberTexts[iconIndex].text=iWithoutMalus.ToString();
		
		// Difference between malus and base counts, shown after the base count: without 3 and with
		// malus 1 gives "3" plus a malus-coloured "-2". The format string prefixes positive values
		// with "+", and 0 adds nothing.
		int iMalus = iNmbWithMalus - iWithoutMalus;
		if (iMalus < 0)
		{
			m_VictimNumberTexts[iconIndex].text += MonoExt.GetRichTextColor(Singleton<ColorManager>.m_sInstance.SUSPICION_MALUS, iMalus.ToString("+#;-#;#"));
		}
		else if (iMalus > 0)
		{
			m_VictimNumberTexts[iconIndex].text += MonoExt.GetRichTextColor(Singleton<ColorManager>.m_sInstance.SUSPICION_BONUS, iMalus.ToString("+#;-#;#"));
		}
		
		m_VictimTypeTexts[iconIndex].text = Victim.GetVictimCatName( eVictimType );
	}
	//==============================
	void AddSpriteAtEnd(int iSpriteId, GameObject oAnchor, Vector3 vPosition)
	{

		GameObject oHead = GUIProvider.m_sGUIProvider.GetGUIOnInterface(GUIProvider.GUIType.USER_ALERT_SPRITE);
		Image oHeadSprite = oHead.GetComponent<Image>();

			m_oAdvertisingPanel.m_oSpriteConverter.SetSprite(iSpriteId);
			tk2dSpriteDefinition oSpriteDef=  m_oAdvertisingPanel.m_oSpriteConverter.GetCurrentSpriteDef();
			oHeadSprite.sprite= Sprite.Create(oSpriteDef.sourceTexture2D, new Rect(0.0f,0.0f ,oSpriteDef.sourceTexture2D.width, oSpriteDef.sourceTexture2D.height), oSpriteDef.GetUntrimmedBounds().center);

			float fW=oHeadSprite.rectTransform.rect.width;
			// Shifts right by half the width so vPosition marks the left edge; x 10 with width 32
			// becomes 26.
			vPosition.x+=fW/2.0f;

			// Passing false keeps local layout values, and localPosition is then set relative to
			// the anchor.
			oHead.transform.SetParent(oAnchor.transform, false);
			oHead.transform.localPosition=vPosition;

		// Tracked so ClearSprite can deactivate it later.
		m_oSpriteList.Add(oHead);

	}
	//==============================
	public void UpdateSelected()
	{
		// Called through the panel's view-change callback; the marker shows only on the item whose
		// type is being viewed.
		if (m_eAdvertisementType==m_oAdvertisingPanel.m_oViewedAdvertisementType)
			m_oSelected.gameObject.SetActive(true);
		else
			m_oSelected.gameObject.SetActive(false);
	}
	//==============================
	void ClearSprite()
	{
		foreach(GameObject go in m_oSpriteList)
			go.SetActive(false);
		m_oSpriteList.Clear();
	}

	//==============================
	public void OnClick()
	{
		AddToDetailPanel();
	}
	//==============================
	public void AddToDetailPanel()
	{
		// Locked adverts ignore clicks, so the detail view never opens for them.
		if (!m_bLocked)
		m_oAdvertisingPanel.SelectAdForInfo(m_eAdvertisementType, m_oVictimsDisplayData, m_oVictimIcons);
	}
	//==============================
	public class VictimTypeItem
	{
		public VictimCategory m_eType;
		public int m_iNbWithout;
		public int m_iNbWithMalus;
		//==============================
		public  VictimTypeItem (VictimCategory eType)
		{
			m_eType=eType;
			m_iNbWithout=0;
			m_iNbWithMalus=0;
		}
	}
}
