/*
 * Defines the effects that skills and items apply to characters, map objects or tiles, along with
 * a base class that supplies their shared rules. A caller sets the attack type and attacker
 * attributes first, then calls one of the EffectOn* entry points. Most subclasses roll success
 * through SuccessfulOnCharacter, apply a character modifier, show floating text and FX, and
 * finally call OnAttack or OnSupport so that the target's AI and the source's experience react.
 * GetEffectType decides whether an effect counts as aggressive or supportive, and that choice
 * controls both the dodge roll and which reaction runs. Every effect saves and restores its
 * settings through AddData and GetData on a JObject, and each subclass calls the base version
 * before handling its own keys.
 */
using System;
using UnityEngine;
using Newtonsoft.Json.Linq;

/// <summary>
/// Base of all effects. It holds the success chance, attack type, attacker attributes and impact
/// FX/sound, and provides the rolls, text display and reaction hooks that subclasses call.
/// </summary>
public abstract class EffectOn : ISaveLoad
{
    /// <summary>
    /// Used by the text feedback calls both as the colour alpha in DisplayMessage and as the final
    /// argument of every display call.
    /// </summary>
    public const float F_EFFECT_TEXT_FEEDBACK_ALPHA = 0.5f;

	/// <summary>
	/// Hit amount at which DisplayHitMessage's Lerp reaches its top. For example, 15 points gives 1
	/// + 0.5 * 2 = 2, and any value from 30 up stays at 3 because Mathf.Lerp clamps its factor.
	/// </summary>
	public const int F_HIT_POINT_BIG_DISPLAY = 30;

	/// <summary>
	/// RANGE turns on the dodge roll for non-support effects and adds the dexterity line to the
	/// description.
	/// </summary>
	protected AttackType m_eAttackType;
	protected float m_fAttackerStrength;
	/// <summary>
	/// Compared with the target's dexterity in SuccessfulOnCharacter; a higher value lowers the
	/// target's chance to dodge.
	/// </summary>
	protected float m_fAttackerDexterity;
	
    public EffectOn() { }

    /// <summary>
    /// Must run before EffectOnCharacter, because SuccessfulOnCharacter reads the stored type when
    /// deciding whether to roll a dodge.
    /// </summary>
    public virtual void SetAttackType(AttackType eAttackType)
    {
        m_eAttackType = eAttackType;
    }

    public virtual AttackType GetAttackType()
    {
        return m_eAttackType;
    }
	
	/// <summary>
	/// Both ints are widened to float on storage; dexterity feeds the dodge roll in
	/// SuccessfulOnCharacter.
	/// </summary>
	public virtual void SetAttackerAttribut(int iStrength, int iDexterity)
	{
		m_fAttackerStrength = iStrength;
		m_fAttackerDexterity = iDexterity;
	}

    /// <summary>
    /// These default hooks do nothing, so an effect only acts on the kinds of target it overrides;
    /// no class in this file overrides EffectOnTile.
    /// </summary>
    public virtual void EffectOnCharacter(GameObject oEffectSource, Character oCharacter) { }
    public virtual void EffectOnObjectOnMap(GameObject oEffectSource, ObjectOnMap oObjectOnMap) { }
    public virtual void EffectOnTile(GameObject oEffectSource, Vector3 vPosition) { }

    public abstract EffectType GetEffectType();

    /// <summary>
    /// Tests bit flags: any type sharing a bit with ATTACK, DEBUFF or WOUND is aggressive. As a
    /// result, a single weakening factor in EffectOn_Attribut makes the whole effect aggressive.
    /// </summary>
    public virtual bool IsAgressif()
    {
        return (GetEffectType() & (EffectType.ATTACK | EffectType.DEBUFF | EffectType.WOUND)) != 0;
    }

    public virtual bool IsSupport()
    {
        // Anything not aggressive counts as support, including a type with none of those three
        // bits set.
        return !IsAgressif();
    }

    /// <summary>
    /// Base rating of how worthwhile the effect is on a character; EffectOn_Bleed lowers it by the
    /// target's bleed immunity.
    /// </summary>
    public virtual float Usefullness(Character oCharacter)
    {
        return 1f;
    }

