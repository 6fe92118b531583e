/*
 * Runs an escalating ransom event: the player is offered three prices in turn, and refusing the
 * last one schedules an attack by a character group. ConfigureMessage builds the choice tree from
 * the inside out, so each refusal opens the next, more costly offer. TimerEnd spawns the attacking
 * group. Once the message has been read, the event ends.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;

public class GameEventAttackVillainWeak : GameEventMessage
{
    public LocalizeEnum m_sDescriptionDisplayed;
    /// <summary>
    /// Group passed to the final refusal's attack action and spawned by TimerEnd.
    /// </summary>
    public CharacterGroup m_oGroupAttacking;
    /// <summary>
    /// Delay in days that the final refusal's attack action is given.
    /// </summary>
    public float m_fDayBeforeAttack;

    /// <summary>
    /// The three ransom prices, asked in the order m_oCost1, m_oCost2, m_oCost3. Each is both shown
    /// in a choice's text and charged by that choice's resources action.
    /// </summary>
    public CraftList m_oCost1;
    public CraftList m_oCost2;
    public CraftList m_oCost3;
    public override void Happen()
    {
        base.Happen();
    }

    public override void ResumeEvent()
    {
        base.ResumeEvent();
    }

    public override EventMessageBox.MessageBoxConfigEvent ConfigureMessage(bool bLinkCallback)
    {

        EventMessageBox.MessageBoxConfigEvent oMesageBoxConfigEvent = base.ConfigureMessage(bLinkCallback);
        oMesageBoxConfigEvent.m_sTitleDisplayed = ScriptLocalization.GeTerm(m_sTitleDisplayed);
        // The description carries only the first price. The later prices show up in the follow-up
        // texts that open after each refusal.
        oMesageBoxConfigEvent.m_sDescriptionDisplayed = ScriptLocalization.GeTerm(m_sDescriptionDisplayed).Replace("[RANCON_1_PRICE]", m_oCost1.ToText(CraftList.CraftTextSign.NO_SIGN));

        // Last stage, built first because the second stage points at it. Paying m_oCost3 charges
        // it and gives nothing back. Refusing creates an EventActionAttack with m_oGroupAttacking
        // and m_fDayBeforeAttack.
        System.Collections.Generic.List<EventChoice> oRansomChoice1 = new System.Collections.Generic.List<EventChoice>();
        oRansomChoice1.Add(new EventChoice(ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_VILLAIN_1_CHOICE_QUESTION_3).Replace("[RANCON_3_PRICE]", m_oCost3.ToText(CraftList.CraftTextSign.NO_SIGN)),
            new EventActionResources(ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_VILLAIN_1_RESULT_PAY), m_oCost3, new CraftList(), EventActionResources.PositionDropIfNoDoor.ROAD_BORDER)));
        oRansomChoice1.Add(new EventChoice(ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_NOT_INTERESTED),
            new EventActionAttack(ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_VILLAIN_1_RESULT_DIDN_T_PAY), m_oGroupAttacking, m_fDayBeforeAttack)));

        // Second stage: pay m_oCost2, or refuse and open a choice whose text shows m_oCost3 and
        // whose options are the last stage.
        System.Collections.Generic.List<EventChoice> oRansomChoice2 = new System.Collections.Generic.List<EventChoice>();
        oRansomChoice2.Add(new EventChoice(ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_VILLAIN_1_CHOICE_QUESTION_2).Replace("[RANCON_2_PRICE]", m_oCost2.ToText(CraftList.CraftTextSign.NO_SIGN)),
            new EventActionResources(ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_VILLAIN_1_RESULT_PAY), m_oCost2, new CraftList(), EventActionResources.PositionDropIfNoDoor.ROAD_BORDER)));
        oRansomChoice2.Add(new EventChoice(ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_NOT_INTERESTED),
            new EventActionChoice(ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_VILLAIN_1_DESC_3).Replace("[RANCON_3_PRICE]", m_oCost3.ToText(CraftList.CraftTextSign.FORCE_COST)), oRansomChoice1)));

        // First stage, the one set on the message box: pay m_oCost1, or refuse and move on to the
        // second stage with m_oCost2 in its text.
        System.Collections.Generic.List<EventChoice> oRansomChoice = new System.Collections.Generic.List<EventChoice>();
        oRansomChoice.Add(new EventChoice(ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_VILLAIN_1_CHOICE_QUESTION_1).Replace("[RANCON_1_PRICE]", m_oCost1.ToText(CraftList.CraftTextSign.NO_SIGN)),
            new EventActionResources(ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_VILLAIN_1_RESULT_PAY), m_oCost1, new CraftList(), EventActionResources.PositionDropIfNoDoor.ROAD_BORDER)));
        oRansomChoice.Add(new EventChoice(ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_NOT_INTERESTED),
            new EventActionChoice(ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_VILLAIN_1_DESC_2).Replace("[RANCON_2_PRICE]", m_oCost2.ToText(CraftList.CraftTextSign.FORCE_COST)), oRansomChoice2)));




        oMesageBoxConfigEvent.m_oChoiceList = oRansomChoice;

        // The box pauses the game and shows a background, and the config's deactivate-all-button
        // flag is set.
        oMesageBoxConfigEvent.m_bPause = true;
        oMesageBoxConfigEvent.m_bBackground = true;
        oMesageBoxConfigEvent.m_bDeactivateAllButton = true;
        return oMesageBoxConfigEvent;
    }

    public override void MessageRead()
    {
        base.MessageRead();
        EndEvent();
    }

    /// <summary>
    /// When the base timer finishes, the attacking group is spawned through the spawn manager
    /// singleton.
    /// </summary>
    public override void TimerEnd()
    {
        base.TimerEnd();
        SpawnGroupManager.m_sInstance.Spawn(m_oGroupAttacking);
    }

    public override void AddData(Newtonsoft.Json.Linq.JObject oData)
    {
        base.AddData(oData);
    }

    public override void GetData(Newtonsoft.Json.Linq.JObject oData)
    {
        base.GetData(oData);
    }
}
