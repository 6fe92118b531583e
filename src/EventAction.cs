using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public abstract class EventAction
{
    public virtual void TryDoAction(EventMessageBox oEventMessageBox)
    {
        if (IsPossible())
        {
            DoAction(oEventMessageBox);
        }
        else
        {
            DisplayNoPossibleReason(oEventMessageBox);
        }
    }

    public virtual void DoAction(EventMessageBox oEventMessageBox)
    {
        oEventMessageBox.CloseMessageBox();
    }

    public virtual bool IsPossible()
    {
        return true;
    }

    public virtual void DisplayNoPossibleReason(EventMessageBox oEventMessageBox)
    {
    }
}

public class EventActionNotInterested : EventAction
{
    public override void DoAction(EventMessageBox oEventMessageBox)
    {
        oEventMessageBox.OnCancelBack();
    }
}

public class EventActionLater:EventAction
{
    public override void DoAction(EventMessageBox oEventMessageBox)
    {
        oEventMessageBox.OnLater();
    }
}

public class EventActionText : EventAction
{
    protected string m_oDescription;

    public EventActionText(string oDescription)
    {
        m_oDescription = oDescription;
    }

    public virtual EventMessageBox.MessageBoxConfigEvent GetMessageBoxNextConfig(EventMessageBox oEventMessageBox)
    {
        EventMessageBox.MessageBoxConfigEvent oConfig = new EventMessageBox.MessageBoxConfigEvent();
        oConfig.m_sTitleDisplayed = oEventMessageBox.m_oMessageBoxConfigEvent.m_sTitleDisplayed;
        oConfig.m_oSpriteIllustration1 = oEventMessageBox.m_oMessageBoxConfigEvent.m_oSpriteIllustration1;

        oConfig.m_bBackground = oEventMessageBox.m_oMessageBoxConfigEvent.m_bBackground;

        oConfig.m_bDeactivateAllButton = oEventMessageBox.m_oMessageBoxConfigEvent.m_bDeactivateAllButton;
        oConfig.m_oOnCancelNoBack = oEventMessageBox.m_oMessageBoxConfigEvent.m_oOnCancelNoBack;
        oConfig.m_oOnOKYesNextClose = oEventMessageBox.m_oMessageBoxConfigEvent.m_oOnOKYesNextClose;

        oConfig.m_bPause = oEventMessageBox.m_oMessageBoxConfigEvent.m_bPause;

        oConfig.m_bBackground = oEventMessageBox.m_oMessageBoxConfigEvent.m_bBackground;
        oConfig.m_sDescriptionDisplayed = oEventMessageBox.m_oMessageBoxConfigEvent.m_sDescriptionDisplayed;
        oConfig.m_oAnchorMin = oEventMessageBox.m_oMessageBoxConfigEvent.m_oAnchorMin;
        oConfig.m_oAnchorMax = oEventMessageBox.m_oMessageBoxConfigEvent.m_oAnchorMax;
        oConfig.m_oAnchorPos = oEventMessageBox.m_oMessageBoxConfigEvent.m_oAnchorPos;

        if (m_oDescription != null)
        {
            oConfig.m_sDescriptionDisplayed = m_oDescription;
        }

        oConfig.m_oMessageBoxButtonTag = MessageBoxButton.MESSAGE_BUTTON_OK;

        return oConfig;
    }

    public override void DoAction(EventMessageBox oEventMessageBox)
    {
        base.DoAction(oEventMessageBox);

        oEventMessageBox.gameObject.SetActive(true);
        oEventMessageBox.StartMessageBox(GetMessageBoxNextConfig(oEventMessageBox));
    }
}

public class EventActionChoice : EventActionText
{
    List<EventChoice> m_oChoiceList = null;
    public EventActionChoice(string oDescription, List<EventChoice> oChoiceList) : base(oDescription)
    {
        m_oChoiceList = oChoiceList;
    }

