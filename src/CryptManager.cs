/*
 * Holds crypt progress: the crypt level, the number of unlocked team slots, unlocked monster types
 * and at most one job offer, which AddData and GetData save to and load from JSON. Level and slot
 * costs compound from config values. PostJobOffer starts a coroutine that counts down in-game
 * seconds, then moves the state from POSTED_WAITING to APPLICANT_ARRIVED and raises an alert;
 * ApplicantChoosen sets it back to NOT_POSTED. Each of these state changes invokes
 * m_oJobOfferStateChangeCallback. Level changes made through the m_iCryptLevel property invoke
 * m_oCrytLevelChange.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using System.Linq;

public class CryptManager: Singleton<CryptManager>
{
    /// <summary>
    /// Backing value for m_iCryptLevel. AddData and the first read in GetData use it directly, so
    /// those accesses do not fire the change callback.
    /// </summary>
    private Int32 m_iCryptLevelIntern;

    public ToolExt.SimpleCallBack m_oCrytLevelChange;

    public Int32 m_iCryptLevel
    {
        get
        {
            return m_iCryptLevelIntern;
        }
        // Every assignment fires the callback, even when the value stays the same, including the
        // ++ in UnlockNextLevel.
        set
        {
            this.m_iCryptLevelIntern = value;
            if(m_oCrytLevelChange != null)
                m_oCrytLevelChange();
        }
    }

    /// <summary>
    /// Filled from config in OnEnable. IsUnlock and GetAllMonsterUnlockedType read it, so they rely
    /// on OnEnable having run.
    /// </summary>
    public HashSet<CharacterType> m_oDefaultTypeUnlockedList;

    /// <summary>
    /// Types unlocked during play. It is saved, loaded and cleared in OnDestroy.
    /// </summary>
    public HashSet<CharacterType> m_oNewTypeUnlockedList = new HashSet<CharacterType>();

    public HashSet<CharacterType> m_oAllMonsterTypeList;

    public override void Awake()
    {
        base.Awake();
    }

    private void OnEnable()
    {
        m_oDefaultTypeUnlockedList = new HashSet<CharacterType>(CryptBase.Instance.GRYPT_CONFIG._DefaultMonster);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        m_oNewTypeUnlockedList.Clear();
    }

    public class JobOffer
    {
        public int m_iNbCandidate;
        public int m_iFight_Point;
        public int m_iNbBonusTask;
        public float m_fTimeLeftSecond;
        public List<CharacterType> m_oCandidateType; 
    }

    public enum JobOfferState
    {
        NOT_POSTED,
        POSTED_WAITING,
        APPLICANT_ARRIVED,
    }

    public JobOfferState m_bJoOfferState;
    public JobOffer m_oJobOffer = null;

    public ToolExt.SimpleCallBack m_oJobOfferStateChangeCallback = null;

    /// <summary>
    /// Replaces any current offer and starts a new countdown coroutine.
    /// </summary>
    public void PostJobOffer(int iNbCandidate, int iFightPoint, int iNbBonusTask, float fDay, List<CharacterType> oCandidateType)
    {
        m_oJobOffer = new JobOffer();
        m_oJobOffer.m_iNbCandidate = iNbCandidate;
        m_oJobOffer.m_iFight_Point = iFightPoint;
        m_oJobOffer.m_iNbBonusTask = iNbBonusTask;
        // One day is 1 × 24 × 20 = 480 in-game seconds, which is one full day-night cycle.
        m_oJobOffer.m_fTimeLeftSecond = DayNight.DayToInGameSecond(fDay);
        // An empty selection means every currently unlocked type may apply. The list is a fresh
        // copy made from a new set.
        if (oCandidateType.Count == 0)
        {
            m_oJobOffer.m_oCandidateType = GetAllMonsterUnlockedType().ToList();
        }
        else
        {
            m_oJobOffer.m_oCandidateType = oCandidateType;
        }

		base.StartCoroutine(WaitingResultJobOffer());

    }

    private System.Collections.IEnumerator WaitingResultJobOffer()
    {
        m_bJoOfferState = JobOfferState.POSTED_WAITING;
        if (m_oJobOfferStateChangeCallback != null)
            m_oJobOfferStateChangeCallback();



        // Counts down with frame time. The field is read again each frame, so the countdown
        // follows whatever offer m_oJobOffer holds.
        while (m_oJobOffer.m_fTimeLeftSecond > 0f)
        {
            m_oJobOffer.m_fTimeLeftSecond -= Time.deltaTime;
            yield return null;
        }
        
        m_bJoOfferState = JobOfferState.APPLICANT_ARRIVED;

		// Puts the candidate count into the [NB_CANDIDATE] placeholder of the localized title. The
		// same string is passed as both alert texts.
		string sMessageRecrutMinion = ScriptLocalization.GeTerm(LocalizeEnum.GUI_CRYPT_JOB_AD_CANCIDATE_WAITING_TITLE).Replace("[NB_CANDIDATE]", Singleton<CryptManager>.m_sInstance.m_oJobOffer.m_iNbCandidate.ToString());
		
		Singleton<GameUserAlert>.m_sInstance.AlertAnyInfo(sMessageRecrutMinion, sMessageRecrutMinion, 180f);
		
        if (m_oJobOfferStateChangeCallback != null)
            m_oJobOfferStateChangeCallback();
    }

    public void ApplicantChoosen()
    {
        // Only the state changes; m_oJobOffer keeps its last value.
        m_bJoOfferState = JobOfferState.NOT_POSTED;
        if (m_oJobOfferStateChangeCallback != null)
            m_oJobOfferStateChangeCallback();
    }

    /// <summary>
    /// Built on the first call from CharacterType values 1000 through 1014 that pass
    /// IsKS_DLC_Unlock. Later calls return the same cached set without checking again.
    /// </summary>
    public HashSet<CharacterType> GetAllMonsterType()
    {
        if (m_oAllMonsterTypeList == null)
        {
            m_oAllMonsterTypeList = new HashSet<CharacterType>();
            for (int i = 1000; i < 1015; i++)
            {
                if (Singleton<KSExtra>.m_sInstance.IsKS_DLC_Unlock((CharacterType)i))
                {
                    m_oAllMonsterTypeList.Add((CharacterType)i);
                }
            }
        }
        return m_oAllMonsterTypeList;
    }

    /// <summary>
    /// Returns a new set each time, so callers can change it without touching either unlocked list.
    /// </summary>
    public HashSet<CharacterType> GetAllMonsterUnlockedType()
    {
        HashSet<CharacterType> oTypeSet = new HashSet<CharacterType>();

        oTypeSet.UnionWith(m_oDefaultTypeUnlockedList);
        oTypeSet.UnionWith(m_oNewTypeUnlockedList);

        return oTypeSet;
    }

    /// <summary>
    /// UnlockNextLevel sets it and UnlockType clears it when a type is added, so each level gained
    /// grants one pending type unlock.
    /// </summary>
    public bool m_bNewTypeToUnlock;

    public CraftList GetNextCrypLevelCost()
    {
        CraftList oCraftList = new CraftList();

        int iCost = (int)CryptBase.Instance.GRYPT_CONFIG._FirstCryptLevel_Evilum_Cost;
        // Compounds once per level already reached. With a first cost of 1000, an increase of 0.5
        // and level 2, the cost goes 1000 → 1500 → 2250.
        for (int i = 0; i < m_iCryptLevel; i++)
        {
            iCost += Mathf.RoundToInt(iCost * CryptBase.Instance.GRYPT_CONFIG._CryptLevel_Evilium_Cost_Increase);
        }

        oCraftList.Add(ObjectOnMapType.EVILIUM, iCost);

        return oCraftList;
    }

    public void UnlockNextLevel()
    {
        m_iCryptLevel++;
        m_bNewTypeToUnlock = true;
    }

    public Int32 m_iNbSlotUnlocked;

    public CraftList GetNewSlotCost()
    {
        CraftList oCraftList = new CraftList();

        int iCost = CryptBase.Instance.GRYPT_CONFIG._FirstTeamSlot_Evilum_Cost;
        // Compounds once per slot already unlocked, in the same way as the level cost.
        for (int i = 0; i < m_iNbSlotUnlocked; i++)
        {
            iCost += Mathf.RoundToInt(iCost * CryptBase.Instance.GRYPT_CONFIG._CryptTeamSlot_Evilium_Cost_Increase);
        }
        // Rounds down to a multiple of 100, so 2250 becomes 2200.
        iCost -= iCost % 100;
        oCraftList.Add(ObjectOnMapType.EVILIUM, iCost);

        return oCraftList;
    }

    public void UnlockNewSlot()
    {
        Singleton<TeamSlotManager>.m_sInstance.m_iNbTotalSlot++;
        m_iNbSlotUnlocked++;
    }
    public CraftList GetJobOfferPrice(int iJob_Offer_Level, List<CharacterType> oSelectedType, int iJobOfferSize)
    {
        CraftList oCraftList = new CraftList();

        // Both iJob_Offer_Level and iJobOfferSize must be valid indexes into their config arrays.
        int iCost = (int)CryptBase.Instance.GRYPT_CONFIG._Job_Offer_Price[iJob_Offer_Level];
        if (oSelectedType.Count != 0)
        {
            iCost += Mathf.RoundToInt(iCost * CryptBase.Instance.GRYPT_CONFIG._Job_ChooseCharacter_Price_Increase);
        }
        // The size increase applies to the cost already raised for choosing types. A base of 100,
        // a choose increase of 0.5 and a size increase of 0.2 give 150, then 180.
        iCost += Mathf.RoundToInt(iCost * CryptBase.Instance.GRYPT_CONFIG._Job_Ad_Size_PriceIncrease[iJobOfferSize]);


        oCraftList.Add(ObjectOnMapType.EVILIUM, iCost);

        return oCraftList;
    }

    public void PosJobOfferFromSelection(int iJob_Offer_Level, List<CharacterType> oSelectedType, int iJobOfferSize)
    {
        // The applicant count depends on the offer size; fight points and bonus tasks depend on
        // the offer level.
        PostJobOffer(CryptBase.Instance.GRYPT_CONFIG._NbApplicant_Job_Offer[iJobOfferSize],
            CryptBase.Instance.GRYPT_CONFIG._Figh_Level_Job_Offer[iJob_Offer_Level],
            CryptBase.Instance.GRYPT_CONFIG._Task_Bonus_Job_Offer[iJob_Offer_Level],
            CryptBase.Instance.GRYPT_CONFIG._Job_Offer_Result_In_Days, 
            oSelectedType
        );
    }


    public void UnlockType(CharacterType oCharacterType)
    {
        // Unlocking a type that is already unlocked changes nothing and leaves the pending flag
        // set.
        if (!(IsUnlock(oCharacterType)))
        {
            m_oNewTypeUnlockedList.Add(oCharacterType);
            this.m_bNewTypeToUnlock = false;
        }
    }

    public bool IsUnlock(CharacterType oCharacterType)
    {
        return (m_oNewTypeUnlockedList.Contains(oCharacterType) || m_oDefaultTypeUnlockedList.Contains(oCharacterType));
    }

    public virtual void AddData(JObject oData)
    {
        oData["m_iCryptLevel"] = m_iCryptLevelIntern;
        oData["m_oNewTypeUnlockedList"] = JToken.FromObject(m_oNewTypeUnlockedList);
        oData["m_bJoOfferState"] = JToken.FromObject(m_bJoOfferState);
        oData["m_bNewTypeToUnlock"] = m_bNewTypeToUnlock;
        oData["m_iNbSlotUnlocked"] = m_iNbSlotUnlocked;

        if (m_oJobOffer != null)
            oData["m_oJobOffer"] = JToken.FromObject(m_oJobOffer);
    }

    public virtual void GetData(JObject oData)
    {        
        // The level is read into the backing field first, so only the property assignment below
        // notifies listeners, and it does so once with the loaded value.
        oData.GetDataVerif<Int32>("m_iCryptLevel", ref m_iCryptLevelIntern);
        oData.GetDataVerif<HashSet<CharacterType>>("m_oNewTypeUnlockedList", ref this.m_oNewTypeUnlockedList);
        oData.GetDataVerif<JobOfferState>("m_bJoOfferState", ref this.m_bJoOfferState);
        oData.GetDataVerif<bool>("m_bNewTypeToUnlock",ref this.m_bNewTypeToUnlock);
        oData.GetDataVerif<Int32>("m_iNbSlotUnlocked", ref this.m_iNbSlotUnlocked);
        m_iCryptLevel = m_iCryptLevelIntern;
        // Cleared before reading, so that unless the read sets it, no earlier offer remains.
        this.m_oJobOffer = null;
        oData.GetDataVerif<JobOffer>("m_oJobOffer", ref this.m_oJobOffer);

        // A saved offer with time left resumes its countdown. One saved at zero or less keeps the
        // loaded state without raising the alert again.
        if (m_oJobOffer != null && m_oJobOffer.m_fTimeLeftSecond > 0f)
        {
            StartCoroutine(WaitingResultJobOffer());
        }
    }
}
