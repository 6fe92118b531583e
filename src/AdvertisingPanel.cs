/*
 * Runs the advertising screen: a list with one AdvertItem per advertisement type, a detail panel
 * for the type being viewed, and a left cost panel for the type selected in AdvertisingManager.
 * The two types are kept apart: m_oViewedAdvertisementType is what the player inspects, while the
 * manager holds the selected one, set through OnConfirmAd or CancelAd. Show subscribes
 * RefreshSelectedAdvertInfo to the manager's change events and rebuilds the list. Hide and
 * OnDisable unsubscribe, and Hide also resets the viewed type to NO_ADD.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using I2.Loc;
public class AdvertisingPanel : InGamePanel
{
	public GameListView m_oAdvertList;
	public PoolManager m_oPoolManagerItem;
	public GaugeResource m_oGaugeLetter;
	public GaugeResource m_oGaugeNewsPaper;
	public GaugeResource m_oGaugeSpam;
	public Object2DInputEvent m_oMask;
	public TextMeshProUGUI m_oAdvertTitle;
	public TextMeshProUGUI m_oAdvertDesc;
	public GameObject m_oGoingToMailBoxBikeFull;
	public GameObject m_oGoingToMailBoxBikeTransparent;
	public GameObject m_oMailboxFull;
	public GameObject m_oMailboxFullTransparent;
	public tk2dSprite m_oSpriteConverter;
	public GameObject m_oAdvertisingLocked;
	public GameObject m_oYouNeedToSelectAdvert;
	public GameObject m_oLeftCostPanel;
	public GameObject m_oRightAdvertPanel;
	public TextMeshProUGUI m_oHoursText;
	public AdvertisementType m_oViewedAdvertisementType;
	/// <summary>
	/// Raised by ChangeViewedAd; each AdvertItem adds its UpdateSelected here in SetAdvertisement.
	/// </summary>
	public ToolExt.SimpleCallBack m_oChangeViewedAdvertisementType;
	public GameObject m_oAddSelected;
	/// <summary>
	/// Last displayed whole-hour count; -1 makes the first Update write the text.
	/// </summary>
	int m_iHoursToCollection = -1;
	//==============================
	public override void OnEnable ()
	{
		base.OnEnable();
		Show();
	}
	public override void OnDisable ()
	{
		base.OnDisable();
		Hide();
		// The manager may be null here, so removal is guarded, as in Hide.
		if (Singleton<AdvertisingManager>.m_sInstance!=null)
			{
				Singleton<AdvertisingManager>.m_sInstance.m_oChangeAdvertisementType-=RefreshSelectedAdvertInfo;
				Singleton<AdvertisingManager>.m_sInstance.m_oGoingToMailBoxStateChange-=RefreshSelectedAdvertInfo;
			}
	}
	//==============================
	public void ChangeViewedAd(AdvertisementType eType)
	{
		m_oViewedAdvertisementType=eType;
		if (m_oChangeViewedAdvertisementType!=null)
		m_oChangeViewedAdvertisementType();
	}
	//==============================
	public override void Show ()
	{
		base.Show ();
		
		Singleton<AdvertisingManager>.m_sInstance.m_oChangeAdvertisementType+=RefreshSelectedAdvertInfo;
		Singleton<AdvertisingManager>.m_sInstance.m_oGoingToMailBoxStateChange+=RefreshSelectedAdvertInfo;
		RefreshAdvertList(Singleton<AdvertisingManager>.m_sInstance.m_oCurrentAdvertisementType);
		
	}
	//==============================
	public override void Hide ()
	{
		base.Hide ();
		SetAdvertDetailsPanel(false);
		m_oViewedAdvertisementType=AdvertisementType.NO_ADD;
		if (Singleton<AdvertisingManager>.m_sInstance!=null)
			{
				Singleton<AdvertisingManager>.m_sInstance.m_oChangeAdvertisementType-=RefreshSelectedAdvertInfo;
				Singleton<AdvertisingManager>.m_sInstance.m_oGoingToMailBoxStateChange-=RefreshSelectedAdvertInfo;
			}
	}
	//==============================
	public void Update()
	{
	// Recomputes whole hours until mail pickup every frame but rewrites the text only when that
	// integer changes; the cast truncates, so 5.9 hours shows 5.
	if (m_iHoursToCollection!=(int)DayNight.IngameSecondToHour(Singleton<AdvertisingManager>.m_sInstance.TimeLeftUntilMailPickupInSecond()))
		{
		m_iHoursToCollection=(int)DayNight.IngameSecondToHour(Singleton<AdvertisingManager>.m_sInstance.TimeLeftUntilMailPickupInSecond());

		m_oHoursText.text= m_iHoursToCollection.ToString() + ScriptLocalization.GeTerm(LocalizeEnum.HOURS);
		}

	}
	//==============================
	void SetAdvertDetailsPanel(bool bIsActive)
	{
		if (bIsActive)
		m_oRightAdvertPanel.GetComponent<AdvertDetailsPanel>().Show();
		else
		m_oRightAdvertPanel.GetComponent<AdvertDetailsPanel>().Hide();
	}
	//==============================
	public void OpenDetailsPanel()
	{
		SetAdvertDetailsPanel(true);
	}
	//==============================
	public void RefreshSelectedAdvertInfo()
	{
		// Cost panel, title, transparent icons and gauges show only while an advertisement is
		// selected; the full bike and mailbox icons follow the manager's mailbox state instead.
		if (Singleton<AdvertisingManager>.m_sInstance.IsAdvSelected())
			m_oLeftCostPanel.gameObject.SetActive(true);
		else
			m_oLeftCostPanel.gameObject.SetActive(false);
		
		Singleton<AdvertisingManager>.m_sInstance.IsGoingToMailBox();
		if (Singleton<AdvertisingManager>.m_sInstance.IsAdvSelected() )
		{
			m_oAdvertTitle.gameObject.SetActive(true);
			m_oAdvertTitle.text=Singleton<AdvertisingManager>.m_sInstance.GetAdverSelectedTitle();
			// Once mail is on its way, the title adds a note that the choice is locked for the
			// day.
			if (Singleton<AdvertisingManager>.m_sInstance.IsGoingToMailBox())
				m_oAdvertTitle.text+="\n"+ScriptLocalization.ADVERT_LOCKED_FOR_THIS_DAY;
		}
		else
			m_oAdvertTitle.gameObject.SetActive(false);
		
		if (Singleton<AdvertisingManager>.m_sInstance.IsGoingToMailBox())
			m_oGoingToMailBoxBikeFull.gameObject.SetActive(true);
		else
			m_oGoingToMailBoxBikeFull.gameObject.SetActive(false);
		
		if (Singleton<AdvertisingManager>.m_sInstance.IsAdvertMailed())
			m_oMailboxFull.gameObject.SetActive(true);
		else
			m_oMailboxFull.gameObject.SetActive(false);
		
		if (Singleton<AdvertisingManager>.m_sInstance.IsAdvSelected())
		{
			m_oMailboxFullTransparent.gameObject.SetActive(true);
			m_oGoingToMailBoxBikeTransparent.gameObject.SetActive(true);
		}
		else
		{
			m_oMailboxFullTransparent.gameObject.SetActive(false);
			m_oGoingToMailBoxBikeTransparent.gameObject.SetActive(false);
		}
		
		if (Singleton<AdvertisingManager>.m_sInstance.IsAdvSelected() )
		{
			m_oAddSelected.SetActive(true);
			
			CraftList oCraftListSelectedAd=Singleton<AdvertisingManager>.m_sInstance.GetLetterAndPressSelectedAd();
			
			// Letter and newspaper gauges read counts from the selected ad's craft list and show
			// only for positive counts.
			int iNbLetter=oCraftListSelectedAd.GetNbOnjectOnMap(ObjectOnMapType.LETTER);
			if (iNbLetter>0)
			{
				m_oGaugeLetter.gameObject.SetActive(true);
				m_oGaugeLetter.SetResource(new CraftList(ObjectOnMapType.LETTER, iNbLetter));
			}
			else
			{
				m_oGaugeLetter.gameObject.SetActive(false);
			}
			
			int iNbNewsPaper=oCraftListSelectedAd.GetNbOnjectOnMap(ObjectOnMapType.NEWS_PAPER_ANYONE);
			if (iNbNewsPaper>0)
			{
				m_oGaugeNewsPaper.gameObject.SetActive(true);
				m_oGaugeNewsPaper.SetResource(new CraftList(ObjectOnMapType.NEWS_PAPER_ANYONE, iNbNewsPaper));
			}
			else
			{
				m_oGaugeNewsPaper.gameObject.SetActive(false);
			}
			
			// Spam comes from its own getter and shows for any nonzero value.
			int iSpamSelectedAd=Singleton<AdvertisingManager>.m_sInstance.GetSpamSelectedAd();
			if (iSpamSelectedAd!=0)
			{
				m_oGaugeSpam.SetResource(new CraftList(ObjectOnMapType.SPAM, iSpamSelectedAd));
				m_oGaugeSpam.gameObject.SetActive(true);
			}
			else
			{
				m_oGaugeSpam.gameObject.SetActive(false);
			}
		}
		else
			m_oAddSelected.SetActive(false);
		
	}
	//==============================
	public void RefreshAdvertList(AdvertisementType oCurrentAdvertisementType)
	{
		m_oAdvertList.RemoveAllItem();
		// Builds an item for each type from FIRST_ADD up to but not including LAST_ADD, each taken
		// from pool index 0.
		for(int iShowingElement=(int)AdvertisementType.FIRST_ADD;iShowingElement<(int)AdvertisementType.LAST_ADD;++iShowingElement)
		{
			GameObject oNewItem=m_oPoolManagerItem.GetFreeGameObject(0);
			
			oNewItem.GetComponent<AdvertItem>().SetAdvertisement(this, (AdvertisementType)iShowingElement);
			
			// The manager's current type also opens its detail view, unless that item is locked.
			if (iShowingElement==(int)oCurrentAdvertisementType)
				oNewItem.GetComponent<AdvertItem>().AddToDetailPanel();
			
			m_oAdvertList.AddITem(oNewItem);
		}
		// Refreshes the cost panel after the list is built, then scrolls back to the start.
		RefreshSelectedAdvertInfo();
		
		m_oAdvertList.ResetScrollBegin();
	}
	//==============================
	public void SelectAdForInfo(AdvertisementType eAdvertisementType, AdvertItem.VictimTypeItem [] oVictimsDisplayData, Image[] oVictimIcons)
	{
		// Sets the viewed type first so items update their markers, then copies the item's victim
		// icons and counts into the detail panel before showing it.
		ChangeViewedAd(eAdvertisementType);
		m_oRightAdvertPanel.GetComponent<AdvertDetailsPanel>().CopyVictims(oVictimIcons, oVictimsDisplayData);
		OpenDetailsPanel();
		OpenDetailsPanel();
	}
	//==============================
	public void OnConfirmAd()
	{
		// Asks the manager to make the viewed type the selected one.
		Singleton<AdvertisingManager>.m_sInstance.TrySelectAdvertisementType(m_oViewedAdvertisementType, false);
	}
	//==============================
	public void CancelAd()
	{
		// Clears the selection, then refreshes the cost panel directly.
		Singleton<AdvertisingManager>.m_sInstance.TrySelectAdvertisementType(AdvertisementType.NO_ADD, false);
		RefreshSelectedAdvertInfo();
	}
}