    public override EventMessageBox.MessageBoxConfigEvent GetMessageBoxNextConfig(EventMessageBox oEventMessageBox)
    {
        EventMessageBox.MessageBoxConfigEvent oConfig = base.GetMessageBoxNextConfig(oEventMessageBox);

        oConfig.m_oChoiceList = m_oChoiceList;

        oConfig.m_oMessageBoxButtonTag = MessageBoxButton.MESSAGE_NO_BUTTON;
        oConfig.m_fCountDownInHour = oEventMessageBox.m_oMessageBoxConfigEvent.m_fCountDownInHour;
        oConfig.m_bCountDownDisplay = oEventMessageBox.m_oMessageBoxConfigEvent.m_bCountDownDisplay;

        return oConfig;
    }
}

public class EventActionAttack : EventActionText
{
    protected CharacterGroup m_oCharacterGroup;
    protected float m_fDurationBeforeArriveDay;
    public EventActionAttack(string oDescription, CharacterGroup oCharacterGroup, float fDurationBeforeArriveDay) : base(oDescription)
    {
        m_oCharacterGroup = oCharacterGroup;
        m_fDurationBeforeArriveDay = fDurationBeforeArriveDay;
    }

    public override void DoAction(EventMessageBox oEventMessageBox)
    {
        base.DoAction(oEventMessageBox);
        m_oCharacterGroup.m_fDelay = DayNight.DayToInGameSecond(m_fDurationBeforeArriveDay);
        SpawnGroupManager.m_sInstance.Spawn(m_oCharacterGroup);

        GameUserAlert.m_sInstance.AlertAttackEvent(oEventMessageBox.m_oMessageBoxConfigEvent.m_sTitleDisplayed, m_oDescription, m_fDurationBeforeArriveDay * 24.0f);
    }

    public override bool IsPossible()
    {
        return true;
    }

}

public class EventActionOpenMonsterChooser : EventActionText
{
    string m_oDescription;
    GameEventSendMonster m_oEventForThisChoice;
    ChooseMonsterPanel m_oChoosePanelToOpen;
    public EventActionOpenMonsterChooser(string oDescription, ChooseMonsterPanel oChoosePanelToOpen, GameEventSendMonster oEvent) : base(oDescription)
    {
        m_oEventForThisChoice = oEvent;
        m_oDescription = oDescription;
        m_oChoosePanelToOpen = oChoosePanelToOpen;
    }

    public override void DoAction(EventMessageBox oEventMessageBox)
    {
        if (Monster.GetNumberOfMonstersInMansion() > 1)
        {
            m_oChoosePanelToOpen.OpenPanel(m_oDescription, oEventMessageBox);
            m_oChoosePanelToOpen.m_oEventForThisChoice = m_oEventForThisChoice;
        }
    }
}

public class EventActionSentMonsterOnMission : EventActionText
{
    GameEventSendMonster m_oEventForThisChoice;
    public EventActionSentMonsterOnMission(string oDescription, GameEventSendMonster oEvent) : base(oDescription)
    {
        m_oEventForThisChoice = oEvent;
    }

    public override void DoAction(EventMessageBox oEventMessageBox)
    {
        m_oEventForThisChoice.SendMonsterOnMission();

        oEventMessageBox.OnCancelBack();
    }
}

public class EventActionBuy: EventActionText
{
    protected CraftList m_oCraftlistCost;

    public EventActionBuy(string oDescription, CraftList oCraftlistCost) : base(oDescription)
    {
        m_oCraftlistCost = oCraftlistCost;
    }

    public override void DoAction(EventMessageBox oEventMessageBox)
    {
        if (!m_oCraftlistCost.IsEmpty())
        {
            Inventory.m_sInventory.Spend(m_oCraftlistCost);

            SoundManager.m_sSoundManager.PlayGameSound(SoundName.MONEY_SPEND, Camera.main.transform.position);
        }

        DropGoods(oEventMessageBox);

        base.DoAction(oEventMessageBox);
    }

    public override void DisplayNoPossibleReason(EventMessageBox oEventMessageBox)
    {
        base.DisplayNoPossibleReason(oEventMessageBox);

        oEventMessageBox.DisplayImpossible(ScriptLocalization.GUI_FEEDBACK_CAN_T_AFFORD);
    }

    public virtual void DropGoods(EventMessageBox oEventMessageBox)
    {
    }

