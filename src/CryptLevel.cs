/*
 * Runs the crypt level tab. It lists every monster type, with default-unlocked ones first, and
 * shows the selected type on the character cards. It offers either buying the next crypt level or,
 * while the manager has a new type waiting, unlocking the selected type. Buying pays the manager's
 * next level cost in Evilium. Each purchase, unlock or selection ends in
 * RefreshBuyNextLevelButtonAndPrice, so the buttons, price and text follow the manager's state.
 */
using System.Linq;
using UnityEngine;

[AddComponentMenu("KOTH/Crypt/CryptLevel")]
public class CryptLevel : MonoBehaviour
{
    /// <summary>
    /// Kept across disables, so the first type is selected automatically only on the first enable.
    /// Later enables keep the previous choice.
    /// </summary>
    bool        bInit = false;

    public CraftListGUI m_oLevelPrice;
    public GameObject   m_oButtonBuyNextLevel;
    public GameObject   m_oButtonUnlockSelectedType;

    CharacterType		m_oSelectedCharacterType;
	
	public TMPro.TextMeshProUGUI	m_oLevelUpText;

	public GameListView         m_oListView;
    public PoolManager			m_oPoolItem;

    void OnEnable()
    {
        Init();
    }

    void Init()
    {
        if (CryptManager.m_sInstance != null)
        {
            RefreshItemMonsterTypeList();

            if(!bInit)
            {
                // GetAllMonsterType must not be empty, since First throws on an empty sequence.
                SelectMonsterType(CryptManager.m_sInstance.GetAllMonsterType().First());
                bInit = true;
            }

            RefreshBuyNextLevelButtonAndPrice();
        }
    }

    public void RefreshItemMonsterTypeList()
    {
        m_oListView.RemoveAllItem();
        m_oPoolItem.InitPool();
        
        // Default-unlocked types come first, then the rest in GetAllMonsterType order. The
        // defaults are skipped in the second pass so none is listed twice.
        foreach (CharacterType oKey in CryptManager.m_sInstance.m_oDefaultTypeUnlockedList)
        {
            AddItemCharacterType(oKey);
        }
        foreach(CharacterType oKey in CryptManager.m_sInstance.GetAllMonsterType())
        {
            if(!CryptManager.m_sInstance.m_oDefaultTypeUnlockedList.Contains(oKey))
                AddItemCharacterType(oKey);
        }
        m_oListView.ResetScrollBegin();
    }

    private void AddItemCharacterType(CharacterType oCharacterType)
    {
        GameObject temp = m_oPoolItem.GetFreeGameObject(0);

        MonsterTypeGUIListItem oItem = temp.GetComponentInChildren<MonsterTypeGUIListItem>();

        oItem.SetMonsterType(oCharacterType, this);

        m_oListView.AddITem(temp);
    }

    void BuyNextLevel()
    {
        CraftList oCraftListPrice = CryptManager.m_sInstance.GetNextCrypLevelCost();

        // Nothing happens unless the stored Evilium covers the cost. On success, the cost is paid
        // before the level is unlocked.
        if (RulesManager.m_sInstance.m_iNbEvilium >= oCraftListPrice.GetNbOnjectOnMap(ObjectOnMapType.EVILIUM))
        {
            RulesManager.m_sInstance.m_iNbEvilium -= oCraftListPrice.GetNbOnjectOnMap(ObjectOnMapType.EVILIUM);

            CryptManager.m_sInstance.UnlockNextLevel();

            RefreshBuyNextLevelButtonAndPrice();
        }
    }


