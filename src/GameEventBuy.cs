/*
 * Trader event that offers resource exchanges, each turning a cost into a product. A choice with a
 * positive delay instead charges a deposit and schedules the offer to come back.
 * m_iOfferLaterCalled holds the index of the pending choice, or -1 when nothing is pending. It
 * decides which choices ConfigureMessage builds and whether reading the message ends the event.
 * The pending index and its countdown are saved, so a resumed event restarts the wait.
 */
using UnityEngine;
using System.Collections;
using Newtonsoft.Json.Linq;

public class GameEventBuy : GameEventMessage
{
    [System.Serializable]
    public class BuyChoice
    {
        public LocalizeEnum m_oChoiceTitle;
        public LocalizeEnum m_oChoiceResult;
        public CraftList m_oCost;
        public CraftList m_oProduce;
        /// <summary>
        /// Days until the offer returns. A value of 0 or less makes the choice an immediate trade.
        /// </summary>
        public float m_oOfferLaterTimeInDays;

        public LocalizeEnum m_oTitleOfferLaterComeBack;
        public LocalizeEnum m_oTitleOfferLaterComeBackOk;
        /// <summary>
        /// Deposit charged when the player picks the delayed offer. The full m_oCost is charged
        /// later, when the offer returns.
        /// </summary>
        public CraftList m_oOfferLaterCost;
    }

    public LocalizeEnum m_sDescriptionDisplayed;
    public System.Collections.Generic.List<BuyChoice> m_oChoiceBuyList;

    [HideInInspector]
    public float m_oOfferLaterTimeLeft;
    [HideInInspector]
    public int m_iOfferLaterCalled = -1;

    public override void Happen()
    {
        // Cleared on a fresh happen so that a value left over from earlier does not turn the first
        // message into a come-back offer.
        m_iOfferLaterCalled = -1;
        base.Happen();
    }

    public override void ResumeEvent()
    {
        base.ResumeEvent();
        if (m_iOfferLaterCalled != -1)
        {
            StartCoroutine(OfferLaterAfterTime());
        }
    }

    public override EventMessageBox.MessageBoxConfigEvent ConfigureMessage(bool bLinkCallback)
    {
        EventMessageBox.MessageBoxConfigEvent oMesageBoxConfigEvent = base.ConfigureMessage(bLinkCallback);
        oMesageBoxConfigEvent.m_sTitleDisplayed = ScriptLocalization.GeTerm(m_sTitleDisplayed);
        oMesageBoxConfigEvent.m_sDescriptionDisplayed = ScriptLocalization.GeTerm(m_sDescriptionDisplayed);

        System.Collections.Generic.List<EventChoice> oRansomChoice = new System.Collections.Generic.List<EventChoice>();
        // While an offer is pending, the only trade shown is the come-back one for that index. It
        // charges m_oCost and gives m_oProduce.
        if (m_iOfferLaterCalled != -1)
        {
            int iChosenChoice = m_iOfferLaterCalled;
            string sChoiceText = ScriptLocalization.GeTerm(m_oChoiceBuyList[iChosenChoice].m_oTitleOfferLaterComeBack) + "\n(" + m_oChoiceBuyList[iChosenChoice].m_oCost.ToText(CraftList.CraftTextSign.FORCE_COST) + "  =>  " + m_oChoiceBuyList[iChosenChoice].m_oProduce.ToText(CraftList.CraftTextSign.FORCE_GAIN) + ")";
            oRansomChoice.Add(new EventChoice(sChoiceText, new EventActionResources(ScriptLocalization.GeTerm(m_oChoiceBuyList[iChosenChoice].m_oChoiceResult), m_oChoiceBuyList[iChosenChoice].m_oCost, m_oChoiceBuyList[iChosenChoice].m_oProduce)));
        }
        else
        {
            // iIndex keeps pace with the foreach, so each EventActionOfferLater gets the list
            // position of its own choice.
            int iIndex = 0;
            foreach (BuyChoice oChoice in m_oChoiceBuyList)
            {
                string sChoiceText = ScriptLocalization.GeTerm(oChoice.m_oChoiceTitle);
                if (oChoice.m_oOfferLaterTimeInDays > 0)
                {
                    sChoiceText = sChoiceText.Replace("[DAYS]", oChoice.m_oOfferLaterTimeInDays.ToString());
                    sChoiceText = sChoiceText + "\n(" + oChoice.m_oOfferLaterCost.ToText(CraftList.CraftTextSign.FORCE_COST) + ")";
                    // A delayed choice does two things. It records the pending index through
                    // OfferLater, and it charges the deposit while showing the come-back
                    // confirmation text.
                    EventActionMultiple oMultipleAction = new EventActionMultiple(null);

                    oMultipleAction.Add(new EventActionOfferLater(this, iIndex));
                    oMultipleAction.Add(new EventActionResources(ScriptLocalization.GeTerm(oChoice.m_oTitleOfferLaterComeBackOk).Replace("[DAYS]", oChoice.m_oOfferLaterTimeInDays.ToString()), oChoice.m_oOfferLaterCost, new CraftList(), EventActionResources.PositionDropIfNoDoor.MIDDLE_MONSTER));
                    oRansomChoice.Add(new EventChoice(sChoiceText, oMultipleAction));
                }
                else
                {
                    sChoiceText = sChoiceText + "\n(" + oChoice.m_oCost.ToText(CraftList.CraftTextSign.FORCE_COST) + "  =>  " + oChoice.m_oProduce.ToText(CraftList.CraftTextSign.FORCE_GAIN) + ")";
                    oRansomChoice.Add(new EventChoice(sChoiceText, new EventActionResources(ScriptLocalization.GeTerm(oChoice.m_oChoiceResult), oChoice.m_oCost, oChoice.m_oProduce)));
                }
                iIndex = iIndex + 1;
            }
        }
        // The not-interested option is added in both branches, so the player can always decline.
        oRansomChoice.Add(new EventChoice(ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_NOT_INTERESTED),
            new EventActionNotInterested()));