    private IntVector2 GetDrop()
    {
        if (ObjectOnMapDoor.m_oFrontDoor != null)
        {
            return ObjectOnMapDoor.m_oFrontDoor.m_oGridPosition;
        }
        else
        {
            return GridMap.m_sGridMap.GetGridPositionFromWorldPos(GridMap.m_sGridMap.m_oRoadEnterPosition[0]);
        }
    }

    public override bool IsPossible()
    {
        return Inventory.m_sInventory.CanAfford(m_oCraftlistCost);
    }
}

public class EventActionResources : EventActionBuy
{
    protected CraftList m_oCraftlistGain;

    public enum PositionDropIfNoDoor
    {
        ROAD_BORDER,
        MIDDLE_MONSTER
    };

    PositionDropIfNoDoor m_ePositionDropIfNoDoor;

    public EventActionResources(string oDescription, CraftList oCraftlistCost, CraftList oCraftlistGain, PositionDropIfNoDoor ePositionDropIfNoDoor) : base(oDescription, oCraftlistCost)
    {
        m_oCraftlistGain = oCraftlistGain;
        m_ePositionDropIfNoDoor = ePositionDropIfNoDoor;
    }

    public EventActionResources(string oDescription, CraftList oCraftlistCost, CraftList oCraftlistGain) : base(oDescription, oCraftlistCost)
    {
        m_oCraftlistGain = oCraftlistGain;
        m_ePositionDropIfNoDoor = PositionDropIfNoDoor.MIDDLE_MONSTER;
    }

    public override EventMessageBox.MessageBoxConfigEvent GetMessageBoxNextConfig(EventMessageBox oEventMessageBox)
    {
        EventMessageBox.MessageBoxConfigEvent oConfig = base.GetMessageBoxNextConfig(oEventMessageBox);

        oConfig.m_oCraftlist = m_oCraftlistGain;

        return oConfig;
    }

    public override void DropGoods(EventMessageBox oEventMessageBox)
    {
        IntVector2 GridPos = GetDropPosition();
        Inventory.m_sInventory.Drop(m_oCraftlistGain, GetDropPosition());

        Camera oCamera = MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera;
        oCamera.GetComponent<CameraPanning>().QuickPanOnPos(GridMap.m_sGridMap.GetCenterCell(GridPos));
    }

    private IntVector2 GetDropPosition()
    {
        if (ObjectOnMapDoor.m_oFrontDoor != null)
        {
            return ObjectOnMapDoor.m_oFrontDoor.m_oGridPosition;
        }
        else
        {
            if (m_ePositionDropIfNoDoor == PositionDropIfNoDoor.ROAD_BORDER || Monster.m_sMonsterActiveList.Count == 0)
            {
                return GridMap.m_sGridMap.GetGridPositionFromWorldPos( GridMap.m_sGridMap.m_oRoadEnterPosition[0]);
            }
            else
            {
                Vector3 oDropWorldPos = Vector3.zero;
                foreach (Monster oActiveMonster in Monster.m_sMonsterActiveList)
                {
                    oDropWorldPos += oActiveMonster.transform.position;
                }
                return GridMap.m_sGridMap.GetGridPositionFromWorldPos((oDropWorldPos/ Monster.m_sMonsterActiveList.Count)); 
            }
        }
    }

}

public class EventActionSuspicion : EventActionBuy
{
    protected int m_iSuspicion;

    public EventActionSuspicion(string oDescription, CraftList oCraftlistCost, int iSuspicion) : base(oDescription, oCraftlistCost)
    {
        m_iSuspicion = iSuspicion;
    }

    public override void DropGoods(EventMessageBox oEventMessageBox)
    {
        SuspicionManager.m_sSuspicionManager.m_fSuspicionLevel += m_iSuspicion;
    }

}

public class EventActionHearse : EventActionBuy
{
    private int m_iRottenHead;
    private int m_iRottenBody;

    public EventActionHearse(string oDescription, CraftList oCraftlistCost,int iRottenHead,int iRottenBody) : base(oDescription, oCraftlistCost)
    {
        m_iRottenHead = iRottenHead;
        m_iRottenBody = iRottenBody;
    }

    public override void DropGoods(EventMessageBox oEventMessageBox)
    {
        ObjectOnMapHearse oObjectOnMapHearse = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject((int)ObjectOnMapType.HEARSE).GetComponent<ObjectOnMapHearse>();
        oObjectOnMapHearse.m_iRotenHeadDeliver = m_iRottenHead;
        oObjectOnMapHearse.m_iRotenBodyDeliver = m_iRottenBody;
    }

}

