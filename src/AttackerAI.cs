/*
 * Drives characters that attack, steal or eat according to a bit-flag Behave mask. InitTask adds
 * stealing, search and mansion-attack tasks to the task pool. ActionOnEvent lets the base AI
 * handle each perception event first; after that it starts orders or sets attack targets only
 * where the matching flag is set. SetBehave derives the LookAround flags from the mask, so the
 * character notices walls, furniture, gold or food only when relevant. IsEnnemyCharacter uses the
 * same mask to decide hostility, and the mask is saved and loaded with the base data.
 */
using UnityEngine;
using System;
using Newtonsoft.Json.Linq;
using AdvancedInspector;

public class AttackerAI : CharacterAI
{
    /// <summary>
    /// Signature of the callback that SetBehave invokes with the new mask.
    /// </summary>
    public delegate void OnAttackerBehaveChangeCallback(Behave eBehave);

    //descriptor var
    [InspectAttribute]
    [EnumAttribute(true)]
    public Behave m_eBehave;

    //other var
    public OnAttackerBehaveChangeCallback m_oOnAttackerBehaveChangeCallback;

    //flag var
    public enum Behave
    {
        /// <summary>
        /// Each member is a single bit so members can be combined; DEFAULT is the empty mask.
        /// </summary>
        DEFAULT = 0,
        ATTACKING_WALL = 1 << 0,//1
        DESTROYING_FUTNITURE = 1 << 1,
        STEAL_GOLD = 1 << 2,//4 
        STEAL_FOOD = 1 << 3,//8
        ATTACKING_CONTROLLED_MONSTER = 1 << 4,
        ATTACKING_VICTIM = 1 << 5,
        ATTACKING_HUNTER = 1 << 6,
        ATTACKING_FOREST_CREATURE = 1 << 7,
        ATTACKING_ENNEMY_MONSTER = 1 << 8,
        EATING_FOOD = 1 << 9,//512
        AVOID_MONSTER = 1 << 10,
        DEFEND_TREE = 1 << 11,
        GIVE_UP_ATTACK_AFTER_SOMETIME = 1 << 12,
        DEFEND_GROUP = 1 << 13,
        DEFEND_GROUP_ONLY_VISIBLE = 1 << 14,
        ATTACKING_OBJECT = 1 << 15,

        /// <summary>
        /// Preset combinations. The nice monster attacks enemy monsters, while the enemy monster
        /// attacks controlled monsters instead.
        /// </summary>
        NICE_MONSTER_ATTACKING = ATTACKING_VICTIM | ATTACKING_HUNTER | ATTACKING_FOREST_CREATURE | ATTACKING_ENNEMY_MONSTER | ATTACKING_OBJECT,
        ENNEMY_MONSTER_ATTACKING = ATTACKING_CONTROLLED_MONSTER | ATTACKING_VICTIM | ATTACKING_HUNTER | ATTACKING_FOREST_CREATURE | ATTACKING_OBJECT,
    };

    public override void InitTask()
    {
        base.InitTask();

        m_oTaskPool.AddTask(new TaskOrderStealGoods(m_oCharacter));
        m_oTaskPool.AddTask(new TaskMissionAttackingSearch(m_oCharacter, 20, 5));
        m_oTaskPool.AddTask(new TaskMissionAttackingMansionDurationOrKill(m_oCharacter));


    }

    /// <summary>
    /// Reapplies the stored mask so the LookAround flags match the inspector or loaded value.
    /// </summary>
    public override void OnEnable()
    {
        base.OnEnable();

        SetBehave(m_eBehave);
    }

