/*
 * Links a distraction trap's attraction, cooldown and active-condition components on the same
 * object. Awake finds these components and subscribes to their callbacks. When the last attracted
 * character stops, the cooldown starts; when the cooldown ends, the attraction is refreshed.
 * RefreshActive enables the attraction trigger only outside the cooldown, while the grid function
 * is active and the object is on the map. Characters that finish being attracted gain happiness,
 * with more for matching victim categories. The bonus, its categories and the cooldown length are
 * read from a table keyed by object type.
 */
using UnityEngine;

using Newtonsoft.Json.Linq;
using System.Text;

public class ObjectOnMapFuncDistract : ObjectOnMapFunc
{
    public int m_iHappyBonus = 2;
    public VictimCategory m_oHappyBonusType;
    public ObjectOnMapFuncRoomTriggerAttract m_oObjectOnMapFuncRoomTriggerAttract;
    public ObjectOnMapFuncCoolDown m_oObjectOnMapFuncCoolDown;
    public ObjectOnMapFuncActiveCondition m_oObjectOnMapFuncActiveCondition;

    public override void Awake()
    {
        base.Awake();
        m_oObjectOnMapFuncRoomTriggerAttract = GetComponent<ObjectOnMapFuncRoomTriggerAttract>();
        if (m_oObjectOnMapFuncRoomTriggerAttract != null)
        {
            m_oObjectOnMapFuncRoomTriggerAttract.m_oEndDistract += EndAttract;
            m_oObjectOnMapFuncRoomTriggerAttract.m_oStopDistract += StopAttract;
        }
        m_oObjectOnMapFuncCoolDown = GetComponent<ObjectOnMapFuncCoolDown>();
        if (m_oObjectOnMapFuncCoolDown != null)
        {
            m_oObjectOnMapFuncCoolDown.m_oEndCoolDown += EndCoolDown;
        }
        m_oObjectOnMapFuncActiveCondition = GetComponent<ObjectOnMapFuncActiveCondition>();
        if (m_oObjectOnMapFuncActiveCondition != null)
        {
            m_oObjectOnMapFuncActiveCondition.m_oOnActiveRefreshWhenChanged += RefreshActive;
        }
        // Configure also runs on every OnEnable, so the table values are read again whenever the
        // object is enabled.
        Configure();
    }

    public override void OnEnable()
    {
        base.OnEnable();
        Configure();
    }

    public virtual void Configure()
    {
        // Types missing from the table keep their inspector values, e.g. a happy bonus of 2.
        if (TrapsBase.Instance.Rows.ContainsKey(GetObjectOnMapAttach().GetObjectOnMapType()))
        {
            m_iHappyBonus = TrapsBase.Instance.Rows[GetObjectOnMapAttach().GetObjectOnMapType()]._HappyPoint;
            m_oHappyBonusType = TrapsBase.Instance.Rows[GetObjectOnMapAttach().GetObjectOnMapType()]._HappyCharacterType;
            if (m_oObjectOnMapFuncCoolDown != null)
            {
                // The table stores hours, and the cooldown runs in in-game seconds.
                m_oObjectOnMapFuncCoolDown.m_fDurationCoolDown = DayNight.HourToInGameSecond(TrapsBase.Instance.Rows[GetObjectOnMapAttach().GetObjectOnMapType()]._CooldownDurationHour);
            }
        }
    }

    /// <summary>
    /// Removes each subscription made in Awake, using the same null checks.
    /// </summary>
    void OnDestroy()
    {
        if (m_oObjectOnMapFuncCoolDown != null)
        {
            m_oObjectOnMapFuncCoolDown.m_oEndCoolDown -= EndCoolDown;
        }
        if (m_oObjectOnMapFuncActiveCondition != null)
        {
            m_oObjectOnMapFuncActiveCondition.m_oOnActiveRefreshWhenChanged -= RefreshActive;
        }
        if (m_oObjectOnMapFuncRoomTriggerAttract != null)
        {
            m_oObjectOnMapFuncRoomTriggerAttract.m_oEndDistract -= EndAttract;
            m_oObjectOnMapFuncRoomTriggerAttract.m_oStopDistract -= StopAttract;
        }
    }

    public void StartCoolDown()
    {
        RefreshActive();
    }

    public void EndCoolDown()
    {
        m_oObjectOnMapFuncRoomTriggerAttract.Refresh();
        RefreshActive();
    }

    public void EndAttract(Character oCharacter)
    {
        Victim oVictim = oCharacter as Victim;
        if (oVictim != null)
        {
            // The category is tested as a bit mask, and any shared bit earns the full bonus. For
            // example, a bonus mask A|B and a victim of category B gives m_iHappyBonus; otherwise
            // the victim gets the minimum happy value from the gameplay table.
            if ((oVictim.m_eVictimCategorie & m_oHappyBonusType) != 0)
            {
                oVictim.Happy(m_oObjectOnMapLinked.GetTitle(), m_iHappyBonus);
            }
            else
            {
                oVictim.Happy(m_oObjectOnMapLinked.GetTitle(), GamePlayDataBase.Instance.F_MINIUM_HAPPY_POINT._ValueF);
            }
        }
    }

    public virtual void StopAttract(Character oCharacter)
    {
        // Stops while other characters are still attracted are ignored. Only the last one starts
        // the cooldown.
        if (m_oObjectOnMapFuncRoomTriggerAttract.m_oCharacterAttracted.Count == 0)
        {
            m_oObjectOnMapFuncCoolDown.StartCoolDown();
            // The cooldown coroutine sets m_bCoolDown before its first yield, so RefreshActive
            // sees the flag here and turns the trigger off.
            StartCoolDown();
        }
    }

    public void RefreshActive()
    {
        // A linked object that is not on the grid skips the function-active check and depends only
        // on the cooldown and on being on the map.
        m_oObjectOnMapFuncRoomTriggerAttract.m_bTriggerActive = !m_oObjectOnMapFuncCoolDown.m_bCoolDown && (!(m_oObjectOnMapLinked is ObjectOnMapGrid) || (m_oObjectOnMapLinked as ObjectOnMapGrid).m_bIsFunctionActive) && m_oObjectOnMapLinked.IsOnMap();
    }

    public override string GetExtraInfo()
    {
        StringBuilder oStringBuilder = new StringBuilder();
        oStringBuilder.Append(base.GetExtraInfo());
        oStringBuilder.Append(ScriptLocalization.EXTRA_INFO_DISTRACT.Replace("[DISTRACT_TIME]", m_oObjectOnMapFuncRoomTriggerAttract.GetStuckInPosDuration().ToString()));
        // The happy line appears only for a positive bonus. The format +0;-# prints 2 as +2.
        if (m_iHappyBonus > 0)
        {
            oStringBuilder.AppendLine();
            oStringBuilder.Append(ScriptLocalization.EXTRA_INFO_HAPPY.Replace("[HAPPY_BONUS]", m_iHappyBonus.ToString("+0;-#") + MonoExt.GetSpriteRichText("ICON_Happy")).Replace("[VICTIM_LIST]", Victim.GetVictimCatNameComposite(m_oHappyBonusType)));
        }
        return oStringBuilder.ToString();
    }
}
