/*
 * Chest event with two choices. Opening the chest leads to a weighted random outcome: either two
 * common rats spawn or the player gets one common item. Closing it schedules an attack by a
 * character group. The item lists come from the equipment manager, and the gift is chosen when the
 * message is configured, not when the chest is opened.
 */
using UnityEngine;


public class GameEventChest : GameEventMessage
{
    public LocalizeEnum m_sDescriptionDisplayed;
    public LocalizeEnum m_sOpenChest;
    public LocalizeEnum m_sCloseChest;
    public LocalizeEnum m_sOpenRats;
    public LocalizeEnum m_sOpenObjetGifts;
    public LocalizeEnum m_sClose;
    /// <summary>
    /// Relative weights given to the random action for the rat and gift outcomes. They default to
    /// an even split.
    /// </summary>
    public float m_fProbaRat = 0.5f;
    public float m_fProbaGift = 0.5f;
    public CraftList[] m_oCommonWin;

    public System.Collections.Generic.List<ObjectOnMapType> m_oListRareItem;
    public System.Collections.Generic.List<ObjectOnMapType> m_oListCommonItem;

    public CharacterGroup m_oGroupAttacking;
    /// <summary>
    /// Days before the attack triggered by keeping the chest closed.
    /// </summary>
    public float m_fDayBeforeAttack = 2;

    public override void Happen()
    {
        Debug.Log(this + " Happen()");
        // The lists are filled only when both are empty, so lists already set are kept on a fresh
        // happen.
        if ((m_oListRareItem.Count == 0) && (m_oListCommonItem.Count == 0))
        {
            Debug.Log("populate list");
            EquipementManager.m_sInstance.GetWearableRareCommon(ref m_oListRareItem, ref m_oListCommonItem);
        }

        base.Happen();
    }

    public override void ResumeEvent()
    {
        Debug.Log(this + " ResumeEvent()");

        // On resume the lists are refilled every time, before the base resume logic can configure
        // a message.
        EquipementManager.m_sInstance.GetWearableRareCommon(ref m_oListRareItem, ref m_oListCommonItem);

        base.ResumeEvent();
    }

    public override EventMessageBox.MessageBoxConfigEvent ConfigureMessage(bool bLinkCallback)
    {
        EventMessageBox.MessageBoxConfigEvent oMesageBoxConfigEvent = base.ConfigureMessage(bLinkCallback);
        oMesageBoxConfigEvent.m_sTitleDisplayed = ScriptLocalization.GeTerm(m_sTitleDisplayed);
        oMesageBoxConfigEvent.m_sDescriptionDisplayed = ScriptLocalization.GeTerm(m_sDescriptionDisplayed);

        System.Collections.Generic.List<EventChoice> oRansomChoice = new System.Collections.Generic.List<EventChoice>();

        // Two RAT_COMMON spawn configs, handed to the front-door spawn action together with false
        // and the MIDDLE_MONSTER fallback position.
        EvenActionSpawnFrontDoor.CharacterSpawnConfig[] aSpawnCharacterList = new EvenActionSpawnFrontDoor.CharacterSpawnConfig[]{
            new EvenActionSpawnFrontDoor.CharacterSpawnConfig(CharacterType.RAT_COMMON),
            new EvenActionSpawnFrontDoor.CharacterSpawnConfig(CharacterType.RAT_COMMON)
        };
        EvenActionSpawnFrontDoor oSpawnRat = new EvenActionSpawnFrontDoor(ScriptLocalization.GeTerm(m_sOpenRats), aSpawnCharacterList, false, EvenActionSpawnFrontDoor.PositionSpawnIfNoDoor.MIDDLE_MONSTER);
        // The gift is picked now, so reconfiguring the message can change which item the chest
        // holds.
        EventActionResources oGift = new EventActionResources(ScriptLocalization.GeTerm(m_sOpenObjetGifts), new CraftList(), PickupWin(), EventActionResources.PositionDropIfNoDoor.ROAD_BORDER);

        System.Collections.Generic.List<EvenActionRandom.EventActionPickUpRandom> aActionList = new System.Collections.Generic.List<EvenActionRandom.EventActionPickUpRandom>();
        aActionList.Add(new EvenActionRandom.EventActionPickUpRandom(oSpawnRat, m_fProbaRat));
        aActionList.Add(new EvenActionRandom.EventActionPickUpRandom(oGift, m_fProbaGift));
        // Both outcomes are wrapped in one random action with their weights, and that action is
        // what the open-chest choice does.
        EvenActionRandom oRandomEvent = new EvenActionRandom(aActionList);


        oRansomChoice.Add(new EventChoice(ScriptLocalization.GeTerm(m_sOpenChest), oRandomEvent));
        oRansomChoice.Add(new EventChoice(ScriptLocalization.GeTerm(m_sCloseChest),
            new EventActionAttack(ScriptLocalization.GeTerm(m_sClose), m_oGroupAttacking, m_fDayBeforeAttack)));

        oMesageBoxConfigEvent.m_oChoiceList = oRansomChoice;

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
    /// Builds a one-item CraftList from a uniformly random common item. Random.Range with ints
    /// excludes the upper bound, so every index is valid when the common list is not empty.
    /// </summary>
    CraftList PickupWin()
    {
        CraftList oCraftList = new CraftList();

        oCraftList.Add(m_oListCommonItem[Random.Range(0, m_oListCommonItem.Count)], 1);
        return oCraftList;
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