    /// <summary>
    /// Returns true when the event is consumed. Most cases return true even if they do nothing;
    /// SEE_FALLING_TREE and GROUP_ATTACKED break and return false.
    /// </summary>
    public override bool ActionOnEvent(CharacterEvent eCharacterEvent, ActionInfo oActionInfo)
    {
        
        if (base.ActionOnEvent(eCharacterEvent, oActionInfo))
            return true;

        switch (eCharacterEvent)
        {
            case CharacterEvent.SEE_MONSTER:
                // Skipped while a go-to order is already running, so the character does not keep
                // re-picking a flee point.
                if((m_eBehave & Behave.AVOID_MONSTER) != 0 && !(m_oTaskPool.m_oCurrentTask is TaskOrderGoTo))
                {
                    // Reflects the monster's position through its own and doubles the offset.
                    // Example: self (10,10), monster (12,10) gives (10,10) + (-2,0) * 2 = (6,10).
                    // Unity's integer Random.Range then adds a jitter from -2 to 1 on each axis.
                    IntVector2 oPosAway = m_oCharacterMove.m_oGridPos + (m_oCharacterMove.m_oGridPos - oActionInfo.m_oActionTarget.m_oCharacterTargeted.m_oCharacterMove.m_oGridPos) * 2;
                    oPosAway += new IntVector2(UnityEngine.Random.Range(-2, 2), UnityEngine.Random.Range(-2, 2));

                    IntVector2 oRayPos = VisibilityCalculator.m_sVisibilityCalculator.Ray(m_oCharacterMove.m_oGridPos, oPosAway, false);

                    m_oTaskPool.StartOrder(typeof(TaskOrderGoTo), new ActionInfo(m_oCharacter,  GridMap.m_sGridMap.GetCenterCell(oRayPos)));

                    // Stops attacking the monster it is running from.
                    if (m_oCharacterAttackTarget == oActionInfo.m_oActionTarget.m_oCharacterTargeted)
                        ClearAtttackTarget();
                }

                   
                    
                
                return true;
            case CharacterEvent.SEE_VICTIM:
            case CharacterEvent.SEE_HUNTER:
            case CharacterEvent.SEE_FOREST_CREATURE:
                return true;
            case CharacterEvent.SEE_WALL:
                if ((m_eBehave & Behave.ATTACKING_WALL) != 0 && DontExecuteOrder() && !HasAttackTarget())
                    SetAttackTarget(oActionInfo.m_oActionTarget.m_oObjectOnMap);
                return true;
            case CharacterEvent.SEE_FURNITUE:
                if (((m_eBehave & Behave.DESTROYING_FUTNITURE) != 0) && DontExecuteOrder() && 
                    !HasAttackTarget() && oActionInfo.m_oActionTarget.m_oObjectOnMap.GetComponent<ObjectOnMapFuncDestructible>() != null)
                {
                    SetAttackTarget(oActionInfo.m_oActionTarget.m_oObjectOnMap);
                }

              return true;
            case CharacterEvent.SEE_FOOD:

                // Both the steal check and the eat check can act on the same food. The eat check
                // calls DontExecuteOrder again, after a steal order may just have been started.
                if ((m_eBehave & Behave.STEAL_FOOD) != 0 && DontExecuteOrder() && (oActionInfo.m_oActionTarget.m_oObjectOnMap as ObjectOnMapQuantityType).CanBeGrabbed() && 
                    !(oActionInfo.m_oActionTarget.m_oObjectOnMap as ObjectOnMapQuantityType).IsReserveForTask())
                    m_oTaskPool.StartOrder(typeof(TaskOrderStealGoods), oActionInfo);
                    
                if ((m_eBehave & Behave.EATING_FOOD) != 0 && DontExecuteOrder() && !(m_oTaskPool.m_oCurrentTask is TaskWatchFeedFindFood)  &&
                    (oActionInfo.m_oActionTarget.m_oObjectOnMap as ObjectOnMapQuantityType).CanBeGrabbed() &&
                    !(oActionInfo.m_oActionTarget.m_oObjectOnMap as ObjectOnMapQuantityType).IsReserveForTask()
                    && m_oCharacter.GetQuantityToEat() > 0)
                {
                    m_oTaskPool.StartOrder(typeof(TaskWatchFeedFindFood), oActionInfo);
                }

                return true;
            case CharacterEvent.SEE_GOLD:
                if ((m_eBehave & Behave.STEAL_GOLD) != 0 && DontExecuteOrder()
                   && (oActionInfo.m_oActionTarget.m_oObjectOnMap as ObjectOnMapQuantityType).CanBeGrabbed()
                   && !(oActionInfo.m_oActionTarget.m_oObjectOnMap as ObjectOnMapQuantityType).IsReserveForTask())
                   
                    m_oTaskPool.StartOrder(typeof(TaskOrderStealGoods), oActionInfo);


                return true;
            case CharacterEvent.SEE_FALLING_TREE:
                if((m_eBehave & Behave.DEFEND_TREE) != 0 && DontExecuteOrder() && m_oCharacterInProximity.Contains(oActionInfo.m_oActionTarget.m_oCharacterTargeted))
                {
                    SetAttackTarget(oActionInfo);
                }
                break;
            case CharacterEvent.GROUP_ATTACKED:
                // DEFEND_GROUP requires the attacked member to be in proximity.
                // DEFEND_GROUP_ONLY_VISIBLE triggers without that check here.
                if (((m_eBehave & Behave.DEFEND_GROUP) != 0 && m_oCharacterInProximity.Contains(oActionInfo.m_oCharacterSource)) 
                    || (m_eBehave & Behave.DEFEND_GROUP_ONLY_VISIBLE) != 0 )
                {
                    if (DontExecuteAttackOrder() && !HasAttackTarget())
                    {
                        SetAttackTarget(oActionInfo);
                    }
                }
                    
                break;
            case CharacterEvent.ATTACK_BY_OBJECT:
                if((m_eBehave & Behave.ATTACKING_OBJECT) != 0 && DontExecuteAttackOrder() && !HasAttackTarget())
                {
                    // Re-dispatches the event as ATTACK_BY_OTHER, so the ordinary retaliation path
                    // handles it.
                    ActionOnEvent(CharacterEvent.ATTACK_BY_OTHER, oActionInfo);
                }
                return true;
        }
        return false;
    }

