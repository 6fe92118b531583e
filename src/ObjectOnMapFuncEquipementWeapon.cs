/*
 * Weapon equipment with a limited number of uses. When equipped, it swaps the wearer's first power
 * slot, and that power's task in the AI task pool, for a weapon power built from the equipment
 * manager. It also applies stat modifiers and shows the weapon on the character. Unequipping
 * restores the saved power and task and removes the modifiers. Each time the weapon power runs,
 * UseWeapon spends one use, plays sound and effects, and breaks the object when the uses reach
 * zero. The remaining uses are saved and loaded with the object's data.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class ObjectOnMapFuncEquipementWeapon : ObjectOnMapFuncEquipement
{
    /// <summary>
    /// Uses granted by the equipment manager for this map type; m_fCurrentNbUse counts down from
    /// this value and is reset to it on disable.
    /// </summary>
    public float m_fStartNbUSe;
    public float m_fCurrentNbUse;
    public UnityEngine.Transform m_oOnFireFXTransform;
    private int m_iFXOnUseIndex;
    private SoundName m_eSoundNameOnUse;

    private CharacterAI.PowerItem oWeaponPowerItem;
    public TaskOrderPower m_oWeaponTaskOrderPower;
    /// <summary>
    /// The power item that held the wearer's slot 0 before equipping; RemoveEquipement puts it
    /// back.
    /// </summary>
    private CharacterAI.PowerItem m_oCharacterPowerItemSave;

    public Vector3 m_vRelativePosWhenEquiped;
    public Vector3 m_vRelativeRotationWhenEquiped;
    private List<CharacterModifier> m_oCharacterModifierList;

    /// <summary>
    /// Invoked whenever the use count changes, including initialisation and resets.
    /// </summary>
    public ToolExt.SimpleCallBack m_oNBUseChangeCallback;

    public override void OnEnable()
    {
        base.OnEnable();
    }

    public override void OnDisable()
    {
        base.OnDisable();
        // Disabling restores full uses and drops the weapon task. The next UpdatePower then builds
        // a new one, so a re-enabled weapon starts fresh.
        ResetNbUse();
        if (m_oWeaponTaskOrderPower != null)
            m_oWeaponTaskOrderPower.m_oDoPowerCallback -= UseWeapon;
        m_oWeaponTaskOrderPower = null;
    }

    public override void AfterOnMapAttachedTypeSet()
    {
        base.AfterOnMapAttachedTypeSet();
        m_oCharacterModifierList = EquipementManager.m_sInstance.GetWeaponCharacterModifier(GetObjectOnMapAttach().GetObjectOnMapType());
        IntiNbUse();
        initFXAndSoundOnUse();
    }

    private void IntiNbUse()
    {
        m_fStartNbUSe = EquipementManager.m_sInstance.GetNbUseOfWeapon(GetObjectOnMapAttach().GetObjectOnMapType());
        m_fCurrentNbUse = m_fStartNbUSe;
        if (m_oNBUseChangeCallback != null)
            m_oNBUseChangeCallback();
    }

    private void initFXAndSoundOnUse()
    {
        m_iFXOnUseIndex = EquipementManager.m_sInstance.GetFxOnUse(GetComponent<ObjectOnMapQuantityType>().m_eObjectType);
        m_eSoundNameOnUse = EquipementManager.m_sInstance.GetSoundOnUse(GetComponent<ObjectOnMapQuantityType>().m_eObjectType);
    }

    public void UpdatePower()
    {
        // The power is built lazily, once per enable. Equipe and GetExtraInfo both call this
        // method, so oWeaponPowerItem exists before they read it.
        if (m_oWeaponTaskOrderPower == null)
        {
            ActionTargetType eActionTargetType = ActionTargetType.NO_TARGET;

            m_oWeaponTaskOrderPower = EquipementManager.m_sInstance.GetTaskOrderPowerOfWeapon(GetObjectOnMapAttach().GetObjectOnMapType(), ref eActionTargetType);

            // The icon is picked by offsetting from the first weapon icon by the map type's
            // numeric value; for example, a type with value 3 uses WEAPON_ICON_FIRST + 3.
            ActionIconButtonCharacterAction.ActionIconType eActionIconType = (ActionIconButtonCharacterAction.ActionIconType)((int)ActionIconButtonCharacterAction.ActionIconType.WEAPON_ICON_FIRST + (int)GetObjectOnMapAttach().GetObjectOnMapType());
            oWeaponPowerItem = new CharacterAI.PowerItem(m_oWeaponTaskOrderPower, eActionIconType, eActionTargetType, 1f);

            // Unsubscribing first keeps UseWeapon from being attached twice to the same task if
            // this block runs again.
            m_oWeaponTaskOrderPower.m_oDoPowerCallback -= UseWeapon;
            m_oWeaponTaskOrderPower.m_oDoPowerCallback += UseWeapon;
        }
    }

    public void UseWeapon()
    {
        // Example: with 3 starting uses, the third call brings the count to 0, so the weapon
        // breaks instead of playing its use sound and effect.
        m_fCurrentNbUse--;
        if (m_oObjectOnMapLinked.m_oExtraInfoChange != null)
            m_oObjectOnMapLinked.m_oExtraInfoChange();
        if (m_fCurrentNbUse <= 0)
        {
            SoundManager.m_sSoundManager.PlayGameSound(SoundName.EQUIPEMENT_BREAK, transform.position);
            FXSystem.m_sFXSystem.StartFX((int)FXSystem.FX_TYPE.EQUIPEMENT_BREAKED, gameObject.transform.position);
            GetObjectOnMapAttach().gameObject.SetActive(false);
        }
        else
        {
            if (m_eSoundNameOnUse != SoundName.NO_SOUND)
                SoundManager.m_sSoundManager.PlayGameSound(m_eSoundNameOnUse, transform.position);
            if (m_iFXOnUseIndex >= 0)
            {
                // Effects spawn at the fire point when one is set, otherwise at the weapon, and
                // are parented there so they follow the weapon as it moves.
                UnityEngine.Transform oTransform = m_oOnFireFXTransform != null ? m_oOnFireFXTransform : transform;
                GameObject oFXGameObject = FXSystem.m_sFXSystem.StartFX(m_iFXOnUseIndex, oTransform.position, oTransform.rotation);
                oFXGameObject.transform.parent = oTransform;
            }
        }
        if (m_oNBUseChangeCallback != null)
            m_oNBUseChangeCallback();
    }
    public override void Equipe(Character oCharacter)
    {
        base.Equipe(oCharacter);
        UpdatePower();
        // The task is bound to the wearer and its solid layer mask before it enters the pool.
        m_oWeaponTaskOrderPower.SetCharacterAndLayerAndReset(oCharacter, oCharacter.m_oCharaterAI.m_oLayerMaskSolid);
        m_oCharacterPowerItemSave = oCharacter.m_oCharaterAI.m_oPowerItemList[0];
        oCharacter.m_oCharaterAI.m_oPowerItemList[0] = oWeaponPowerItem;

        // Remove the power of the characto to replace it on top of the Pool
        oCharacter.m_oCharaterAI.m_oTaskPool.RemoveTask(m_oCharacterPowerItemSave.m_oTask);
        // The stamina passed with the weapon task comes from the equipment manager for this map
        // type.
        oCharacter.m_oCharaterAI.m_oTaskPool.AddTask(m_oWeaponTaskOrderPower, EquipementManager.m_sInstance.GetStaminaOfWeapon(GetObjectOnMapAttach().GetObjectOnMapType()));

        oCharacter.m_oCharacterDisplay.EquipeWeapon(this);

        ((GetObjectOnMapAttach() as ObjectOnMapMoving)).UpdateSprite();
        if (MapBuilderInteraction.m_sMapEditorInteraction != null)
            MapBuilderInteraction.m_sMapEditorInteraction.RefreshCharacterActionITem();

        foreach (CharacterModifier oCharaterModifier in m_oCharacterModifierList)
            oCharaterModifier.AddToCharacter(oCharacter);
    }

    public override void RemoveEquipement(Character oCharacter)
    {
        base.RemoveEquipement(oCharacter);

        // This reverses Equipe: the saved power goes back into slot 0, and its task re-enters the
        // pool before the weapon task leaves.
        oCharacter.m_oCharaterAI.m_oPowerItemList[0] = m_oCharacterPowerItemSave;
        oCharacter.m_oCharaterAI.m_oTaskPool.AddTask(m_oCharacterPowerItemSave.m_oTask);
        oCharacter.m_oCharaterAI.m_oTaskPool.RemoveTask(m_oWeaponTaskOrderPower);

        oCharacter.m_oCharacterDisplay.RemoveWeapon();

        ((GetObjectOnMapAttach() as ObjectOnMapMoving)).UpdateSprite();
        if (MapBuilderInteraction.m_sMapEditorInteraction != null)
            MapBuilderInteraction.m_sMapEditorInteraction.RefreshCharacterActionITem();
        foreach (CharacterModifier oCharaterModifier in m_oCharacterModifierList)
            oCharaterModifier.RemoveFromCharacter();
    }

    public override string GetExtraInfo()
    {
        StringBuilder oStringBulder = new StringBuilder();
        // Durability reads current over starting uses, for example "2/5" after three of five uses.
        oStringBulder.AppendLine(ScriptLocalization.EQUIPEMENT_WEAPON_DURABILITY.Replace("[DURABILITY_LEFT]", m_fCurrentNbUse + "/" + m_fStartNbUSe));
        foreach (CharacterModifier oCharaterModifier in m_oCharacterModifierList)
        {
            oStringBulder.AppendLine(oCharaterModifier.GetInfo());
        }
        oStringBulder.Append(base.GetExtraInfo());
        // Builds the power item if the weapon has not been equipped yet, so its info can be
        // appended.
        UpdatePower();
        oStringBulder.Append(oWeaponPowerItem.GetExtraInfo());
        return oStringBulder.ToString();
    }

    public override EquipementSlotType GetSlotType()
    { return EquipementSlotType.WEAPON_SLOT; }

    public void ResetNbUse()
    {
        m_fCurrentNbUse = m_fStartNbUSe;
        if (m_oNBUseChangeCallback != null)
            m_oNBUseChangeCallback();
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        // Restores the remaining uses from the key that AddData writes.
        JObjectExt.GetDataVerif(oData, "m_fCurrentNbUse", ref m_fCurrentNbUse);
    }

    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        oData["m_fCurrentNbUse"] = JToken.FromObject(m_fCurrentNbUse);
    }
}