    /// <summary>
    /// Makes the target react to being attacked, and does nothing when the source is null. A
    /// Character source other than the target becomes the target's AI action target and earns
    /// attacking XP. An ObjectOnMap source is sent as an ATTACK_BY_OBJECT event. The two checks are
    /// independent, so a source carrying both components raises both events.
    /// </summary>
    public void OnAttack(GameObject oEffectSource, Character oCharacter)
    {
        if (oEffectSource != null)
        {
            Character oCharacterSource = oEffectSource.GetComponent<Character>();

            // Self-inflicted effects skip the AI reaction and the XP, so a character never targets
            // itself or gains XP from itself.
            if (oCharacterSource != oCharacter)
            {
                if (oCharacterSource != null)
                {
                    // The shared temp action info is cleared first so that fields left over from
                    // an earlier event do not leak in. It names the victim as its own source and
                    // the attacker as the target to answer.
                    oCharacter.m_oCharaterAI.m_oActionInfoTemp.Clear();
                    oCharacter.m_oCharaterAI.m_oActionInfoTemp.m_oCharacterSource = oCharacter;
                    oCharacter.m_oCharaterAI.m_oActionInfoTemp.m_oActionTarget.m_oCharacterTargeted = oCharacterSource;
                    oCharacter.m_oCharaterAI.ActionOnEvent(CharacterEvent.ATTACK_BY_OTHER, oCharacter.m_oCharaterAI.m_oActionInfoTemp);
                    oCharacterSource.AddAttackingXP(oCharacter);
                }

                // When oCharacterSource is null the type test fails, so the achievement only
                // progresses when both sides are Victim instances.
                if (oCharacter is Victim && oCharacterSource is Victim)
                    AchievementManager.m_sInstance.ProgressAchievement(AchievementManager.AchievementId.ACHIEVEMENT_HYPNO_VICTIM);
            }

            // Checked outside the self-test, so a map-object source always raises its event on the
            // target.
            ObjectOnMap oObjectOnMapSource = oEffectSource.GetComponent<ObjectOnMap>();
            if (oObjectOnMapSource != null)
            {
                oCharacter.m_oCharaterAI.m_oActionInfoTemp.Clear();
                oCharacter.m_oCharaterAI.m_oActionInfoTemp.m_oCharacterSource = oCharacter;
                oCharacter.m_oCharaterAI.m_oActionInfoTemp.m_oActionTarget.m_oObjectOnMap = oObjectOnMapSource;
                oCharacter.m_oCharaterAI.ActionOnEvent(CharacterEvent.ATTACK_BY_OBJECT, oCharacter.m_oCharaterAI.m_oActionInfoTemp);
            }
        }
    }


    /// <summary>
    /// Support counterpart of OnAttack. It only gives support XP to a Character source helping
    /// someone other than itself; the target's AI receives no event.
    /// </summary>
    public void OnSupport(GameObject oEffectSource, Character oCharacter)
    {
        if (oEffectSource != null)
        {
            Character oCharacterSource = oEffectSource.GetComponent<Character>();

            if (oCharacterSource != oCharacter)
            {
                if (oCharacterSource != null)
                {
                    oCharacterSource.AddSupportXP(oCharacter);
                }
            }
        }
    }