    /// <summary>
    /// Rebuilds m_oLookAround from NONE each time. Either STEAL_FOOD or EATING_FOOD enables FOOD.
    /// </summary>
    public void SetBehave(Behave eAttackerBehave)
    {
        m_eBehave = eAttackerBehave;
        
        m_oLookAround = LookAround.NONE;

        if ((m_eBehave & Behave.ATTACKING_WALL) != 0)
        {
            m_oLookAround |= LookAround.WALL;
        }

        if ((m_eBehave & Behave.DESTROYING_FUTNITURE) != 0)
        {
            m_oLookAround |= LookAround.FURNITURE;

           
        }

        if ((m_eBehave & Behave.STEAL_GOLD) != 0)
        {
            m_oLookAround |= LookAround.GOLD;
        }

        if ((m_eBehave & (Behave.STEAL_FOOD | Behave.EATING_FOOD)) != 0)
        {
            m_oLookAround |= LookAround.FOOD;
        }

        if(m_oOnAttackerBehaveChangeCallback != null)
            m_oOnAttackerBehaveChangeCallback(m_eBehave);
    }

    /// <summary>
    /// Clears the bits and reapplies the mask. Example: removing STEAL_GOLD from 12 (STEAL_GOLD |
    /// STEAL_FOOD) leaves 8 and drops GOLD from LookAround.
    /// </summary>
    public void RemoveBehave(Behave eBehave)
    {
        m_eBehave &= ~eBehave;
        SetBehave(m_eBehave);
    }

    /// <summary>
    /// The first matching rule wins. An enemy monster counts only if it is uncontrolled, its
    /// AttackerAI mask includes ATTACKING_CONTROLLED_MONSTER, and it is not this character.
    /// </summary>
    public override bool IsEnnemyCharacter(Character oCharacter)
    {
        
        if((m_eBehave & Behave.ATTACKING_CONTROLLED_MONSTER) != 0 && oCharacter.IsActiveAndControlled() && (oCharacter is Monster))
            return true;

        if ((m_eBehave & Behave.ATTACKING_VICTIM) != 0 && (oCharacter is Victim))
            return true;

        if ((m_eBehave & Behave.ATTACKING_HUNTER) != 0 && (oCharacter is Hunter))
            return true;

        if ((m_eBehave & Behave.ATTACKING_FOREST_CREATURE) != 0 && (oCharacter is ForestCreature))
            return true;

        if ((m_eBehave & Behave.ATTACKING_ENNEMY_MONSTER) != 0 && 
            !oCharacter.m_oCharaterAI.IsControlled() && (oCharacter is Monster) && (((oCharacter.m_oCharaterAI) as AttackerAI).m_eBehave & Behave.ATTACKING_CONTROLLED_MONSTER) != 0 && oCharacter != m_oCharacter)
            return true;

        return false;
    }

    #region SAVE_LOAD
    /// <summary>
    /// Writes the mask after the base class data.
    /// </summary>
    public override void AddData(JObject oData)
    {
        base.AddData(oData);

        oData["m_eBehave"] = JToken.FromObject(m_eBehave);
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);

        oData.GetDataVerif<Behave>("m_eBehave", ref m_eBehave);
    }

    #endregion
}
