/*
 * Wearable equipment: worn items that apply stat modifiers, may absorb physical damage with a
 * shield, and attach their display to a body part chosen by wearable type.
 * AfterOnMapAttachedTypeSet loads the modifiers, shield value and type from the equipment manager.
 * Equipe applies these and places the display, and RemoveEquipement undoes each step and returns
 * the display under this object. GetPhysicalHitAfterShield drains the shield, shakes the display
 * through the Tremble coroutine and breaks the item at zero. IsCompatibleWithEquipement refuses a
 * second item for the head, neck, bag or body.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class ObjectOnMapFuncEquipementWearable : ObjectOnMapFuncEquipement
{
    private WearableType m_oWearableType;
    /// <summary>
    /// Remaining shield points; they shrink as hits are absorbed, and the item breaks when they
    /// reach zero.
    /// </summary>
    private int m_iShieldPysical;

    private List<CharacterModifier> m_oCharacterModifierList;

    public ToolExt.SimpleCallBack m_oShieldCallback;

    public override void AfterOnMapAttachedTypeSet()
    {
        base.AfterOnMapAttachedTypeSet();
        m_oCharacterModifierList = EquipementManager.m_sInstance.GetWearableCharacterModifier(GetObjectOnMapAttach().GetObjectOnMapType());
        m_iShieldPysical = EquipementManager.m_sInstance.GetWearableShieldPhysical(GetObjectOnMapAttach().GetObjectOnMapType());
        m_oWearableType = EquipementManager.m_sInstance.GetWearableType(GetObjectOnMapAttach().GetObjectOnMapType());
    }

    public override void Equipe(Character oCharacter)
    {
        base.Equipe(oCharacter);
        foreach (CharacterModifier oCharaterModifier in m_oCharacterModifierList)
            oCharaterModifier.AddToCharacter(oCharacter);

        // Only items with shield points join the wearer's shield list; RemoveEquipement takes the
        // item out again.
        if (m_iShieldPysical != 0)
            oCharacter.m_oWearableShield.Add(this);

        // The object itself follows the character, while its display is placed separately below
        // according to the wearable type.
        transform.SetParent(oCharacter.transform);

        switch (m_oWearableType)
        {
            case WearableType.IN_BAG:
                {
                    m_oEquipementDisplay.transform.SetParent(oCharacter.m_oCharacterDisplay.m_oBody.transform);
                    // Bag items show nothing on the character and also hide their map sprite.
                    GetComponent<ObjectOnMapFuncMovingSprite>().Show(false);
                }
                break;
            case WearableType.NECKLACE:
                {
                    // The display is first placed under the head so its offset can be set in head
                    // space, then moved to the body. SetParent keeps world position by default, so
                    // the necklace stays at that spot but then follows the body.
                    m_oEquipementDisplay.transform.SetParent(oCharacter.m_oCharacterDisplay.m_oHead.transform);

                    if (oCharacter.m_eCharacterType == CharacterType.TYRE)
                        m_oEquipementDisplay.transform.localPosition = new Vector3(0, 0, -0.1f);
                    else
                        m_oEquipementDisplay.transform.localPosition = new Vector3(0, 0, -(oCharacter.m_oCharacterDisplay.m_oHead.transform.position.z - oCharacter.m_oCharacterDisplay.m_oBody.transform.position.z) * 0.5f);

                    m_oEquipementDisplay.transform.SetParent(oCharacter.m_oCharacterDisplay.m_oBody.transform);
                }
                break;
            case WearableType.FACE:
                {
                    m_oEquipementDisplay.transform.SetParent(oCharacter.m_oCharacterDisplay.m_oHead.transform);
                    m_oEquipementDisplay.transform.localRotation = Quaternion.identity;
                    // Face items sit halfway up to the hat anchor: a hat at local y 1.2 puts the
                    // face item at y 0.6, slightly forward on z.
                    m_oEquipementDisplay.transform.localPosition = new Vector3(0, oCharacter.m_oCharacterDisplay.m_oHat.transform.localPosition.y * 0.5f, -0.1f);
                }
                break;
            case WearableType.BODY:
                {
                    m_oEquipementDisplay.transform.SetParent(oCharacter.m_oCharacterDisplay.m_oBody.transform);
                    m_oEquipementDisplay.transform.localRotation = Quaternion.identity;
                    m_oEquipementDisplay.transform.localPosition = new Vector3(0, 0, -0.3f);
                }
                break;
            case WearableType.HAT:
                {
                    m_oEquipementDisplay.transform.SetParent(oCharacter.m_oCharacterDisplay.m_oHat.transform);
                    m_oEquipementDisplay.transform.localRotation = Quaternion.identity;
                    m_oEquipementDisplay.transform.localPosition = new Vector3(0, 0, -0.1f);
                }
                break;
        }
    }

    public override void RemoveEquipement(Character oCharacter)
    {
        base.RemoveEquipement(oCharacter);

        foreach (CharacterModifier oCharaterModifier in m_oCharacterModifierList)
            oCharaterModifier.RemoveFromCharacter();
        // Two hierarchy changes are queued: the object leaves the character, and the display
        // returns under this object. The display's local scale and position are reset here so it
        // lines up when shown on the map again.
        if (ChangeHierarchi.m_sInstance != null)
            ChangeHierarchi.m_sInstance.AddHierarchieUpdate(gameObject, null);
        if (ChangeHierarchi.m_sInstance != null)
            ChangeHierarchi.m_sInstance.AddHierarchieUpdate(m_oEquipementDisplay, gameObject, true, true, true);
        m_oEquipementDisplay.transform.localScale = Vector3.one;
        m_oEquipementDisplay.transform.localPosition = Vector3.zero;
        switch (m_oWearableType)
        {
            case WearableType.IN_BAG:
                {
                    // Bag items had only hidden their map sprite, so it is shown again; the other
                    // types refresh their sprite instead.
                    GetComponent<ObjectOnMapFuncMovingSprite>().Show(true);
                }
                break;
            case WearableType.NECKLACE:
            case WearableType.FACE:
            case WearableType.BODY:
            case WearableType.HAT:
                {
                    GetComponent<ObjectOnMapFuncMovingSprite>().UpdateSprite();
                }
                break;
        }
        oCharacter.m_oWearableShield.Remove(this);
    }

    public int GetPhysicalHitAfterShield(int iPhysicalHit, EffectOn_Hit oEffectOn, GameObject oEffectSource, Character oCharacter)
    {
        // Absorbs up to the remaining shield. A hit of 7 against a shield of 5 absorbs 5, leaves 0
        // and returns 2. A hit of 3 against a shield of 5 leaves 2 and returns 0.
        int iHitOnShield = ToolExt.MinInt(iPhysicalHit, m_iShieldPysical);
        m_iShieldPysical -= iHitOnShield;
        if (m_oShieldCallback != null)
            m_oShieldCallback();
        // The shake and the floating message appear only when something was absorbed.
        if (iHitOnShield > 0)
        {
            StartCoroutine(Tremble(0.5f));
            oEffectOn.DisplayHitMessage(oCharacter, oEffectSource, "-" + iHitOnShield + " " + ScriptLocalization.SHIELD, ColorManager.m_sInstance.SHIELD, iHitOnShield);
        }
        // At zero the item breaks, with a sound, an effect and deactivation of the map object.
        // Otherwise only the info text refresh fires.
        if (m_iShieldPysical == 0)
        {
            SoundManager.m_sSoundManager.PlayGameSound(SoundName.EQUIPEMENT_BREAK, transform.position);
            FXSystem.m_sFXSystem.StartFX((int)FXSystem.FX_TYPE.EQUIPEMENT_BREAKED, gameObject.transform.position);
            GetObjectOnMapAttach().gameObject.SetActive(false);
        }
        else if (m_oObjectOnMapLinked.m_oExtraInfoChange != null)
            m_oObjectOnMapLinked.m_oExtraInfoChange();

        return iPhysicalHit - iHitOnShield;
    }

    public int GetShield()
    { return m_iShieldPysical; }

    /// <summary>
    /// Shared by all Tremble calls, so overlapping hits extend one shake instead of starting
    /// several.
    /// </summary>
    bool m_bTrembeling;
    float m_fTrembelingTimeLeft;

    IEnumerator Tremble(float fDuration)
    {
        float fTremble = 0.5f;
        if (!m_bTrembeling)
        {
            m_bTrembeling = true;
            m_fTrembelingTimeLeft = fDuration;
            while (m_fTrembelingTimeLeft > 0)
            {
                if (Time.timeScale != 0)
                {
                    m_fTrembelingTimeLeft -= Time.deltaTime;
                    // Each unpaused frame moves the display 0.5 along x and flips the sign, so
                    // moves alternate +0.5 and -0.5. Paused frames neither move the display nor
                    // use up time.
                    m_oEquipementDisplay.transform.localPosition = new Vector3(m_oEquipementDisplay.transform.localPosition.x + fTremble, m_oEquipementDisplay.transform.localPosition.y, m_oEquipementDisplay.transform.localPosition.z);
                    fTremble = -fTremble;
                }
                yield return null;
            }
            // A negative pending step means the last applied move was +0.5, so one more move
            // returns the display to where it started.
            if (fTremble < 0)
                m_oEquipementDisplay.transform.localPosition = new Vector3(m_oEquipementDisplay.transform.localPosition.x + fTremble, m_oEquipementDisplay.transform.localPosition.y, m_oEquipementDisplay.transform.localPosition.z);
            m_bTrembeling = false;
        }
        else
        {
            // While a shake is running, a new call only raises the remaining time to at least its
            // own duration.
            m_fTrembelingTimeLeft = Mathf.Max(m_fTrembelingTimeLeft, fDuration);
        }

    }

    public override bool IsCompatibleWithEquipement(ObjectOnMapFuncEquipement oObjectOnMapFuncEquipement, ref string Incompatiblereason)
    {
        if (oObjectOnMapFuncEquipement is ObjectOnMapFuncEquipementWearable)
        {
            ObjectOnMapFuncEquipementWearable oTestObjectOnMapFuncEquipementWearable = oObjectOnMapFuncEquipement as ObjectOnMapFuncEquipementWearable;
            // FACE and HAT share the head, so any pairing of the two is refused. The checks below
            // refuse a second NECKLACE, IN_BAG or BODY item. Equipment that is not wearable
            // passes.
            if ((oTestObjectOnMapFuncEquipementWearable.m_oWearableType == WearableType.FACE
                || oTestObjectOnMapFuncEquipementWearable.m_oWearableType == WearableType.HAT)
                && (m_oWearableType == WearableType.FACE
                || m_oWearableType == WearableType.HAT))
            {
                Incompatiblereason = ScriptLocalization.EQUIPEMENT_NO_TWO_ON_HEAD;
                return false;
            }
            if (oTestObjectOnMapFuncEquipementWearable.m_oWearableType == WearableType.NECKLACE
                && m_oWearableType == WearableType.NECKLACE)
            {
                Incompatiblereason = ScriptLocalization.EQUIPEMENT_NO_TWO_NECKLACE;
                return false;
            }
            if (oTestObjectOnMapFuncEquipementWearable.m_oWearableType == WearableType.IN_BAG
                && m_oWearableType == WearableType.IN_BAG)
            {
                Incompatiblereason = ScriptLocalization.EQUIPEMENT_NO_TWO_POCKETS;
                return false;
            }
            if (oTestObjectOnMapFuncEquipementWearable.m_oWearableType == WearableType.BODY
                && m_oWearableType == WearableType.BODY)
            {
                Incompatiblereason = ScriptLocalization.EQUIPEMENT_NO_TWO_OF_THIS_TYPE;
                return false;
            }
        }
        return true;
    }

    public override string GetExtraInfo()
    {
        StringBuilder oStringBulder = new StringBuilder();
        // The shield line appears only while shield points remain.
        if (m_iShieldPysical != 0)
            oStringBulder.AppendLine(MonoExt.GetRichTextColor(ColorManager.m_sInstance.SHIELD, ScriptLocalization.EQUIPEMENT_SHIELD_DURABILITY.Replace("[SHIELD_LEFT]", m_iShieldPysical.ToString())));
        foreach (CharacterModifier oCharaterModifier in m_oCharacterModifierList)
        {
            oStringBulder.AppendLine(oCharaterModifier.GetInfo());
        }
        return oStringBulder.ToString();
    }

    public override EquipementSlotType GetSlotType()
    { return EquipementSlotType.WEAR_SLOT; }
}