    /// <summary>
    /// Makes up to two rolls: first against m_fChanceSuccess, then a dodge roll for a ranged effect
    /// that is not support. Dodge chance is DEXTERITY_TO_DODGE percent per point of dexterity the
    /// target has over the attacker. For example, a value of 5 with target 14 against attacker 10
    /// gives 5 * 4 / 100 = 0.2. A lower target dexterity gives a negative chance, which
    /// Random.value can never meet. With the default chance of 1 the first roll always passes.
    /// </summary>
    public bool SuccessfulOnCharacter(Character oCharacter)
    {
        if (UnityEngine.Random.value <= m_fChanceSuccess)
        {
            if (m_eAttackType == AttackType.RANGE && !IsSupport())
            {
                // The cast truncates the stored attacker dexterity back to an int before
                // subtracting.
                int iModifierDexterity = oCharacter.m_oCharacterCarac.m_oDexterity.GetIntValue() - (int)m_fAttackerDexterity;
                float fChanceToDodge = GamePlayDataBase.Instance.DEXTERITY_TO_DODGE._ValueF * iModifierDexterity / 100f;

                if (UnityEngine.Random.value <= fChanceToDodge)
                {
                    // A dodge shows a yellow message and counts as a failure for the caller.
                    DisplayMessage(oCharacter, ScriptLocalization.EFFECT_DODGE, Color.yellow);
                    return false;
                }
            }
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Only rolls the success chance; map objects get no dodge roll.
    /// </summary>
    public bool SuccessfulDefault(ObjectOnMap oObjectOnMap)
    {
        if (UnityEngine.Random.value <= m_fChanceSuccess)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Same single roll as the ObjectOnMap overload, for effects aimed at a position.
    /// </summary>
    public bool SuccessfulDefault(Vector3 oPosition)
    {
        if (UnityEngine.Random.value <= m_fChanceSuccess)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Full tooltip text: the lines from the virtual GetDescription at indentation 0, followed by
    /// the comment text that subclasses can extend.
    /// </summary>
    public string GetDescription()
    {
        return GetDescription(0) + GetDescriptionComment();

    }

    /// <summary>
    /// Turns a multiplier into display text: 2 gives " X2", 0.5 is inverted to give " /2", and 1
    /// gives " X1".
    /// </summary>
    public string GetFactorText(float fFactor)
    {
        if (fFactor < 1f)
            return " /" + (1 / fFactor).ToString();
        else
            return " X" + fFactor.ToString();
    }

    /// <summary>
    /// Floating damage text that drifts away from the source. The offset is the normalized 2D
    /// direction from source to target, scaled by 50 in x and 40 in y, so a target 3 right and 4
    /// above the source gives (0.6, 0.8) → (30, 32). With no source there is no offset, and the
    /// colour's alpha is replaced with 1.
    /// </summary>
    public void DisplayHitMessage (Character oCharacter, GameObject oSource, string sText, Color oColor, float fHit)
    {
        float fYPosition = Mathf.Lerp(1f, 3f, fHit / F_HIT_POINT_BIG_DISPLAY);
		Vector2 vDecal = Vector2.zero;
		if ( oSource != null )
		{
			vDecal = new Vector2(oCharacter.transform.position.x - oSource.transform.position.x, oCharacter.transform.position.y - oSource.transform.position.y);
			vDecal.Normalize();
			vDecal.x *= 50f;
			vDecal.y *= 40f;
		}
        TextFeedBack.m_sTextFeedBack.DisplayFastText(sText, oCharacter.m_oCharacterDisplay.m_oHead.transform.position, true, vDecal, new Color( oColor.r, oColor.g, oColor.b, 1), F_EFFECT_TEXT_FEEDBACK_ALPHA);
    }

    /// <summary>
    /// Same as DisplayHitMessage for a map object, anchored at the object's centre instead of a
    /// character's head.
    /// </summary>
    public void DisplayHitMessageObject(ObjectOnMap oObjectOnMap, GameObject oSource, string sText, Color oColor, float fHit)
    {
        float fYPosition = Mathf.Lerp(1f, 3f, fHit / F_HIT_POINT_BIG_DISPLAY);
        Vector2 vDecal = Vector2.zero;
        if (oSource != null)
        {
            vDecal = new Vector2(oObjectOnMap.transform.position.x - oSource.transform.position.x, oObjectOnMap.transform.position.y - oSource.transform.position.y);
            vDecal.Normalize();
            vDecal.x *= 50f;
            vDecal.y *= 40f;
        }
        TextFeedBack.m_sTextFeedBack.DisplayFastText(sText, oObjectOnMap.GetCenterWorldPos(), true, vDecal, new Color(oColor.r, oColor.g, oColor.b, 1), F_EFFECT_TEXT_FEEDBACK_ALPHA);
    }

    /// <summary>
    /// Places the text at TextFeedBack's standard offset above the head.
    /// </summary>
    public void DisplayMessage(Character oCharacter, string sText, Color oColor)
    {
        DisplayMessage(oCharacter, sText, oColor, TextFeedBack.F_DECAL_ABOVE_HEAD);
    }

    /// <summary>
    /// Unlike the hit messages, this goes through DisplayText with no drift and replaces the
    /// colour's alpha with F_EFFECT_TEXT_FEEDBACK_ALPHA.
    /// </summary>
    public void DisplayMessage(Character oCharacter, string sText, Color oColor, Vector3 vDecal)
    {
        TextFeedBack.m_sTextFeedBack.DisplayText(sText, oCharacter.m_oCharacterDisplay.m_oHead.transform.position + vDecal, true, new Color(oColor.r, oColor.g, oColor.b, F_EFFECT_TEXT_FEEDBACK_ALPHA), F_EFFECT_TEXT_FEEDBACK_ALPHA);

    }

    /// <summary>
    /// For feedback with no character: the text appears at exactly the given world position.
    /// </summary>
    public void DisplayMessage(Vector3 vPosition, string sText, Color oColor)
    {
        TextFeedBack.m_sTextFeedBack.DisplayText(sText, vPosition, true, new Color(oColor.r, oColor.g, oColor.b, F_EFFECT_TEXT_FEEDBACK_ALPHA), F_EFFECT_TEXT_FEEDBACK_ALPHA);
    }

    /// <summary>
    /// An index of -1, the default, means no impact FX; otherwise the FX starts at the head
    /// position.
    /// </summary>
    public void PlayFX(Character oCharacter)
    {
        if (m_iFXIndexOnImpact >= 0)
            FXSystem.m_sFXSystem.StartFX(m_iFXIndexOnImpact, oCharacter.m_oCharacterDisplay.m_oHead.transform.position);
    }
    
    /// <summary>
    /// The base description only adds a success-chance line, and only when the chance is below 1.
    /// For example, 0.3 is shown as 30 after rounding, prefixed by "-" and iIdentation spaces. A
    /// certain effect returns an empty string, so subclasses can always prepend this result.
    /// </summary>
    public virtual string GetDescription(int iIdentation)
    {
        string sText = string.Empty;

        if (m_fChanceSuccess < 1)
        {
            int iPercentage = Mathf.RoundToInt(m_fChanceSuccess * 100);
            string sPercentage = iPercentage.ToString();
            sText = string.Format("-{0}{1} : \n",
                new string(' ', iIdentation),
                MonoExt.GetRichTextColor(ColorManager.m_sInstance.TEXT_COLOR_EFFECT_PERCENTAGE_SUCCESS, ScriptLocalization.EFFECT_CHANCE_SUCCESS.Replace("[PERCENTAGE]", sPercentage)));
        }
        return sText;
    }

    /// <summary>
    /// For ranged effects, appends the localized dexterity rule with DEXTERITY_TO_DODGE, truncated
    /// to an int, replacing [ESQUIVE_BONUS]. Other attack types add nothing.
    /// </summary>
    public virtual string GetDescriptionComment()
    {
        string sText = string.Empty;
        if(m_eAttackType == AttackType.RANGE)
        {
            if (sText != string.Empty)
                sText = "\n";
            sText += ScriptLocalization.EFFECT_DEXTERITY.Replace("[ESQUIVE_BONUS]", ((int)GamePlayDataBase.Instance.DEXTERITY_TO_DODGE._ValueF).ToString());
        }
        return sText;
    }

    //Saveable
    public virtual void AddData(JObject oData)
    {
        // Keys must match those read in GetData exactly; fChanceSuccess and m_oAttackType differ
        // from their field names and must keep these spellings. Subclasses write into the same
        // object, so their keys must not reuse these.
        oData["fChanceSuccess"] = JToken.FromObject(m_fChanceSuccess);
        oData["m_oAttackType"] = JToken.FromObject(m_eAttackType);
        oData["m_fAttackerStrength"] = JToken.FromObject(m_fAttackerStrength);
        oData["m_fAttackerDexterity"] = JToken.FromObject(m_fAttackerDexterity);
        oData["m_iFXIndexOnImpact"] = JToken.FromObject(m_iFXIndexOnImpact);
        oData["oSoundOnImpact"] = JToken.FromObject(m_oSoundOnImpact);
    }

    public virtual void GetData(JObject oData)
    {
        // Reads the same keys as AddData straight into the fields through ref; subclasses call
        // this first and then read their own keys.
        oData.GetDataVerif("fChanceSuccess", ref m_fChanceSuccess);
        oData.GetDataVerif("m_oAttackType", ref m_eAttackType);
        oData.GetDataVerif("m_fAttackerStrength", ref m_fAttackerStrength);
        oData.GetDataVerif("m_fAttackerDexterity", ref m_fAttackerDexterity);
        oData.GetDataVerif("m_iFXIndexOnImpact", ref m_iFXIndexOnImpact);
        oData.GetDataVerif("oSoundOnImpact", ref m_oSoundOnImpact);
    }

    /// <summary>
    /// HideInInspector keeps the chance out of the Unity inspector while leaving it public; 1 means
    /// every success roll passes.
    /// </summary>
    [HideInInspector]
    public float m_fChanceSuccess = 1.0f;
    /// <summary>
    /// Any negative value disables PlayFX.
    /// </summary>
    public int m_iFXIndexOnImpact = -1;
    /// <summary>
    /// Impact sound id, saved and loaded with the rest of the base settings.
    /// </summary>
    public SoundName m_oSoundOnImpact = SoundName.FIGHT_HIT;
}

/// <summary>
/// On a successful roll, sets the source's Character as the target's attack target. Map objects are
/// unaffected.
/// </summary>
public class EffectOnAgro : EffectOn
{
    public EffectOnAgro()
    {
    }

    public override void EffectOnCharacter(GameObject oEffectSource, Character oCharacter)
    {
        if (SuccessfulOnCharacter(oCharacter))
        {
            oCharacter.m_oCharaterAI.SetAttackTarget(oEffectSource.GetComponent<Character>());
        }

        // Runs even when the roll fails, so the target still answers the attempt.
        OnAttack(oEffectSource, oCharacter);
    }

    public override void EffectOnObjectOnMap(GameObject oEffectSource, ObjectOnMap oObjectOnMap)
    {
    }

    /// <summary>
    /// Appends one indented localized line after the base success-chance line.
    /// </summary>
    public override string GetDescription(int iIdentation)
    {
        return string.Format("{0}{1}{2}\n",
            base.GetDescription(iIdentation),
            new string(' ', iIdentation),
            ScriptLocalization.EFFECT_AGRO);
    }

    /// <summary>
    /// Always ATTACK, so this effect is aggressive and, when ranged, can be dodged.
    /// </summary>
    public override EffectType GetEffectType()
    {
        return EffectType.ATTACK;
    }

    public override void AddData(JObject oData)
    {
        base.AddData(oData);
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);
    }
}

/// <summary>
/// Applies temporary multipliers to the four main attributes and additive changes to six
/// immunities, lasting m_fDuration seconds. A factor of 1 and an add of 0 mean unchanged, and these
/// neutral values also decide between buff and debuff.
/// </summary>
public class EffectOn_Attribut : EffectOn
{
    /// <summary>
    /// Treated as multipliers by the text code: 1 is neutral, above 1 is shown with X, and below 1
    /// is shown with / and the inverse.
    /// </summary>
    public float m_fFactorStrength = 1f;
    public float m_oFactorEndurance = 1f;
    public float m_oFactorDexterity = 1f;
    public float m_oFactorMind = 1f;

    /// <summary>
    /// Shown in the description as a percentage, so 0.25 reads as 25, and only when positive.
    /// </summary>
    public float m_oImmunToTrapAdd;
    public float m_oImmunToPoisonAdd;
    public float m_oImmunToBleedAdd;
    public float m_oImmunToFireAdd;
    public float m_oImmunToCurseBlessAdd;
    public float m_oImmunToTransformAdd;

    /// <summary>
    /// Seconds; passed to the temporary modifier and truncated to an int in the description.
    /// </summary>
    public float m_fDuration;

    public EffectOn_Attribut()
    {
    }

    /// <summary>
    /// On success, copies every setting into a fresh temporary modifier, attaches it, then shows
    /// one floating text per changed value.
    /// </summary>
    public override void EffectOnCharacter(GameObject oEffectSource, Character oCharacter)
    {
        if (SuccessfulOnCharacter(oCharacter))
        {
            // A new modifier is created on each success; unlike EffectOn_Bleed, no existing
            // modifier is looked up and merged.
            CharacterModifierAttributTemporary oAttribut = new CharacterModifierAttributTemporary(m_fDuration);

            oAttribut.m_fFactorStrength = m_fFactorStrength;
            oAttribut.m_oFactorEndurance = m_oFactorEndurance;
            oAttribut.m_oFactorDexterity = m_oFactorDexterity;
            oAttribut.m_oFactorMind = m_oFactorMind;

            oAttribut.m_oImmunToTrapAdd = m_oImmunToTrapAdd;
            oAttribut.m_oImmunToPoisonAdd = m_oImmunToPoisonAdd;
            oAttribut.m_oImmunToBleedAdd = m_oImmunToBleedAdd;
            oAttribut.m_oImmunToFireAdd = m_oImmunToFireAdd;
            oAttribut.m_oImmunToCurseBlessAdd = m_oImmunToCurseBlessAdd;
            oAttribut.m_oImmunToTransformAdd = m_oImmunToTransformAdd;

            oAttribut.AddToCharacter(oCharacter);

            // A message appears only for values that differ from neutral; for example, strength
            // 0.5 shows the strength name followed by " /2".
            if (m_fFactorStrength != 1f)
                DisplayMessage(oCharacter, oCharacter.m_oCharacterCarac.m_oStrength.GetName() + GetFactorText(m_fFactorStrength), ColorManager.m_sInstance.TEXT_COLOR_STENGTH);
            if (m_oFactorEndurance != 1f)
                DisplayMessage(oCharacter, oCharacter.m_oCharacterCarac.m_oEndurance.GetName() + GetFactorText(m_oFactorEndurance), ColorManager.m_sInstance.TEXT_COLOR_ENDURANCE);
            if (m_oFactorDexterity != 1f)
                DisplayMessage(oCharacter, oCharacter.m_oCharacterCarac.m_oDexterity.GetName() + GetFactorText(m_oFactorDexterity), ColorManager.m_sInstance.TEXT_COLOR_DEXTERITY);
            if (m_oFactorMind != 1f)
                DisplayMessage(oCharacter, oCharacter.m_oCharacterCarac.m_oMind.GetName() + GetFactorText(m_oFactorMind), ColorManager.m_sInstance.TEXT_COLOR_MIND);
			// Immunity changes are shown in white, and only when non-zero.
			if (m_oImmunToTrapAdd != 0f)
                DisplayMessage(oCharacter, oCharacter.m_oCharacterCarac.m_oImmunToTrap.GetName() + GetFactorText(m_oImmunToTrapAdd), Color.white);
			if (m_oImmunToPoisonAdd != 0f)
                DisplayMessage(oCharacter, oCharacter.m_oCharacterCarac.m_oImmunToPoison.GetName() + GetFactorText(m_oImmunToPoisonAdd), Color.white);
			if (m_oImmunToBleedAdd != 0f)
                DisplayMessage(oCharacter, oCharacter.m_oCharacterCarac.m_oImmunToBleed.GetName() + GetFactorText(m_oImmunToBleedAdd), Color.white);
			if (m_oImmunToFireAdd != 0f)
                DisplayMessage(oCharacter, oCharacter.m_oCharacterCarac.m_oImmunToFire.GetName() + GetFactorText(m_oImmunToFireAdd), Color.white);
			if (m_oImmunToCurseBlessAdd != 0f)
                DisplayMessage(oCharacter, oCharacter.m_oCharacterCarac.m_oImmunToCurseBless.GetName() + GetFactorText(m_oImmunToCurseBlessAdd), Color.white);
			if (m_oImmunToTransformAdd != 0f)
                DisplayMessage(oCharacter, oCharacter.m_oCharacterCarac.m_oImmunToTransform.GetName() + GetFactorText(m_oImmunToTransformAdd), Color.white);
			
            PlayFX(oCharacter);
            // The hit animation needs the source position, so it is skipped when the source is
            // null.
            if(oEffectSource != null)
                oCharacter.m_oCharacterDisplay.SetAnimOnHit(oEffectSource.transform.position, ColorManager.Black);
        }
        // Reached even on failure, so the target still reacts to an aggressive attempt.
        if (IsSupport())
            OnSupport(oEffectSource, oCharacter);
        else
            OnAttack(oEffectSource, oCharacter);
    }

    public override void EffectOnObjectOnMap(GameObject oEffectSource, ObjectOnMap oObjectOnMap)
    {
    }

    /// <summary>
    /// Builds the changed values (each fragment ends in its own newline), then the duration.
    /// Unchanged factors and non-positive adds contribute empty strings.
    /// </summary>
    public override string GetDescription(int iIdentation)
    {
        string sText = string.Format("{0}{1}" +
            "{2} {3} {4} {5}\n",
                base.GetDescription(iIdentation),
                new string(' ', iIdentation),
                AttributInfoMult(ScriptLocalization.ATTRIBUT_STRENGTH, m_fFactorStrength, ColorManager.m_sInstance.TEXT_COLOR_STENGTH) +
                AttributInfoMult(ScriptLocalization.ATTRIBUT_ENDURANCE, m_oFactorEndurance, ColorManager.m_sInstance.TEXT_COLOR_ENDURANCE) +
                AttributInfoMult(ScriptLocalization.ATTRIBUT_DEXTERITY, m_oFactorDexterity, ColorManager.m_sInstance.TEXT_COLOR_DEXTERITY) +
                AttributInfoMult(ScriptLocalization.ATTRIBUT_MIND, m_oFactorMind, ColorManager.m_sInstance.TEXT_COLOR_MIND) + 
                AttributInfoAddPercentage(ScriptLocalization.IMMUNE_TRAP, m_oImmunToTrapAdd, Color.yellow) +
                AttributInfoAddPercentage(ScriptLocalization.IMMUNE_POISON, m_oImmunToPoisonAdd, Color.yellow) +
                AttributInfoAddPercentage(ScriptLocalization.IMMUNE_BLEED, m_oImmunToBleedAdd, Color.yellow) +
                AttributInfoAddPercentage(ScriptLocalization.IMMUNE_FIRE, m_oImmunToFireAdd, Color.yellow) +
                AttributInfoAddPercentage(ScriptLocalization.IMMUNE_CURSE, m_oImmunToCurseBlessAdd, Color.yellow) + 
                AttributInfoAddPercentage(ScriptLocalization.IMMUNE_INFECT_TRANSFORM, m_oImmunToTransformAdd, Color.yellow),
                ScriptLocalization.EFFECT_DURING, (int)m_fDuration, ScriptLocalization.EFFECT_SECOND);
        return sText;
    }

    /// <summary>
    /// Returns BUFF only when no factor is below 1 and no add is negative. A single weakening
    /// value, such as mind 0.8 with everything else raised, makes the whole effect a DEBUFF. That
    /// makes it aggressive, which routes it through OnAttack and the ranged dodge roll.
    /// </summary>
    public override EffectType GetEffectType()
    {
        if (m_fFactorStrength >= 1 && m_oFactorEndurance >= 1 && m_oFactorDexterity >= 1 && m_oFactorMind >= 1 && 
        m_oImmunToTrapAdd >= 0 && 
        m_oImmunToPoisonAdd >= 0 && 
        m_oImmunToBleedAdd >= 0 && 
        m_oImmunToFireAdd >= 0 && 
        m_oImmunToCurseBlessAdd >= 0 && 
        m_oImmunToTransformAdd >= 0)
            return EffectType.BUFF;
        else
            return EffectType.DEBUFF;
    }

    /// <summary>
    /// A factor of 1 yields nothing. Above 1 it uses the multiply template with the factor; below 1
    /// it uses the divide template with the inverse, so 0.25 shows as 4.
    /// </summary>
    private string AttributInfoMult(string sAttributName, float fFactor, Color oColor)
    {
        if (fFactor != 1f)
        {
            if (fFactor >= 1f)
                return ScriptLocalization.EFFECT_ATTRIBUT_MULT.Replace("[ATTRIBUT_NAME]", MonoExt.GetRichTextColor(oColor, sAttributName)).Replace("[VALUE_MULT]", MonoExt.GetRichTextColor(oColor, fFactor.ToString())) + "\n";
            else
                return ScriptLocalization.EFFECT_ATTRIBUT_DIV.Replace("[ATTRIBUT_NAME]", MonoExt.GetRichTextColor(oColor, sAttributName)).Replace("[VALUE_MULT]", MonoExt.GetRichTextColor(oColor, ((float)1f / fFactor).ToString())) + "\n";
        }
        return string.Empty;
    }
    /// <summary>
    /// Zero or negative adds yield an empty string; positive ones are rounded to whole percent.
    /// </summary>
    private string AttributInfoAddPercentage(string sAttributName, float fAdd, Color oColor)
    {
        if (fAdd > 0)
        {
            return ScriptLocalization.EFFECT_ATTRIBUT_ADD.Replace("[ATTRIBUT_NAME]", MonoExt.GetRichTextColor(oColor, sAttributName)).Replace("[VALUE_ADD]", MonoExt.GetRichTextColor(oColor, Mathf.RoundToInt(fAdd * 100).ToString())) + "\n";
        }
        return string.Empty;
    }

    public override void AddData(JObject oData)
    {
        // Writes the base keys first, then this class's keys into the same object, spelled exactly
        // as GetData reads them.
        base.AddData(oData);

        oData["m_fFactorStrength"] = JToken.FromObject(m_fFactorStrength);
        oData["m_oFactorEndurance"] = JToken.FromObject(m_oFactorEndurance);
        oData["m_oFactorDexterity"] = JToken.FromObject(m_oFactorDexterity);
        oData["m_oFactorMind"] = JToken.FromObject(m_oFactorMind);
        oData["m_oImmunToTrapAdd"] = JToken.FromObject(m_oImmunToTrapAdd);
        oData["m_oImmunToPoisonAdd"] = JToken.FromObject(m_oImmunToPoisonAdd);
        oData["m_oImmunToBleedAdd"] = JToken.FromObject(m_oImmunToBleedAdd);
        oData["m_oImmunToFireAdd"] = JToken.FromObject(m_oImmunToFireAdd);
        oData["m_oImmunToCurseBlessAdd"] = JToken.FromObject(m_oImmunToCurseBlessAdd);
        oData["m_oImmunToTransformAdd"] = JToken.FromObject(m_oImmunToTransformAdd);
        oData["m_fDuration"] = JToken.FromObject(m_fDuration);
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        oData.GetDataVerif("m_fFactorStrength", ref m_fFactorStrength);
        oData.GetDataVerif("m_oFactorEndurance", ref m_oFactorEndurance);
        oData.GetDataVerif("m_oFactorDexterity", ref m_oFactorDexterity);
        oData.GetDataVerif("m_oFactorMind", ref m_oFactorMind);
        oData.GetDataVerif("m_oImmunToTrapAdd", ref m_oImmunToTrapAdd);
        oData.GetDataVerif("m_oImmunToPoisonAdd", ref m_oImmunToPoisonAdd);
        oData.GetDataVerif("m_oImmunToBleedAdd", ref m_oImmunToBleedAdd);
        oData.GetDataVerif("m_oImmunToFireAdd", ref m_oImmunToFireAdd);
        oData.GetDataVerif("m_oImmunToCurseBlessAdd", ref m_oImmunToCurseBlessAdd);
        oData.GetDataVerif("m_oImmunToTransformAdd", ref m_oImmunToTransformAdd);
        oData.GetDataVerif("m_fDuration", ref m_fDuration);
    }
}

/// <summary>
/// Applies a damage-over-time modifier unless the target resists through bleed immunity. A
/// character keeps at most the one bleed found in its list; a new hit strengthens it instead of
/// adding another.
/// </summary>
public class EffectOn_Bleed : EffectOn
{
    public float m_fDamagePerHit;
    public float m_fDuration;

    public EffectOn_Bleed()
    {
    }

    public override void EffectOnCharacter(GameObject oEffectSource, Character oCharacter)
    {
        if (SuccessfulOnCharacter(oCharacter))
        {
            // Immunity acts as a chance from 0 to 1. At 1 or more the bleed never lands; otherwise
            // it lands when the roll exceeds the immunity, so 0.3 lets it through about 70% of the
            // time.
            if (oCharacter.m_oCharacterCarac.m_oImmunToBleed.GetFloatValue() < 1.0f && UnityEngine.Random.value > oCharacter.m_oCharacterCarac.m_oImmunToBleed.GetFloatValue())
            {
                // Looks in the character's temporary modifier list for an existing bleed to merge
                // into.
                CharacterModifierBleed oBleed = CharacterModifierManager.FindModifierOfTypeInList<CharacterModifierBleed, CharacterModifierAutoAdd>(oCharacter.m_oCharacterTempModifierList);
                if (oBleed == null)
                {
                    oBleed = new CharacterModifierBleed(m_fDuration, m_fDamagePerHit);
                    oBleed.AddToCharacter(oCharacter);
                }
                else
                {
                    // Keeps the stronger of each value separately: an existing 3 s at 5 damage,
                    // hit by 6 s at 2 damage, becomes 6 s at 5 damage.
                    oBleed.m_fDuration = Mathf.Max(oBleed.m_fDuration, m_fDuration);
                    oBleed.m_fDamagePerHit = Mathf.Max(oBleed.m_fDamagePerHit, m_fDamagePerHit);
                }

                PlayFX(oCharacter);

                DisplayMessage(oCharacter, ScriptLocalization.BLEED, Color.red);

                // The hit animation plays only for an active character with a known source.
                if(oCharacter.isActiveAndEnabled && oEffectSource != null)
                    oCharacter.m_oCharacterDisplay.SetAnimOnHit(oEffectSource.transform.position, ColorManager.Red);


                //camera trem
                if (oCharacter.m_oCharacterVital.m_fLife <= 0)
                {
                    // Shakes the camera when the target's life is at or below zero at this point.
                    CameraTremble.m_sCameraTremble.Tremble(.5f);
                }
            }
            else
            {
                // Shown only when the immunity roll blocks the bleed; a failed success roll or a
                // dodge shows nothing here.
                DisplayMessage(oCharacter, ScriptLocalization.IMMUNE_BLEED, Color.white);
            }
        }
        // Runs on every call, so even a resisted or dodged bleed makes the target react.
        OnAttack(oEffectSource, oCharacter);
    }

    public override void EffectOnObjectOnMap(GameObject oEffectSource, ObjectOnMap oObjectOnMap)
    {
    }

    public override string GetDescription(int iIdentation)
    {
        // Damage and duration are truncated to ints for display, so 2.7 shows as 2.
        return string.Format("{0}{1}" +
            "{2} {3} {4} {5} {6} {7} {8}\n",
                base.GetDescription(iIdentation),
                new string(' ', iIdentation),
                ScriptLocalization.EFFECT_BLEED,
                (int)m_fDamagePerHit,
                ScriptLocalization.EFFECT_DAMAGE,
                ScriptLocalization.EFFECT_PER_SECOND,
                ScriptLocalization.EFFECT_DURING,
                (int)m_fDuration,
                ScriptLocalization.EFFECT_SECOND);
    }

    public override EffectType GetEffectType()
    {
        // WOUND makes this effect aggressive.
        return EffectType.WOUND;
    }

    public override float Usefullness(Character oCharacter)
    {
        // For example, immunity 0.3 gives 0.7, full immunity gives 0, and immunity above 1 gives a
        // negative value.
        return 1f - oCharacter.m_oCharacterCarac.m_oImmunToBleed.GetFloatValue();
    }

    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        oData["m_fDamagePerHit"] = JToken.FromObject(m_fDamagePerHit);
        oData["m_fDuration"] = JToken.FromObject(m_fDuration);
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        oData.GetDataVerif("m_fDamagePerHit", ref m_fDamagePerHit);
        oData.GetDataVerif("m_fDuration", ref m_fDuration);
    }
}

/// <summary>
/// Keeps all of EffectOn_Curse's behaviour and replaces only the two texts it shows.
/// </summary>
public class EffectOn_Bless : EffectOn_Curse
{
    public EffectOn_Bless()
    {
    }

    public override string GetEffectDescText()
    {
        return ScriptLocalization.EFFECT_BLESS;
    }

    public override string GetEffectOnTargetText()
    {
        return ScriptLocalization.BLESS;
    }
}

/// <summary>
/// Dresses the target in a costume for m_fDuration seconds through a temporary modifier. There is
/// no success roll, dodge, feedback text or OnAttack/OnSupport call, so it never fails and never
/// triggers an AI reaction or XP.
/// </summary>
public class EffectOn_Costume : EffectOn
{
    public CostumeManager.CostumeType m_oCostumetype;
    public CostumePart m_eCostumePart;

    public float m_fDuration;

    public int m_iFxIndexPutOnCostume = -1;
    public int m_iFxIndexUndressCostume = -1;
    

    public EffectOn_Costume()
    {
        
    }

    public override void EffectOnCharacter(GameObject oEffectSource, Character oCharacter)
    {
        CharacterModifierCostumeTemporary oCostume = new CharacterModifierCostumeTemporary(m_fDuration);
        oCostume.m_oCostumetype = m_oCostumetype;
        oCostume.m_eCostumePart = m_eCostumePart;
        oCostume.m_iFxIndexPutOnCostume = m_iFxIndexPutOnCostume;
        oCostume.m_iFxIndexUndressCostume = m_iFxIndexUndressCostume;
        oCostume.AddToCharacter(oCharacter);
    }

    public override void EffectOnObjectOnMap(GameObject oEffectSource, ObjectOnMap oObjectOnMap)
    {
    }

    /// <summary>
    /// With an empty body, GetDescription() shows only the base comment text, such as the dexterity
    /// rule for a ranged attack type.
    /// </summary>
    public override string GetDescription(int iIdentation)
    {
        return string.Empty;
    }

    public override EffectType GetEffectType()
    {
        return EffectType.NO_TYPE;
    }

    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        oData["m_oCostumetype"] = JToken.FromObject(m_oCostumetype);
        oData["m_eCostumePart"] = JToken.FromObject(m_eCostumePart);
        // These two keys are spelled without the final "e" of their field names; GetData reads the
        // same spellings, so both places must change together.
        oData["m_iFxIndexPutOnCostum"] = JToken.FromObject(m_iFxIndexPutOnCostume);
        oData["m_iFxIndexUndressCostum"] = JToken.FromObject(m_iFxIndexUndressCostume);
        oData["m_fDuration"] = JToken.FromObject(m_fDuration);
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        oData.GetDataVerif("m_oCostumetype", ref m_oCostumetype);
        oData.GetDataVerif("m_eCostumePart", ref m_eCostumePart);
        oData.GetDataVerif("m_iFxIndexPutOnCostum", ref m_iFxIndexPutOnCostume);
        oData.GetDataVerif("m_iFxIndexUndressCostum", ref m_iFxIndexUndressCostume);
        oData.GetDataVerif("m_fDuration", ref m_fDuration);
    }
}