    void RefreshBuyNextLevelButtonAndPrice()
    {
        if (CryptManager.m_sInstance != null)
        {
            // True while fewer types are unlocked (default plus newly unlocked) than exist, e.g. 3
            // + 2 < 8. The buy button shows only then, and not while a new type is waiting to be
            // picked.
            bool bAllTypeIsUnlocked = CryptManager.m_sInstance.m_oNewTypeUnlockedList.Count + CryptManager.m_sInstance.m_oDefaultTypeUnlockedList.Count < CryptManager.m_sInstance.GetAllMonsterType().Count;
            m_oButtonBuyNextLevel.SetActive(bAllTypeIsUnlocked && !CryptManager.m_sInstance.m_bNewTypeToUnlock);
            m_oButtonUnlockSelectedType.SetActive(CryptManager.m_sInstance.m_bNewTypeToUnlock);

            // The first Image and text under the unlock button, inactive ones included, drop to
            // 0.3 alpha when the selected type is already unlocked. Otherwise they return to full
            // alpha, keeping their RGB.
            UnityEngine.UI.Image     oImage = m_oButtonUnlockSelectedType.GetComponentInChildren<UnityEngine.UI.Image>(true);
            TMPro.TextMeshProUGUI    oMeshPro = m_oButtonUnlockSelectedType.GetComponentInChildren<TMPro.TextMeshProUGUI>(true);

            if (CryptManager.m_sInstance.IsUnlock(m_oSelectedCharacterType))
            {
                oImage.color = new Color(oImage.color.r, oImage.color.g, oImage.color.b, 0.3f);
                oMeshPro.color = new Color(oMeshPro.color.r, oMeshPro.color.g, oMeshPro.color.b, 0.3f);
            }
            else
            {
                oImage.color = new Color(oImage.color.r, oImage.color.g, oImage.color.b, 1f);
                oMeshPro.color = new Color(oMeshPro.color.r, oMeshPro.color.g, oMeshPro.color.b, 1f);
            }

            m_oLevelPrice.SetList(CryptManager.m_sInstance.GetNextCrypLevelCost(), true);

            if (CryptManager.m_sInstance.m_bNewTypeToUnlock)
                m_oLevelUpText.text = ScriptLocalization.GeTerm(LocalizeEnum.GUI_CRYPT_LEVEL_SELECT_NEW_MONSTER_TYPE);
            else
                m_oLevelUpText.text = ScriptLocalization.GeTerm(LocalizeEnum.GUI_CRYPT_LEVEL_INCREASE_DESC);
        }
    }

    void UnlockCurrentSelectedMonsterType()
    {
        // An already unlocked type is not unlocked again, but the buttons and every item's
        // unlocked display are still refreshed.
        if(!CryptManager.m_sInstance.m_oNewTypeUnlockedList.Contains(m_oSelectedCharacterType))
        {
            CryptManager.m_sInstance.UnlockType(m_oSelectedCharacterType);
        }
        RefreshBuyNextLevelButtonAndPrice();

        foreach (GameObject oItem in m_oListView.m_oItemList)
        {
            MonsterTypeGUIListItem oMonsterTypeItem = oItem.GetComponentInChildren<MonsterTypeGUIListItem>();

            oMonsterTypeItem.RefreshIsUnlocked();
        }
    }

    public void SelectMonsterType(CharacterType oCharacterType)
    {
        m_oSelectedCharacterType = oCharacterType;

        SetCardMonstertype(oCharacterType);

        foreach (GameObject oItem in m_oListView.m_oItemList)
        {
            MonsterTypeGUIListItem oMonsterTypeItem = oItem.GetComponentInChildren<MonsterTypeGUIListItem>();

            oMonsterTypeItem.SetSelected(oMonsterTypeItem.m_oMonsterType == m_oSelectedCharacterType);
        }

        RefreshBuyNextLevelButtonAndPrice();
    }

    void SetCardMonstertype(CharacterType oCharacterType)
    {
        // A temporary character of this type is handed to every CharacterInfo below this object,
        // inactive ones included, and is then deactivated.
        Character _oCharacter = CharacterSpawn.m_sCharacterSpawn.GetTempCharacter(oCharacterType, 0, 0, false);

        CharacterInfo[] allInfo =  GetComponentsInChildren<CharacterInfo>(true);

        foreach(CharacterInfo oinfo in allInfo)
        {
            oinfo.SetCharacter(_oCharacter);
        }

        _oCharacter.gameObject.SetActive(false);
    }
}
