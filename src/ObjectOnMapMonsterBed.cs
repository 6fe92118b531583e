/*
 * Lets a placed bed own at most one monster at a time and shows the owner's first name, or a free
 * label listing the accepted character types, in a text label taken from GUIProvider. Once built,
 * the bed claims the first active monster without a bed whose type it accepts. If none matches, it
 * subscribes to the static Character situation callback and claims the next bedless monster that
 * arrives on the map. AssignMonster and UnAssignMonster keep the two-way bed/monster link and turn
 * that subscription off and on. The class also builds the bed's description text and applies its
 * configured effect to a sleeping character through that character's bed modifier.
 */
using UnityEngine;
using System.Collections.Generic;
using TMPro;
using System.Text;


/// <summary>  
/// Object pour lit de monstre
/// </summary>
public class ObjectOnMapMonsterBed : ObjectOnMapFurniture {


    //Propriétés
    public List<CharacterType>    m_oCharacterTypeBed   = null;
    public GameObject[]           m_oHeadPos            = null;
    /// <summary>
    /// Current owner; its m_oBed points back to this bed while assigned.
    /// </summary>
    private Monster               m_oMonsterAssign      = null;
    public ObjectOnMapFuncGridRotate m_oObjectOnMapFuncGridRotateSprite = null;

    /// <summary>
    /// Set while a character is shown lying on the bed, so that unassigning also removes that
    /// display.
    /// </summary>
    private bool                  m_bDisplayToSleep     = false;
    private GameObject            m_oOwnerText          = null;
    /// <summary>
    /// Z offset added to the bed centre when placing the owner label, both on enable and after each
    /// rotation.
    /// </summary>
    private const float           F_FX_DECAL_Z          = -30f;

    public bool m_bSeeBodyWhenSleep = true;

    /// <summary>
    /// Only shown here, as a percentage in the description when above zero; for example 0.3 gives
    /// "30%".
    /// </summary>
    public float m_fReduceSleepDurationFactor = 0f;

    public enum BedEffect {
        NO_EFFECT,
        INCREASE_BLEED_RESIST,
        INCREASE_POISON_RESIST,
        INCREASE_CURSE_RESIST,
        INCREASE_MAX_LIFE
    }

    public BedEffect m_oBed_Effect = BedEffect.NO_EFFECT;



    /// <summary>
    /// Quand l'objet est activé
    /// </summary>
    public override void OnEnable() {
        base.OnEnable();

        m_bDisplayToSleep = false;
        // Automatisation rapide de l'affichage du propriétaire
        if (m_oOwnerText == null && GUIProvider.m_sGUIProvider != null) {
            // The label is fetched once per enable, because OnDisable deactivates it and drops the
            // reference.
            m_oOwnerText = GUIProvider.m_sGUIProvider.GetGUIIngame(GUIProvider.GUIType.GENT_TEXT);
            m_oOwnerText.transform.SetParent(gameObject.transform);
            m_oOwnerText.transform.position = GetCenterWorldPos() + new Vector3(0f, 0f, F_FX_DECAL_Z);
            m_oOwnerText.layer = gameObject.layer;
            m_oOwnerText.transform.localScale = new Vector3(0.8f, 0.8f);
            // Starts as the free label; an owner's name only replaces it through AssignMonster.
            SetNameAssignFree();
        }

        // On enregistre le callback de rotation
        this.GetComponent<ObjectOnMapFuncGridRotate>().m_oOnRotateCallBack += OnRotate;
    }


    /// <summary>
    /// Quand l'objet est désactivé
    /// </summary>
    public override void OnDisable() {
        base.OnDisable();

        // Unassigning runs before the label is released because it rewrites the label text through
        // SetNameAssignFree.
        if (m_oMonsterAssign != null) {
            UnAssignMonster();
        }

        // Automatisation rapide de l'affichage du propriétaire
        if (m_oOwnerText != null) {
            m_oOwnerText.SetActive(false);
            m_oOwnerText.transform.localScale = Vector3.one;
            m_oOwnerText = null;
        }

        // On dé-enregistre le callback de rotation
        this.GetComponent<ObjectOnMapFuncGridRotate>().m_oOnRotateCallBack -= OnRotate;


        // Must come after UnAssignMonster, which re-subscribes this handler, so a disabled bed
        // stops listening for bedless monsters.
        Character.m_oOnChangeSituationCallback -= OnCharacterChangeSituation;
    }


