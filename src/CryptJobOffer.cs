/*
 * Runs the job offer tab. It shows one of three sub-panels for the crypt manager's job offer
 * state. While no offer is posted, the player picks a quality, a size and any set of unlocked
 * monster types, and the Evilium price shown updates with each choice. Quality and size are the
 * positions of the selected radio buttons in their lists, and the types come from toggles on
 * pooled list items. All three go to GetJobOfferPrice, both for the price shown and for the
 * payment when posting. An empty type selection counts as the random option.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[AddComponentMenu("KOTH/Crypt/CryptJobOffer")]
public class CryptJobOffer : MonoBehaviour
{
    public CraftListGUI			m_oCraflistUI;

    public GameObject           m_oConfigurJobOffer;
    public GameObject           m_oWaitingJobOffer;
    public GameObject           m_oPickupJobOffer;

    public List<RadioButton>    m_oJobOfferQuality;
    public List<RadioButton>    m_oJobOfferSize;
    public List<TMPro.TextMeshProUGUI>   m_oJobOfferSizeText;
    public List<TMPro.TextMeshProUGUI>   m_oJobOfferSizeNbMinionText;    

    /// <summary>
    /// Position in m_oJobOfferQuality of the selected quality button, passed to the manager as the
    /// quality. It starts at 0 to match the first button, which is selected on enable.
    /// </summary>
    int                         m_iJobOfferQuality = 0;
    int                         im_iJobOfferSize = 0;

    /// <summary>
    /// Types the player has chosen. OnDisable does not clear it, so a selection survives closing
    /// the panel, and an empty list stands for the random option.
    /// </summary>
    List<CharacterType>         m_oMonsterTypeSelected = new List<CharacterType>();

    /// <summary>
    /// Guards the setup block in OnEnable. OnDisable resets it, so that block runs again on every
    /// enable.
    /// </summary>
    bool                        m_bInitButton = false;

    public GameListView         m_oListView;
    public PoolManager			m_oPoolItem;

    public GameObject			m_oRandomUISelected;

    public TMPro.TextMeshProUGUI				m_oJobOfferRadomText;
    public TMPro.TextMeshProUGUI				m_oJobOfferChooseText;


    void OnEnable()
    {
        RefreshSubPanel();
        UpdateJobOffertPrice();
        if(CryptManager.m_sInstance != null)
            CryptManager.m_sInstance.m_oJobOfferStateChangeCallback += RefreshSubPanel;

        foreach (RadioButton oRadioButton in m_oJobOfferQuality)
            oRadioButton.m_oRadioSelectedCallback += QualityRadioButtonSelected;

        foreach (RadioButton oRadioButton in m_oJobOfferSize)
            oRadioButton.m_oRadioSelectedCallback += SizeyRadioButtonSelected;

        if(!m_bInitButton)
        {
            m_oJobOfferQuality[0].SetSelected(true);
            m_oJobOfferSize[0].SetSelected(true);

            int iIndex = 0;
            foreach (RadioButton oRadioButton in m_oJobOfferQuality)
            {
                // Each quality button shows its own Evilium price, taken from the config array at
                // the button's position. Each config array read here needs at least as many
                // entries as its matching button or text list.
                oRadioButton.GetComponentInChildren<CraftListGUI>().SetList(new CraftList(ObjectOnMapType.EVILIUM, (int)CryptBase.Instance.GRYPT_CONFIG._Job_Offer_Price[iIndex]), true);
                ++iIndex;
            }
            iIndex = 0;
            foreach(TMPro.TextMeshProUGUI oText in m_oJobOfferSizeText)
            {
                // The size increase is a fraction shown as a signed percentage: 0.25 rounds to 25
                // and formats as "+25%", -0.1 as "-10%", and 0 as "0%".
                oText.text = (Mathf.RoundToInt(CryptBase.Instance.GRYPT_CONFIG._Job_Ad_Size_PriceIncrease[iIndex] * 100)).ToString("+#;-#;0") + "%";
                iIndex++;
            }
            iIndex = 0;
			foreach(TMPro.TextMeshProUGUI oText in m_oJobOfferSizeNbMinionText)
			{
				oText.text = CryptBase.Instance.GRYPT_CONFIG._NbApplicant_Job_Offer[iIndex].ToString();
				iIndex++;
			}
            RefreshAllSelected();

            m_oJobOfferRadomText.text = "+0%";
            m_oJobOfferChooseText.text = (Mathf.RoundToInt(CryptBase.Instance.GRYPT_CONFIG._Job_ChooseCharacter_Price_Increase * 100)).ToString("+#;-#;0") + "%";

            m_bInitButton = true;
        }
    }

    void OnDisable()
    {
        if (CryptManager.m_sInstance != null)
            CryptManager.m_sInstance.m_oJobOfferStateChangeCallback -= RefreshSubPanel;

        foreach (RadioButton oRadioButton in m_oJobOfferQuality)
            oRadioButton.m_oRadioSelectedCallback -= QualityRadioButtonSelected;

        foreach (RadioButton oRadioButton in m_oJobOfferSize)
            oRadioButton.m_oRadioSelectedCallback -= SizeyRadioButtonSelected;

        m_bInitButton = false;
    }

    public void RefreshItemMonsterTypeList()
    {
        // Items go back to the pool and the pool is reset before the list is refilled, so repeated
        // calls do not pile up items.
        m_oListView.RemoveAllItem();
        m_oPoolItem.InitPool();

        HashSet<CharacterType> oList = CryptManager.m_sInstance.GetAllMonsterUnlockedType();

        foreach (CharacterType oKey in oList)
        {
            AddItemCharacterType(oKey);
        }
        m_oListView.ResetScrollBegin();

        // Rebuilt items start with no highlight, so the kept selection is applied to them again.
        RefreshAllSelected();
    }

    private void AddItemCharacterType(CharacterType oCharacterType)
    {
        GameObject temp = m_oPoolItem.GetFreeGameObject(0);

        MonsterTypeGUIListItem oItem = temp.GetComponentInChildren<MonsterTypeGUIListItem>();

        oItem.SetMonsterType(oCharacterType, this);

        m_oListView.AddITem(temp);
    }

    /// <summary>
    /// Toggles a type, so a second click on a chosen type removes it. Both paths refresh the
    /// highlights and the price.
    /// </summary>
    public void SelectMonsterType(CharacterType oCharacterType)
    {
        if (m_oMonsterTypeSelected.Contains(oCharacterType))
        {
            OnRemoveSelection(oCharacterType);
        }
        else
        {
            OnAddSelection(oCharacterType);
        }
    }
    
    void OnAddSelection(CharacterType oCharacterType)
    {
        m_oMonsterTypeSelected.Add(oCharacterType);
        RefreshAllSelected();
        UpdateJobOffertPrice();
    }

    void OnRemoveSelection(CharacterType oCharacterType)
    {
        m_oMonsterTypeSelected.Remove(oCharacterType);
        RefreshAllSelected();
        UpdateJobOffertPrice();
    }

    public void RefreshAllSelected()
    {
        foreach (GameObject oItem in m_oListView.m_oItemList)
        {
            MonsterTypeGUIListItem oMonsterTypeItem = oItem.GetComponentInChildren<MonsterTypeGUIListItem>();

            if(m_oMonsterTypeSelected.Contains(oMonsterTypeItem.m_oMonsterType))
            {
                oMonsterTypeItem.SetSelected(true);
            }
            else
            {
                oMonsterTypeItem.SetSelected(false);
            }
        }

        // With no type chosen, the random marker is shown, so removing the last type switches back
        // to random.
        SetRandomSelected(m_oMonsterTypeSelected.Count == 0);
    }

    public void OnClickRandom()
    {
        m_oMonsterTypeSelected.Clear();
        RefreshAllSelected();
        UpdateJobOffertPrice();
    }

    public void SetRandomSelected(bool bRandomSelected)
    {
        m_oRandomUISelected.SetActive(bRandomSelected);
    }

    public void RefreshSubPanel()
    {
        if (CryptManager.m_sInstance != null)
        {
            // Each of NOT_POSTED, POSTED_WAITING and APPLICANT_ARRIVED activates just its own
            // sub-panel, and any other state hides all three.
            m_oConfigurJobOffer.SetActive(CryptManager.m_sInstance.m_bJoOfferState == CryptManager.JobOfferState.NOT_POSTED);
            m_oWaitingJobOffer.SetActive(CryptManager.m_sInstance.m_bJoOfferState == CryptManager.JobOfferState.POSTED_WAITING);
            m_oPickupJobOffer.SetActive(CryptManager.m_sInstance.m_bJoOfferState == CryptManager.JobOfferState.APPLICANT_ARRIVED);

            // The type list is rebuilt only while configuring, which picks up types unlocked since
            // the last visit.
            if (CryptManager.m_sInstance.m_bJoOfferState == CryptManager.JobOfferState.NOT_POSTED)
            {
                RefreshItemMonsterTypeList();
            }
        }
    }

    public void QualityRadioButtonSelected(RadioButton oRadioButton)
    {
        // Calls for a button that is not selected are ignored, so only a selected button changes
        // the index.
        if (oRadioButton.IsSelected())
        {
            m_iJobOfferQuality = m_oJobOfferQuality.IndexOf(oRadioButton);

            UpdateJobOffertPrice();
        }
    }
    public void SizeyRadioButtonSelected(RadioButton oRadioButton)
    {
        if (oRadioButton.IsSelected())
        {
            im_iJobOfferSize = m_oJobOfferSize.IndexOf(oRadioButton);
            UpdateJobOffertPrice();
        }
    }

    void UpdateJobOffertPrice()
    {
        if(CryptManager.m_sInstance != null)
        {
            CraftList oCraftListPrice = CryptManager.m_sInstance.GetJobOfferPrice(m_iJobOfferQuality, m_oMonsterTypeSelected, im_iJobOfferSize);
            
            m_oCraflistUI.SetList(oCraftListPrice, true);
        }
    }

    void OnSelectRandom()
    {
        m_oMonsterTypeSelected.Clear();
        UpdateJobOffertPrice();
    }

    void UpdateCharacterStypeItemSelection()
    {

    }

    void OnPostJobOffer()
    {
        // Pay
        CraftList oCraftListPrice = CryptManager.m_sInstance.GetJobOfferPrice(m_iJobOfferQuality, m_oMonsterTypeSelected, im_iJobOfferSize);

        // The stored Evilium must cover the EVILIUM amount of the price. If it does not, nothing
        // is paid or posted.
        if (RulesManager.m_sInstance.m_iNbEvilium >= oCraftListPrice.GetNbOnjectOnMap(ObjectOnMapType.EVILIUM))
        {
            // Payment is taken before posting, using the price just computed for the current
            // selection.
            RulesManager.m_sInstance.m_iNbEvilium -= oCraftListPrice.GetNbOnjectOnMap(ObjectOnMapType.EVILIUM);

            CryptManager.m_sInstance.PosJobOfferFromSelection(m_iJobOfferQuality, m_oMonsterTypeSelected, im_iJobOfferSize);

            UpdateJobOffertPrice();
        }
    }
}
