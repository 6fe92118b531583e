/*
 * Lets the player choose an advertisement, pay for it with letters, newspapers and a spam counter,
 * and mail it. At a fixed hour before night, a mailed advertisement becomes a wave of victims.
 * TrySelectAdvertisementType caches the cost of the chosen type, and CanSendAdvertising checks
 * that cost. SetAdvertMailed records the mailed type and deducts its spam. OnHoursChanged runs on
 * every day-night hour change; at pickup it posts an alert and calls SendVictimWave, which clears
 * the mailed state. The spam count is mirrored into the inventory as a virtual resource, and the
 * selected type, the spam count and the mailed type are saved and loaded as JSON.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Newtonsoft.Json.Linq;
using Random = UnityEngine.Random;

public class AdvertisingManager : Singleton<AdvertisingManager>, ISaveLoad
{
    /// <summary>
    /// Number of hours before nightfall at which mail is collected. It sets both the hour the post
    /// office closes and the delay handed to the victim wave.
    /// </summary>
    const int I_HOUR_BEFORE_NIGHT_TO_EMPTY_MAIL_BOX = 2;
    /// <summary>
    /// Pickup alerts appear only once GetTotalNbDays is greater than this value, so nothing is
    /// shown on days 1 and 2.
    /// </summary>
    const int I_NB_DAY_BEFORE_FEEDBACK_MAIL = 2;

    public AdvertisementType m_oCurrentAdvertisementType;
    public ToolExt.SimpleCallBack m_oChangeAdvertisementType;

    /// <summary>
    /// Letter and newspaper cost of the selected advertisement. TrySelectAdvertisementType rebuilds
    /// it and CanSendAdvertising compares it against the inventory.
    /// </summary>
    CraftList m_oCurrentCrafListNeeded = new CraftList();
    int m_iSpamIntern;
    /// <summary>
    /// Setting the value first pushes only the difference into the inventory's SPAM virtual
    /// resource, then stores it and raises m_oSpamChange. For example, going from 5 to 3 adds -2 to
    /// the inventory.
    /// </summary>
    public int m_iNbSpam
    {
        get
        {
            return m_iSpamIntern;

        }
        set
        {
            if (Inventory.m_sInventory != null)
                Inventory.m_sInventory.addVirtualInInventory(ObjectOnMapType.SPAM, value - m_iSpamIntern);

            m_iSpamIntern = value;

            if (m_oSpamChange != null)
                m_oSpamChange();
        }

    }
    public ToolExt.SimpleCallBack m_oSpamChange;

    /// <summary>
    /// Spam cost of the selected advertisement, or 0 when the selection is NO_ADD.
    /// </summary>
    int m_iCurrentSpamNeeded;

    ToDoTaskDistributPaper m_oToDoDistributPaper;

    public AdvertisementType m_eAddvertisementMailed;

    public ToolExt.SimpleCallBack m_oAddvertisementMailedChange;

    public bool m_bRoadCut;

    public bool m_bVictimsOnVacation;


    /// <summary>
    /// If the newspaper to-do singleton does not exist yet, setup is deferred to the first update.
    /// Otherwise the hour callback and the distribution task are hooked up at once.
    /// </summary>
    public virtual void OnEnable()
    {
        m_bRoadCut = false;
        m_bVictimsOnVacation = false;

        if (ToDoDistributeNewspaper.m_sToDoDistributeNewspaper == null)
        {
            FirstUpdate.m_oOnFirstUpdate += OnFirstUpdate;
        }
        else
        {
            DayNight.m_sDayNight.m_oHoursChangedCallBack += OnHoursChanged;

            m_oToDoDistributPaper = new ToDoTaskDistributPaper();
            ToDoDistributeNewspaper.m_sToDoDistributeNewspaper.AddTask(m_oToDoDistributPaper);
        }
    }

    /// <summary>
    /// Removes itself from FirstUpdate before doing anything, so it runs only once. Besides the
    /// setup OnEnable does, it registers OnDropSpam as the handler for SPAM virtual resources.
    /// </summary>
    private void OnFirstUpdate()
    {
        FirstUpdate.m_oOnFirstUpdate -= OnFirstUpdate;

        m_oToDoDistributPaper = new ToDoTaskDistributPaper();
        ToDoDistributeNewspaper.m_sToDoDistributeNewspaper.AddTask(m_oToDoDistributPaper);

        DayNight.m_sDayNight.m_oHoursChangedCallBack += OnHoursChanged;

        Inventory.m_sInventory.m_oVirtualRessource.Add(ObjectOnMapType.SPAM, OnDropSpam);
    }

    /// <summary>
    /// Also removes OnFirstUpdate, in case the component is disabled before the first update has
    /// fired.
    /// </summary>
    public void OnDisable()
    {
        DayNight.m_sDayNight.m_oHoursChangedCallBack -= OnHoursChanged;

        ToDoDistributeNewspaper.m_sToDoDistributeNewspaper.CancelTask(m_oToDoDistributPaper);

        FirstUpdate.m_oOnFirstUpdate -= OnFirstUpdate;
    }

    /// <summary>
    /// Goes through the m_iNbSpam setter, so the same delta reaches the inventory and spam-change
    /// listeners are notified.
    /// </summary>
    private void OnDropSpam(int iQuantity)
    {
        m_iNbSpam += iQuantity;
    }

    public int GetNbLetterForAdvertisement(AdvertisementType oAdvertisementType)
    {
        return AdvertisementBase.Instance.Rows[oAdvertisementType]._Letter;
    }

    public int GetNbNewPaperForAdvertisement(AdvertisementType oAdvertisementType)
    {
        return AdvertisementBase.Instance.Rows[oAdvertisementType]._Journal;
    }
    public int GetNbSpamForAdvertisement(AdvertisementType oAdvertisementType)
    {
        return AdvertisementBase.Instance.Rows[oAdvertisementType]._Spam;
    }

    public string GetAdverTitle(AdvertisementType oAdvertisementType)
    {
        return ScriptLocalization.GeTerm(AdvertisementBase.Instance.Rows[oAdvertisementType]._Title);
    }

    public string GetAdverSelectedTitle()
    {
        return GetAdverTitle(m_oCurrentAdvertisementType);
    }

    public string GetAdverDesc(AdvertisementType oAdvertisementType)
    {
        return ScriptLocalization.GeTerm(AdvertisementBase.Instance.Rows[oAdvertisementType]._Description);
    }

    public string GetAdverSelectedDesc()
    {
        return GetAdverDesc(m_oCurrentAdvertisementType);
    }

    public string GetAdverVictimType(AdvertisementType oAdvertisementType)
    {
        return ScriptLocalization.GeTerm(AdvertisementBase.Instance.Rows[oAdvertisementType]._DescriptionVitcim);
    }

    /// <summary>
    /// Zero quantities are removed, so an advertisement that needs no newspapers returns a list
    /// containing only letters.
    /// </summary>
    public CraftList GetLetterAndPress(AdvertisementType oAdvertisementType)
    {
        CraftList oReturn = new CraftList();
        oReturn.Add(ObjectOnMapType.LETTER, GetNbLetterForAdvertisement(oAdvertisementType));
        oReturn.Add(ObjectOnMapType.NEWS_PAPER_ANYONE, GetNbNewPaperForAdvertisement(oAdvertisementType));
        oReturn.ClearOfZeroQuantity();

        return oReturn;
    }

    public CraftList GetLetterAndPressSelectedAd()
    {
        return GetLetterAndPress(m_oCurrentAdvertisementType);
    }
    public int GetSpamSelectedAd()
    {
        return GetNbSpamForAdvertisement(m_oCurrentAdvertisementType);
    }

    public int GetSpam()
    {
        return m_iNbSpam;
    }

    /// <summary>
    /// Takes the currently selected type as the mailed one and deducts its spam cost through the
    /// setter, which updates the inventory. It then notifies listeners, queues a new newspaper task
    /// and ends the going-to-mailbox state.
    /// </summary>
    public void SetAdvertMailed()
    {
        m_eAddvertisementMailed = m_oCurrentAdvertisementType;

        m_iNbSpam -= AdvertisementBase.Instance.Rows[m_oCurrentAdvertisementType]._Spam;
        
        if (m_oAddvertisementMailedChange != null)
            m_oAddvertisementMailedChange();

        
        // The field now holds the new task, so OnDisable cancels only the most recently queued
        // one.
        m_oToDoDistributPaper = new ToDoTaskDistributPaper();
        ToDoDistributeNewspaper.m_sToDoDistributeNewspaper.AddTask(m_oToDoDistributPaper);


        // Clearing this flag lets TrySelectAdvertisementType change the selection again.
        ResetStateGoingtoMailBox();
    }

    /// <summary>
    /// NO_ADD is used as the marker for nothing mailed.
    /// </summary>
    public bool IsAdvertMailed()
    {
        return m_eAddvertisementMailed != AdvertisementType.NO_ADD;
    }

    public void ResetAdvertMailed()
    {
        m_eAddvertisementMailed = AdvertisementType.NO_ADD;
        if (m_oAddvertisementMailedChange != null)
            m_oAddvertisementMailedChange();
    }

    public string GetAdvertMailedTitle()
    {
        return GetAdverTitle(m_eAddvertisementMailed);
    }

    public CharacterType[] GetCharacterFromAdvertisingMailed()
    {
        return GetCharacterFromAdvertising(m_eAddvertisementMailed, true);
    }

    /// <summary>
    /// The random generator is seeded with the advertisement's enum value. Each (count, replace
    /// type) pair in the row maps to a victim category, and count characters are drawn from that
    /// category's pool. With bMalus, the suspicion manager returns the adjusted total and the
    /// surplus is removed at random indices. Example: pairs (3, A) and (2, B) give 5 characters; if
    /// suspicion returns 4, one random entry is removed.
    /// </summary>
    public CharacterType[] GetCharacterFromAdvertising(AdvertisementType oAdvertisementType, bool bMalus)
    {
        QuickRandom quickRandom = new QuickRandom();
        quickRandom.SetSeed((int)oAdvertisementType);

        List<CharacterType> oReturn = new List<CharacterType>();

        AdvertisementRow oAdvertisementRow = AdvertisementBase.Instance.Rows[oAdvertisementType];       
        
        foreach (Pair<int, VictimReplaceType> oVictimReplace in oAdvertisementRow._VictimReplaceType)
        {
            VictimCategory oVictimCategory = VictimWaveManager.m_sVictimWaveManager.m_oVictimCategoryCorrespondence[oVictimReplace.Second];

            List<CharacterType> oPools = VictimWaveManager.m_sVictimWaveManager.GetCharcterTypeFromVictimCategory(oVictimCategory);

            for (int i = 0; i < oVictimReplace.First; i++)
            {
                oReturn.Add(oPools[quickRandom.GetRandom(0, oPools.Count)]);
            }
        }


        if(bMalus)
        {

            int iNumVictimAfterBonus = SuspicionManager.m_sSuspicionManager.GetNbVictimWithSuspicionMalusBonus(oReturn.Count);

            // If suspicion returns more than the list size, this is negative and the loop does not
            // run, so the list is never grown.
            int iVictimSendingCut = oReturn.Count - iNumVictimAfterBonus;

            for (int i = 0; i < iVictimSendingCut; i++)
            {
                oReturn.RemoveAt(quickRandom.GetRandom(0, oReturn.Count));
            }
        }

        return oReturn.ToArray();
    }



    public int GetCharacterNbVirginFromAdvertising(AdvertisementType oAdvertisementType)
    {
        AdvertisementRow oAdvertisementRow = AdvertisementBase.Instance.Rows[oAdvertisementType];

        return oAdvertisementRow._NbVirgin;
    }
    public int GetCharacterNbRunAwayFromAdvertising(AdvertisementType oAdvertisementType)
    {
        AdvertisementRow oAdvertisementRow = AdvertisementBase.Instance.Rows[oAdvertisementType];

        return oAdvertisementRow._NbBehaveRunAway;
    }

    public int GetCharacterNbFightBackromAdvertising(AdvertisementType oAdvertisementType)
    {
        AdvertisementRow oAdvertisementRow = AdvertisementBase.Instance.Rows[oAdvertisementType];

        return oAdvertisementRow._NbBehaveFightBack;
    }

    /// <summary>
    /// Gives the same count as GetCharacterFromAdvertising with bMalus, without building the list.
    /// </summary>
    public int NbVictimsWithMalusBonus(AdvertisementType oAdvertisementType)
    {
        return SuspicionManager.m_sSuspicionManager.GetNbVictimWithSuspicionMalusBonus(NbVictimsWithoutMalusBonus(oAdvertisementType));
    }

    /// <summary>
    /// Sums the count of every pair in the row; for (3, A) and (2, B) it returns 5.
    /// </summary>
    public int NbVictimsWithoutMalusBonus(AdvertisementType oAdvertisementType)
    {
        AdvertisementRow oAdvertisementRow = AdvertisementBase.Instance.Rows[oAdvertisementType];

        int iReturn = 0;

        foreach (Pair<int, VictimReplaceType> oVictimReplace in oAdvertisementRow._VictimReplaceType)
        {
            iReturn += oVictimReplace.First;
        }

        return iReturn;
    }

    /// <summary>
    /// All five must hold: a type is selected, nothing is already mailed, the inventory covers the
    /// letters and newspapers, the spam is enough, and the post office is open.
    /// </summary>
    public bool CanSendAdvertising()
    {
        return m_sInstance.IsAdvSelected() && !m_sInstance.IsAdvertMailed() && Inventory.m_sInventory.CanAfford(m_oCurrentCrafListNeeded) && m_iNbSpam >= m_iCurrentSpamNeeded && m_sInstance.IsPostOfficeOpen();
    }

    /// <summary>
    /// Ignored while going to the mailbox. Selecting the type already chosen does nothing unless
    /// bForce is set. For NO_ADD the cost stays empty with zero spam.
    /// </summary>
    public void TrySelectAdvertisementType(AdvertisementType oAdvertisementType, bool bForce)
    {
        if ((m_oCurrentAdvertisementType != oAdvertisementType || bForce) && !m_bgoingtoMailBox)
        {
            m_oCurrentAdvertisementType = oAdvertisementType;

            m_oCurrentCrafListNeeded.Clear();
            m_iCurrentSpamNeeded = 0;

            if (m_oCurrentAdvertisementType != AdvertisementType.NO_ADD)
            {
                m_oCurrentCrafListNeeded.Add(ObjectOnMapType.LETTER, GetNbLetterForAdvertisement(m_oCurrentAdvertisementType));
                m_oCurrentCrafListNeeded.Add(ObjectOnMapType.NEWS_PAPER_ANYONE, GetNbNewPaperForAdvertisement(m_oCurrentAdvertisementType));
                m_iCurrentSpamNeeded = GetNbSpamForAdvertisement(m_oCurrentAdvertisementType);

            }

            if (m_oChangeAdvertisementType != null)
                m_oChangeAdvertisementType();
        }
    }

    public bool IsAdvSelected()
    {
        return m_oCurrentAdvertisementType != AdvertisementType.NO_ADD;
    }

    /// <summary>
    /// Open only during the day, before the pickup hour. That hour is 300 in-game seconds minus
    /// I_HOUR_BEFORE_NIGHT_TO_EMPTY_MAIL_BOX hours, converted back to an hour. OnHoursChanged uses
    /// the same expression.
    /// </summary>
    public bool IsPostOfficeOpen()
    {
        
        return DayNight.m_sDayNight.m_bIsDay && DayNight.m_sDayNight.GetHourInDay() < DayNight.IngameSecondToHour(300f - DayNight.HourToInGameSecond(I_HOUR_BEFORE_NIGHT_TO_EMPTY_MAIL_BOX));
    }

    /// <summary>
    /// Acts only at the exact pickup hour during the day, and only if the road is not cut and
    /// victims are not on vacation. The unbraced day-count if covers the whole alert chain. The
    /// wave below is sent whenever something is mailed, whatever the day count.
    /// </summary>
    void OnHoursChanged(int iNewHour)
    {
        if (!m_bRoadCut 
            && !m_bVictimsOnVacation 
            && DayNight.m_sDayNight.m_bIsDay && iNewHour == DayNight.IngameSecondToHour(300f - DayNight.HourToInGameSecond(I_HOUR_BEFORE_NIGHT_TO_EMPTY_MAIL_BOX)))
        {
            if( DayNight.m_sDayNight.GetTotalNbDays() > I_NB_DAY_BEFORE_FEEDBACK_MAIL)
                if (m_sInstance.IsAdvertMailed())
                {
                    AlertTextManager.m_sInstance.AddAlertText(MonoExt.GetSpriteRichText("PROP_Letter") + ScriptLocalization.ADVERT_MAIL_SEND, AlertTextManager.AlertTextType.INFO);
                }
                else if (!m_sInstance.IsAdvSelected())
                {
                    AlertTextManager.m_sInstance.AddAlertText(MonoExt.GetSpriteRichText("PROP_Letter") + ScriptLocalization.ADVERT_MAIL_CONFIGURE_AD, AlertTextManager.AlertTextType.WARNING);
                }
                else
                {

                    AlertTextManager.m_sInstance.AddAlertText(MonoExt.GetSpriteRichText("PROP_Letter") + ScriptLocalization.ADVERT_MAIL_COLLECTION_MISSED, AlertTextManager.AlertTextType.WARNING);
                }

            if (m_sInstance.IsAdvertMailed())
            {
                SendVictimWave(m_sInstance.m_eAddvertisementMailed);
            }
        }

    }

    /// <summary>
    /// Builds the suspicion-adjusted list, reads the row's behaviour counts, and sends them with a
    /// delay of two hours in in-game seconds. It then clears the mailed type so a new advertisement
    /// can be mailed.
    /// </summary>
    public void SendVictimWave(AdvertisementType oAdvertisementType)
    {
        CharacterType[] oSendingList = GetCharacterFromAdvertising(oAdvertisementType, true);
        int iNbVirgin = GetCharacterNbVirginFromAdvertising(oAdvertisementType);
        int iRunAway = GetCharacterNbRunAwayFromAdvertising(oAdvertisementType);
        int iFightBack = GetCharacterNbFightBackromAdvertising(oAdvertisementType);

        VictimWaveManager.m_sVictimWaveManager.SendVictimWave(oSendingList, iNbVirgin, iRunAway, iFightBack, DayNight.HourToInGameSecond(I_HOUR_BEFORE_NIGHT_TO_EMPTY_MAIL_BOX));

        Singleton<AdvertisingManager>.m_sInstance.ResetAdvertMailed();
    }

    /// <summary>
    /// Time of day is the time since start modulo the day length, and pickup is the day length
    /// minus 40 minus two hours. After pickup the wait runs into the next day. Example with a 300 s
    /// day and pickup at 200: at 150 it returns 50; at 250 it returns 300 - 50 = 250.
    /// </summary>
    public float TimeLeftUntilMailPickupInSecond()
    {
        float fGameTime = DayNight.m_sDayNight.m_fTimeSinceGameStart % DayNight.HourToInGameSecond(DayNight.I_HOUR_PER_DAY);
        float fPickup  = DayNight.HourToInGameSecond(DayNight.I_HOUR_PER_DAY) - 40f - DayNight.HourToInGameSecond(I_HOUR_BEFORE_NIGHT_TO_EMPTY_MAIL_BOX);

        if (fGameTime < fPickup)
            return fPickup - fGameTime;


        return DayNight.HourToInGameSecond(DayNight.I_HOUR_PER_DAY) - (fGameTime - fPickup);
    }

    public float DurationUntilMailPickupInSecond()
    {
        return DayNight.HourToInGameSecond(DayNight.I_HOUR_PER_DAY);
    }

    /// <summary>
    /// True while heading to the mailbox; TrySelectAdvertisementType refuses changes while it is
    /// set.
    /// </summary>
    public bool m_bgoingtoMailBox;
    public ToolExt.SimpleCallBack m_oGoingToMailBoxStateChange;

    public void StateGoingtoMailBox()
    {
        m_bgoingtoMailBox = true;

        if (m_oGoingToMailBoxStateChange != null)
            m_oGoingToMailBoxStateChange();
    }

    public void ResetStateGoingtoMailBox()
    {
        m_bgoingtoMailBox = false;

        if (m_oGoingToMailBoxStateChange != null)
            m_oGoingToMailBoxStateChange();
    }

    public bool IsGoingToMailBox()
    {
        return m_bgoingtoMailBox;
    }



    /// <summary>
    /// The mailed type is stored under the key m_bAddvertisementMailed, which GetData reads back.
    /// </summary>
    public void AddData(Newtonsoft.Json.Linq.JObject oData)
    {
        

        oData["m_oCurrentAdvertisementType"] = JToken.FromObject(m_oCurrentAdvertisementType);
        oData["m_iNbSpam"] = JToken.FromObject(m_iNbSpam);
        oData["m_bAddvertisementMailed"] = JToken.FromObject(m_eAddvertisementMailed);

    }

    public void GetData(Newtonsoft.Json.Linq.JObject oData)
    {
        oData.GetDataVerif<AdvertisementType>("m_oCurrentAdvertisementType", ref m_oCurrentAdvertisementType);
        // Loads straight into the backing field, skipping the setter, so no change event fires.
        // The full loaded amount is then added to the inventory once.
        oData.GetDataVerif<int>("m_iNbSpam", ref m_iSpamIntern);
        Inventory.m_sInventory.addVirtualInInventory(ObjectOnMapType.SPAM, m_iSpamIntern);

        oData.GetDataVerif<AdvertisementType>("m_bAddvertisementMailed", ref m_eAddvertisementMailed);

        // Forced reselection rebuilds the cached cost and spam requirement, which are not saved.
        if(m_oCurrentAdvertisementType != AdvertisementType.NO_ADD)
            TrySelectAdvertisementType(m_oCurrentAdvertisementType, true);
    }
}