public class EventActionPlaySound : EventAction
{
    private SoundName m_oSoundName;

    public EventActionPlaySound(SoundName oSoundName)
    {
        m_oSoundName = oSoundName;
    }

    public override void DoAction(EventMessageBox oEventMessageBox)
    {
        SoundManager.m_sSoundManager.PlayGameSound(m_oSoundName,MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position);
    }
}

public class EventActionOfferLater : EventAction
{
    GameEventBuy m_oGameEventBuy;
    int m_iChoiceLaterIndex;

    public EventActionOfferLater(GameEventBuy oGameEventBuy, int iChoiceLaterIndex)
    {
        m_oGameEventBuy = oGameEventBuy;
        m_iChoiceLaterIndex = iChoiceLaterIndex;
    }

    public override void DoAction(EventMessageBox oEventMessageBox)
    {
        base.DoAction(oEventMessageBox);

        m_oGameEventBuy.OfferLater(m_iChoiceLaterIndex);
    }
}

public class EventActionLootBox : EventActionBuy
{
    private List<CraftList> m_oLootBoxWinList;

    public EventActionLootBox(string oDescription, CraftList oCraftlistCost, List < CraftList > oLootBoxWinList) : base(oDescription, oCraftlistCost)
    {
        m_oLootBoxWinList = oLootBoxWinList; //loot box
    }

    public override EventMessageBox.MessageBoxConfigEvent GetMessageBoxNextConfig(EventMessageBox oEventMessageBox)
    {
        EventMessageBox.MessageBoxConfigEvent oConfig = base.GetMessageBoxNextConfig(oEventMessageBox);
        
        if (m_oLootBoxWinList.Count == 1)
        {
            oConfig.m_oSpecificEventUI = EventMessageBox.SpecificEventUI.ONE_LOOT_BOX;
        }
        else if (m_oLootBoxWinList.Count == 3)
        {
            oConfig.m_oSpecificEventUI = EventMessageBox.SpecificEventUI.THREE_LOOT_BOX;
        }

        oConfig.m_oLootBoxContain = m_oLootBoxWinList;

        return oConfig;
    }

}


public class EvenActionRandom : EventAction
{
    private List<EventActionPickUpRandom> m_oEventAction;

    public class EventActionPickUpRandom
    {
        public EventAction m_oEventAction;
        public float m_oEventActionProba;

        public EventActionPickUpRandom(EventAction oAction,float fProba)
        {
            m_oEventAction = oAction;
            m_oEventActionProba = fProba;
        }
    };

    public EvenActionRandom(List<EventActionPickUpRandom> oEventAction)
    {
        m_oEventAction = oEventAction;
    }

    public override void DoAction(EventMessageBox oEventMessageBox)
    {
        float fSum = 0;
        foreach (EventActionPickUpRandom oEvent in m_oEventAction)
        {
            fSum += oEvent.m_oEventActionProba;
        }

        EventAction oSelectedEvent = null;
        float fProbaLeft = fSum * UnityEngine.Random.value;
        foreach (EventActionPickUpRandom oEvent in m_oEventAction)
        {
            if (fProbaLeft <= oEvent.m_oEventActionProba)
            {
                oSelectedEvent = oEvent.m_oEventAction;
                break;
            }
            else
            {
                fProbaLeft -= oEvent.m_oEventActionProba;
            }
        }

        oSelectedEvent.DoAction(oEventMessageBox);
    }

    public override void DisplayNoPossibleReason(EventMessageBox oEventMessageBox)
    {
        base.DisplayNoPossibleReason(oEventMessageBox);

        foreach (EventActionPickUpRandom oEvent in m_oEventAction)
        {
            oEvent.m_oEventAction.DisplayNoPossibleReason(oEventMessageBox);
        }
    }

    public override bool IsPossible()
    {
        foreach (EventActionPickUpRandom oEvent in m_oEventAction)
        {
            if (!oEvent.m_oEventAction.IsPossible())
            {
                return false;
            }
        }
        return true;
    }
}
