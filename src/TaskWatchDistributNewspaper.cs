/*
 * Sends a character to the letter box to mail the selected advertisement, through the craft flow
 * of the base class. BeforeTaskStart remembers the first letter box if none is stored yet and
 * subscribes to advertisement-type changes. A change of advertisement type stops the task.
 * OnTaskInterrupt unsubscribes and resets the advertising manager's going-to-mailbox state. The
 * task is possible only while an advertisement is selected, and its craft price is that
 * advertisement's letter and press cost.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;

public class TaskWatchDistributNewspaper : TaskWatchCraft
{
    private ObjectOnMap m_oMailBox = null;

    private Vector3 m_vPositionInMailbox = new Vector3();


    public TaskWatchDistributNewspaper(Character oCharacter)
        : base(oCharacter)
    {
        SetOrderTargetType(ActionTargetType.ON_BUILD);
    }

    public override void BeforeTaskStart()
    {
        if (m_oMailBox == null)
        {
            // Takes the first registered LETTER_BOX, so at least one must exist when the task
            // starts.
            m_oMailBox = ObjectOnMap.m_oObjectOnMapListByType[ObjectOnMapType.LETTER_BOX][0];
        }

        // Paired with the unsubscribe in OnTaskInterrupt; without that removal the handler would
        // keep stopping this task on later advertisement changes.
        Singleton<AdvertisingManager>.m_sInstance.m_oChangeAdvertisementType += OnChangeAdvertisementType;
    }

    public override void AfterTaskStart()
    {
        CostumeManager.m_sCostumeManager.SetCostume(m_oMonster, CostumeManager.CostumeType.NEWS_PAPER, CostumePart.COSTUME_ALL);
    }

    public override bool TaskPossible()
    {
        return Singleton<AdvertisingManager>.m_sInstance.IsAdvSelected();
    }

    public override bool TaskCanceled()
    {
        return m_oToDoTask == null;
    }

    public override ToDoTaskManager GetToDoTaskManager()
    {
        return ToDoDistributeNewspaper.m_sToDoDistributeNewspaper;
    }

    public override Vector3 GetToDoTaskPosition()
    {
        return m_oMailBox.GetCenterWorldPos();
    }

    public override void BeforeGoCraftPosition()
    {
        Singleton<AdvertisingManager>.m_sInstance.StateGoingtoMailBox();
    }

    public override void DoCraft()
    {
        SoundManager.m_sSoundManager.PlayGameSound(SoundName.DROP_LETTERS_IN_MAILBOX, m_oMailBox.gameObject);
        // The state becomes CRAFT_DONE before the advertising manager is told the advert was
        // mailed.
        SetState(State.CRAFT_DONE);

        Singleton<AdvertisingManager>.m_sInstance.SetAdvertMailed();
    }

    public override CraftList GetCraftPrice()
    {
        return Singleton<AdvertisingManager>.m_sInstance.GetLetterAndPressSelectedAd();
    }

    public override bool IsCraftAlreadyStarted()
    {
        return false;
    }

    private void OnChangeAdvertisementType()
    {
        // Switching the advertisement while the character is on the way abandons this delivery.
        StopTask();
    }

    public override void OnTaskInterrupt()
    {
        base.OnTaskInterrupt();

        if (CostumeManager.m_sCostumeManager != null)
        {
            CostumeManager.m_sCostumeManager.RemoveCostume(m_oMonster);
        }

        if (Singleton<AdvertisingManager>.m_sInstance != null)
        {
            Singleton<AdvertisingManager>.m_sInstance.m_oChangeAdvertisementType -= OnChangeAdvertisementType;
            Singleton<AdvertisingManager>.m_sInstance.ResetStateGoingtoMailBox();
        }
    }
}