    public void DisplayCharacterToSleepOnBed(Character oCharacter) {
        // Flag
        m_bDisplayToSleep = true;
        // Display
        CharacterOnThings.SetOnThings(oCharacter, this, m_bSeeBodyWhenSleep);
    }


    public void UnDisplayMonsterToSleepOnBed(Character oCharacter) {

        // flag
        m_bDisplayToSleep = false;
        // Remove display
        CharacterOnThings.RemoveOnThings(oCharacter, this, m_bSeeBodyWhenSleep);
    }

    public void AssignMonster(Monster oMonsterAssign) {
        // A bed owns only one monster, so the previous owner is released first and gets its bed
        // link cleared.
        if (m_oMonsterAssign != null) {
            UnAssignMonster();
        }

        // Frees the monster's old bed so it does not keep pointing at a monster that now sleeps
        // here; that old bed then waits for a new owner.
        if (oMonsterAssign.m_oBed != null && oMonsterAssign.m_oBed.m_oMonsterAssign != null) {
            oMonsterAssign.m_oBed.UnAssignMonster();
        }

        // on set les liens entre les classes
        oMonsterAssign.m_oBed = this;
        m_oMonsterAssign = oMonsterAssign;

        // On enregistre les callback sur le changement de nom
        m_oMonsterAssign.m_sNameChange += NameChange;
        // An owned bed no longer needs to hear about bedless monsters.
        Character.m_oOnChangeSituationCallback -= OnCharacterChangeSituation;

        // Writes the owner's first name into the label immediately instead of waiting for a
        // rename.
        NameChange();
    }


    /// <summary>
    /// Precondition: m_oMonsterAssign must be set, since it is dereferenced without a check.
    /// </summary>
    public void UnAssignMonster() {
        if (m_bDisplayToSleep) {
            UnDisplayMonsterToSleepOnBed(m_oMonsterAssign);
        }

        // On dé-enregistre les callback sur le changement de nom
        m_oMonsterAssign.m_sNameChange -= NameChange;

        m_oMonsterAssign.m_oBed = null;
        m_oMonsterAssign = null;
        SetNameAssignFree();

        // Removing before adding keeps exactly one subscription, because a C# delegate += would
        // otherwise add a second copy of the same handler.
        Character.m_oOnChangeSituationCallback -= OnCharacterChangeSituation;
        Character.m_oOnChangeSituationCallback += OnCharacterChangeSituation;
    }



    private void SetNameAssignFree() {
        StringBuilder oStringBuilder = new StringBuilder();
        oStringBuilder.Append(ScriptLocalization.BED_FREE);

        if (InfoManager.m_sInfoManager != null) {
            // One line per accepted type, for example "free" followed by two titles when the list
            // holds two types; this is skipped when InfoManager is absent.
            foreach (CharacterType eCharacter in m_oCharacterTypeBed) {
                oStringBuilder.AppendFormat("\n{0}", InfoManager.m_sInfoManager.GetTitle(eCharacter));
            }
        }

        m_oOwnerText.GetComponent<TextMeshProUGUI>().text = oStringBuilder.ToString();
    }


    private void NameChange() {
        // Called on assignment and on every name change of the owner raised through m_sNameChange.
        m_oOwnerText.GetComponent<TextMeshProUGUI>().text = m_oMonsterAssign.GetFirstName();
    }


    private void OnRotate(ObjectOnMapFuncGridRotate.Angle fAngle) {
        // The angle is not used; only the label is moved back over the rotated bed's centre.
        if (m_oOwnerText != null) { m_oOwnerText.transform.position = GetCenterWorldPos() + new Vector3(0f, 0f, F_FX_DECAL_Z); }
    }


    /// <summary>
    /// Attribuer le lit à un monstre qui n'en a pas
    /// </summary>
    public override void OnBuildFinished() {
        base.OnBuildFinished();
        // Either assigns an owner right away or leaves the bed subscribed to situation changes.
        AssignBedToMonsterNotHavingOne();
    }


