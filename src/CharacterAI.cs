/*
 * Runs the per-character AI: it decides what a character attacks or supports, and it manages the
 * character's tasks, aggro, perception and saved state. Every frame, Update calls RefreshAttack
 * and then advances the shared TaskPool. A controlled character picks a target and auto-attacks
 * while idle. An uncontrolled one uses SelectAttackAction to choose a support or attack power from
 * its PowerItem list. Aggro from ATTACK_BY_OTHER events builds up per attacker, decays in
 * UpdateAggroList and can switch the attack target. Two coroutines started in OnEnable refresh
 * proximity and raise SEE_* events every 0.2 s. Saving runs in this order: AddData writes state,
 * then loading calls GetData, ResolveRef and finally Enload.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Newtonsoft.Json.Linq;
using System.Text;


public abstract class CharacterAI : MonoBehaviour, ISaveLoad
{
    /// <summary>
    /// Holds every task of this character; Update advances it each frame and the attack logic
    /// starts orders on it.
    /// </summary>
    [HideInInspector]
    public TaskPool m_oTaskPool = new TaskPool();
    public CharacterMove m_oCharacterMove;
    public Character m_oCharacter;
    /// <summary>
    /// A Unity layer mask; the code shown here does not read it.
    /// </summary>
    public LayerMask m_oLayerMaskSolid;
    public bool m_bDebugFullTaskList;
    private bool m_bDebugVisbility;
    #region Attack
    /// <summary>
    /// Decides the order in SelectAttackAction: SUPPORT tries support powers first, AGRESSIVE needs
    /// a target or m_bAttackNearbyennemy before trying anything.
    /// </summary>
    public enum AttackBehaveType
    {
        SUPPORT,
        AGRESSIVE
    }

    /// <summary>
    /// BEST starts the power with the highest Usefullness on the target; RANDOM picks one weighted
    /// by m_fUseProbability.
    /// </summary>
    public enum AttackPowerSelection
    {
        BEST,
        RANDOM
    }

    /// <summary>
    /// Used only when no target is set. WEAKEST takes the candidate with the highest Usefullness
    /// for the power's effect, RANDOM takes any candidate whose Usefullness is above zero.
    /// </summary>
    public enum AttacTargetSelection
    {
        WEAKEST,
        RANDOM
    }

    /// <summary>
    /// Recomputed by UpdateAttackeBehave from the powers the character can currently afford;
    /// AGRESSIVE until then.
    /// </summary>
    private AttackBehaveType m_oAttackBehave = AttackBehaveType.AGRESSIVE;
    public AttacTargetSelection m_oAttackTargetSelection = AttacTargetSelection.RANDOM;
    /// <summary>
    /// In AGRESSIVE mode, lets the AI attack nearby enemies even when no attack target is set.
    /// </summary>
    public bool m_bAttackNearbyennemy = true;
    public ActionTargetType m_oActionTargetTypeContextPossible;
    #endregion

    #region Identification structure
    /// <summary>
    /// Ties a Task to its icon and its target-type flags so the UI can build a tooltip and the AI
    /// can test which targets the task accepts.
    /// </summary>
    public class ActionItem
    {
        public ActionTargetType m_oActionZoneType;
        public Task m_oTask;
        public ActionIconButtonCharacterAction.ActionIconType m_oActionIcon;
        public ActionItem(Task oTask, ActionIconButtonCharacterAction.ActionIconType oIcon, ActionTargetType oActionZoneType)
        {
            m_oTask = oTask;
            m_oActionIcon = oIcon;
            m_oActionZoneType = oActionZoneType;
        }

        /// <summary>
        /// Base case: always startable; PowerItem and PowerItemLockableUpgradable add their own
        /// conditions on top.
        /// </summary>
        public virtual bool IsPowerCanBeStarted()
        {
            return true;
        }

        public virtual string GetBeforeTitle() { return string.Empty; }

        public virtual string GetTitle() { return m_oTask.GetTaskTitle(); }

        public virtual string GetSubTitleTitle() { return string.Empty; }

        public virtual string GetTargetType() { return GetTargetTypeText(); }

        public virtual string GetExtraInfo() { return m_oTask.GetTaskExtraInfo(); }

        /// <summary>
        /// Tooltip layout in order: prefix (such as a locked notice), title in the power-title
        /// colour at size 120, subtitle, a blank line, the target-type list, then extra info.
        /// Subclasses change parts by overriding the virtual getters, not this method.
        /// </summary>
        public virtual string GetInfo()
        {
            StringBuilder oBuilder = new StringBuilder();

            oBuilder.Append(GetBeforeTitle());
            oBuilder.AppendLine(MonoExt.GetRichTextColor(Singleton<ColorManager>.m_sInstance.POWER_TITLE_TEXT_COLOR,
                MonoExt.GetRichTextSize(120, GetTitle())));
            oBuilder.Append(GetSubTitleTitle());
            oBuilder.AppendLine();
            oBuilder.AppendLine(GetTargetType());
            oBuilder.AppendLine(GetExtraInfo());
            return oBuilder.ToString();
        }

        /// <summary>
        /// Checks ENNEMY, FRIENDS, POSITION, SELF in that order and joins the matching labels with
        /// ", ". For example, flags ON_ENNEMY|ON_SELF give "&lt;enemy label&gt;, &lt;self
        /// label&gt;"; flags matching none of the four give an empty string.
        /// </summary>
        public string GetTargetTypeText()
        {
            string toRet = string.Empty;
            bool bAddTargetStringPrevious = false;

            AddTargetTypeText(ref bAddTargetStringPrevious, m_oActionZoneType, ActionTargetType.ON_ENNEMY, ref toRet, ScriptLocalization.MONSTER_ACTION_TARGET_ENNEMY);
            AddTargetTypeText(ref bAddTargetStringPrevious, m_oActionZoneType, ActionTargetType.ON_FRIENDS, ref toRet, ScriptLocalization.MONSTER_ACTION_TARGET_FRIENDS);
            AddTargetTypeText(ref bAddTargetStringPrevious, m_oActionZoneType, ActionTargetType.ON_POSITION, ref toRet, ScriptLocalization.MONSTER_ACTION_TARGET_POSITION);
            AddTargetTypeText(ref bAddTargetStringPrevious, m_oActionZoneType, ActionTargetType.ON_SELF, ref toRet, ScriptLocalization.MONSTER_ACTION_TARGET_SELF);
            return toRet;
        }

        /// <summary>
        /// Appends oTargetTypeText only if the flag is present; the ref bool records that a label
        /// was already written, so later labels get a ", " separator.
        /// </summary>
        private void AddTargetTypeText(ref bool bAddTargetStringPrevious, ActionTargetType oActionTargetType, ActionTargetType oActionTargetTypeForText, ref string oText, string oTargetTypeText)
        {
            if ((oActionTargetType & oActionTargetTypeForText) != 0)
            {
                if (bAddTargetStringPrevious)
                {
                    oText += ", ";
                }
                else
                {
                    oText += string.Empty;
                }
                bAddTargetStringPrevious = true;
                oText += oTargetTypeText;
            }
        }

        /// <summary>
        /// Reads the task's current stamina cost, which PowerUpgradeStamina may have reduced.
        /// </summary>
        public float GetStamina()
        {
            return m_oTask.m_fStaminaNeeded;
        }
    }
    /// <summary>
    /// A power the AI can choose on its own: it adds a selection weight and a list of powers that
    /// block this one while they run or cool down.
    /// </summary>
    public class PowerItem : ActionItem
    {
        /// <summary>
        /// Powers that must not overlap with this one; if any of them is running or still in
        /// cooldown or delay, this power is refused.
        /// </summary>
        public List<PowerItem> m_oPowerCantBeDoneSameTimeList = new List<PowerItem>();
        /// <summary>
        /// Relative weight for PickRandomWithWeight; only its ratio to the other candidates'
        /// weights matters.
        /// </summary>
        public float m_fUseProbability;
        public PowerItem(Task oTask, ActionIconButtonCharacterAction.ActionIconType oIcon, ActionTargetType oActionZoneType, float fUseProba)
            : base(oTask, oIcon, oActionZoneType)
        {
            m_fUseProbability = fUseProba;
        }

        /// <summary>
        /// Full check: the power's own cooldown and delay must be over, then all the checks of
        /// IsPowerCanBeStartedAndOkIfInCoolDelay.
        /// </summary>
        public override bool IsPowerCanBeStarted()
        {
            if (IsPowerInCoolDownDelay()) return false;
            return IsPowerCanBeStartedAndOkIfInCoolDelay();
        }

        /// <summary>
        /// Same as IsPowerCanBeStarted but ignores this power's own cooldown and delay. Conflicting
        /// powers are still checked with their cooldown and delay. The attack logic uses this in
        /// its second pass.
        /// </summary>
        public virtual bool IsPowerCanBeStartedAndOkIfInCoolDelay()
        {
            if (!m_oTask.IsTaskStoped()) return false;
            if (!IsPowerCanBeDoneSameTimeThanOtherPower()) return false;
            return base.IsPowerCanBeStarted();
        }

        /// <summary>
        /// Only TaskOrderPower tasks have cooldown and delay timers; any other task type counts as
        /// not cooling down.
        /// </summary>
        public bool IsPowerInCoolDownDelay()
        {
            if (m_oTask is TaskOrderPower)
            {
                if ((m_oTask as TaskOrderPower).m_fCoolDownLeft > 0f || (m_oTask as TaskOrderPower).m_fDelayLeft > 0f)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false as soon as one listed power is running (not stopped) or has cooldown or
        /// delay left; an empty list returns true.
        /// </summary>
        public bool IsPowerCanBeDoneSameTimeThanOtherPower()
        {
            foreach (PowerItem oPowerItem in m_oPowerCantBeDoneSameTimeList)
            {
                if (!oPowerItem.m_oTask.IsTaskStoped() ||
                        (oPowerItem.m_oTask is TaskOrderPower &&
                            ((oPowerItem.m_oTask as TaskOrderPower).m_fCoolDownLeft > 0f || (oPowerItem.m_oTask as TaskOrderPower).m_fDelayLeft > 0f)))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// When blocking powers exist, adds one line per blocker, in light salmon, with the
        /// blocker's title put into the localized template.
        /// </summary>
        public override string GetExtraInfo()
        {
            if (m_oPowerCantBeDoneSameTimeList.Count > 0)
            {
                StringBuilder builder = new StringBuilder();
                builder.AppendLine(base.GetExtraInfo());
                foreach (PowerItem oPowerItem in m_oPowerCantBeDoneSameTimeList)
                {
                    builder.AppendLine(MonoExt.GetRichTextColor(ColorManager.LightSalmon,
                        ScriptLocalization.POWER_SIMULTANIOUSLY.Replace("[POWER_NAME]", oPowerItem.m_oTask.GetTaskTitle())));
                }

                return builder.ToString();
            }
            return base.GetExtraInfo();
        }

        /// <summary>
        /// Save hooks; empty here, PowerItemLockableUpgradable writes its lock state and upgrade
        /// level.
        /// </summary>
        public virtual void AddData(JObject oData)
        {
        }

        public virtual void GetData(JObject oData)
        {
        }

        /// <summary>
        /// Called after loading; the base does nothing.
        /// </summary>
        public virtual void Enload()
        {
        }
    }

    /// <summary>
    /// A power that starts locked and is bought with points, then raised level by level through
    /// m_oUpgrade. Lock state and level are saved and the upgrades are reapplied on load.
    /// </summary>
    public class PowerItemLockableUpgradable : PowerItem
    {
        /// <summary>
        /// Price is read from the gameplay database when the item is built; GetNbPointCostUnlock
        /// returns it.
        /// </summary>
        public int m_iUnlockPrice = 0;
        bool m_blocked = true;
        /// <summary>
        /// -1 while locked, 0 after UnLock, and +1 per Upgrade. It is also the number of m_oUpgrade
        /// entries applied to the task, which Enload relies on.
        /// </summary>
        public int m_iLevelUpgraded = -1;

        public List<PowerUpgrade> m_oUpgrade = new List<PowerUpgrade>();

        /// <summary>
        /// Cleared for a moment by GetInfoWithoutLocking to drop the locked notice from the
        /// tooltip.
        /// </summary>
        public bool m_bTextLockingInfo = true;

        public PowerItemLockableUpgradable(Task oTask, ActionIconButtonCharacterAction.ActionIconType oIcon, ActionTargetType oActionZoneType, float fUseProba) :
            base(oTask, oIcon, oActionZoneType, fUseProba)
        {
            m_iUnlockPrice = (int)GamePlayDataBase.Instance.XP_FIGHT_NB_POINT_TO_UNLOCK_POWER._ValueF;
        }

        /// <summary>
        /// A locked power can never be started, whatever its cooldown state.
        /// </summary>
        public override bool IsPowerCanBeStarted()
        {
            if (m_blocked) return false;
            return base.IsPowerCanBeStarted();
        }

        public override bool IsPowerCanBeStartedAndOkIfInCoolDelay()
        {
            if (m_blocked) return false;
            return base.IsPowerCanBeStartedAndOkIfInCoolDelay();
        }

        public bool IsLocked()
        {
            return m_blocked;
        }

        /// <summary>
        /// Sets the level to 0, which means no upgrade is applied yet and m_oUpgrade[0] is the next
        /// one.
        /// </summary>
        public void UnLock()
        {
            m_blocked = false;
            m_iLevelUpgraded = 0;
        }

        /// <summary>
        /// Applies the upgrade at the current level, then raises the level. Example: after UnLock
        /// (level 0), the first call applies m_oUpgrade[0] and leaves level 1. Each call changes
        /// the task's values again, on top of the earlier changes.
        /// </summary>
        public void Upgrade()
        {
            m_oUpgrade[m_iLevelUpgraded].ApplyUpgrade(m_oTask);
            m_iLevelUpgraded++;
        }

        /// <summary>
        /// Back to the locked state; OnDisable calls this for every lockable power. Values already
        /// changed on the task by Upgrade are not undone here.
        /// </summary>
        public void Reset()
        {
            m_blocked = true;
            m_iLevelUpgraded = -1;
        }

        public virtual int GetNbPointCostUnlock()
        {
            return m_iUnlockPrice;
        }

        /// <summary>
        /// iUpgradeNum counts from 1: GetUpgradePrice(1) returns the price of m_oUpgrade[0].
        /// </summary>
        public virtual int GetUpgradePrice(int iUpgradeNum)
        {
            return m_oUpgrade[iUpgradeNum - 1].GetUpgradePrice();
        }

        public override string GetBeforeTitle()
        {
            if (IsLocked() && m_bTextLockingInfo)
            {
                return MonoExt.GetRichTextColor(Color.red, ScriptLocalization.POWER_LOCKED) +
                    "\n\n" + base.GetBeforeTitle();
            }
            return base.GetBeforeTitle();
        }

        /// <summary>
        /// Shows the level only once at least one upgrade is applied, as m_iLevelUpgraded+1. For
        /// example, level 1 displays as level 2, and the level 0 after unlocking shows nothing.
        /// </summary>
        public override string GetSubTitleTitle()
        {
            if (m_iLevelUpgraded > 0)
            {
                return ScriptLocalization.POWER_LEVEL.Replace("[NBLEVEL]", (m_iLevelUpgraded+1).ToString()) +
                    "\n" + base.GetSubTitleTitle();
            }
            return base.GetSubTitleTitle();
        }

        /// <summary>
        /// Clears the flag around base.GetInfo; GetInfo calls the virtual GetBeforeTitle, so this
        /// override sees the flag and leaves out the locked notice. The flag is set back to true
        /// afterwards.
        /// </summary>
        public string GetInfoWithoutLocking()
        {
            m_bTextLockingInfo = false;
            string toReturn = base.GetInfo();
            m_bTextLockingInfo = true;
            return toReturn;
        }

        /// <summary>
        /// Stores only the lock state and level; the upgraded task values come back in Enload by
        /// replaying the upgrades.
        /// </summary>
        public override void AddData(JObject oData)
        {
            base.AddData(oData);
            oData["m_blocked"] = JToken.FromObject(m_blocked);
            oData["m_iLevelUpgraded"] = JToken.FromObject(m_iLevelUpgraded);
        }

        /// <summary>
        /// Missing keys leave the current values as they are.
        /// </summary>
        public override void GetData(JObject oData)
        {
            base.GetData(oData);
            JObjectExt.GetDataVerif<bool>(oData, "m_blocked", ref m_blocked);
            JObjectExt.GetDataVerif<int>(oData, "m_iLevelUpgraded", ref m_iLevelUpgraded);
        }

        /// <summary>
        /// Replays upgrades 0 to level-1 on the task. Example: saved level 2 applies m_oUpgrade[0]
        /// and m_oUpgrade[1]. This only matches the saved state if the task starts from its base
        /// values, because each upgrade changes the current values.
        /// </summary>
        public override void Enload()
        {
            for (int iIndex = 0; iIndex < m_iLevelUpgraded; iIndex++ )
            {
                m_oUpgrade[iIndex].ApplyUpgrade(m_oTask);
            }
        }
    }

    /// <summary>
    /// Base for one level-up step: effect text for the UI, an ApplyUpgrade that changes the task or
    /// its effect, and a point price.
    /// </summary>
    public class PowerUpgrade
    {
        int m_iUpgradeNbPoint;

        public PowerUpgrade()
        {
            // Default price comes from the gameplay database; ReplaceDefaultUpgradPrice can
            // override it for one upgrade.
            m_iUpgradeNbPoint = (int)GamePlayDataBase.Instance.XP_FIGHT_NB_POINT_TO_UNLOCK_UPGRADE._ValueF;
        }

        public virtual string UpgradeEffectText()
        {
            return string.Empty;
        }

        public virtual void ApplyUpgrade(Task oTask)
        {
        }

        public virtual int GetUpgradePrice()
        {
            return m_iUpgradeNbPoint;
        }

        public void ReplaceDefaultUpgradPrice(int iUpgradePrice)
        {
            m_iUpgradeNbPoint = iUpgradePrice;
        }
    }

    /// <summary>
    /// Groups several upgrades into one level: applying it applies each sub-upgrade in the order
    /// added, and its text joins the sub-texts that are flagged to show.
    /// </summary>
    public class PowerUpgradeMultiple : PowerUpgrade
    {
        class UpgradeConfig
        {
            public PowerUpgrade m_oPowerUpgrade;
            public bool m_bAddText;
            /// <summary>
            /// The bool given as the second argument becomes m_bAddText: true shows that
            /// sub-upgrade's text, false hides it while still applying the effect.
            /// </summary>
            public UpgradeConfig(PowerUpgrade oPowerUpgrade, bool bTextSilent)
            {
                m_oPowerUpgrade = oPowerUpgrade;
                m_bAddText = bTextSilent;
            }
        }

        List<UpgradeConfig> m_oPowerUpgradeMultiple = new List<UpgradeConfig>();

        public PowerUpgradeMultiple()
        {
        }

        public PowerUpgradeMultiple(PowerUpgrade oPowerUpgradeFirst, bool bFirstSilent)
        {
            AddPowerUpgrade(oPowerUpgradeFirst, bFirstSilent);
        }

        public PowerUpgradeMultiple(PowerUpgrade oPowerUpgradeFirst, bool bFirstAddText, PowerUpgrade oPowerUpgradeSecond, bool bSecondAddText)
        {
            AddPowerUpgrade(oPowerUpgradeFirst, bFirstAddText);
            AddPowerUpgrade(oPowerUpgradeSecond, bSecondAddText);
        }

        public PowerUpgradeMultiple(PowerUpgrade oPowerUpgradeFirst, bool bFirstAddText, PowerUpgrade oPowerUpgradeSecond, bool bSecondAddText, PowerUpgrade oPowerUpgradeThird, bool bThirdAddText)
        {
            AddPowerUpgrade(oPowerUpgradeFirst, bFirstAddText);
            AddPowerUpgrade(oPowerUpgradeSecond, bSecondAddText);
            AddPowerUpgrade(oPowerUpgradeThird, bThirdAddText);
        }

        void AddPowerUpgrade(PowerUpgrade oPowerUpgrade, bool bTextSilent)
        {
            m_oPowerUpgradeMultiple.Add(new UpgradeConfig(oPowerUpgrade, bTextSilent));
        }

        /// <summary>
        /// Returns one line per sub-upgrade whose m_bAddText is true; if none is flagged, the
        /// result is empty.
        /// </summary>
        public override string UpgradeEffectText()
        {
            StringBuilder oStringBuilder = new StringBuilder();
            foreach (UpgradeConfig oUpgradeConfig in m_oPowerUpgradeMultiple)
            {
                if (oUpgradeConfig.m_bAddText)
                    oStringBuilder.AppendLine(oUpgradeConfig.m_oPowerUpgrade.UpgradeEffectText());
            }
            return oStringBuilder.ToString();
        }

        public override void ApplyUpgrade(Task oTask)
        {
            foreach (UpgradeConfig oUpgradeConfig in m_oPowerUpgradeMultiple)
            {
                oUpgradeConfig.m_oPowerUpgrade.ApplyUpgrade(oTask);
            }
        }
    }

    /// <summary>
    /// Lowers the stamina cost by a fraction of its current value.
    /// </summary>
    public class PowerUpgradeStamina : PowerUpgrade
    {
        float m_fStaminaReduce;
        public PowerUpgradeStamina(float fStaminaFactorReduce)
        {
            m_fStaminaReduce = fStaminaFactorReduce;
        }

        public override string UpgradeEffectText()
        { 
            // The fraction is shown as a truncated percent, for example 0.2 gives "20".
            return ScriptLocalization.POWER_UPGRADE_STAMINA.Replace("[REDUCE_PERCENTAGE]", ((int)(m_fStaminaReduce * 100)).ToString());
        }

        /// <summary>
        /// Example: cost 100 with factor 0.2 becomes 80; a second application gives 64, not 60.
        /// </summary>
        public override void ApplyUpgrade(Task oTask)
        {
            oTask.m_fStaminaNeeded -= oTask.m_fStaminaNeeded * m_fStaminaReduce;
        }
    }

    /// <summary>
    /// Multiplies the power range by 1 + factor; the task must be a TaskOrderPower.
    /// </summary>
    public class PowerUpgradeRange : PowerUpgrade
    {
        float m_fRangeIncreaseFactor;
        public PowerUpgradeRange(float fRangeIncreaseFactor)
        {
            m_fRangeIncreaseFactor = fRangeIncreaseFactor;
        }

        public override string UpgradeEffectText()
        {
            return ScriptLocalization.POWER_UPGRADE_RANGE.Replace("[FACTOR_INCREASE]", ((int)(m_fRangeIncreaseFactor * 100)).ToString());
        }

        /// <summary>
        /// Example: range 5 with factor 0.25 becomes 6.25.
        /// </summary>
        public override void ApplyUpgrade(Task oTask)
        {
            (oTask as TaskOrderPower).m_fPowerRange *= (1f + m_fRangeIncreaseFactor);
        }
    }

    /// <summary>
    /// Widens the explosion radius of a thrown projectile; the task must be a
    /// TaskOrderPowerAttackThrowProjectile.
    /// </summary>
    public class PowerUpgradeProjectileRangeEffectArea : PowerUpgrade
    {
        float m_fRangeEffectIncreaseFactor;
        public PowerUpgradeProjectileRangeEffectArea(float fRangeIncreaseFactor)
        {
            m_fRangeEffectIncreaseFactor = fRangeIncreaseFactor;
        }

        public override string UpgradeEffectText()
        {
            return ScriptLocalization.POWER_UPGRADE_RANGE_EFFECT.Replace("[FACTOR_INCREASE]", ((int)(m_fRangeEffectIncreaseFactor * 100)).ToString());
        }

        public override void ApplyUpgrade(Task oTask)
        {
            TaskOrderPowerAttackThrowProjectile oProjectileTask = (oTask as TaskOrderPowerAttackThrowProjectile);
            // Example: explosion range 2 with factor 0.5 becomes 3.
            oProjectileTask.SetExplosionRange(oProjectileTask.GetExplosionRange() * (1f + m_fRangeEffectIncreaseFactor));
        }
    }

    /// <summary>
    /// Shortens the cooldown by a factor; the task must be a TaskOrderPower.
    /// </summary>
    public class PowerUpgradeCoolDown : PowerUpgrade
    {
        float m_fCoolDownReduceFactor;
        public PowerUpgradeCoolDown(float fCoolDownReduceFactor)
        {
            m_fCoolDownReduceFactor = fCoolDownReduceFactor;
        }

        public override string UpgradeEffectText()
        {
            return ScriptLocalization.POWER_UPGRADE_COOL_DOWN.Replace("[FACTOR_DECREASE]", ((int)(m_fCoolDownReduceFactor * 100)).ToString());
        }

        /// <summary>
        /// Example: cooldown 10 with factor 0.3 becomes 7.
        /// </summary>
        public override void ApplyUpgrade(Task oTask)
        {
            (oTask as TaskOrderPower).m_fCoolDown *= (1f - m_fCoolDownReduceFactor);
        }
    }

    /// <summary>
    /// Lengthens the duration field of one of seven supported effect types; the assert lists the
    /// types the branches of ApplyUpgrade handle.
    /// </summary>
    public class PowerUpgradeEffectDuration : PowerUpgrade
    {
        float m_fDurationIncreaseFactor;
        EffectOn m_oEffectOn;
        public PowerUpgradeEffectDuration(EffectOn oEffectOn, float fDurationIncreaseFactor)
        {
            Error.Assert(oEffectOn is EffectOn_ScareStun || oEffectOn is EffectOn_Costume || oEffectOn is EffectOn_Attribut ||
                oEffectOn is EffecttOn_StunnedLowMind || oEffectOn is EffectOn_Bleed || oEffectOn is EffectOn_Hypnotize || oEffectOn is EffectOn_Hide);
            m_oEffectOn = oEffectOn;
            m_fDurationIncreaseFactor = fDurationIncreaseFactor;
        }

        public override string UpgradeEffectText()
        {
            return ScriptLocalization.POWER_UPGRADE_EFECT_DURATION.Replace("[FACTOR_INCREASE]", ((int)(m_fDurationIncreaseFactor * 100)).ToString());
        }

        /// <summary>
        /// Changes the effect object passed to the constructor, not oTask. Each branch scales that
        /// type's duration, for example 4 s with factor 0.5 becomes 6 s. An effect of any other
        /// type is left unchanged.
        /// </summary>
        public override void ApplyUpgrade(Task oTask)
        {
            if (m_oEffectOn is EffectOn_ScareStun)
            {
                (m_oEffectOn as EffectOn_ScareStun).m_fStunnedDuration *= (1f + m_fDurationIncreaseFactor);
            }
            else if (m_oEffectOn is EffectOn_Costume)
            {
                (m_oEffectOn as EffectOn_Costume).m_fDuration *= (1f + m_fDurationIncreaseFactor);
            }
            else if (m_oEffectOn is EffectOn_Attribut)
            {
                (m_oEffectOn as EffectOn_Attribut).m_fDuration *= (1f + m_fDurationIncreaseFactor);
            }
            else if (m_oEffectOn is EffecttOn_StunnedLowMind)
            {
                (m_oEffectOn as EffecttOn_StunnedLowMind).m_fStunnedDuration *= (1f + m_fDurationIncreaseFactor);
            } 
            else if (m_oEffectOn is EffectOn_Bleed)
            {
                (m_oEffectOn as EffectOn_Bleed).m_fDuration *= (1f + m_fDurationIncreaseFactor);
            }
            else if (m_oEffectOn is EffectOn_Hypnotize)
            {
                (m_oEffectOn as EffectOn_Hypnotize).m_fDuration *= (1f + m_fDurationIncreaseFactor);
            }
            else if (m_oEffectOn is EffectOn_Hide)
            {
                (m_oEffectOn as EffectOn_Hide).m_fDuration *= (1f + m_fDurationIncreaseFactor);
            }
        }
    }

    /// <summary>
    /// Raises the heal factor of an EffectOn_HealToFull by a fraction of its current value.
    /// </summary>
    public class PowerUpgradeEffectHeal : PowerUpgrade
    {
        float m_fHealIncreaseFactor;
        EffectOn m_oEffectOn;

        public PowerUpgradeEffectHeal(EffectOn oEffectOn, float fDurationIncreaseFactor)
        {
            Error.Assert(oEffectOn is EffectOn_HealToFull);
            m_oEffectOn = oEffectOn;
            m_fHealIncreaseFactor = fDurationIncreaseFactor;
        }

        public override string UpgradeEffectText()
        {
            return ScriptLocalization.POWER_UPGRADE_HEAL.Replace("[PERCENTAGE]", ((int)(m_fHealIncreaseFactor * 100)).ToString());
        }

        public override void ApplyUpgrade(Task oTask)
        {
            // Example: factor 0.5 with an increase of 0.2 becomes 0.6.
            if (m_oEffectOn is EffectOn_HealToFull)
            {
                (m_oEffectOn as EffectOn_HealToFull).m_fFactoToFullHeal *= (1f + m_fHealIncreaseFactor);
            }
        }
    }

    /// <summary>
    /// Adds a fixed number of damage points to a hit effect or a fire effect.
    /// </summary>
    public class PowerUpgradeEffectDamage : PowerUpgrade
    {
        int m_iNbPointAdded;
        EffectOn m_oEffectOn;

        public PowerUpgradeEffectDamage(EffectOn oEffectOn, int iNbPointAdded)
        {
            Error.Assert(oEffectOn is EffectOn_Hit || oEffectOn is EffectOn_Fire);
            m_oEffectOn = oEffectOn;
            m_iNbPointAdded = iNbPointAdded;
        }

        /// <summary>
        /// The text shows the effect's damage read now plus the points added. Example: m_fHit 12
        /// with 3 points added shows "15".
        /// </summary>
        public override string UpgradeEffectText()
        {
            int iDamage = 0;
            if (m_oEffectOn is EffectOn_Hit)
            {
                iDamage = (int)(m_oEffectOn as EffectOn_Hit).m_fHit;
            }
            else if (m_oEffectOn is EffectOn_Fire)
            {
                iDamage = (m_oEffectOn as EffectOn_Fire).m_iBurningHit;
            }
            return ScriptLocalization.POWER_UPGRADE_DAMAGE.Replace("[TOTAL_POINT]", (iDamage + m_iNbPointAdded).ToString());
        }

        /// <summary>
        /// Hit damage is a float and fire damage an int; both get the same whole number of points
        /// added.
        /// </summary>
        public override void ApplyUpgrade(Task oTask)
        {
            if (m_oEffectOn is EffectOn_Hit)
            {
                (m_oEffectOn as EffectOn_Hit).m_fHit += m_iNbPointAdded;
            }
            else if (m_oEffectOn is EffectOn_Fire)
            {
                (m_oEffectOn as EffectOn_Fire).m_iBurningHit += m_iNbPointAdded;
            }
        }
    }

    /// <summary>
    /// Raises the damage and the heal of a life-transfer power by the same amount, so the damage
    /// dealt and the life gained stay linked.
    /// </summary>
    public class PowerUpgradeEffectDamageHeal : PowerUpgrade
    {
        int m_iNbPointAddedHit;
        EffectOn m_oEffectOnHit;
        EffectOn m_oEffectOnHeal;

        public PowerUpgradeEffectDamageHeal(EffectOn oEffectOnHit, EffectOn_Heal oEffectHeal, int iNbPointAddedHit)
        {
            Error.Assert(oEffectOnHit is EffectOn_Hit || oEffectOnHit is EffectOn_Fire);
            Error.Assert(oEffectHeal != null);

            m_oEffectOnHit = oEffectOnHit;
            m_oEffectOnHeal = oEffectHeal;
            m_iNbPointAddedHit = iNbPointAddedHit;
        }

        /// <summary>
        /// Shows only the points added, not a total.
        /// </summary>
        public override string UpgradeEffectText()
        {
            return ScriptLocalization.POWER_UPGRADE_TRANSFERT_LIFE.Replace("[TOTAL_POINT]", (m_iNbPointAddedHit).ToString());
        }

        /// <summary>
        /// Example: with 4 points, a hit of 10 and a heal of 10 both become 14; a fire effect gets
        /// the points on m_iBurningHit instead.
        /// </summary>
        public override void ApplyUpgrade(Task oTask)
        {
            if (m_oEffectOnHit is EffectOn_Hit)
            {
                (m_oEffectOnHit as EffectOn_Hit).m_fHit += m_iNbPointAddedHit;
            }
            else if (m_oEffectOnHit is EffectOn_Fire)
            {
                (m_oEffectOnHit as EffectOn_Fire).m_iBurningHit += m_iNbPointAddedHit;
            }
            if (m_oEffectOnHeal is EffectOn_Heal)
            {
                (m_oEffectOnHeal as EffectOn_Heal).m_fHeal += m_iNbPointAddedHit;
            }
        }
    }

    /// <summary>
    /// Adds a fixed amount (not a percentage of the current value) to an attribute effect's
    /// endurance factor.
    /// </summary>
    public class PowerUpgradeEffectAttribut_Endurance : PowerUpgrade
    {
        float m_fEnduranceFactorIncrease;
        EffectOn m_oEffectOn;

        public PowerUpgradeEffectAttribut_Endurance(EffectOn oEffectOn, float fEnduranceFactorIncrease)
        {
            Error.Assert(oEffectOn is EffectOn_Attribut);
            m_oEffectOn = oEffectOn;
            m_fEnduranceFactorIncrease = fEnduranceFactorIncrease;
        }

        public override string UpgradeEffectText()
        {
            return ScriptLocalization.POWER_UPGRADE_ATTRIBUT_ENDURANCE.Replace("[FACTOR_INCREASE]", ((int)(m_fEnduranceFactorIncrease * 100)).ToString());
        }

        public override void ApplyUpgrade(Task oTask)
        {
            if (m_oEffectOn is EffectOn_Attribut)
            {
                (m_oEffectOn as EffectOn_Attribut).m_oFactorEndurance += m_fEnduranceFactorIncrease;
            }
        }
    }

    /// <summary>
    /// Scales the task's delay and cooldown by the same factor; for example delay 2 and cooldown 8
    /// with factor 0.5 become 3 and 12. It uses the same localized text as the effect-duration
    /// upgrade.
    /// </summary>
    public class PowerUpgradeTaskDuration : PowerUpgrade
    {
        float m_fDurationIncreaseFactor;
        public PowerUpgradeTaskDuration(float fDurationIncreaseFactor)
        {
            m_fDurationIncreaseFactor = fDurationIncreaseFactor;
        }

        public override string UpgradeEffectText()
        {
            return ScriptLocalization.POWER_UPGRADE_EFECT_DURATION.Replace("[FACTOR_INCREASE]", ((int)(m_fDurationIncreaseFactor * 100)).ToString());
        }

        public override void ApplyUpgrade(Task oTask)
        {
            TaskOrderPower oOrderPower = (oTask as TaskOrderPower);
            oOrderPower.m_fDelay *= (1f + m_fDurationIncreaseFactor);
            oOrderPower.m_fCoolDown *= (1f + m_fDurationIncreaseFactor);
        }
    }

    /// <summary>
    /// Replaces the success chance of an effect with a fixed value; applying it again changes
    /// nothing more.
    /// </summary>
    public class PowerUpgradeSuccessChance : PowerUpgrade
    {
        float m_fNewSuccesChance;
        EffectOn m_oEffectToModify;
        string m_sEffectName;
        public PowerUpgradeSuccessChance(float fNewSuccesChance, EffectOn oEffectToModify, string sEffectName)
        {
            m_fNewSuccesChance = fNewSuccesChance;
            m_oEffectToModify = oEffectToModify;
            m_sEffectName = sEffectName;
        }

        /// <summary>
        /// The chance is rounded to a percent, for example 0.7 shows "70", in the success colour,
        /// with the effect name filled in.
        /// </summary>
        public override string UpgradeEffectText()
        {
            return MonoExt.GetRichTextColor(Singleton<ColorManager>.m_sInstance.TEXT_COLOR_EFFECT_PERCENTAGE_SUCCESS, 
                ScriptLocalization.POWER_UPGRADE_EFFECT_SUCCESS.Replace("[EFFECT_NAME]", m_sEffectName).Replace("[PERCENTAGE]", Mathf.RoundToInt(m_fNewSuccesChance*100).ToString()));
        }

        public override void ApplyUpgrade(Task oTask)
        {
            m_oEffectToModify.m_fChanceSuccess = m_fNewSuccesChance;
        }
    }

    /// <summary>
    /// Sets the trait an infection effect gives to the characters it infects.
    /// </summary>
    public class PowerUpgradeInfectionEffectChangeTraits : PowerUpgrade
    {
        TraitsType m_oCharacterTraitsType;
        EffectOn_Infect m_oInfectToModify;

        public PowerUpgradeInfectionEffectChangeTraits(TraitsType oCharacterTraitsType, EffectOn_Infect oInfectToModify)
        {
            m_oCharacterTraitsType = oCharacterTraitsType;
            m_oInfectToModify = oInfectToModify;
        }

        /// <summary>
        /// Fills the monster type, the coloured trait name and the trait description into the
        /// localized template.
        /// </summary>
        public override string UpgradeEffectText()
        {
            return ScriptLocalization.POWER_UPGRADE_INFECT_CHANGE_TRAITS.
                Replace("[MONSTER_TYPE]", InfoManager.m_sInfoManager.GetTitle(m_oInfectToModify.m_eCharacterType)).
                Replace("[TRAITS_NAME]", MonoExt.GetRichTextColor(Singleton<ColorManager>.m_sInstance.TRAITS_TEXT_COLOR, ScriptLocalization.GeTerm(Singleton<CharacterTraitsManager>.m_sInstance.GetTraitsName(m_oCharacterTraitsType)))).
                Replace("[TRAITS_DESC]", Singleton<CharacterTraitsManager>.m_sInstance.GetTraitsDescription(m_oCharacterTraitsType));
        }

        public override void ApplyUpgrade(Task oTask)
        {
            m_oInfectToModify.m_oTraitsAdded = m_oCharacterTraitsType;
        }
    }

    /// <summary>
    /// Adds one more effect to the power's target effect.
    /// </summary>
    public class PowerUpgradeAddEffectTarget : PowerUpgrade
    {
        EffectOn m_oAddedEffect;

        public PowerUpgradeAddEffectTarget(EffectOn oAddedEffect)
        {
            m_oAddedEffect = oAddedEffect;
        }

        public override string UpgradeEffectText()
        {
            return ScriptLocalization.POWER_UPGRADE_EFFECT + "\n" + m_oAddedEffect.GetDescription();
        }

        /// <summary>
        /// If the current effect is not already an EffectOn_Multi, it is wrapped in a new one
        /// holding the old effect followed by the added one; later upgrades of this kind append to
        /// that list.
        /// </summary>
        public override void ApplyUpgrade(Task oTask)
        {
            TaskOrderPower oOrderPower = (oTask as TaskOrderPower);
            if (oOrderPower.m_oEffectOnTarget is EffectOn_Multi)
            {
                (oOrderPower.m_oEffectOnTarget as EffectOn_Multi).m_oEffectOn_List.Add(m_oAddedEffect);
            }
            else
            {
                EffectOn_Multi oEffectOn_Multi = new EffectOn_Multi();
                oEffectOn_Multi.m_oEffectOn_List.Add(oOrderPower.m_oEffectOnTarget);
                oEffectOn_Multi.m_oEffectOn_List.Add(m_oAddedEffect);
                oOrderPower.m_oEffectOnTarget = oEffectOn_Multi;
            }
        }
    }

    /// <summary>
    /// Adds amounts to the curse's hit-increase factor and duration; a zero amount leaves that part
    /// out of the text.
    /// </summary>
    public class PowerUpgradeChangeCurseEffect : PowerUpgrade
    {
        float m_fAddedHitFactor;
        float m_fAddedDuration;
        EffectOn_Curse m_oEffectOn_Curse;

        public PowerUpgradeChangeCurseEffect(EffectOn_Curse oEffectOn_Curse, float fHitFactorAdd, float fDurationAdd)
        {
            m_oEffectOn_Curse = oEffectOn_Curse;
            m_fAddedHitFactor = fHitFactorAdd;
            m_fAddedDuration = fDurationAdd;
        }

        /// <summary>
        /// Each shown value is the total after the upgrade. Example: current factor 0.3 plus 0.2
        /// shows "50"; current duration 5 plus 3 shows "8".
        /// </summary>
        public override string UpgradeEffectText()
        {
            string toRet = string.Empty;
            if (m_fAddedHitFactor > 0f)
            {
                toRet += ScriptLocalization.POWER_UPGRADE_CURSE_FACTOR.Replace("[FACTOR_INCREASE]", ((int)((m_fAddedHitFactor + m_oEffectOn_Curse.m_fCurseHitIngrease) * 100)).ToString());
            }
            if (m_fAddedDuration > 0f)
            {
                toRet += ScriptLocalization.POWER_UPGRADE_CURSE_DURATION.Replace("[DURATION_CURSE]", ((int)(m_fAddedDuration + m_oEffectOn_Curse.m_fCurseDuration)).ToString());
            }
            return toRet;
        }

        public override void ApplyUpgrade(Task oTask)
        {
            m_oEffectOn_Curse.m_fCurseDuration += m_fAddedDuration;
            m_oEffectOn_Curse.m_fCurseHitIngrease += m_fAddedHitFactor;
        }
    }

    /// <summary>
    /// Sets the weapon cooldown multiplier of the effect to a fixed value.
    /// </summary>
    public class PowerUpgradeEffectWeaponCooldown : PowerUpgrade
    {
        float m_fCooldownFactorToSet;
        EffectOn m_oEffectOn;

        public PowerUpgradeEffectWeaponCooldown(EffectOn oEffectOn, float fCooldownFactorChange)
        {
            Error.Assert(oEffectOn is EffectOn_WeaponCooldown);
            m_oEffectOn = oEffectOn;
            m_fCooldownFactorToSet = fCooldownFactorChange;
        }

        public override string UpgradeEffectText()
        {
            // Shows the reduction, not the multiplier: a multiplier of 0.75 shows "25".
            return ScriptLocalization.POWER_UPGRADE_WEAPON_COOLDOWN.Replace("[FACTOR_SET]", ((int)((1f - m_fCooldownFactorToSet) * 100)).ToString());   
        }

        public override void ApplyUpgrade(Task oTask)
        {
            if (m_oEffectOn is EffectOn_WeaponCooldown)
            {
                (m_oEffectOn as EffectOn_WeaponCooldown).m_fCooldownMultiplier = m_fCooldownFactorToSet;
            }
        }
    }

    #endregion


    /// <summary>
    /// Close-attack delay constant, in seconds by its use as a float delay.
    /// </summary>
    public const float F_DEFAULT_CLOSE_ATTACK_DELAY = 2f;

    protected ObjectOnMap m_oObjectOnMapAttackTarget;
    protected Character m_oCharacterAttackTarget;
    /// <summary>
    /// When true, RefreshAttack attacks the character target without checking range; when false, it
    /// only attacks once the target is in range.
    /// </summary>
    public bool m_bLastAttackIsCloseCombat = false;
    public Character m_oLastCharacterAttacker = null;
    public const int I_NB_MAX_WATCH_USER_ENABLE = 2;

    /// <summary>
    /// Rebuilt by UpdateEnnemyList from what this AI and its group members see; the attack logic
    /// only chooses targets from this list and m_oFirendsList.
    /// </summary>
    protected HashSet<Character> m_oEnnemyList = new HashSet<Character>();
    protected HashSet<Character> m_oFirendsList = new HashSet<Character>();

    public delegate void OnGlobalControlChange(Character oCharacter);
    /// <summary>
    /// Static, so one handler list is shared by every AI; it is raised whenever any character takes
    /// or releases control.
    /// </summary>
    public static OnGlobalControlChange m_oOnGlobalControlChangeCallback;

    public delegate void OnTaskChangeCallBakc(Character oCahracter, Task oTask);
    public OnTaskChangeCallBakc m_oOnTaskChangeCallBack;

    public ToolExt.SimpleCallBack m_oOnStartStopAllTaskCallBack;

    [HideInInspector]
    public LookAround m_oLookAround;

    public AttackPowerSelection m_oAttackPowerSelection = AttackPowerSelection.BEST;
    public bool m_bAttackStayInRangeIfItsPossible = false;

    private string m_oBeginSampleName;
    /// <summary>
    /// Aggro lost per second; one attack adds 1.0, so a single hit fades to zero in 5 seconds.
    /// </summary>
    private const float F_AGGRO_DECAY_FACTOR = 0.2f;
    private const float F_AGGRO_DEFAULT_ATTACKT = 1.0f;
    private const float F_AGGRO_DELTA_CHANGE_TARGET = 2.0f;

    /// <summary>
    /// Each subclass decides which characters count as enemies; UpdateEnnemyList filters proximity
    /// with it.
    /// </summary>
    public abstract bool IsEnnemyCharacter(Character oCharacter);

    /// <summary>
    /// Makes sure InitTask runs once, whether Start or OnEnable comes first.
    /// </summary>
    private bool m_bTaskInit = false;

    [HideInInspector]
    public CharacterAIGroup.GroupAI m_oGroupAIBelonging = null;

    protected CharacterAI()
    {
    }

    /// <summary>
    /// One saved aggro value; it is saved in lists that run in parallel with lists of the
    /// attackers' unique IDs.
    /// </summary>
    public class AttackerAggroInfo : ISaveLoad
    {
        public float m_fAggro = 0f;
        public void AddData(JObject oData)
        {
            oData["aggro"] = m_fAggro;
        }

        public void GetData(JObject oData)
        {
            JObjectExt.GetDataVerif<float>(oData, "aggro", ref m_fAggro);
        }

        public AttackerAggroInfo()
        {
        }


    }

    /// <summary>
    /// Aggro per attacker; each key has its disable callback attached so the entry goes away when
    /// the attacker is disabled.
    /// </summary>
    private Dictionary<Character, AttackerAggroInfo> m_oCharacterAggroList = new Dictionary<Character, AttackerAggroInfo>();
    private Dictionary<ObjectOnMap, AttackerAggroInfo> m_oObjectAggroList = new Dictionary<ObjectOnMap, AttackerAggroInfo>();

    /// <summary>
    /// Reused buffers: a dictionary cannot have entries removed while it is being enumerated, so
    /// UpdateAggroList collects keys here and removes them after the loop.
    /// </summary>
    List<Character> m_oCharactersToRemove = new List<Character>();
    List<ObjectOnMap> m_oObjectToRemove = new List<ObjectOnMap>();

    /// <summary>
    /// Adds to an existing entry or creates a new one. On creation the disable handler is removed
    /// and added again, so it is attached only once even if it was already there.
    /// </summary>
    private void AddAggro(Character oCharacter, float fAggro)
    {
        if (m_oCharacterAggroList.ContainsKey(oCharacter))
        {
            m_oCharacterAggroList[oCharacter].m_fAggro += fAggro;
        }
        else
        {
            AttackerAggroInfo oAggroInfo = new AttackerAggroInfo() { m_fAggro = fAggro };
            m_oCharacterAggroList.Add(oCharacter, oAggroInfo);
            oCharacter.m_oCallDisable -= CallbackCharacterDisableAggro;
            oCharacter.m_oCallDisable += CallbackCharacterDisableAggro;
        }
    }

    private void AddAggro(ObjectOnMap oObjectOnMap, float fAggro)
    {
        if (m_oObjectAggroList.ContainsKey(oObjectOnMap))
        {
            m_oObjectAggroList[oObjectOnMap].m_fAggro += fAggro;
        }
        else
        {
            AttackerAggroInfo oAggroInfo = new AttackerAggroInfo() { m_fAggro = fAggro };
            m_oObjectAggroList.Add(oObjectOnMap, oAggroInfo);
            oObjectOnMap.m_oCallbackOnDisable -= OnObjectOnMapDisableACallback;
            oObjectOnMap.m_oCallbackOnDisable += OnObjectOnMapDisableACallback;
        }
    }

    /// <summary>
    /// Detaches the disable handler before dropping the entry so the character no longer calls back
    /// into this AI.
    /// </summary>
    private void RemoveAggro(Character oCharacter)
    {
        oCharacter.m_oCallDisable -= CallbackCharacterDisableAggro;
        m_oCharacterAggroList.Remove(oCharacter);
    }

    private void RemoveAggro(ObjectOnMap oObjectOnMap)
    {        
        oObjectOnMap.m_oCallbackOnDisable -= OnObjectOnMapDisableACallback;
        m_oObjectAggroList.Remove(oObjectOnMap);
    }

    public void CallbackCharacterDisableAggro(Character oCharacter)
    {
        RemoveAggro(oCharacter);
    }

    public void OnObjectOnMapDisableACallback(ObjectOnMap oObjectOnMap)
    {
        RemoveAggro(oObjectOnMap);
    }

    /// <summary>
    /// An ActionTarget can carry a character, an object or both; each one present gets the same
    /// aggro amount.
    /// </summary>
    public void AccumulateAggro(ActionTarget actionTarget, float fAggro)
    {
        if (actionTarget.m_oCharacterTargeted != null)
        {
            AddAggro(actionTarget.m_oCharacterTargeted, fAggro);
        }

        if (actionTarget.m_oObjectOnMap != null)
        {
            AddAggro(actionTarget.m_oObjectOnMap, fAggro);
        }
    }

    /// <summary>
    /// Called from UpdateVitalsOften. It decays every entry by fDeltaTime*0.2, removes entries
    /// already below zero, and finds the highest character aggro and the highest object aggro.
    /// </summary>
    public void UpdateAggroList(float fDeltaTime)
    {
        float fMaxAggroOnCharacter = float.MinValue;
        Character oMaxAgrroCharacter = null;
        m_oCharactersToRemove.Clear();
        foreach(KeyValuePair<Character, AttackerAggroInfo> kvp in m_oCharacterAggroList )
        {

            // An entry goes below zero in one pass and is removed in the next, so each entry gets
            // at least one more update after crossing zero.
            if (kvp.Value.m_fAggro < 0f)
            {
                m_oCharactersToRemove.Add(kvp.Key);
            }
            else
            {
                kvp.Value.m_fAggro -= fDeltaTime * F_AGGRO_DECAY_FACTOR;
            }

            if (kvp.Value.m_fAggro > fMaxAggroOnCharacter)
            {
                oMaxAgrroCharacter = kvp.Key;
                fMaxAggroOnCharacter = kvp.Value.m_fAggro;
            }
        }

        for( int i=0; i< m_oCharactersToRemove.Count; i++)
        {
            RemoveAggro(m_oCharactersToRemove[i]);
        }

        m_oObjectToRemove.Clear();
        float fMaxAggroOnObjectOnMap = float.MinValue;
        ObjectOnMap oMaxAgrroObjectOnMap = null;
        foreach (KeyValuePair<ObjectOnMap, AttackerAggroInfo> kvp in m_oObjectAggroList)
        {
            if (kvp.Value.m_fAggro < 0f)
            {
                m_oObjectToRemove.Add(kvp.Key);
            }
            else
            {
                kvp.Value.m_fAggro -= fDeltaTime * F_AGGRO_DECAY_FACTOR;
            }

            if (kvp.Value.m_fAggro > fMaxAggroOnObjectOnMap)
            {
                oMaxAgrroObjectOnMap = kvp.Key;
                fMaxAggroOnObjectOnMap = kvp.Value.m_fAggro;
            }
        }

        for (int i = 0; i < m_oObjectToRemove.Count; i++)
        {
            RemoveAggro(m_oObjectToRemove[i]);
        }

        // Target switching only happens while a target is already set; with no target, aggro alone
        // never picks one.
        if (oMaxAgrroCharacter != null || oMaxAgrroObjectOnMap != null)
        {
            if (HasAttackTarget())
            {
                // The current target's aggro stays float.MinValue when it has no aggro entry, so
                // any aggro-holding candidate then takes over.
                float fCurrentTargetAggro = float.MinValue;
                if (HasCharacterAttackTarget() && m_oCharacterAggroList.ContainsKey(GetCharacterAttackTarget()))
                {
                    fCurrentTargetAggro = m_oCharacterAggroList[GetCharacterAttackTarget()].m_fAggro;
                }
                if (HasObjectOnMaptAttackTarget() && m_oObjectAggroList.ContainsKey(GetObjectOnMapAttackTarget()))
                {
                    float fob = m_oObjectAggroList[GetObjectOnMapAttackTarget()].m_fAggro;
                    if (fob > fCurrentTargetAggro)
                    {
                        fCurrentTargetAggro = fob;
                    }
                }

                // Characters win only when strictly higher; on a tie the object branch runs.
                if (fMaxAggroOnCharacter > fMaxAggroOnObjectOnMap)
                {
                    // The new leader must beat the current target's aggro by more than 1. Example:
                    // current 1.5 and candidate 2.6 switch, because 2.6 > 2.5; a candidate at 2.4
                    // does not.
                    if (fMaxAggroOnCharacter > fCurrentTargetAggro + 1f)
                    {
                        SetAttackTarget(oMaxAgrroCharacter);
                    }
                }
                else
                {
                    if (fMaxAggroOnObjectOnMap > fCurrentTargetAggro + 1f)
                    {
                        SetAttackTarget(oMaxAgrroObjectOnMap);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs InitTask here only if OnEnable has not already done it (Unity calls OnEnable before
    /// Start), then fills the power and action lists through the subclass hooks.
    /// </summary>
    public virtual void Start()
    {
        if (!m_bTaskInit)
        {
            InitTask();
            m_bTaskInit = true;
        }
        UpdatePowerList();
        UpdateActionList();
    }

    /// <summary>
    /// Registers the event-driven and mission tasks that ActionOnEvent and TaskOrderEquipe rely on;
    /// subclasses add their own tasks.
    /// </summary>
    public virtual void InitTask()
    {
        m_oTaskPool.AddTask(new TaskOnEventIncapacitate(m_oCharacter));
        m_oTaskPool.AddTask(new TaskOnEventForceMove(m_oCharacter));
        m_oTaskPool.AddTask(new TaskMissionEscapeMap(m_oCharacter));
        m_oTaskPool.AddTask(new TaskOrderEquipe(m_oCharacter));
        m_oTaskPool.AddTask(new TaskOnEventBePushedBack(m_oCharacter));
    }

    protected virtual void UpdatePowerList()
    {
    }

    protected virtual void UpdateActionList()
    {
    }

    /// <summary>
    /// Returns the first power that is not a locked lockable power. If all are locked, it falls
    /// back to the first power; with an empty list it returns null.
    /// </summary>
    public virtual PowerItem GetDefaultPowerItem()
    {
        if (m_oPowerItemList.Count > 0)
        {
            foreach (PowerItem oPowerItem in m_oPowerItemList)
            {
                if(!(oPowerItem is PowerItemLockableUpgradable) || (oPowerItem is PowerItemLockableUpgradable && !(oPowerItem as PowerItemLockableUpgradable).IsLocked()))
                {
                    return oPowerItem;
                }
            }
            return m_oPowerItemList[0];
        }
        return null;
    }

    public virtual void UpdateVitalsOften(float fDeltaTime)
    {
        UpdateAggroList(fDeltaTime);
    }

    /// <summary>
    /// Searches powers before actions; returns null if the task belongs to neither list.
    /// </summary>
    public ActionItem GetActionItemFromTask(Task oTask)
    {
        foreach (PowerItem oPowerItem in m_oPowerItemList)
        {
            if (oPowerItem.m_oTask == oTask)
            {
                return oPowerItem;
            }
        }

        foreach (ActionItem oActionItem in m_oActionItemList)
        {
            if (oActionItem.m_oTask == oTask)
            {
                return oActionItem;
            }
        }

        return null;
    }

    public List<PowerItem> m_oPowerItemList = new List<PowerItem>();
    public List<ActionItem> m_oActionItemList = new List<ActionItem>();

    [HideInInspector]
    public HashSet<Character> m_oCharacterInProximity = new HashSet<Character>();
    [HideInInspector]
    public HashSet<ObjectOnMap> m_oObjectOnMapFoodInProximity = new HashSet<ObjectOnMap>();
    [HideInInspector]    
    public ActionInfo m_oActionInfoTemp = new ActionInfo();

    /// <summary>
    /// Resets per-life state: it drops the group, clears proximity and sets pathfinding penalties
    /// for the current control state. It then subscribes to the task pool, the map and visibility
    /// (OnDisable removes each of these subscriptions), raises START_LIFE and starts the two
    /// proximity coroutines.
    /// </summary>
    public virtual void OnEnable()
    {
        if (!m_bTaskInit)
        {
            InitTask();
            m_bTaskInit = true;
        }

        m_oGroupAIBelonging = null;
        m_oCharacterInProximity.Clear();

        if (IsControlled())
        {
            SetPathFindingControlledPenalty();
        }
        else
        {
            SetPathFindingUncontrolledPenalty();
        }

        PathFindManager.m_oOnPathfindGraphChange += OnMapChanged;
        m_oTaskPool.m_oTaskFinishedCallBack += OnTaskFinished;
        m_oTaskPool.m_oTaskStartCallBack += OnTaskStart;
        ActionOnEvent(CharacterEvent.START_LIFE, null);
        StartCoroutine(ExaminProximity());
        StartCoroutine(DetectProximityEvent());
        m_oCharacter.m_oCharacterVisibility.m_oVisibilityChange += OnVisibilityChange;
        m_oTaskPool.m_oCharacter = m_oCharacter;
        m_bLastAttackIsCloseCombat = false;
        m_oBeginSampleName = "AIUpdate" + gameObject.name;
    }
    /// <summary>
    /// Leaves the group and drops its subscriptions, tasks and attack target. It relocks every
    /// lockable power and clears all aggro.
    /// </summary>
    public virtual void OnDisable()
    {
        if (Singleton<CharacterAIGroup>.m_sInstance != null)
        {
            Singleton<CharacterAIGroup>.m_sInstance.RemoveFromGroup(this);
        }
           
        PathFindManager.m_oOnPathfindGraphChange -= OnMapChanged;
        m_oTaskPool.m_oTaskFinishedCallBack -= OnTaskFinished;
        m_oTaskPool.m_oTaskStartCallBack -= OnTaskStart;
        m_oTaskPool.Clean();
        ClearAtttackTarget();
        m_oCharacter.m_oCharacterVisibility.m_oVisibilityChange -= OnVisibilityChange;

        foreach (PowerItem oPowerItem in m_oPowerItemList)
        {
            if (oPowerItem is PowerItemLockableUpgradable)
            {
                (oPowerItem as PowerItemLockableUpgradable).Reset();
            }
        }


        // Copies the keys first, because RemoveAggro removes entries and a dictionary cannot
        // change while it is being enumerated.
        List<Character> oRemoveCharacterList = new List<Character>(m_oCharacterAggroList.Keys);
        foreach (Character oKey in oRemoveCharacterList)
        {
            RemoveAggro(oKey);
        }

        List<ObjectOnMap> oRemoveObjectOnMapList = new List<ObjectOnMap>(m_oObjectAggroList.Keys);
        foreach (ObjectOnMap oKey in oRemoveObjectOnMapList)
        {
            RemoveAggro(oKey);
        }
    }

    /// <summary>
    /// Only furniture changes make the character recompute its path, and only while its GameObject
    /// is active.
    /// </summary>
    public void OnMapChanged(PathFindTag eTag)
    {
        if (gameObject.activeInHierarchy && eTag == PathFindTag.PATHFIND_TAG_FURNITURE)
        {
            m_oCharacterMove.RefreshPathFindingLastTarget();
        }
    }

    /// <summary>
    /// Attack decisions run before the task update, so an order started in RefreshAttack is
    /// advanced in the same frame.
    /// </summary>
    public virtual void Update()
    {
        RefreshAttack();
        m_oTaskPool.UpdateTaskSystem(Time.deltaTime);
    }

    /// <summary>
    /// AI-driven movement can still path through locked and invisible doors, but at a cost of
    /// 100,000,000 per node it takes them only when no other route exists.
    /// </summary>
    void SetPathFindingUncontrolledPenalty()
    {
        m_oCharacterMove.SetDefaultPenaltie(PENALTY_DEFAULT);
        m_oCharacterMove.AddTagPenaltie(PathFindTag.PATHFIND_TAG_FLOOR, PENALTY_FLOOR);
        m_oCharacterMove.AddTagPenaltie(PathFindTag.PATHFIND_TAG_FURNITURE, PENALTY_FURNITURE);
        m_oCharacterMove.AddTagPenaltie(PathFindTag.PATHFIND_TAG_HIDDEN_DOOR, PENALTY_HIDDEN_DOOR);
        m_oCharacterMove.AddTagPenaltie(PathFindTag.PATHFIND_TAG_LOCKED_DOOR, PENALTY_LOCKED_DOOR);
        m_oCharacterMove.AddTagPenaltie(PathFindTag.PATHFIND_TAG_INVISIBLE_DOOR, PENALTY_INVISIBLE_DOOR);
    }

    /// <summary>
    /// Player-driven movement treats invisible doors and floor as free and can never walk through
    /// locked doors; furniture and hidden doors keep their costs.
    /// </summary>
    void SetPathFindingControlledPenalty()
    {
        m_oCharacterMove.SetDefaultPenaltie(PENALTY_DEFAULT);
        m_oCharacterMove.AddTagPenaltie(PathFindTag.PATHFIND_TAG_INVISIBLE_DOOR, 0);
        m_oCharacterMove.AddTagPenaltie(PathFindTag.PATHFIND_TAG_FLOOR, 0);
        m_oCharacterMove.AddTagPenaltie(PathFindTag.PATHFIND_TAG_FURNITURE, PENALTY_FURNITURE);
        m_oCharacterMove.AddTagPenaltie(PathFindTag.PATHFIND_TAG_HIDDEN_DOOR, PENALTY_HIDDEN_DOOR);
        m_oCharacterMove.SetTagNotWalkable(PathFindTag.PATHFIND_TAG_LOCKED_DOOR);
    }

    /// <summary>
    /// Pathfinding costs; their order sets what is avoided most: furniture (1.5M) &lt; hidden door
    /// (10M) &lt; locked or invisible door (100M).
    /// </summary>
    private const int PENALTY_DEFAULT = 5000;
    private const int PENALTY_FURNITURE = 1500000;
    private const int PENALTY_HIDDEN_DOOR = 10000000;
    private const int PENALTY_FIRE = 10000000;
    private const int PENALTY_LOCKED_DOOR = 100000000;
    private const int PENALTY_INVISIBLE_DOOR = 100000000;
    private const int PENALTY_FLOOR = 0;

    public virtual void FacingClosedDoor(ObjectOnMapDoor oDoor)
    {
    }

    /// <summary>
    /// Raises the callbacks and changes penalties and display only when control actually changes,
    /// unless bInit forces it; the active list is refreshed every time.
    /// </summary>
    public virtual void TakeControl(bool bInit = false)
    {
        if (!m_oCharacter.m_oCharacterVital.m_bControlTaken || bInit)
        {
            m_oCharacter.m_oCharacterVital.m_bControlTaken = true;
            if (m_oCharacter.m_oCharacterVital.m_oControlChangeCallback != null)
            {
                m_oCharacter.m_oCharacterVital.m_oControlChangeCallback(true, m_oCharacter);
            }
            if (m_oOnGlobalControlChangeCallback != null)
            {
                m_oOnGlobalControlChangeCallback(m_oCharacter);
            }
            SetPathFindingControlledPenalty();
            m_oCharacter.m_oCharacterDisplay.OnControllChanged();
        }
        m_oCharacter.RefreshActiveList();
    }

    /// <summary>
    /// Mirror of TakeControl: notifies and switches to uncontrolled penalties when control was held
    /// or bInit is set.
    /// </summary>
    public virtual void ReleaseControl(bool bInit = false)
    {
        if(m_oCharacter.m_oCharacterVital.m_bControlTaken || bInit)
        {
            m_oCharacter.m_oCharacterVital.m_bControlTaken = false;
            if (m_oCharacter.m_oCharacterVital.m_oControlChangeCallback != null)
            {
                m_oCharacter.m_oCharacterVital.m_oControlChangeCallback(false, m_oCharacter);
            }
            if (m_oOnGlobalControlChangeCallback != null)
            {
                m_oOnGlobalControlChangeCallback(m_oCharacter);
            }
            SetPathFindingUncontrolledPenalty();
            m_oCharacter.m_oCharacterDisplay.OnControllChanged();
        }
        m_oCharacter.RefreshActiveList();
    }

    /// <summary>
    /// Indique si le personnage est controlle par le joueur
    /// </summary>
    /// <returns>True si le joueur a le controle</returns>
    public bool IsControlled()
    {
        return m_oCharacter.m_oCharacterVital.m_bControlTaken;
    }

    /// <summary>
    /// Notifie un évènement
    /// </summary>
    /// <param name="eCharacterEvent">Evènement</param>
    /// <param name="oActionInfo">Informations sur l'évènement</param>
    /// <returns>True si l'évènement a été géré</returns>    
    public virtual bool ActionOnEvent(CharacterEvent eCharacterEvent, ActionInfo oActionInfo)
    {
        // An inactive or disabled AI reports the event as handled without doing anything.
        if ((this is MonoBehaviour))
        {
            if (!this.isActiveAndEnabled)
            {
                return true;
            }
        }

        switch (eCharacterEvent)
        {
            // The attacker is in m_oActionTarget.m_oCharacterTargeted. It gets 1.0 aggro and may
            // become the target. The event is then passed on as GROUP_ATTACKED to every group
            // member, with the attacker as target.
            case CharacterEvent.ATTACK_BY_OTHER:
                {
                    AccumulateAggro(oActionInfo.m_oActionTarget, F_AGGRO_DEFAULT_ATTACKT);
                    OnAgression(eCharacterEvent, oActionInfo);
                    m_oLastCharacterAttacker = oActionInfo.m_oActionTarget.m_oCharacterTargeted;
                    if (m_oGroupAIBelonging != null)
                    {
                        foreach (CharacterAI oCharacterAi in m_oGroupAIBelonging.m_oCharacterAIInGroup)
                        {
                            oCharacterAi.ActionOnEvent(CharacterEvent.GROUP_ATTACKED, new ActionInfo(m_oLastCharacterAttacker, m_oCharacter));
                        }
                    }
                    return true;
                }
            // Starts the push-back task only if it is not already running, so repeated pushes do
            // not restart it.
            case CharacterEvent.PUSHED_BY_OTHER:
                {
                    if (!(m_oTaskPool.m_oCurrentTask is TaskOnEventBePushedBack))
                    {
                        m_oTaskPool.ActiveEvent(typeof(TaskOnEventBePushedBack), oActionInfo);
                    }
                    return true;
                }
            // A new trap move starts the force-move task; while one is running, only its first two
            // positions are replaced, so m_vPosList must hold at least two entries.
            case CharacterEvent.MOVED_BY_TRAP:
                {
                    if (!(m_oTaskPool.m_oCurrentTask is TaskOnEventForceMove))
                    {
                        m_oTaskPool.ActiveEvent(typeof(TaskOnEventForceMove), oActionInfo);
                    }
                    else
                    {
                        (m_oTaskPool.m_oCurrentTask as TaskOnEventForceMove).m_oActionInfo.m_vPosList[0] = oActionInfo.m_vPosList[0];
                        (m_oTaskPool.m_oCurrentTask as TaskOnEventForceMove).m_oActionInfo.m_vPosList[1] = oActionInfo.m_vPosList[1];
                    }

                    return true;
                }
            // Stun, cocoon and stone share the incapacitate task; an event arriving while it runs
            // does not restart it.
            case CharacterEvent.STUNNED:
                {
                    if (!(m_oTaskPool.m_oCurrentTask is TaskOnEventIncapacitate))
                    {
                        m_oTaskPool.ActiveEvent(typeof(TaskOnEventIncapacitate), oActionInfo);
                    }
                    return true;
                }
            case CharacterEvent.COCOON:
                {
                    if (!(m_oTaskPool.m_oCurrentTask is TaskOnEventIncapacitate))
                    {
                        m_oTaskPool.ActiveEvent(typeof(TaskOnEventIncapacitate), oActionInfo);
                    }
                    return true;
                }
            case CharacterEvent.FREEZE_IN_STONE:
                {
                    if (!(m_oTaskPool.m_oCurrentTask is TaskOnEventIncapacitate))
                    {
                        m_oTaskPool.ActiveEvent(typeof(TaskOnEventIncapacitate), oActionInfo);
                    }
                    return true;
                }
            case CharacterEvent.END_MISSION_MANSION:
                {
                    m_oTaskPool.StartMission(typeof(TaskMissionEscapeMap), null);
                    return true;
                }
            // Only for uncontrolled characters: an exploring mission handles the door itself.
            // Otherwise, unless the character is following a group, it attacks the door, and a
            // formation leader makes its whole group attack it too.
            case CharacterEvent.LOCKED_DOOR:
                {
                    if (!IsControlled())
                    {
                        if (m_oTaskPool.m_oCurrentTask is TaskMissionExploreMansion)
                        {
                            (m_oTaskPool.m_oCurrentTask as TaskMissionExploreMansion).CrossingLockedDoor(oActionInfo.m_oActionTarget.m_oObjectOnMap as ObjectOnMapDoor);
                        }
                        else if (!(m_oTaskPool.m_oCurrentTask is TaskFollowGroup) && !IsControlled())
                        {
                            SetAttackTarget(oActionInfo.m_oActionTarget.m_oObjectOnMap);
                            if (m_oGroupAIBelonging != null && m_oGroupAIBelonging.m_oFormationLeader == m_oCharacter)
                            {
                                foreach (CharacterAI oCharaterAI in m_oGroupAIBelonging.m_oCharacterAIInGroup)
                                {
                                    oCharaterAI.SetAttackTarget(oActionInfo.m_oActionTarget.m_oObjectOnMap);
                                }
                            }
                        }
                    }
                    // Falls through to return false even when the door was handled.
                    break;
                }
        }
        return false;
    }

    /// <summary>
    /// Opening a door and goes out of the way
    /// </summary>
    /// <param name="oDoor">Door</param>
    /// <returns></returns>
    protected IEnumerator OpeningClosingDoor(ObjectOnMapDoor oDoor)
    {
        // Slows the character to 1% while the door opens and restores speed afterwards; the 0.01
        // and 100 factors cancel each other, so the speed returns to what it was.
        m_oCharacterMove.m_fModifSpeed *= 0.01f;
        yield return StartCoroutine(oDoor.OpeningDoor());
        m_oCharacterMove.m_fModifSpeed *= 100;
        // Waits the time needed to cross one cell at the restored speed. Example: cells of 1 by
        // 1.5 at speed 3 wait 0.5 s before the door closes.
        yield return new WaitForSeconds(Mathf.Max(GridMap.m_sGridMap.m_fCellWidth, GridMap.m_sGridMap.m_fCellHeight) / m_oCharacterMove.GetSpeed());
        m_oCharacterMove.m_fModifSpeed *= 0.01f;
        yield return StartCoroutine(oDoor.ClosingDoor());
        m_oCharacterMove.m_fModifSpeed *= 100;
    }

    /// <summary>
    /// Drops the previous target and its subscriptions first, so only one target, either a
    /// character or an object, is held at a time.
    /// </summary>
    public virtual void SetAttackTarget(ObjectOnMap oObjectOnMap)
    {
        Error.Assert(oObjectOnMap != null);

        ClearAtttackTarget();
        m_oObjectOnMapAttackTarget = oObjectOnMap;
        if (oObjectOnMap != null)
        {
            oObjectOnMap.m_oCallbackOnDisable += OnObjectOnMapAttackTargetDisable;
        }

        m_oCharacter.m_oCharacterDisplay.OnChangeTarget();
    }

    /// <summary>
    /// Clears the door at the target's death (life 0) or disable through the callbacks attached
    /// here; null just clears the target.
    /// </summary>
    public virtual void SetAttackTarget(Character oCharacter)
    {
        ClearAtttackTarget();
        m_oCharacterAttackTarget = oCharacter;
        if (oCharacter != null)
        {
            oCharacter.m_oCharacterVital.m_oCallBacks.m_oLifeCallBack += LifeAttackTargetCallback;
            oCharacter.m_oCallDisable += OnAttackTargetDisable;
        }

        m_oCharacter.m_oCharacterDisplay.OnChangeTarget();
    }

    public bool HasAttackTarget()
    {
        return HasCharacterAttackTarget() || m_oObjectOnMapAttackTarget != null;
    }

    public bool HasCharacterAttackTarget()
    {
        return m_oCharacterAttackTarget != null;
    }

    public Character GetCharacterAttackTarget()
    {
        return m_oCharacterAttackTarget;
    }

    public bool HasObjectOnMaptAttackTarget()
    {
        return m_oObjectOnMapAttackTarget != null;
    }

    public ObjectOnMap GetObjectOnMapAttackTarget()
    {
        return m_oObjectOnMapAttackTarget;
    }

    public void SetAttackTargetClosecombat(bool bClosecombat)
    {
        m_bLastAttackIsCloseCombat = bClosecombat;
    }

    /// <summary>
    /// Prefers the character in the ActionInfo; falls back to its object only when there is no
    /// character.
    /// </summary>
    public virtual void SetAttackTarget(ActionInfo oActionInfo)
    {
        if(oActionInfo.m_oActionTarget.m_oCharacterTargeted != null)
        {
            SetAttackTarget(oActionInfo.m_oActionTarget.m_oCharacterTargeted);
        }
        else
        {
            SetAttackTarget(oActionInfo.m_oActionTarget.m_oObjectOnMap);
        }
    }

    /// <summary>
    /// Removes the handlers attached by SetAttackTarget before dropping the reference, so a freed
    /// target cannot call back into this AI.
    /// </summary>
    public void ClearAtttackTarget()
    {
        if (m_oCharacterAttackTarget != null)
        {
            m_oCharacterAttackTarget.m_oCharacterVital.m_oCallBacks.m_oLifeCallBack -= LifeAttackTargetCallback;
            m_oCharacterAttackTarget.m_oCallDisable -= OnAttackTargetDisable;
            m_oCharacterAttackTarget = null;
        }

        if (m_oObjectOnMapAttackTarget != null)
        {
            m_oObjectOnMapAttackTarget.m_oCallbackOnDisable -= OnObjectOnMapAttackTargetDisable;
            m_oObjectOnMapAttackTarget = null;
        }

        m_oCharacter.m_oCharacterDisplay.OnChangeTarget();
    }

    /// <summary>
    /// Rebuilds enemy and friend lists first, because the rest of the method reads them.
    /// </summary>
    public void RefreshAttack()
    {
        UpdateEnnemyAndFriendList();
        if (IsControlled())
        {            
            // A controlled character with no target picks a uniformly random visible enemy, unless
            // it has the hypnotize modifier. It attacks right away only if no player order is
            // running.
            if (!HasAttackTarget() && m_oEnnemyList.Count > 0 && CharacterModifierManager.FindModifierOfTypeInList<CharacterModifierHypnotize, CharacterModifierAutoAdd>(m_oCharacter.m_oCharacterTempModifierList) == null)
            {
                // A HashSet has no index, so the loop counts elements up to the random index.
                int iRandom = UnityEngine.Random.Range(0, m_oEnnemyList.Count);
                int iIndex = 0;
                foreach (Character oCharcter in m_oEnnemyList)
                {
                    if (iIndex == iRandom)
                    {
                        SetAttackTarget(oCharcter);
                        if(DontExecuteOrder())
                        {
                            DefaultAttackCurrentTarget(ActionInfoFromAttackTarget());
                        }
                        break;
                    }
                    iIndex++;
                }
            }
            if (HasAttackTarget() && DontExecuteOrder())
            {
                // Never auto-attacks another controlled character; when the last attack was not
                // close combat, it waits until the target is in range.
                if (HasCharacterAttackTarget())
                {
                    if (!m_oCharacterAttackTarget.m_oCharaterAI.IsControlled())
                    {
                        if (!m_bLastAttackIsCloseCombat)
                        {
                            // Adds 10% tolerance and compares squared distances. Example: range 4
                            // becomes 4.4, checked against 19.36.
                            float fAttackRange = (GetDefaultPowerItem().m_oTask as TaskOrderPower).m_fPowerRange;
                            fAttackRange *= 1.1f; // tolerance
                            if (IsInRange(transform.position, m_oCharacterAttackTarget,
                                            fAttackRange * fAttackRange))
                            {
                                DefaultAttackCurrentTarget(ActionInfoFromAttackTarget());
                            }
                        }
                        else
                        {
                            DefaultAttackCurrentTarget(ActionInfoFromAttackTarget());
                        }
                    }
                }
                else
                {
                    DefaultAttackCurrentTarget(ActionInfoFromAttackTarget());
                }
            }
        }
        else
        {
            // Uncontrolled characters choose a new power only while no power order is running or
            // the current one has stopped.
            if (DontExecuteAttackOrder())
            {
                SelectAttackAction();
            }
        }
    }

    /// <summary>
    /// Returns null when there is no target; callers only reach it after a target was checked.
    /// </summary>
    private ActionInfo ActionInfoFromAttackTarget()
    {
        ActionInfo oActionInfo = null;
        if (m_oCharacterAttackTarget != null)
        {
            oActionInfo = new ActionInfo(m_oCharacter, m_oCharacterAttackTarget);
        }
        else if (m_oObjectOnMapAttackTarget != null)
        {
            oActionInfo = new ActionInfo(m_oObjectOnMapAttackTarget);
        }

        return oActionInfo;
    }

    /// <summary>
    /// A character has attacked the AI
    /// </summary>
    /// <param name="eCharacterEvent"></param>
    /// <param name="oActionInfo"></param>
    public void OnAgression(CharacterEvent eCharacterEvent, ActionInfo oActionInfo)
    {
        // A controlled character fights back only when idle and only against an uncontrolled
        // attacker; an uncontrolled one takes the attacker as target only if it has none.
        if (IsControlled())
        {
            if (DontExecuteOrder() && oActionInfo.m_oActionTarget.m_oCharacterTargeted != null && !oActionInfo.m_oActionTarget.m_oCharacterTargeted.m_oCharaterAI.IsControlled())
            {
                // riposte jus apres l'attaque, quand une autre tache est en cours.
                SetAttackTarget(oActionInfo);
            }
        }
        else
        {
            if (!HasAttackTarget())
            {
                SetAttackTarget(oActionInfo);
            }
        }
    }

    /// <summary>
    /// Needs a default power; with an empty power list GetDefaultPowerItem returns null.
    /// </summary>
    public virtual void DefaultAttackCurrentTarget(ActionInfo oAttackActionInfo)
    {
        m_oTaskPool.StartOrder(GetDefaultPowerItem().m_oTask, oAttackActionInfo);
    }

    protected bool DontExecuteOrder()
    {
        // True when the current task is not an order, or is a go-to-and-stay order that is already
        // waiting at its spot.
        return !(m_oTaskPool.m_oCurrentTask is TaskOrder) || (m_oTaskPool.m_oCurrentTask is TaskOrderGoToAndStay && (m_oTaskPool.m_oCurrentTask as TaskOrderGoToAndStay).IsWaiting());
    }

    protected bool DontExecuteAttackOrder()
    {
        return !(m_oTaskPool.m_oCurrentTask is TaskOrderPower) || m_oTaskPool.m_oCurrentTask.IsTaskStoped();
    }

    public bool DontWork()
    {
        return m_oTaskPool.m_oCurrentTask == null || m_oTaskPool.m_oCurrentTask is TaskWandering;
    }

    /// <summary>
    /// Only an exact life of 0 clears the target.
    /// </summary>
    private void LifeAttackTargetCallback(float fOldLife, float fNewLife)
    {
        if (fNewLife == 0.0f)
        {
            ClearAtttackTarget();
        }
    }

    /// <summary>
    /// Also refreshes visibility, proximity and the lists at once, so a disabled target is not
    /// picked again.
    /// </summary>
    public void OnAttackTargetDisable(Character oCharacter)
    {
        ClearAtttackTarget();
        ForceRefreshFriendsAndEnnemieList();
    }

    public void OnObjectOnMapAttackTargetDisable(ObjectOnMap oObjectOnMap)
    {        
        ClearAtttackTarget();
    }

    /// <summary>
    /// Any non-power order, such as a move command, drops the attack target, so the AI does not go
    /// back to it afterwards.
    /// </summary>
    public virtual void OnTaskStart()
    {
        if(!(m_oTaskPool.m_oCurrentTask is TaskOrderPower) && m_oTaskPool.m_oCurrentTask is TaskOrder)
        {
            ClearAtttackTarget();
        }

        if (m_oOnTaskChangeCallBack != null)
        {
            m_oOnTaskChangeCallBack(m_oCharacter, m_oTaskPool.m_oCurrentTask);
        }
    }

    /// <summary>
    /// Chooses the next action as soon as a task ends instead of waiting for the next Update.
    /// </summary>
    public virtual void OnTaskFinished()
    {
        RefreshAttack();
    }

    /// <summary>
    /// Attack AI Different
    /// </summary>
    protected void SelectAttackAction()
    {
        // Reset here and set by any helper that starts an order; it lets later steps see whether
        // an earlier one already acted.
        m_bStartedAnAttacked = false;

        // Support mode: first support, or attack the current target without cooldown leeway. If
        // nothing started, it tries support again, now accepting powers still in cooldown or
        // delay.
        if (m_oAttackBehave == AttackBehaveType.SUPPORT)
        {
            // Support First
            if (!Support(false))
            {
                // Attack if in Range
                if (HasAttackTarget())
                {
                    if (HasCharacterAttackTarget())
                    {
                        DoAttackOnCharacter(GetCharacterAttackTarget(), false);
                    }
                    else
                    {
                        DoAttackOnObjectOnMap(m_oObjectOnMapAttackTarget);
                    }
                }
            }
            if (!m_bStartedAnAttacked)
            {
                // Support not available, if someone nearby hurt, the rush to him
                Support(true);
            }
        }
        else if (m_oAttackBehave == AttackBehaveType.AGRESSIVE)
        {
            // Aggressive mode: support, then attack without leeway; if still nothing started,
            // attack again, accepting powers in cooldown or delay.
            if(m_bAttackNearbyennemy || HasAttackTarget())
            { 
                if (!Support(false))
                {
                    AttackAction(false);
                }               
                if (!m_bStartedAnAttacked)
                {
                    AttackAction(true);
                }
            }
        }
    }

    /// <summary>
    /// With a target set, it attacks that target; without one, it chooses a power and a new target
    /// together.
    /// </summary>
    void AttackAction(bool bOkIfInCoolDownDelay)
    {
        if (HasAttackTarget())
        {
            // Target is already set if in range do it
            if (HasCharacterAttackTarget())
            {
                DoAttackOnCharacter(GetCharacterAttackTarget(), bOkIfInCoolDownDelay);
            }
            else
            {
                DoAttackOnObjectOnMap(m_oObjectOnMapAttackTarget);
            }
        }
        else
        {
            DoRandomAttackAndChooseNewTarget(bOkIfInCoolDownDelay);
        }
    }

    /// <summary>
    /// Ranged support powers are tried before the melee, heal and buff group; the first power that
    /// finds a useful target is started.
    /// </summary>
    protected bool Support(bool bOkIfInCoolDownDelay)
    {
        m_oSupportPossibleRangeTemp.Clear();
        m_oSupportPossibleHealBuffMeleeTemp.Clear();
        PowerPossible(ref m_oSupportPossibleRangeTemp, ref m_oSupportPossibleHealBuffMeleeTemp, false, bOkIfInCoolDownDelay);

        if(TrySupport(m_oSupportPossibleRangeTemp))
        {
            return true;
        }

        if(TrySupport(m_oSupportPossibleHealBuffMeleeTemp))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Goes through powers in HashSet order; for each, takes the candidate with the highest
    /// Usefullness above zero. The first power with such a candidate is started on it.
    /// </summary>
    protected bool TrySupport(HashSet<PowerItem> oAttackPossible)
    {
        foreach (PowerItem oPowerItem in oAttackPossible)
        {
            TaskOrderPower oAttackTask = oPowerItem.m_oTask as TaskOrderPower;
            m_oCharacterTargetTemp.Clear();
            TargetListForPower(oPowerItem, ref m_oCharacterTargetTemp);
            Character oSupportTarget = BestCharacterEffectOn(oAttackTask.GetEffectOn(), m_oCharacterTargetTemp);
            if (oSupportTarget != null)
            {
                m_oTaskPool.StartOrder(oAttackTask, new ActionInfo(m_oCharacter, oSupportTarget));
                m_bStartedAnAttacked = true;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Tries ranged powers first; melee runs only if no ranged power fits, and, when
    /// m_bAttackStayInRangeIfItsPossible is set, only once the target is in close range.
    /// </summary>
    private void DoAttackOnCharacter(Character oCharacterTarget, bool bOkIfInCoolDownDelay)
    {
        m_oAttackPossibleRangeTemp.Clear();
        m_oAttackPossibleMeleeTemp.Clear();
        PowerPossible(ref m_oAttackPossibleRangeTemp, ref m_oAttackPossibleMeleeTemp, true, bOkIfInCoolDownDelay);
        if (m_oAttackPowerSelection == AttackPowerSelection.RANDOM)
        {
            if (!TryRandomAttackOnCharacter(m_oAttackPossibleRangeTemp, oCharacterTarget))
            {
                if (!m_bAttackStayInRangeIfItsPossible || TaskOrderPower.IsInCloseRange(m_oCharacter.transform.position, oCharacterTarget.transform.position))
                {
                    TryRandomAttackOnCharacter(m_oAttackPossibleMeleeTemp, oCharacterTarget);
                }
            }
        }
        else
        {
            if (!TryBestPowerAttack(m_oAttackPossibleRangeTemp, oCharacterTarget))
            {
                if (!m_bAttackStayInRangeIfItsPossible || TaskOrderPower.IsInCloseRange(m_oCharacter.transform.position, oCharacterTarget.transform.position))
                {
                    TryBestPowerAttack(m_oAttackPossibleMeleeTemp, oCharacterTarget);
                }
            }
        }
    }

    /// <summary>
    /// Keeps powers whose target flags match the target's relation to this AI, then picks one
    /// weighted by m_fUseProbability.
    /// </summary>
    private bool TryRandomAttackOnCharacter(HashSet<PowerItem> oAttackPossibleTemp, Character oCharacterTarget)
    {
        m_oBestAttackList.Clear();

        foreach (PowerItem oPowerItem in oAttackPossibleTemp)
        {
            TaskOrderPower oAttackTask = oPowerItem.m_oTask as TaskOrderPower;
            if ((GetTargetType(oCharacterTarget) & oPowerItem.m_oActionZoneType) != 0)
            {
                m_oBestAttackList.Add(oPowerItem);
            }
        }

        if (m_oBestAttackList.Count > 0)
        {
            PowerItem oRandomPower = PickRandomWithWeight(m_oBestAttackList);
            TaskOrderPower oRandomTask = oRandomPower.m_oTask as TaskOrderPower;
            m_oTaskPool.StartOrder(oRandomTask, new ActionInfo(m_oCharacter, oCharacterTarget));
            m_bStartedAnAttacked = true;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Keeps the matching power with the highest Usefullness above zero; on a tie the first one
    /// found stays.
    /// </summary>
    private bool TryBestPowerAttack(HashSet<PowerItem> oAttackPossibleTemp, Character oCharacterTarget)
    {
        m_oBestAttackList.Clear();
        float fBestSketch = 0f;
        TaskOrderPower BestAttackTask = null;
        foreach (PowerItem oPowerItem in oAttackPossibleTemp)
        {
            TaskOrderPower oAttackTask = oPowerItem.m_oTask as TaskOrderPower;
            if ((GetTargetType(oCharacterTarget) & oPowerItem.m_oActionZoneType) != 0)
            {
                float fSketch = oAttackTask.GetEffectOn().Usefullness(oCharacterTarget);
                if (fSketch > fBestSketch)
                {
                    fBestSketch = fSketch;
                    BestAttackTask = oAttackTask;
                }
            }
        }

        if (BestAttackTask != null)
        {            
            m_oTaskPool.StartOrder(BestAttackTask, new ActionInfo(m_oCharacter, oCharacterTarget));
            m_bStartedAnAttacked = true;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Ranged powers first: one weighted random pick, then every other ranged power in turn. Melee
    /// follows in the same way, and the method stops at the first power that finds a target.
    /// </summary>
    private void DoRandomAttackAndChooseNewTarget(bool bOkIfInCoolDownDelay)
    {
        m_oAttackPossibleRangeTemp.Clear();
        m_oAttackPossibleMeleeTemp.Clear();
        PowerPossible(ref m_oAttackPossibleRangeTemp, ref m_oAttackPossibleMeleeTemp, true, bOkIfInCoolDownDelay);

        PowerItem oRandomPower = null;
        // Range
        if (m_oAttackPossibleRangeTemp.Count > 0)
        {
            oRandomPower = PickRandomWithWeight(m_oAttackPossibleRangeTemp);
            if (TryDoPowerAndChooseNewTarget(oRandomPower))
            {
                return;
            }
        }

        // Try anyway if not allready done
        foreach (PowerItem oPowerItem in m_oAttackPossibleRangeTemp)
        {
            if (oPowerItem != oRandomPower)
            {
                if (TryDoPowerAndChooseNewTarget(oPowerItem))
                {
                    return;
                }
            }
        }

        // We usally need melee attack to fully kill a target so lets try 
        
        oRandomPower = null;
        if (m_oAttackPossibleMeleeTemp.Count > 0)
        {
            oRandomPower = PickRandomWithWeight(m_oAttackPossibleMeleeTemp);
            if (TryDoPowerAndChooseNewTarget(oRandomPower))
            {
                return;
            }
        }

        // Try anyway if not allready done
        foreach (PowerItem oPowerItem in m_oAttackPossibleMeleeTemp)
        {
            if (oPowerItem != oRandomPower)
            {
                if (TryDoPowerAndChooseNewTarget(oPowerItem))
                {
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Builds the candidate set for the power's target flags, chooses a target with
    /// m_oAttackTargetSelection, and starts the power only if a target with Usefullness above zero
    /// exists.
    /// </summary>
    private bool TryDoPowerAndChooseNewTarget(PowerItem oPowerItem)
    {
        m_oCharacterTargetTemp.Clear();
        TargetListForPower(oPowerItem, ref m_oCharacterTargetTemp);

        TaskOrderPower oAttackTask = oPowerItem.m_oTask as TaskOrderPower;
        Character oTarget = null;
        if (m_oAttackTargetSelection == AttacTargetSelection.WEAKEST)
        {
            oTarget = BestCharacterEffectOn(oAttackTask.GetEffectOn(), m_oCharacterTargetTemp);
        }
        else
        {
            oTarget = RandomCharacterEffectOn(oAttackTask.GetEffectOn(), m_oCharacterTargetTemp);
        }

        if (oTarget != null)
        {
            m_oTaskPool.StartOrder(oAttackTask, new ActionInfo(m_oCharacter, oTarget));
            m_bStartedAnAttacked = true;
            return true;
        }
        return false;
    }


    /// <summary>
    /// Uses the first power in list order that can hit destructible objects and passes
    /// IsPowerCanBeStartedAndOkIfInCoolDelay; there is no stamina or aggressiveness filter here.
    /// </summary>
    private void DoAttackOnObjectOnMap(ObjectOnMap oObjectOnMap)
    {
        foreach (PowerItem oPowerItem in m_oPowerItemList)
        {
            if ((oPowerItem.m_oActionZoneType & ActionTargetType.ON_DESTRUCTIBLE_OBJECT_ON_MAP) != 0 && oPowerItem.IsPowerCanBeStartedAndOkIfInCoolDelay())
            {
                m_oTaskPool.StartOrder(oPowerItem.m_oTask, new ActionInfo(oObjectOnMap));
                m_bStartedAnAttacked = true;
                return;
            }
        }
    }

    private bool m_bStartedAnAttacked;
    /// <summary>
    /// Reused sets so the attack logic does not allocate new collections on each decision; each
    /// user clears them before filling.
    /// </summary>
    private HashSet<PowerItem> m_oSupportPossibleRangeTemp = new HashSet<PowerItem>();
    private HashSet<PowerItem> m_oSupportPossibleHealBuffMeleeTemp = new HashSet<PowerItem>();
    private HashSet<PowerItem> m_oAttackPossibleRangeTemp = new HashSet<PowerItem>();
    private HashSet<PowerItem> m_oAttackPossibleMeleeTemp = new HashSet<PowerItem>();
    private HashSet<Character> m_oCharacterTargetTemp = new HashSet<Character>();
    private HashSet<PowerItem> oPoweListSupport = new HashSet<PowerItem>();
    private HashSet<PowerItem> m_oBestAttackList = new HashSet<PowerItem>();
    private List<Character> m_oRandomCharacterTargetTemp = new List<Character>();
    
    /// <summary>
    /// Temporary aggro lists filled by AddData or GetData and used up by ResolveRef; their order
    /// matches the saved reference lists.
    /// </summary>
    private List<AttackerAggroInfo> m_oAttackerCharacterAggroInfoListTemp = new List<AttackerAggroInfo>();
    private List<AttackerAggroInfo> m_oAttackerObjectOnMapAggroInfoListTemp = new List<AttackerAggroInfo>();

    /// <summary>
    /// Sorts usable TaskOrderPower items into melee or ranged sets. A power passes when its stamina
    /// cost is strictly below current stamina (cost 20 with stamina 20 is excluded), it is
    /// startable (with cooldown leeway if asked), no conflicting power is active, a target exists,
    /// and it is aggressive exactly when bAgressve is.
    /// </summary>
    private void PowerPossible(ref HashSet<PowerItem> m_oPowerItemListrange, ref HashSet<PowerItem> m_oPowerItemListMelee, bool bAgressve, bool bOkIfInCoolDownDelay)
    {
        foreach (PowerItem oPowerItem in m_oPowerItemList)
        {
            if (oPowerItem.m_oTask.m_fStaminaNeeded < m_oCharacter.m_oCharacterVital.m_fStamina && oPowerItem.m_oTask is TaskOrderPower)
            {
                TaskOrderPower oOrderPowerTask = oPowerItem.m_oTask as TaskOrderPower;
                if (oPowerItem.IsPowerCanBeStarted() || (bOkIfInCoolDownDelay && oPowerItem.IsPowerCanBeStartedAndOkIfInCoolDelay()))
                {
                    if (oPowerItem.IsPowerCanBeDoneSameTimeThanOtherPower() && HasTargetForPower(oPowerItem) && oOrderPowerTask.GetEffectOn().IsAgressif() == bAgressve)
                    {                  
                        if (oOrderPowerTask.Isclosecombat())
                        {
                            m_oPowerItemListMelee.Add(oPowerItem);
                        }
                        else
                        {
                            m_oPowerItemListrange.Add(oPowerItem);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Example: weights A=1 and B=3 give a total of 4; a roll of 0.5 gives 2, which skips A (2 &gt;
    /// 1), leaves 1 and picks B. An empty set returns null.
    /// </summary>
    private PowerItem PickRandomWithWeight(HashSet<PowerItem> m_oPowerItemList)
    {
        float fTotalWeight = 0f;

        foreach (PowerItem oPowerItem in m_oPowerItemList)
        {
            fTotalWeight += oPowerItem.m_fUseProbability;
        }
        
        float fRandomWeight = UnityEngine.Random.value * fTotalWeight;

        foreach (PowerItem oPowerItem in m_oPowerItemList)
        {
            if (fRandomWeight <= oPowerItem.m_fUseProbability)
            { 
                return oPowerItem;
            }

            fRandomWeight -= oPowerItem.m_fUseProbability;
        }

        return null;
    }

    /// <summary>
    /// Returns null when no candidate has Usefullness above zero.
    /// </summary>
    private Character BestCharacterEffectOn(EffectOn oEffectOn, HashSet<Character> oCharacterAIList)
    {
        float fBestSketch = 0f;
        Character oAITargetBest = null;
        foreach (Character oCharacterAI in oCharacterAIList)
        {
            float fSelectionness = oEffectOn.Usefullness(oCharacterAI);
            if (fSelectionness > fBestSketch)
            {
                fBestSketch = fSelectionness;
                oAITargetBest = oCharacterAI;
            }
        }
        return oAITargetBest;
    }

    /// <summary>
    /// Picks uniformly among candidates with Usefullness above zero; Usefullness decides only who
    /// is eligible, not the odds.
    /// </summary>
    private Character RandomCharacterEffectOn(EffectOn oEffectOn, HashSet<Character> oCharacterAIList)
    {
        Character oCharacterToRun = null;
        m_oRandomCharacterTargetTemp.Clear();
        foreach (Character oCharacterAI in oCharacterAIList)
        {
            float fSelectionness = oEffectOn.Usefullness(oCharacterAI);
            if (fSelectionness > 0)
            {
                m_oRandomCharacterTargetTemp.Add(oCharacterAI);
            }
        }

        if (m_oRandomCharacterTargetTemp.Count > 0)
        {
            oCharacterToRun = m_oRandomCharacterTargetTemp[UnityEngine.Random.Range(0, m_oRandomCharacterTargetTemp.Count)];
        }

        return oCharacterToRun;
    }

    /// <summary>
    /// Friends are added without this character, which then comes back only if the power also has
    /// ON_SELF; enemies are added last.
    /// </summary>
    private void TargetListForPower(PowerItem oPowerItem, ref HashSet<Character> oCharacterList)
    {
        oCharacterList.Clear();
        if ((oPowerItem.m_oActionZoneType & ActionTargetType.ON_FRIENDS) != 0)
        {            
            oCharacterList.UnionWith(m_oFirendsList);
            oCharacterList.Remove(m_oCharacter);
        }
        if ((oPowerItem.m_oActionZoneType & ActionTargetType.ON_SELF) != 0)
        {
            oCharacterList.Add(m_oCharacter);
        }
        if ((oPowerItem.m_oActionZoneType & ActionTargetType.ON_ENNEMY) != 0)
        {
            oCharacterList.UnionWith(m_oEnnemyList);
        }
    }

    /// <summary>
    /// Checks self first, then enemies, including the current character target even if it is out of
    /// sight, then friends. A character in no set gives NO_TARGET.
    /// </summary>
    public ActionTargetType GetTargetType(Character oCharacter)
    {
        if (oCharacter == m_oCharacter)
        {
            return ActionTargetType.ON_SELF;
        }

        if (m_oEnnemyList.Contains(oCharacter) ||
            GetCharacterAttackTarget() == oCharacter)
        {
            return ActionTargetType.ON_ENNEMY;
        }

        if (m_oFirendsList.Contains(oCharacter))
        {
            return ActionTargetType.ON_FRIENDS;
        }

        return ActionTargetType.NO_TARGET;
    }

    /// <summary>
    /// A self-targeting power always has a target. Friend powers need a non-empty friend list;
    /// enemy powers need a visible enemy or a character target.
    /// </summary>
    private bool HasTargetForPower(PowerItem oPowerItem)
    {
        if ((oPowerItem.m_oActionZoneType & ActionTargetType.ON_SELF) != 0)
        {
            return true;
        }

        if ((oPowerItem.m_oActionZoneType & ActionTargetType.ON_FRIENDS) != 0 && m_oFirendsList.Count > 0)
        {
            return true;
        }

        if ((oPowerItem.m_oActionZoneType & ActionTargetType.ON_ENNEMY) != 0)
        {
            if(m_oEnnemyList.Count > 0 || HasCharacterAttackTarget())
            {
                return true;
            }
        }
        return false;
    }
    
    private void UpdateEnnemyAndFriendList()
    {
        UpdateEnnemyList();
        UpdateFriendsList();
    }

    /// <summary>
    /// In a group, enemies are everything any member sees, each checked with this AI's own
    /// IsEnnemyCharacter; alone, only its own proximity counts.
    /// </summary>
    public virtual void UpdateEnnemyList()
    {
        m_oEnnemyList.Clear();
        if(m_oGroupAIBelonging != null)
        {
            foreach (CharacterAI oCharaterAI in m_oGroupAIBelonging.m_oCharacterAIInGroup)
            {
                AddEnnemySawByCharacter(oCharaterAI);
            }
        }
        else
        {
            AddEnnemySawByCharacter(this);
        }
    }

    public void AddEnnemySawByCharacter(CharacterAI oCharacterAI)
    {
        foreach (Character oEnnemy in oCharacterAI.m_oCharacterInProximity)
        {
            if (IsEnnemyCharacter(oEnnemy))
            {
                m_oEnnemyList.Add(oEnnemy);
            }
        }
    }

    public bool IsFriendCharacter(Character oCharacter)
    {
        return m_oFirendsList.Contains(oCharacter);
    }

    /// <summary>
    /// Group members, and when controlled all active controlled characters; an uncontrolled
    /// character with no group ends up with no friends.
    /// </summary>
    public virtual void UpdateFriendsList()
    {
        m_oFirendsList.Clear();
        if (m_oGroupAIBelonging != null)
        {
            foreach (CharacterAI oCharaterAI in m_oGroupAIBelonging.m_oCharacterAIInGroup)
            {
                m_oFirendsList.Add(oCharaterAI.m_oCharacter);
            }
        }

        if (IsControlled())
        {
            foreach (Character oCharacterControlled in Character.m_oActiveAndControlledCharacterList)
            {
                m_oFirendsList.Add(oCharacterControlled);
            }
        }
    }

    /// <summary>
    /// Counts only affordable TaskOrderPower items. Powers with a null or non-aggressive effect
    /// count as support. Example: one heal and one melee give SUPPORT, one heal and two melee give
    /// AGRESSIVE, and no support power always gives AGRESSIVE.
    /// </summary>
    public virtual void UpdateAttackeBehave()
    {
        int iNumAttackMelee = 0;
        int iNumAttackRange = 0;
        int iNumSuppport = 0;
        foreach (PowerItem oPowerItem in m_oPowerItemList)
        {
            if (oPowerItem.m_oTask.m_fStaminaNeeded < m_oCharacter.m_oCharacterVital.m_fStamina && oPowerItem.m_oTask is TaskOrderPower)
            {
                TaskOrderPower oOrderPowerTask = oPowerItem.m_oTask as TaskOrderPower;
                if (oOrderPowerTask.GetEffectOn() != null && oOrderPowerTask.GetEffectOn().IsAgressif())
                {
                    if (oOrderPowerTask.Isclosecombat())
                    {
                        iNumAttackMelee++;
                    }
                    else
                    {
                        iNumAttackRange++;
                    }
                }
                else
                {
                    iNumSuppport++;
                }
            }
        }

        if(iNumSuppport > 0)
        {
            if (iNumAttackMelee <= 1 && iNumAttackRange == 0)
            {
                m_oAttackBehave = AttackBehaveType.SUPPORT;
            }
            else
            {
                m_oAttackBehave = AttackBehaveType.AGRESSIVE;
            }
        }
        else
        {
            m_oAttackBehave = AttackBehaveType.AGRESSIVE;
        }
    }

    /// <summary>
    /// Order matters: proximity reads the refreshed visibility cells, and the lists read the
    /// proximity.
    /// </summary>
    public void ForceRefreshFriendsAndEnnemieList()
    {
        m_oCharacter.m_oCharacterVisibility.Refresh();
        RefreshCharacterProximity();
        UpdateEnnemyAndFriendList();
    }

    #region Task Life time
    /// <summary>
    /// Base and spread used by RefreshTaskPriority.
    /// </summary>
    private const int I_SUB_PRIORITY_MAX_NUM = 100;
    private const int I_PRIORITY_MIN = 10;
    private const int I_WIDE_DETECTION = 1;

    /// <summary>
    /// Applies the flag to the group's current tasks and keeps the watched set on the vital in step
    /// with it, without duplicates; that set is what RefreshAllUserActiveTask reads back.
    /// </summary>
    public void SetTaskUserActive(TaskManager.TaskGroupType eTaskGroupType, bool bActive)
    {
        RefreshTaskGroupUserActive(eTaskGroupType, bActive);
        if (bActive)
        {
            if (!m_oCharacter.m_oCharacterVital.m_oWatchedTaskEnable.Contains(eTaskGroupType))
            {
                m_oCharacter.m_oCharacterVital.m_oWatchedTaskEnable.Add(eTaskGroupType);
            }
        }
        else
        {
            m_oCharacter.m_oCharacterVital.m_oWatchedTaskEnable.Remove(eTaskGroupType);
        }
    }

    private void RefreshTaskGroupUserActive(TaskManager.TaskGroupType eTaskGroupType, bool bActive)
    {       
        List<TaskWatch> oTaskList = TaskManager.m_sTaskManager.GetCurrentTaskListForGroup(this, eTaskGroupType);
        foreach(TaskWatch oTaskWatch in oTaskList)
        {
            RefreshTaskActive(oTaskWatch, bActive);
        }
    }

    /// <summary>
    /// Disabling interrupts the task only if it is the current one, still running, and the map is
    /// loaded.
    /// </summary>
    private void RefreshTaskActive(TaskWatch oTaskWatch, bool bActive)
    {
        oTaskWatch.m_bIsUserEnable = bActive;
        if (!bActive && m_oTaskPool.m_oCurrentTask == oTaskWatch && !oTaskWatch.IsTaskStoped() && MapManager.m_bIsMapLoaded)
        {
            m_oTaskPool.StopCurrentTask();
        }
    }

    /// <summary>
    /// When all tasks are stopped, every group and every needs task is disabled. Otherwise each
    /// group follows the watched set and needs tasks are always enabled.
    /// </summary>
    public void RefreshAllUserActiveTask()
    {
        if (m_oCharacter.m_oCharacterVital.m_bAllTaskStopped)
        {
            for (int i = 0; i < (int)TaskManager.TaskGroupType.NB_TYPE; i++)
            {
                RefreshTaskGroupUserActive((TaskManager.TaskGroupType) i, false);
            }

            List<TaskWatchNeeds> oTaskList = m_oTaskPool.GetTasksList<TaskWatchNeeds>();
            foreach (TaskWatchNeeds oTask in oTaskList)
            {
                RefreshTaskActive(oTask, false);
            }
        }
        else
        {
            for (int i = 0; i < (int)TaskManager.TaskGroupType.NB_TYPE; i++)
            {
                if(m_oCharacter.m_oCharacterVital.m_oWatchedTaskEnable.Contains((TaskManager.TaskGroupType)i))
                {
                    RefreshTaskGroupUserActive((TaskManager.TaskGroupType)i, true);
                }
                else
                {
                    RefreshTaskGroupUserActive((TaskManager.TaskGroupType)i, false);
                }
                
            }

            List<TaskWatchNeeds> oTaskList = m_oTaskPool.GetTasksList<TaskWatchNeeds>();
            foreach (TaskWatchNeeds oTask in oTaskList)
            {
                RefreshTaskActive(oTask, true);
            }
        }
    }

    /// <summary>
    /// Gives each task group its rank in the manager's priority order, starting from 0.
    /// </summary>
    public void RefreshAllTaskPriority()
    {
        int iPriority = 0;

        List<TaskManager.TaskGroupType> oList = TaskManager.m_sTaskManager.GetTaskGroupTypeListInPriorityOrder();

        foreach (TaskManager.TaskGroupType eTaskGroup in oList)
        {
            RefreshTaskPriority(eTaskGroup, iPriority);
            iPriority++;
        }
    }

    /// <summary>
    /// Priority = 10 + 5.625 × rank + (5.625/21) × sub-priority. Example: rank 2 with sub-priority
    /// 3 gives 10 + 11.25 + 0.80 ≈ 22.05. A sub-priority below 21 stays under the next rank's base.
    /// Only job tasks get a static priority.
    /// </summary>
    private void RefreshTaskPriority(TaskManager.TaskGroupType eTaskGroupType, int iPriority)
    {
        List<TaskWatch> oTaskList = TaskManager.m_sTaskManager.GetCurrentTaskListForGroup(this, eTaskGroupType);
        List<TaskManager.SubTaskPriority> oSubTaskPriorityList = TaskManager.m_sTaskManager.GetCurrentTaskListForGroupSubPriority(this, eTaskGroupType);
        float fPriorityInterval = 5.625f;
        float fSubPriorityTaskInterval = fPriorityInterval / 21f;

        Error.Assert(oTaskList.Count == oSubTaskPriorityList.Count);

        for (int i = 0; i < oTaskList.Count; i++)
        {
            TaskWatchJob oTaskWatchJob = oTaskList[i] as TaskWatchJob;
            if (oTaskWatchJob != null)
            {
                oTaskWatchJob.SetStaticPriority(I_PRIORITY_MIN + fPriorityInterval * iPriority + (fSubPriorityTaskInterval * (int)oSubTaskPriorityList[i]));
            }
        }
    }

    /// <summary>
    /// Stop current task but let chain the task.
    /// Usefull for child task to continue to do his father task
    /// </summary>
    /// <param name="eTaskGroupType"></param>
    public void StopTaskGroupType(TaskManager.TaskGroupType eTaskGroupType)
    {
        // Stops the group's task only if it is the current one; other tasks of the group keep
        // their place in the pool.
        List<TaskWatch> oTaskList = TaskManager.m_sTaskManager.GetCurrentTaskListForGroup(this, eTaskGroupType);
        foreach (TaskWatch oTaskWatch in oTaskList)
        {
            if (m_oTaskPool.m_oCurrentTask == oTaskWatch && MapManager.m_bIsMapLoaded)
            {
                m_oTaskPool.StopCurrentTask();
            }
        }
    }

    public void StopSubTask(System.Type oTaskType)
    {
        TaskWatch oTaskWatch = m_oTaskPool.GetTask(oTaskType) as TaskWatch;
        if (oTaskWatch != null && m_oTaskPool.m_oCurrentTask == oTaskWatch && MapManager.m_bIsMapLoaded)
        {
            m_oTaskPool.StopCurrentTask();
        }
    }

    /// <summary>
    /// Sets the stopped flag before refreshing, because RefreshAllUserActiveTask reads it to decide
    /// which tasks to disable.
    /// </summary>
    public void StopAllTask()
    {        
        m_oCharacter.m_oCharacterVital.m_bAllTaskStopped = true;
        m_oCharacter.m_oCharacterDisplay.SetAttackMode(true, IsControlled());
        RefreshAllUserActiveTask();

        if (m_oOnStartStopAllTaskCallBack != null)
        {
            m_oOnStartStopAllTaskCallBack();
        }
    }

    public void RestartAllTask()
    {  
        m_oCharacter.m_oCharacterVital.m_bAllTaskStopped = false;
        m_oCharacter.m_oCharacterDisplay.SetAttackMode(false, IsControlled());
        RefreshAllUserActiveTask();

        if (m_oOnStartStopAllTaskCallBack != null)
        {
            m_oOnStartStopAllTaskCallBack();
        }
    }
    #endregion

    #region Proximity
    /// <summary>
    /// The first yield waits one frame. Every 0.2 s after that, it raises one SEE_* event per
    /// nearby character whose hiding does not exceed this character's detection; the character
    /// itself is skipped.
    /// </summary>
    IEnumerator DetectProximityEvent()
    {
        yield return null;
        while (true)
        {
            RefreshCharacterProximity();
            foreach (Character oCharacter in m_oCharacterInProximity)
            {
                if (oCharacter != m_oCharacter && oCharacter.m_oCharacterVital.m_fHiding <= m_oCharacter.m_oCharacterCarac.m_fDetectHidden)
                {
                    m_oActionInfoTemp.m_oCharacterSource = m_oCharacter;
                    m_oActionInfoTemp.m_oActionTarget.m_oCharacterTargeted = oCharacter;
                    if (oCharacter is Monster)
                    {
                        ActionOnEvent(CharacterEvent.SEE_MONSTER, m_oActionInfoTemp);
                    }
                    else if (oCharacter is Victim)
                    {
                        ActionOnEvent(CharacterEvent.SEE_VICTIM, m_oActionInfoTemp);
                    }
                    else if (oCharacter is Hunter)
                    {
                        ActionOnEvent(CharacterEvent.SEE_HUNTER, m_oActionInfoTemp);
                    }
                    else if (oCharacter is ForestCreature)
                    {
                        ActionOnEvent(CharacterEvent.SEE_FOREST_CREATURE, m_oActionInfoTemp);
                    }
                }
            }
            yield return new WaitForSeconds(F_REFRESH_PROXIMITY_EVENT_DELTA_TIME);
        }
    }

    protected const float F_REFRESH_PROXIMITY_EVENT_DELTA_TIME = 0.2f;
    /// <summary>
    /// Gathers characters from the grid cells in the visibility list; the HashSet removes
    /// duplicates, and nothing is collected before the grid exists.
    /// </summary>
    public void RefreshCharacterProximity()
    {
        m_oCharacterInProximity.Clear();
        if (GridMap.m_sGridMap != null)
        {
            foreach (IntVector2 oIntVector in m_oCharacter.m_oCharacterVisibility.m_oVisibilityCellList)
            {
                foreach (Character oCharacter in GridMap.m_sGridMap.m_oGridCharacterList[oIntVector.x, oIntVector.y])
                {
                    m_oCharacterInProximity.Add(oCharacter);
                }
            }
        }
    }

    public List<Character> GetCharacterProximity(float fRange)
    {
        return GetCharacterProximity(transform.position, fRange);
    }

    /// <summary>
    /// Searches a coarser grid of 4×4 cells, then filters by exact squared distance. Example: range
    /// 10 with cells of 1 gives iWideDetection = 2 + 1 = 3, a 7×7 block of coarse cells around the
    /// position.
    /// </summary>
    public static List<Character> GetCharacterProximity(Vector3 vPosition, float fRange)
    {
        List<Character> oListToReturn = new List<Character>();

        int iWideDetection = (int)(fRange / (Mathf.Min(GridMap.m_sGridMap.m_fCellWidth, GridMap.m_sGridMap.m_fCellHeight) * 4f)) + 1;

        IntVector2 vPosInt = GridMap.m_sGridMap.GetGridPositionFromWorldPos(vPosition);
        // Turns the fine-grid position into the coarse-grid index.
        vPosInt.x /= 4;
        vPosInt.y /= 4;

        float fRangeSquare = fRange * fRange;

        for (int i = vPosInt.x - iWideDetection; i < vPosInt.x + iWideDetection+1; i++)
        {
            for (int j = vPosInt.y - iWideDetection; j < vPosInt.y + iWideDetection + 1; j++)
            {
                if (GridMap.m_sGridMap.IsValidOctreeGridCoordinate(i, j) && GridMap.m_sGridMap.m_oGridOctreeCharacterList[i, j].Count > 0)
                {
                    foreach (Character oCharacter in GridMap.m_sGridMap.m_oGridOctreeCharacterList[i, j])
                    {
                        if (IsInRange(vPosition, oCharacter, fRangeSquare))
                        {
                            oListToReturn.Add(oCharacter);
                        }
                    }
                }
            }
        }
        return oListToReturn;
    }

    /// <summary>
    /// Return true when the squared distance between vPosition and the character is lower or equal to fSquareRange
    /// </summary>
    /// <param name="vPosition"></param>
    /// <param name="oCharacter"></param>
    /// <param name="fSquareRange"></param>
    /// <returns></returns>
    public static bool IsInRange(Vector3 vPosition, Character oCharacter, float fSquareRange)
    {
        float fDist = Vector3.SqrMagnitude(oCharacter.transform.position - vPosition);
        if (fDist <= fSquareRange)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Every 0.2 s, while any look-around flag is set, rebuilds the food-in-proximity set and
    /// examines each visible cell.
    /// </summary>
    protected IEnumerator ExaminProximity()
    {
        yield return null;

        int iWideDetection = (int)(m_oCharacter.m_oCharacterCarac.m_fSeeDistance.GetFloatValue() / Mathf.Min(GridMap.m_sGridMap.m_fCellWidth, GridMap.m_sGridMap.m_fGridHeight)) + 1;

        while (true)
        {
            if (shouldExaminProximity())
            {
                m_oObjectOnMapFoodInProximity.Clear();
                foreach (IntVector2 gridPos in m_oCharacter.m_oCharacterVisibility.m_oVisibilityCellList)
                {
                    Examin(gridPos.x, gridPos.y);
                }
            }

            yield return new WaitForSeconds(F_REFRESH_PROXIMITY_EVENT_DELTA_TIME);
        }
    }
     
    public virtual bool shouldExaminProximity()
    {
        return ((m_oLookAround & LookAround.ANY_PROXIMITY) != 0);
    }

    /// <summary>
    /// Raises one event per kind of thing found in the cell, as allowed by m_oLookAround. Gold and
    /// food checks share one pass over the cell's quantity objects, and an object can only raise
    /// one of the two events.
    /// </summary>
    public virtual void Examin(int i, int j)
    {
        if ((m_oLookAround & LookAround.WALL) != 0 && GridMap.m_sGridMap.m_oWallTypeGrid[i, j] > WallType.NO_WALL)
        {
            m_oActionInfoTemp.Clear();
            m_oActionInfoTemp.m_oActionTarget.m_oObjectOnMap = GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapWall>(new IntVector2(i, j));
            ActionOnEvent(CharacterEvent.SEE_WALL, m_oActionInfoTemp);
        }

        if ((m_oLookAround & LookAround.FURNITURE) != 0 && GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapFurniture>(new IntVector2(i, j))!=null)
        {
            m_oActionInfoTemp.Clear();
            m_oActionInfoTemp.m_oActionTarget.m_oObjectOnMap = GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapFurniture>(new IntVector2(i, j));
            ActionOnEvent(CharacterEvent.SEE_FURNITUE, m_oActionInfoTemp);
        }

        if ((m_oLookAround & (LookAround.GOLD | LookAround.FOOD)) != 0)
        {
            List<ObjectOnMapQuantityType> oObjectOnMapListInCell = GridMap.m_sGridMap.GetObjectOnMapList<ObjectOnMapQuantityType>(new IntVector2(i, j));
            foreach (ObjectOnMapQuantityType oObjectOnMap in oObjectOnMapListInCell)
            {
                if ((m_oLookAround & LookAround.GOLD) != 0 && oObjectOnMap.m_eObjectType == ObjectOnMapType.GOLD)
                {
                    ActionOnEvent(CharacterEvent.SEE_GOLD, new ActionInfo(oObjectOnMap));
                }
                else if ((m_oLookAround & LookAround.FOOD) != 0 && oObjectOnMap is ObjectOnMapFood)
                {
                    m_oObjectOnMapFoodInProximity.Add(oObjectOnMap as ObjectOnMapFood);
                    ActionOnEvent(CharacterEvent.SEE_FOOD, new ActionInfo(oObjectOnMap));
                }
            }
        }

        if ((m_oLookAround & LookAround.BLOOD) != 0 && GridMap.m_sGridMap.m_oBloodQuantity[i, j] > 0)
        {
            ActionOnEvent(CharacterEvent.SEE_BLOOD, null);
        }

        if ((m_oLookAround & LookAround.BODY_PART) != 0 && GridMap.m_sGridMap.GetObjectOnMap<ObjectOnMapBodyPart>(new IntVector2(i, j)) != null)
        {
            ActionOnEvent(CharacterEvent.SEE_BODY_PART, null);
        }
    }

    #endregion

    public void OnVisibilityChange()
    {
    }

    #region ISaveLoad
    /// <summary>
    /// Writes the task pool, then one entry per power in list order, then aggro values next to a
    /// list of the matching unique IDs; Keys and Values of a Dictionary enumerate in the same
    /// order, so index i of both lists belongs to the same attacker.
    /// </summary>
    public virtual void AddData(JObject oData)
    {
        m_oTaskPool.AddData(oData);

        JArray oLockablePowerItemArray = new JArray();
        oData.Add("PowerItemLocking", oLockablePowerItemArray);
        foreach (PowerItem oPowerItem in m_oPowerItemList )
        {
            JObject oLockablePowerItemInfo = new JObject();
            oPowerItem.AddData(oLockablePowerItemInfo);
            oLockablePowerItemArray.Add(oLockablePowerItemInfo);
        }      

        m_oAttackerCharacterAggroInfoListTemp = new List<AttackerAggroInfo>(m_oCharacterAggroList.Values);
        List<Character> oAttackerCharacter = new List<Character>(m_oCharacterAggroList.Keys);
        oData.AddListData(m_oAttackerCharacterAggroInfoListTemp, "AttackerCharacterAggroInfoList");
        
        JArray oAggroCharacterListReferencementsArray = new JArray();
        oData.Add("oAggroCharacterList", oAggroCharacterListReferencementsArray);
        foreach (Character oCharacter in oAttackerCharacter)
        {
            JObject oListJOject = new JObject();
            oListJOject["oCharacter"] = oCharacter.sUniqueID;
            oAggroCharacterListReferencementsArray.Add(oListJOject);
        }

        m_oAttackerObjectOnMapAggroInfoListTemp = new List<AttackerAggroInfo>(m_oObjectAggroList.Values);
        List<ObjectOnMap> oAttackerObjectOnMap = new List<ObjectOnMap>(m_oObjectAggroList.Keys);
        oData.AddListData(m_oAttackerObjectOnMapAggroInfoListTemp, "AttackerObjectOnMapAggroInfoList");

        JArray oAggroObjectOnMapListReferencementsArray = new JArray();
        oData.Add("oAggroObjectOnMapList", oAggroObjectOnMapListReferencementsArray);
        foreach (ObjectOnMap oObjectOnMap in oAttackerObjectOnMap)
        {
            JObject oListJOject = new JObject();
            oListJOject["oObjectOnMap"] = oObjectOnMap.m_sUniqueID;
            oAggroObjectOnMapListReferencementsArray.Add(oListJOject);
        }
    }
    /// <summary>
    /// Power entries are matched to m_oPowerItemList by position, so the list must be built in the
    /// same order before loading; extra saved entries are skipped. The references are only
    /// registered here; ResolveRef turns them into objects.
    /// </summary>
    public virtual void GetData(JObject oData)
    {

        m_oTaskPool.GetData(oData);

        if(oData.ContainsKey("PowerItemLocking"))
        {
            JArray oLockablePowerItemArray = oData["PowerItemLocking"] as JArray;
            int iTrue = 0;
            for (int i = 0; i < oLockablePowerItemArray.Count; i++)
            {
                JObject oLockablePowerItemInfo = oLockablePowerItemArray[i] as JObject;
                if(iTrue < m_oPowerItemList.Count)
                {
                    m_oPowerItemList[i].GetData(oLockablePowerItemInfo);
                }
                iTrue++;
            }            
        }

        m_oAttackerCharacterAggroInfoListTemp.Clear();
        m_oAttackerObjectOnMapAggroInfoListTemp.Clear();
        oData.GetListData(ref m_oAttackerCharacterAggroInfoListTemp, "AttackerCharacterAggroInfoList");
        oData.GetListData(ref m_oAttackerObjectOnMapAggroInfoListTemp, "AttackerObjectOnMapAggroInfoList");

        if (oData.ContainsKey("oAggroCharacterList"))
        {
            JArray oRefArray = oData["oAggroCharacterList"] as JArray;
            for (int i = 0; i < oRefArray.Count; i++)
            {
                JObject oRefJObject = oRefArray[i] as JObject;
                Character.m_sCharacterResolve.ReadRefTokenTemp(this, oRefJObject, "oCharacter");
            }
        }

        if (oData.ContainsKey("oAggroObjectOnMapList"))
        {
            JArray oRefArray = oData["oAggroObjectOnMapList"] as JArray;
            for (int i = 0; i < oRefArray.Count; i++)
            {
                JObject oRefJObject = oRefArray[i] as JObject;
                ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this, oRefJObject, "oObjectOnMap");
            }
        }
    }

    /// <summary>
    /// Needs the temporary lists filled by GetData, so it must run after it; the i-th resolved
    /// reference gets the i-th saved aggro value, and the lists are then cleared.
    /// </summary>
    public void ResolveRef()
    {
        m_oTaskPool.ResolveRef();

        List<Character> oAggroCharacterList = new List<Character>();
        List<ObjectOnMap> oAggroObjectOnMapList = new List<ObjectOnMap>();
        Character.m_sCharacterResolve.ResolveList(this, "oCharacter", ref oAggroCharacterList);
        ObjectOnMap.m_sObjectOnMapResolve.ResolveList(this, "oObjectOnMap", ref oAggroObjectOnMapList);

        for (int i = 0; i < m_oAttackerCharacterAggroInfoListTemp.Count; i++)
        {
            AddAggro(oAggroCharacterList[i], m_oAttackerCharacterAggroInfoListTemp[i].m_fAggro);
        }

        for (int i = 0; i < m_oAttackerObjectOnMapAggroInfoListTemp.Count; i++)
        {
            AddAggro(oAggroObjectOnMapList[i], m_oAttackerObjectOnMapAggroInfoListTemp[i].m_fAggro);
        }

        m_oAttackerCharacterAggroInfoListTemp.Clear();
        m_oAttackerObjectOnMapAggroInfoListTemp.Clear();
    }

    /// <summary>
    /// Last load step: resumes tasks, replays each power's upgrades, then rebuilds visibility,
    /// proximity, enemies and friends.
    /// </summary>
    public void Enload()
    {
        m_oTaskPool.ResumeEndLoad();
        foreach (PowerItem oPowerItem in m_oPowerItemList)
        {
            oPowerItem.Enload();
        }
        ForceRefreshFriendsAndEnnemieList();
    }
    #endregion
}