        oMesageBoxConfigEvent.m_bPause = true;
        oMesageBoxConfigEvent.m_bBackground = true;
        oMesageBoxConfigEvent.m_oChoiceList = oRansomChoice;
        return oMesageBoxConfigEvent;
    }

    public override void MessageRead()
    {
        base.MessageRead();
        // When an offer is pending, the event stays alive after reading so the come-back coroutine
        // can show it again.
        if (m_iOfferLaterCalled == -1)
        {
            EndEvent();
        }
    }

    /// <summary>
    /// Called with a list index. It starts the countdown in in-game seconds, records the index,
    /// raises the come-back alert and starts waiting.
    /// </summary>
    public void OfferLater(int iIndex)
    {
        m_oOfferLaterTimeLeft = DayNight.DayToInGameSecond(m_oChoiceBuyList[iIndex].m_oOfferLaterTimeInDays);
        m_iOfferLaterCalled = iIndex;
        GameUserAlert.m_sInstance.AlertEventBuyComeBack(this, m_oChoiceBuyList[iIndex].m_oOfferLaterTimeInDays);
        StartCoroutine(OfferLaterAfterTime());
    }

    /// <summary>
    /// When the time is up, the base time limit is reset and started again and the message is
    /// shown. m_iOfferLaterCalled is only set back to -1 after DisplayMessage, so it is still set
    /// while that call runs. The next MessageRead then ends the event.
    /// </summary>
    IEnumerator OfferLaterAfterTime()
    {
        while (m_oOfferLaterTimeLeft > 0)
        {
            m_oOfferLaterTimeLeft -= Time.deltaTime;
            yield return null;
        }
        InitTimeLeft();
        StartCoroutine(TimeLimitEnd());
        DisplayMessage();
        m_iOfferLaterCalled = -1;
    }

    public override void AddData(Newtonsoft.Json.Linq.JObject oData)
    {
        base.AddData(oData);
        oData["m_oOfferLaterTimeLeft"] = m_oOfferLaterTimeLeft;
        oData["m_iOfferLaterCalled"] = m_iOfferLaterCalled;
    }

    public override void GetData(Newtonsoft.Json.Linq.JObject oData)
    {
        base.GetData(oData);
        oData.GetDataVerif("m_oOfferLaterTimeLeft", ref m_oOfferLaterTimeLeft);
        oData.GetDataVerif("m_iOfferLaterCalled", ref m_iOfferLaterCalled);
    }
}