    public override string GetExtraInfoDesc() {
        StringBuilder oStringBuilder = new StringBuilder();

        oStringBuilder.Append(base.GetExtraInfoDesc());
        if(m_oMonsterAssign != null) {
            oStringBuilder.AppendLine(ScriptLocalization.BED_ASSIGNED_TO.Replace("[BEDOWNER]", m_oMonsterAssign.GetName()));
            oStringBuilder.AppendLine();
        }

        if(m_fReduceSleepDurationFactor > 0f) {
            // The factor becomes a rounded percentage; for example 0.254 gives "25%".
            oStringBuilder.AppendLine(ScriptLocalization.BED_REDUCE_SLEEP.Replace("[POURCENTAGE_SLEEP_REDUC]", (Mathf.RoundToInt(m_fReduceSleepDurationFactor * 100f).ToString() + "%")));
            oStringBuilder.AppendLine();
        }

        // Only the configured effect adds an icon and a line; NO_EFFECT adds nothing.
        switch (m_oBed_Effect) {
            case BedEffect.INCREASE_BLEED_RESIST:
            oStringBuilder.Append(GetEffectIcon());
            oStringBuilder.AppendLine(ScriptLocalization.BED_INCREASE_BLEED_RESIST.Replace("[BONUS]", GetEffectValue()));
            oStringBuilder.AppendLine();
                break;

            case BedEffect.INCREASE_POISON_RESIST:
            oStringBuilder.Append(GetEffectIcon());
            oStringBuilder.AppendLine(ScriptLocalization.BED_INCREASE_POISON_RESIST.Replace("[BONUS]", GetEffectValue()));
            oStringBuilder.AppendLine();
                break;

            case BedEffect.INCREASE_CURSE_RESIST:
            oStringBuilder.Append(GetEffectIcon());
            oStringBuilder.AppendLine(ScriptLocalization.BED_INCREASE_CURSE_RESIST.Replace("[BONUS]", GetEffectValue()));
            oStringBuilder.AppendLine();
                break;

            case BedEffect.INCREASE_MAX_LIFE:
            oStringBuilder.Append(GetEffectIcon());
            oStringBuilder.AppendLine(ScriptLocalization.BED_INCREASE_MAX_LIFE.Replace("[BONUS]", GetEffectValue()));
            oStringBuilder.AppendLine();
                break;

            default:
                break;
        }




        return oStringBuilder.ToString();
    }



    private string GetEffectIcon() {
        switch (m_oBed_Effect) {
            case BedEffect.INCREASE_BLEED_RESIST:
                return MonoExt.GetSpriteRichText("ICON_Resistance_Bleed");

            case BedEffect.INCREASE_POISON_RESIST:
                return MonoExt.GetSpriteRichText("ICON_Resistance_Poison");

            case BedEffect.INCREASE_CURSE_RESIST:
                return MonoExt.GetSpriteRichText("ICON_Resistance_Curse");

            case BedEffect.INCREASE_MAX_LIFE:
                return MonoExt.GetSpriteRichText("GUI_Icon_HP");
            
            default:
                return string.Empty;
        }
    }


    private string GetEffectValue() {
        switch (m_oBed_Effect) {
            case BedEffect.INCREASE_BLEED_RESIST:
                // Resist values are fractions shown as whole percentages; for example 0.15 gives
                // "15".
                return Mathf.RoundToInt(GamePlayDataBase.Instance.BED_INCREASE_BLEED_RESIST._ValueF * 100f).ToString();

            case BedEffect.INCREASE_POISON_RESIST:
                return Mathf.RoundToInt(GamePlayDataBase.Instance.BED_INCREASE_POISON_RESIST._ValueF * 100f).ToString();

            case BedEffect.INCREASE_CURSE_RESIST:
                return Mathf.RoundToInt(GamePlayDataBase.Instance.BED_INCREASE_CURSE_RESIST._ValueF * 100f).ToString();

            case BedEffect.INCREASE_MAX_LIFE:
                // Max life is not scaled; for example 20.4 gives "20".
                return Mathf.RoundToInt(GamePlayDataBase.Instance.BED_INCREASE_MAX_LIFE._ValueF).ToString();
            
            default:
                return string.Empty;
        }
    }


