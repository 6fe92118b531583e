/*
 * Phone panel that lists callable merchants with their prices and handles calls. SetPhone makes
 * the panel follow the phone object and lays out one pooled item per merchant choice. It also
 * writes the description with the arrival delay and any road-cut fee, and resets each merchant
 * event's arrival countdown. CallMarchand checks that the event is possible and that the inventory
 * can pay the price from GetPriceCallMarchand. It then spends the price and triggers the event, or
 * shows an error.
 */
using UnityEngine;
using TMPro;

public class PhonePanel : InGamePanel
{
	/// <summary>
	/// Set in Awake and cleared in OnDestroy; it refers to the last panel to wake.
	/// </summary>
	public static PhonePanel m_sPhonePanel;

	public MarchandChoice[] m_oMarchandChoiceList;

	public TextMeshProUGUI m_oErrorMessage;
	public Object2DAnimate m_oAlreadyOnRoad;

	public PoolManager m_oPool;
	public GameObject m_oItemsAnchor;
	public float m_fIntemDecalY;

	public float m_fNbDay;
	public TextMeshProUGUI m_oDescription;

	public CraftList m_oRoadBlocExtraFee;

	[System.Serializable]
	public class MarchandChoice
	{
		public GameEventMarchand m_oEventMarchand;
		public CraftList m_oPrice;
	}

	public GUIFollowIngame m_oGUIFollowIngame;

	public void Awake()
	{
		m_sPhonePanel = this;
	}
	public void OnDestroy()
	{
		m_sPhonePanel = null;
	}

	public void SetPhone (ObjectOnMapPhone oPhone)
	{
		m_oGUIFollowIngame.SetObjectToFollow(oPhone.gameObject);

		Vector3 oVectorDecal = new Vector3 (0f,0f,0f) ;
		

		// Items are stacked downward from the anchor, one spacing each. For example, with a
		// spacing of 40 the third item sits 80 below the anchor.
		for (int i=0;i<m_oMarchandChoiceList.Length;i++)
		{
			PhoneItem oPhoneItem = m_oPool.GetFreeGameObject(0).GetComponent<PhoneItem>();
			oPhoneItem.SetMarchandChoice(this,m_oMarchandChoiceList[i]);
			oPhoneItem.transform.position= m_oItemsAnchor.transform.position -oVectorDecal;
			oVectorDecal.y+=m_fIntemDecalY;
		}

		// The day count is cast to int, so 2.7 days shows as 2.
		m_oDescription.text = ScriptLocalization.PHONE_MERCHANT_HOMESERVICE.Replace("[NBDAY]",((int)GamePlayDataBase.Instance.PHONE_MARCHAND_DAY_TO_COME._ValueF).ToString());

		if (Singleton<AdvertisingManager>.m_sInstance.m_bRoadCut)
		{
			m_oDescription.text+="\n"+MonoExt.GetRichTextColor(ColorManager.DarkRed,ScriptLocalization.PHONE_MERCHANT_EXTRA_FEE.Replace("[COST]",m_oRoadBlocExtraFee.ToText(CraftList.CraftTextSign.FORCE_GAIN)));
		}
		// Sets every merchant's arrival countdown to the same configured delay that the
		// description shows.
		for (int i=0;i<m_oMarchandChoiceList.Length;i++)
		{
			m_oMarchandChoiceList[i].m_oEventMarchand.m_fDayBeforArriving = GamePlayDataBase.Instance.PHONE_MARCHAND_DAY_TO_COME._ValueF;
		}

	}

	public void CallMarchand(MarchandChoice oMarchandChoice)
	{
		if (oMarchandChoice.m_oEventMarchand.IsPossible())
		{
			// The price is rebuilt for both the check and the spend, so both include the road-cut
			// fee when it applies.
			if (Inventory.m_sInventory.CanAfford(GetPriceCallMarchand(oMarchandChoice)))
			{
				Inventory.m_sInventory.Spend(GetPriceCallMarchand(oMarchandChoice));
				oMarchandChoice.m_oEventMarchand.Happen();
				SoundManager.m_sSoundManager.PlayGameSound(SoundName.USING_PHONE,MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position);
			}
			else
			{
				m_oErrorMessage.text = ScriptLocalization.GUI_FEEDBACK_CAN_T_AFFORD;
				m_oAlreadyOnRoad.AppearAnim();
			}
		}
		else
		{
			m_oErrorMessage.text = ScriptLocalization.PHONE_MERCHANT_ALREADY_COMING;
			m_oAlreadyOnRoad.AppearAnim();
		}
	}

	/// <summary>
	/// When the road is cut, a new list gets a copy of the base cost plus the extra fee, and the
	/// configured price stays untouched. Otherwise the configured list itself is returned, so
	/// callers must not modify it.
	/// </summary>
	public CraftList GetPriceCallMarchand(MarchandChoice oMarchandChoice)
	{
		if (Singleton<AdvertisingManager>.m_sInstance.m_bRoadCut)
		{
			CraftList oList=new CraftList();
			oMarchandChoice.m_oPrice.CopyCostTo(oList);
			oList.Add(m_oRoadBlocExtraFee);
			return oList;
		}
		else
		{
			return oMarchandChoice.m_oPrice;
		}
	}

}
