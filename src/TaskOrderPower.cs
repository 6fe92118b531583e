/*
 * Runs a character power as a task with a state machine. StartTask copies the action target,
 * checks stamina, hooks callbacks onto the target and enters SEARCHING_TARGET, where the character
 * moves to within m_fPowerRange of a character, map object or position. On arrival,
 * WAIT_PREVIOUS_COOLDOWN waits out any remaining cooldown, then BEGIN_POWER spends stamina and
 * waits the delay. DO_POWER then applies the effects, and END_POWER starts the cooldown and stops
 * the task. The search, cooldown-wait and delay coroutines receive m_iProcessID when started and
 * act only if it still matches and the state is unchanged. State, delay left and cooldown left are
 * saved to JSON, and ResumeEndLoad restarts the matching coroutines; the subclasses add an area
 * effect around the caster, a jump during the delay and a fixed close-combat range.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class TaskOrderPower : TaskOrder
{
    /// <summary>
    /// Seconds SearchingMaxTime allows the task to stay in SEARCHING_TARGET before it stops the
    /// task.
    /// </summary>
    public const float F_SEARCHING_TARGET_MAX_TIME = 10.0f;
    /// <summary>
    /// Range value that marks a close-combat power. Isclosecombat compares m_fPowerRange to it
    /// exactly, and IsInCloseRange uses it as an inclusive distance limit.
    /// </summary>
    public const float F_POWER_MIN_DISTANCE = 21.0f;

    private const float F_REFRESH_VICTIM_PATH = 1.0f;

    /// <summary>
    /// Current phase. STOP is the enum's first value, and IsTaskStoped reports true only for it.
    /// </summary>
    protected PowerState m_ePowerState;

    /// <summary>
    /// Mask handed to every pathing coroutine started from SetState and GoToCharacter.
    /// </summary>
    protected LayerMask m_oLayerMaskSolid;

    /// <summary>
    /// Movement component taken from the character in SetCharacterAndLayerAndReset; it is used to
    /// start and stop paths.
    /// </summary>
    private FollowPathMove m_oFollowPathMove;

    /// <summary>
    /// Seconds between BEGIN_POWER and DO_POWER; the constructor keeps it at least 0.01.
    /// </summary>
    public float m_fDelay;
    /// <summary>
    /// Seconds copied into m_fCoolDownLeft when END_POWER is entered.
    /// </summary>
    public float m_fCoolDown;
    /// <summary>
    /// Counted down frame by frame by WaitDelay and saved by AddData.
    /// </summary>
    public float m_fDelayLeft;
    /// <summary>
    /// Counted down by StartCoolDownCounter. While it is above zero and the target stays in range,
    /// WAIT_PREVIOUS_COOLDOWN holds the next use of the power.
    /// </summary>
    public float m_fCoolDownLeft;
    public float m_fSerachingTargetTimeLeft;
    /// <summary>
    /// Distance within which the power can fire; IsNearVictim compares it squared.
    /// </summary>
    public float m_fPowerRange;

    /// <summary>
    /// NO_SOUND on any of these three skips that playback.
    /// </summary>
    public SoundName m_oSoundNameBeginDelay = SoundName.NO_SOUND;
    public SoundName m_oSoundNameDoPower = SoundName.NO_SOUND;
    public SoundName m_oSoundNameCoolDown = SoundName.NO_SOUND;

    /// <summary>
    /// -1 means DoPower starts no FX at that spot.
    /// </summary>
    public int m_iFXindexHead = -1;
    public int m_iFXindexFoot = -1;


    public string m_oPowerName;

    /// <summary>
    /// Working copy of the target, refilled from m_oActionInfo.m_oActionTarget by StartTask and
    /// ResumeEndLoad.
    /// </summary>
    public ActionTarget m_oPowerActionTarget = new ActionTarget();

    /// <summary>
    /// May be null for a self-only power; when set, its aggressiveness chooses between ON_ENNEMY
    /// and ON_FRIENDS as the order target type.
    /// </summary>
    public EffectOn m_oEffectOnTarget;

    public EffectOn m_oEffectSelf;

    /// <summary>
    /// True only while ApplyEffect runs, so a victim killed by this very effect does not stop the
    /// task through LifeCallback.
    /// </summary>
    protected bool m_bInApplyingEffect;

    /// <summary>
    /// Optional hook called in DO_POWER right after DoPower.
    /// </summary>
    public ToolExt.SimpleCallBack m_oDoPowerCallback;

    /// <summary>
    /// The delay is clamped so WaitDelay always yields at least one frame; for example, a delay of
    /// 0 becomes 0.01.
    /// </summary>
    public TaskOrderPower(EffectOn oEffectOn, Character oCharacter, LayerMask oLayerMaskSolid, float fDelay, float fCoolDown,
                          float fPowerRange, string sPowerName) : base(oCharacter)
    {
        // Must be set before the reset call, because that call reads it to choose the order target
        // type.
        m_oEffectOnTarget = oEffectOn;

        SetCharacterAndLayerAndReset(oCharacter, oLayerMaskSolid);

        m_fDelay = Mathf.Max(0.01f, fDelay);
        m_fCoolDown = fCoolDown;
        m_fPowerRange = fPowerRange;
        m_oPowerName = sPowerName;

        m_bInApplyingEffect = false;
    }

    /// <summary>
    /// Zeroes both timers and stores the mask. With a non-null character, it rebinds the character
    /// and its mover and sets the target type from the target effect; a null character leaves the
    /// previous binding in place.
    /// </summary>
    public void SetCharacterAndLayerAndReset(Character oCharacter, LayerMask oLayerMaskSolid)
    {
        m_fCoolDownLeft = 0.0f;
        m_fDelayLeft = 0.0f;

        m_oLayerMaskSolid = oLayerMaskSolid;

        if (oCharacter != null)
        {
            m_oCharacter = oCharacter;
            m_oFollowPathMove = oCharacter.m_oCharacterMove;

            if (m_oEffectOnTarget != null && oCharacter != null)
            {
                if (m_oEffectOnTarget.IsAgressif())
                {
                    SetOrderTargetType(ActionTargetType.ON_ENNEMY);
                }
                else
                {
                    SetOrderTargetType(ActionTargetType.ON_FRIENDS);
                }
            }
        }
    }

    /// <summary>
    /// Marks the effect as SELF. The order becomes ON_SELF only when there is no target effect, so
    /// a power with both effects keeps targeting others.
    /// </summary>
    public void AddEffectOnSelf(EffectOn oEffectOn)
    {
        m_oEffectSelf = oEffectOn;
        m_oEffectSelf.SetAttackType(AttackType.SELF);

        if(m_oEffectOnTarget == null)
        {
            SetOrderTargetType(ActionTargetType.ON_SELF);
        }
    }

    public override string GetTaskTitle()
    {
        return m_oPowerName;
    }

    /// <summary>
    /// Builds rich-text tooltip text: the zone line, then each existing effect description
    /// indented, then delay and cooldown lines only when positive. For example, m_fDelay 1.5 adds a
    /// light-blue line reading the delay label, 1.5 and the seconds label.
    /// </summary>
    public override string GetTaskExtraInfo()
    {
        string sExtern = GetEffectZoneType() + '\n';

        if (m_oEffectOnTarget != null)
        {
            sExtern += ScriptLocalization.EFFECT_ON_TARGET + '\n' + "<indent=5%>" + m_oEffectOnTarget.GetDescription(0) + "</indent>";
        }

        if (m_oEffectSelf != null)
        {
            sExtern += ScriptLocalization.POWER_EFFECT_ON_SELF + '\n' + "<indent=5%>" + m_oEffectSelf.GetDescription(0) + "</indent>";
        }

        if (m_fDelay > 0.0f)
        {
            sExtern += "<indent=1%>" + ColorManager.LightBlue.GetRichTextColor(ScriptLocalization.POWER_DELAY + ' ' + m_fDelay + ' ' + ScriptLocalization.EFFECT_SECOND + "</indent>\n");
        }
        if (m_fCoolDown > 0.0f)
        {
            sExtern += "<indent=1%>" + ColorManager.LightBlue.GetRichTextColor(ScriptLocalization.POWER_COOL_DOWN + ' ' + m_fCoolDown + ' ' + ScriptLocalization.EFFECT_SECOND + "</indent>\n");
        }
        return sExtern;
    }


    /// <summary>
    /// A self-only power gets the self icon. Otherwise the attack type of the target effect picks
    /// the icon, and range powers show m_fPowerRange truncated, e.g. 35.7 shows as 35. Any other
    /// attack type yields an empty string.
    /// </summary>
    public virtual string GetEffectZoneType()
    {
        if (GetEffectOnTarget() == null && m_oEffectSelf != null)
        {
            return 130.GetRichTextSize("ICON_RangeSelf".GetSpriteRichText()) + ' ' + ScriptLocalization.POWER_SELF + '\n';
        }

        if (GetEffectOnTarget().GetAttackType() == AttackType.MELEE)
        {
            return 130.GetRichTextSize("Icon_Melee_Combat".GetSpriteRichText()) + ' ' + ScriptLocalization.POWER_CLOSE_COMBAT + '\n';
        }
        else if (GetEffectOnTarget().GetAttackType() == AttackType.RANGE)
        {
            return 130.GetRichTextSize("Icon_Range".GetSpriteRichText()) + ' ' + ScriptLocalization.POWER_DISTANCE + ' ' + ((int)m_fPowerRange) + '\n';
        }
        else if (GetEffectOnTarget().GetAttackType() == AttackType.PSYCH)
        {
            return 130.GetRichTextSize("Icon_Psychic_Range".GetSpriteRichText()) + ' ' + ScriptLocalization.POWER_PSYCHIQUE + ' ' + ((int)m_fPowerRange) + '\n';
        }
        return string.Empty;
    }

    /// <summary>
    /// The caster's attributes are pushed into the effects before anything else, and the target
    /// copy is taken before the stamina and activity check. The task starts only if stamina
    /// suffices and any targeted character is active in the hierarchy. The stamina message appears
    /// only for a controlled character that lacks stamina; an inactive target stops the task
    /// silently.
    /// </summary>
    public override void StartTask()
    {
        base.StartTask();

        InitEffectOnAttackerAttribut();

        m_oPowerActionTarget.CopyFrom(m_oActionInfo.m_oActionTarget);

        if (IsStaminaAvailable() &&
            (m_oPowerActionTarget.m_oCharacterTargeted == null || m_oPowerActionTarget.m_oCharacterTargeted.gameObject.activeInHierarchy))
        {
            // Path callbacks are registered before SetState starts any movement that could report
            // arrival.
            initPath(m_oFollowPathMove, CallbackArrived, DefaultCantReach);

            InitAttackTarget();

            SetState(PowerState.SEARCHING_TARGET);
        }
        else
        {
            if (m_oCharacter.m_oCharaterAI.IsControlled() && !IsStaminaAvailable())
            {
                TextFeedBack.m_sTextFeedBack.DisplayText(ScriptLocalization.GUI_FEED_BACK_NOT_ENOUGH_STAMINA,
                                                          m_oCharacter.m_oCharacterDisplay.m_oHead.transform.position + TextFeedBack.F_DECAL_ABOVE_HEAD, true, new Color(1.0f, 0.80784315f, 0.0f), 0.5f);
            }
            StopTask();
        }

    }

    /// <summary>
    /// Passes the caster's current strength and dexterity, as integers, to each existing effect on
    /// every start, so stat changes since the last use are applied.
    /// </summary>
    private void InitEffectOnAttackerAttribut()
    {
        if (m_oEffectOnTarget != null)
        {
            m_oEffectOnTarget.SetAttackerAttribut(m_oCharacter.m_oCharacterCarac.m_oStrength.GetIntValue(),
                                                  m_oCharacter.m_oCharacterCarac.m_oDexterity.GetIntValue());
        }
        if (m_oEffectSelf != null)
        {
            m_oEffectSelf.SetAttackerAttribut(m_oCharacter.m_oCharacterCarac.m_oStrength.GetIntValue(),
                                              m_oCharacter.m_oCharacterCarac.m_oDexterity.GetIntValue());
        }
    }

    /// <summary>
    /// For a character target, each handler is removed and then added, so repeated calls from start
    /// and resume leave one subscription. An aggressive effect makes the target the AI's attack
    /// target, and having no target clears it. The close-combat flag is set in every case.
    /// </summary>
    private void InitAttackTarget()
    {
        if (m_oPowerActionTarget.m_oCharacterTargeted != null)
        {
            m_oPowerActionTarget.m_oCharacterTargeted.m_oCharacterVital.m_oCallBacks.m_oLifeCallBack -= LifeCallback;
            m_oPowerActionTarget.m_oCharacterTargeted.m_oCharacterVital.m_oCallBacks.m_oLifeCallBack += LifeCallback;

            m_oPowerActionTarget.m_oCharacterTargeted.m_oCallDisable -= OnTargetDisable;
            m_oPowerActionTarget.m_oCharacterTargeted.m_oCallDisable += OnTargetDisable;

            // The target effect is null-checked here because a self-only power has none.
            if (GetEffectOnTarget() != null && GetEffectOnTarget().IsAgressif())
            {
                m_oCharacter.m_oCharaterAI.SetAttackTarget(m_oPowerActionTarget.m_oCharacterTargeted);
            }
        }
        else if (m_oPowerActionTarget.m_oObjectOnMap != null)
        {
            m_oPowerActionTarget.m_oObjectOnMap.m_oCallbackOnDisable += OnObjectOnMapDisable;
            if (GetEffectOnTarget().IsAgressif())
            {
                m_oCharacter.m_oCharaterAI.SetAttackTarget(m_oPowerActionTarget.m_oObjectOnMap);
            }
        }
        else
        {
            m_oCharacter.m_oCharaterAI.ClearAtttackTarget();
        }

        m_oCharacter.m_oCharaterAI.SetAttackTargetClosecombat(Isclosecombat());
    }

    public virtual EffectOn GetEffectOnTarget()
    {
        return m_oEffectOnTarget;
    }

    public virtual EffectOn GetSelfEffectOn()
    {
        return m_oEffectSelf;
    }

    /// <summary>
    /// Prefers the target effect and falls back to the self effect when there is none.
    /// </summary>
    public virtual EffectOn GetEffectOn()
    {
        if (GetEffectOnTarget() == null)
        {
            return GetSelfEffectOn();
        }
        return GetEffectOnTarget();
    }

    /// <summary>
    /// Stops the task when the targeted character's life becomes exactly 0, except during
    /// ApplyEffect.
    /// </summary>
    private void LifeCallback(float fOldLife, float fNewLife)
    {
        if (fNewLife == 0.0f && !m_bInApplyingEffect)
        {
            StopTask();
        }
    }

    /// <summary>
    /// Enters a phase and runs its entry action. Some transitions chain synchronously through
    /// recursion: DO_POWER always goes on to END_POWER, and SEARCHING_TARGET with no target goes
    /// straight to WAIT_PREVIOUS_COOLDOWN.
    /// </summary>
    protected void SetState(PowerState eAttackState)
    {
        m_ePowerState = eAttackState;
        switch (m_ePowerState)
        {
            // Target priority is character, then map object, then position. Every moving branch
            // also starts the SearchingMaxTime timeout.
            case PowerState.SEARCHING_TARGET:

                if (m_oPowerActionTarget.m_oCharacterTargeted != null)
                {
                    GoToCharacter(m_oPowerActionTarget.m_oCharacterTargeted);
                    m_oCharacter.StartCoroutine(SearchingMaxTime(m_iProcessID));
                }
                else if (m_oPowerActionTarget.m_oObjectOnMap != null)
                {
                    // The state is passed as the move id, and OnReachOther fires once the caster
                    // is within m_fPowerRange.
                    m_oCharacter.StartCoroutine(GoToOther(m_oPowerActionTarget.m_oObjectOnMap.gameObject, m_oCharacter.gameObject, m_oFollowPathMove, (int)m_ePowerState, m_oLayerMaskSolid, OnReachOther, m_fPowerRange, true));
                    m_oCharacter.StartCoroutine(SearchingMaxTime(m_iProcessID));
                }
                else if (m_oPowerActionTarget.m_bTargetPosition)
                {
                    m_oCharacter.StartCoroutine(GoToTarget(m_oPowerActionTarget.m_vTargetPosition, m_oCharacter.gameObject, m_oFollowPathMove,
                    (int)m_ePowerState, m_oLayerMaskSolid, OnReachOther, m_fPowerRange, true));
                    m_oCharacter.StartCoroutine(SearchingMaxTime(m_iProcessID));
                }
                else
                {
                    // With nothing to reach, movement is skipped; IsNearVictim then measures from
                    // the caster's own position, so any positive range counts as in range.
                    SetState(PowerState.WAIT_PREVIOUS_COOLDOWN);
                }
                break;
            case PowerState.WAIT_PREVIOUS_COOLDOWN:
                m_oCharacter.StartCoroutine(WaitCoolDownFinish(m_iProcessID));
                break;
            case PowerState.BEGIN_POWER:
                // The attack animation starts before the stamina check.
                AnimAttack();
                // Stamina is checked again because it can change during the search and the
                // cooldown wait. It is deducted once, on entering BEGIN_POWER, before the delay
                // runs.
                if (IsStaminaAvailable())
                {
                    m_oCharacter.m_oCharacterVital.m_fStamina -= m_fStaminaNeeded;
                    if (m_oSoundNameBeginDelay != SoundName.NO_SOUND)
                    {
                        SoundManager.m_sSoundManager.PlayGameSound(m_oSoundNameBeginDelay, m_oCharacter.m_oCharacterDisplay.m_oHead.gameObject.transform.position);
                    }
                    m_oCharacter.StartCoroutine(WaitDelay(m_iProcessID));
                    // Called after WaitDelay has started; the jump subclass starts its tween here.
                    DoDuringDelay();

                }
                else
                {
                    if (m_oCharacter.m_oCharaterAI.IsControlled())
                    {
                        TextFeedBack.m_sTextFeedBack.DisplayText(ScriptLocalization.GUI_FEED_BACK_NOT_ENOUGH_STAMINA,
                                                          m_oCharacter.m_oCharacterDisplay.m_oHead.transform.position + TextFeedBack.F_DECAL_ABOVE_HEAD, true, new Color(1.0f, 0.80784315f, 0.0f));
                    }
                    StopTask();
                }
                break;
            case PowerState.DO_POWER:
                if (m_oSoundNameDoPower != SoundName.NO_SOUND)
                {
                    SoundManager.m_sSoundManager.PlayGameSound(m_oSoundNameDoPower, m_oCharacter.m_oCharacterDisplay.m_oHead.gameObject.transform.position);
                }
                // The base DoPower handles only FX and the self effect; target effects are applied
                // by subclasses that call ApplyEffect.
                DoPower();
                if (m_oDoPowerCallback != null)
                {
                    m_oDoPowerCallback();
                }

                SetState(PowerState.END_POWER);
                break;
            case PowerState.END_POWER:
                if (m_oSoundNameCoolDown != SoundName.NO_SOUND)
                {
                    SoundManager.m_sSoundManager.PlayGameSound(m_oSoundNameCoolDown, m_oCharacter.m_oCharacterDisplay.m_oHead.gameObject.transform.position);
                }
                // StartCoolDownCounter takes no process ID and checks no state, so it keeps
                // counting after StopTask. A later run of the task waits on whatever
                // m_fCoolDownLeft remains.
                m_fCoolDownLeft = m_fCoolDown;
                m_oCharacter.StartCoroutine(StartCoolDownCounter());
                StopTask();
                break;
        }
    }

    /// <summary>
    /// Aims the attack animation at a character or object target. A position-only target plays no
    /// animation.
    /// </summary>
    public void AnimAttack()
    {
        if (m_oPowerActionTarget.m_oCharacterTargeted != null)
        {
            m_oCharacter.m_oCharacterDisplay.StartAttackingAnim(m_oPowerActionTarget.m_oCharacterTargeted.transform.position, m_fDelay, m_fCoolDown);
        }
        else if (m_oPowerActionTarget.m_oObjectOnMap != null)
        {
            m_oCharacter.m_oCharacterDisplay.StartAttackingAnim(m_oPowerActionTarget.m_oObjectOnMap.transform.position, m_fDelay, m_fCoolDown);
        }
    }

    /// <summary>
    /// A close-combat power walks to a free cell around the target. Any other power walks until it
    /// is within m_fPowerRange of the target.
    /// </summary>
    public virtual void GoToCharacter(Character oCharacter)
    {
        if (Isclosecombat())
        {
            m_oCharacter.StartCoroutine(GoToClosestFreeCellAround(m_oPowerActionTarget.m_oCharacterTargeted.gameObject, m_oCharacter, m_oFollowPathMove, (int)m_ePowerState, m_oLayerMaskSolid, OnReachOther, m_fPowerRange, true));
        }
        else
        {
            m_oCharacter.StartCoroutine(GoToOther(m_oPowerActionTarget.m_oCharacterTargeted.gameObject, m_oCharacter.gameObject, m_oFollowPathMove, (int)m_ePowerState, m_oLayerMaskSolid, OnReachOther, m_fPowerRange, true));
        }
    }

    /// <summary>
    /// Exact float equality, so this is true only when the range was passed as F_POWER_MIN_DISTANCE
    /// itself, as the close-combat subclass does.
    /// </summary>
    public bool Isclosecombat()
    {
        return m_fPowerRange == F_POWER_MIN_DISTANCE;
    }

    /// <summary>
    /// Falls back to the caster's own position when there is no target.
    /// </summary>
    private Vector3 GetTargetPosition()
    {
        if (m_oPowerActionTarget.m_oCharacterTargeted != null)
        {
            return m_oPowerActionTarget.m_oCharacterTargeted.gameObject.transform.position;
        }
        else if (m_oPowerActionTarget.m_oObjectOnMap != null)
        {
            return m_oPowerActionTarget.m_oObjectOnMap.gameObject.transform.position;
        }
        else if (m_oPowerActionTarget.m_bTargetPosition)
        {
            return m_oPowerActionTarget.m_vTargetPosition;
        }
        return m_oCharacter.transform.position;
    }


    /// <summary>
    /// Waits while cooldown remains and the target stays in range. If the target leaves range, the
    /// task goes back to searching; otherwise it begins the power. For example, with 2 s of
    /// cooldown left and the target walking off after 1 s, the loop ends and SEARCHING_TARGET is
    /// entered again.
    /// </summary>
    IEnumerator WaitCoolDownFinish(int iProcessorID)
    {
        while (m_fCoolDownLeft > 0.0f && IsNearVictim())
        {
            yield return null;
        }

        // A coroutine from an earlier run, or one that finds the state already changed, does
        // nothing.
        if (m_ePowerState == PowerState.WAIT_PREVIOUS_COOLDOWN && m_iProcessID == iProcessorID)
        {
            if (!IsNearVictim())
            {
                SetState(PowerState.SEARCHING_TARGET);
            }
            else
            {
                SetState(PowerState.BEGIN_POWER);
            }
        }
        yield break;
    }

    /// <summary>
    /// Gives the search 10 s of frame time. The loop ends early once the state leaves
    /// SEARCHING_TARGET, and the task stops only if it is still searching in the same process.
    /// </summary>
    IEnumerator SearchingMaxTime(int iProcessorID)
    {
        m_fSerachingTargetTimeLeft = F_SEARCHING_TARGET_MAX_TIME;
        while (m_fSerachingTargetTimeLeft > 0.0f && m_ePowerState == PowerState.SEARCHING_TARGET)
        {
            yield return null;
            m_fSerachingTargetTimeLeft -= Time.deltaTime;
        }
        if (m_ePowerState == PowerState.SEARCHING_TARGET && iProcessorID == m_iProcessID)
        {
            StopTask();
        }
        yield break;
    }

    /// <summary>
    /// Always restarts from the full m_fDelay and counts down per frame; at 60 fps a 0.5 s delay
    /// takes about 30 frames. Leaving BEGIN_POWER ends the wait without firing.
    /// </summary>
    IEnumerator WaitDelay(int iProcessorID)
    {
        m_fDelayLeft = m_fDelay;
        while (m_fDelayLeft > 0.0f && m_ePowerState == PowerState.BEGIN_POWER)
        {
            yield return null;
            m_fDelayLeft -= Time.deltaTime;
        }
        m_fDelayLeft = 0.0f;

        if (m_ePowerState == PowerState.BEGIN_POWER && m_iProcessID == iProcessorID)
        {
            SetState(PowerState.DO_POWER);
        }
        yield break;
    }

    /// <summary>
    /// Number of StartCoolDownCounter coroutines currently running.
    /// </summary>
    int iIdex = 0;
    /// <summary>
    /// Subtracts frame time from m_fCoolDownLeft until it is zero or below, then clamps it to
    /// exactly 0.
    /// </summary>
    IEnumerator StartCoolDownCounter()
    {
        iIdex += 1;
        while (m_fCoolDownLeft > 0.0f)
        {
            yield return null;
            m_fCoolDownLeft -= Time.deltaTime;
        }
        iIdex -= 1;
        m_fCoolDownLeft = 0.0f;
        yield break;
    }

    /// <summary>
    /// Hook run once per BEGIN_POWER; empty here.
    /// </summary>
    public virtual void DoDuringDelay()
    {
    }

    /// <summary>
    /// Only a search still in progress advances, so a late arrival after the state has changed is
    /// ignored.
    /// </summary>
    private void OnReachOther()
    {
        if (m_ePowerState == PowerState.SEARCHING_TARGET)
        {
            SetState(PowerState.WAIT_PREVIOUS_COOLDOWN);
        }
    }

    /// <summary>
    /// Path-arrival route; it advances only while searching, the same as OnReachOther.
    /// </summary>
    public void CallbackArrived(int iGoToId)
    {
        if (m_ePowerState == PowerState.SEARCHING_TARGET)
        {
            SetState(PowerState.WAIT_PREVIOUS_COOLDOWN);
        }
    }

    /// <summary>
    /// Stops the task when the targeted character is disabled, unless the task is already stopped
    /// or is in the middle of DO_POWER.
    /// </summary>
    public void OnTargetDisable(Character oCharacter)
    {
        if (!IsTaskStoped() && m_ePowerState != PowerState.DO_POWER)
        {
            StopTask();
        }
    }

    /// <summary>
    /// Stops the task and refreshes the AI's friend and enemy lists.
    /// </summary>
    public void OnObjectOnMapDisable(ObjectOnMap oObjectOnMap)
    {
        StopTask();
        m_oCharacter.m_oCharaterAI.ForceRefreshFriendsAndEnnemieList();
    }


    public override bool IsTaskStoped()
    {
        return m_ePowerState == PowerState.STOP;
    }

    /// <summary>
    /// Starts the head FX offset to the head height minus 3 and back by 2, starts the foot FX at
    /// the body position, and applies the self effect to the caster.
    /// </summary>
    public virtual void DoPower()
    {
        if (m_iFXindexHead != -1)
        {
            FXSystem.m_sFXSystem.StartFX(m_iFXindexHead, m_oCharacter.m_oCharacterDisplay.m_oHead.gameObject, new Vector3(0, m_oCharacter.m_oCharacterDisplay.m_oHead.GetBounds().size.y - 3, -2));
        }

        if (m_iFXindexFoot != -1)
        {
            FXSystem.m_sFXSystem.StartFX(m_iFXindexFoot, m_oCharacter.m_oCharacterDisplay.transform.position);
        }

        if (m_oEffectSelf != null)
        {
            m_oEffectSelf.EffectOnCharacter(m_oCharacter.gameObject, m_oCharacter);
        }
    }

    /// <summary>
    /// A non-empty target list takes priority over the single target. A position-only target with
    /// an empty list receives nothing.
    /// </summary>
    public virtual void ApplyEffect()
    {
        m_bInApplyingEffect = true;

        // When a target list is filled, the effect is applied to every character in the list.
        if (m_oPowerActionTarget.m_oCharacterTargetedList.Count > 0)
        {
            foreach (Character oVictim in m_oPowerActionTarget.m_oCharacterTargetedList)
            {
                GetEffectOnTarget().EffectOnCharacter(m_oCharacter.gameObject, oVictim);
            }
        }
        else if (m_oPowerActionTarget.m_oCharacterTargeted != null)
        {
            GetEffectOnTarget().EffectOnCharacter(m_oCharacter.gameObject, m_oPowerActionTarget.m_oCharacterTargeted);
        }
        else if (m_oPowerActionTarget.m_oObjectOnMap != null)
        {
            GetEffectOnTarget().EffectOnObjectOnMap(m_oCharacter.gameObject, m_oPowerActionTarget.m_oObjectOnMap);
        }

        m_bInApplyingEffect = false;
    }

    /// <summary>
    /// Strict comparison of squared distances. With a range of 21, a distance of 20 gives 400 &lt;
    /// 441, which is near; a distance of exactly 21 is not.
    /// </summary>
    public bool IsNearVictim()
    {
        float fSqrDistance = (m_oCharacter.transform.position - GetTargetPosition()).SqrMagnitude();

        return fSqrDistance < m_fPowerRange * m_fPowerRange;
    }

    /// <summary>
    /// Inclusive check, unlike IsNearVictim: a distance of exactly 21 counts as close.
    /// </summary>
    public static bool IsInCloseRange(Vector3 oPositionFirst, Vector3 oPositionSecond)
    {
        float fSqrDistance = (oPositionFirst - oPositionSecond).SqrMagnitude();
        return fSqrDistance <= F_POWER_MIN_DISTANCE * F_POWER_MIN_DISTANCE;
    }

    /// <summary>
    /// Having exactly the needed stamina is enough.
    /// </summary>
    public bool IsStaminaAvailable()
    {
        return m_fStaminaNeeded <= m_oCharacter.m_oCharacterVital.m_fStamina;
    }

    /// <summary>
    /// Keys are the field names and must match those read in GetData.
    /// </summary>
    public override void AddData(JObject oData)
    {
        base.AddData(oData);

        oData[nameof(m_ePowerState)] = JToken.FromObject(m_ePowerState);
        oData[nameof(m_fDelayLeft)] = JToken.FromObject(m_fDelayLeft);
        oData[nameof(m_fCoolDownLeft)] = JToken.FromObject(m_fCoolDownLeft);

    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);

        oData.GetDataVerif(nameof(m_ePowerState), ref m_ePowerState);
        oData.GetDataVerif(nameof(m_fDelayLeft), ref m_fDelayLeft);
        oData.GetDataVerif(nameof(m_fCoolDownLeft), ref m_fCoolDownLeft);
    }

    /// <summary>
    /// Rebinds the path callbacks, the target copy and the target callbacks, then restarts the
    /// cooldown counter if time remains. Searching and cooldown-wait phases are re-entered through
    /// SetState. DO_POWER and END_POWER resume nothing.
    /// </summary>
    public override void ResumeEndLoad()
    {
        base.ResumeEndLoad();

        initPath(m_oFollowPathMove, CallbackArrived, DefaultCantReach);

        m_oPowerActionTarget.CopyFrom(m_oActionInfo.m_oActionTarget);

        InitAttackTarget();

        if (m_fCoolDownLeft > 0.0f)
        {
            m_oCharacter.StartCoroutine(StartCoolDownCounter());
        }

        switch (m_ePowerState)
        {
            case PowerState.SEARCHING_TARGET:
                SetState(m_ePowerState);
                break;
            case PowerState.WAIT_PREVIOUS_COOLDOWN:
                SetState(m_ePowerState);
                break;
            // Bypasses SetState so stamina is not charged twice and the begin sound is not
            // replayed.
            case PowerState.BEGIN_POWER:
                AnimAttack();
                m_oCharacter.StartCoroutine(WaitDelay(m_iProcessID));
                DoDuringDelay();
                break;
            case PowerState.DO_POWER:
                break;
            case PowerState.END_POWER:
                break;
        }
    }

    /// <summary>
    /// After the base handling, refreshes the AI lists and drops its attack target.
    /// </summary>
    public override void DefaultCantReach(Vector3 oTargetPosition)
    {
        base.DefaultCantReach(oTargetPosition);

        m_oCharacter.m_oCharaterAI.ForceRefreshFriendsAndEnnemieList();

        m_oCharacter.m_oCharaterAI.ClearAtttackTarget();
    }

    public override void OnTaskInterrupt()
    {
        base.OnTaskInterrupt();
        // Setting STOP makes IsTaskStoped true and makes the state checks in pending coroutines
        // fail.
        m_ePowerState = PowerState.STOP;
        if (m_oPowerActionTarget.m_oCharacterTargeted != null)
        {
            m_oPowerActionTarget.m_oCharacterTargeted.m_oCharacterVital.m_oCallBacks.m_oLifeCallBack -= LifeCallback;
            m_oPowerActionTarget.m_oCharacterTargeted.m_oCallDisable -= OnTargetDisable;
        }
        else if (m_oPowerActionTarget.m_oObjectOnMap != null)
        {
            m_oPowerActionTarget.m_oObjectOnMap.m_oCallbackOnDisable -= OnObjectOnMapDisable;
        }

        StopPath(m_oFollowPathMove, CallbackArrived, DefaultCantReach);

        m_oCharacter.m_oCharacterDisplay.StopAttackAnim();
    }

    public override void Reset()
    {
        // Clearing the cooldown lets the next use fire without waiting.
        base.Reset();

        m_fCoolDownLeft = 0.0f;
    }

    /// <summary>
    /// STOP is first, so it is the default value of the field.
    /// </summary>
    protected enum PowerState
    {
        STOP,
        SEARCHING_TARGET,
        WAIT_PREVIOUS_COOLDOWN,
        BEGIN_POWER,
        DO_POWER,
        END_POWER
    }

}

/// <summary>
/// Power that applies its target effect to characters around the caster instead of to
/// m_oPowerActionTarget.
/// </summary>
[Serializable]
public class TaskOrderPowerAreaEffect : TaskOrderPower
{
    protected GameObject m_oFXSAreaEffect;

    /// <summary>
    /// When true, the caster is skipped even if it matches the target type.
    /// </summary>
    public bool m_bIgnoreCaster = false;

    /// <summary>
    /// Flag mask ANDed with the AI's target type for each victim.
    /// </summary>
    public ActionTargetType m_oAreaEffectTargetType = ActionTargetType.ON_ENNEMY;

    private bool m_bAreaEffectFinished = true;

    /// <summary>
    /// The area radius becomes m_fPowerRange, and the effect is forced to RANGE; a null effect
    /// cannot be used here.
    /// </summary>
    public TaskOrderPowerAreaEffect(Character oCharacter, LayerMask oLayerMaskSolid, EffectOn oEffectOn, float fAreaRange, float fDelay, float fCoolDown, string sPowerName)
        : base(oEffectOn, oCharacter, oLayerMaskSolid, fDelay, fCoolDown, fAreaRange, sPowerName)
    {
        GetEffectOnTarget().SetAttackType(AttackType.RANGE);
    }

    /// <summary>
    /// Shows only the area label and the radius truncated to an integer.
    /// </summary>
    public override string GetEffectZoneType()
    {
        return ScriptLocalization.POWER_AREA_RANGE + ' ' + ((int)m_fPowerRange) + '\n';
    }

    /// <summary>
    /// FX and the self effect come first, then the area application.
    /// </summary>
    public override void DoPower()
    {
        base.DoPower();

        ApplyEffect();
    }

    /// <summary>
    /// Queries characters within m_fPowerRange of the caster. A victim hit must share at least one
    /// flag with m_oAreaEffectTargetType; for example, a friend under the default ON_ENNEMY mask
    /// gives 0 and is skipped.
    /// </summary>
    public override void ApplyEffect()
    {
        m_bInApplyingEffect = true;

        List<Character> oCharacterTargeted = m_oCharacter.m_oCharaterAI.GetCharacterProximity(m_fPowerRange);

        foreach (Character oVictim in oCharacterTargeted)
        {
            if (!m_bIgnoreCaster || oVictim != m_oCharacter)
            {
                if ((m_oCharacter.m_oCharaterAI.GetTargetType(oVictim) & m_oAreaEffectTargetType) != 0)
                {
                    m_oEffectOnTarget.EffectOnCharacter(m_oCharacter.gameObject, oVictim);
                }
            }
        }

        m_bInApplyingEffect = false;
    }

    public override void OnTaskInterrupt()
    {
        base.OnTaskInterrupt();
    }
}

[Serializable]
public class TaskOrderPowerAreaEffectJump : TaskOrderPowerAreaEffect
{
    /// <summary>
    /// Tween time read by GetData and applied in ResumeEndLoad.
    /// </summary>
    private float m_fResumeTimeJump;

    SimpleTween<float> m_oJumpCharacter;
    protected Vector3 m_oSaveCharacterDisplayPosition;
    /// <summary>
    /// Peak height added to the body's local Y.
    /// </summary>
    const float F_JUMP_HEIGHT = 15.0f;

    /// <summary>
    /// Replaces the RANGE type set by the parent with MELEE; the zone text still comes from the
    /// area override.
    /// </summary>
    public TaskOrderPowerAreaEffectJump(Character oCharacter, LayerMask oLayerMaskSolid, EffectOn oEffectOn, float fAreaRange, float fDelay, float fCoolDown, string sPowerName)
            : base(oCharacter, oLayerMaskSolid, oEffectOn, fAreaRange, fDelay, fCoolDown, sPowerName)
    {
        GetEffectOnTarget().SetAttackType(AttackType.MELEE);
    }

    /// <summary>
    /// Saves the body's local position, then tweens from 0 to 15 over half the delay with a
    /// ping-pong loop count of 2; for example, a 1 s delay gives 0.5 s legs.
    /// </summary>
    public override void DoDuringDelay()
    {
        base.DoDuringDelay();

        m_oSaveCharacterDisplayPosition = m_oCharacter.m_oCharacterDisplay.m_oBody.transform.localPosition;
        m_oJumpCharacter = new SimpleTween<float>(m_oCharacter, UpdateAirJump, SimpleTweenType.EASE_OUT_CIRC, 0.0f, F_JUMP_HEIGHT, m_fDelay * 0.5f);
        m_oJumpCharacter.SetLoop(LoopType.PING_PONG, 2);
        m_oJumpCharacter.StartTween();
    }

    /// <summary>
    /// Shakes the camera after the area effect is applied.
    /// </summary>
    public override void DoPower()
    {
        base.DoPower();

        CameraTremble.m_sCameraTremble.Tremble(2.0f);
    }

    /// <summary>
    /// Offsets the body from the saved position each frame, so the offsets do not accumulate.
    /// </summary>
    private void UpdateAirJump(float fFactor)
    {
        m_oCharacter.m_oCharacterDisplay.m_oBody.transform.localPosition = m_oSaveCharacterDisplayPosition + new Vector3(0.0f, fFactor, 0.0f);
    }

    /// <summary>
    /// The tween time is written only in BEGIN_POWER, the phase in which DoDuringDelay has created
    /// the tween.
    /// </summary>
    public override void AddData(JObject oData)
    {
        base.AddData(oData);

        if (m_ePowerState == PowerState.BEGIN_POWER)
        {
            oData["m_oJumpCharacter"] = JToken.FromObject(m_oJumpCharacter.GetCurrenTime());
        }
    }

    public override void GetData(JObject oData)
    {
        // base.GetData runs first because it restores m_ePowerState, which decides whether the
        // tween time is read.
        base.GetData(oData);

        if (m_ePowerState == PowerState.BEGIN_POWER)
        {
            oData.GetDataVerif("m_oJumpCharacter", ref m_fResumeTimeJump);
        }
    }

    public override void ResumeEndLoad()
    {
        // In BEGIN_POWER the base resume runs DoDuringDelay, which builds a fresh tween, so
        // RestoreTime afterwards moves that new tween to the saved time.
        base.ResumeEndLoad();

        if (m_ePowerState == PowerState.BEGIN_POWER)
        {
            m_oJumpCharacter.RestoreTime(m_fResumeTimeJump);
        }
    }

    public override void OnTaskInterrupt()
    {
        base.OnTaskInterrupt();

        // Puts the body back at the saved position so an interrupted jump does not leave the
        // character in the air.
        m_oCharacter.m_oCharacterDisplay.m_oBody.transform.localPosition = m_oSaveCharacterDisplayPosition;
    }
}

/// <summary>
/// Melee power whose range is fixed to F_POWER_MIN_DISTANCE, so Isclosecombat is true and the
/// caster walks to a free cell around the target. DoPower then applies the target effect through
/// ApplyEffect.
/// </summary>
[Serializable]
public class TaskOrderPowerAttackCloseCombat : TaskOrderPower
{
    public TaskOrderPowerAttackCloseCombat(Character oCharacter, LayerMask oLayerMaskSolid, EffectOn oEffectOn, float fDelay, float fCoolDown, string sPowerName)
            : base(oEffectOn, oCharacter, oLayerMaskSolid, fDelay, fCoolDown,F_POWER_MIN_DISTANCE, sPowerName)
    {
        GetEffectOnTarget().SetAttackType(AttackType.MELEE);
    }

    public override void DoPower()
    {
        base.DoPower();

        ApplyEffect();
    }
}