    public void OnCharacterChangeSituation(Character oCharacter) {
        // Only monsters that have just come onto the map without a bed are considered.
        if (oCharacter is Monster && oCharacter.GetSituation() == Character.CharacterSituation.ON_MAP && oCharacter.m_oBed == null) {
            TryAssignMonster(oCharacter as Monster);
        }
    }


    public void AssignBedToMonsterNotHavingOne() {
        // Stops at the first successful assignment, so one bed takes at most one monster from this
        // list.
        foreach (Monster oMonster in Monster.m_sMonsterActiveList) {
            if (oMonster.m_oBed == null && TryAssignMonster(oMonster)) {
                return;
            }
        }

        // Reached only when no active monster matched, so the bed waits for later arrivals.
        Character.m_oOnChangeSituationCallback += OnCharacterChangeSituation;
    }


    private bool TryAssignMonster(Monster oMonster) {
        // RANDOM wins over the type check and accepts any monster.
        if (m_oCharacterTypeBed.Contains(CharacterType.RANDOM)) {
            AssignMonster(oMonster);
            return true;
        }

        if (m_oCharacterTypeBed.Contains(oMonster.m_eCharacterType)) {
            AssignMonster(oMonster);
            return true;
        }

        return false;
    }


    /// <summary>
    /// Each case removes the bed modifier, adds the bonus to it and applies it again, so repeated
    /// calls add up the bonus, then shows a "+value icon" text above the head.
    /// </summary>
    public void ApplyEffectOfBed(Character oCharacter) {
        switch (m_oBed_Effect) {
            case BedEffect.INCREASE_BLEED_RESIST:
                oCharacter.m_oBedModifier.RemoveFromCharacter();
                oCharacter.m_oBedModifier.m_oImmunToBleedAdd += GamePlayDataBase.Instance.BED_INCREASE_BLEED_RESIST._ValueF;
                oCharacter.m_oBedModifier.AddToCharacter(oCharacter);
                TextFeedBack.m_sTextFeedBack.DisplayText("+" + GetEffectValue() + GetEffectIcon(), oCharacter.m_oCharacterDisplay.m_oHead.transform.position, false, Color.white, 0.7f);
                break;

            case BedEffect.INCREASE_POISON_RESIST:
                oCharacter.m_oBedModifier.RemoveFromCharacter();
                oCharacter.m_oBedModifier.m_oImmunToPoisonAdd += GamePlayDataBase.Instance.BED_INCREASE_POISON_RESIST._ValueF;
                oCharacter.m_oBedModifier.AddToCharacter(oCharacter);
                TextFeedBack.m_sTextFeedBack.DisplayText("+" + GetEffectValue() + GetEffectIcon(), oCharacter.m_oCharacterDisplay.m_oHead.transform.position, false, Color.white, 0.7f);
                break;

            case BedEffect.INCREASE_CURSE_RESIST:
                oCharacter.m_oBedModifier.RemoveFromCharacter();
                oCharacter.m_oBedModifier.m_oImmunToCurseBlessAdd += GamePlayDataBase.Instance.BED_INCREASE_CURSE_RESIST._ValueF;
                oCharacter.m_oBedModifier.AddToCharacter(oCharacter);
                TextFeedBack.m_sTextFeedBack.DisplayText("+" + GetEffectValue() + GetEffectIcon(), oCharacter.m_oCharacterDisplay.m_oHead.transform.position, false, Color.white, 0.7f);
                break;

            case BedEffect.INCREASE_MAX_LIFE:
                // Current life is saved before the modifier is reapplied and restored afterwards,
                // so only maximum life changes, whatever AddToCharacter does to the life value.
                float fRemenberCurrentLife = oCharacter.m_oCharacterVital.m_fLife;
                oCharacter.m_oBedModifier.RemoveFromCharacter();
                oCharacter.m_oBedModifier.m_oFullLifeAdd += GamePlayDataBase.Instance.BED_INCREASE_MAX_LIFE._ValueF;
                oCharacter.m_oBedModifier.AddToCharacter(oCharacter);
                oCharacter.m_oCharacterVital.m_fLife = fRemenberCurrentLife;
                TextFeedBack.m_sTextFeedBack.DisplayText("+" + GetEffectValue() + GetEffectIcon(), oCharacter.m_oCharacterDisplay.m_oHead.transform.position, false, Color.white, 0.7f);
                break;

            default:
                break;
        }
    }

}
