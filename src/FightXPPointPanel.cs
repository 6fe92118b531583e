/*
 * Level-up panel where a character spends fight XP points on stamina and on unlocking or upgrading
 * powers. SetCharacter fills the attribute view and builds one column of FightXPPointUnlock icons
 * for each lockable, upgradable power. It then wires every FightXPPointItem under the panel to the
 * character and to this panel. Items report each change through RefreshDisplayOnPointChange, which
 * redraws the points left and all items. OK applies every item's OnValid and Cancel refunds them;
 * both then call Hide, which removes the icons and calls the character's PointAssigned.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class FightXPPointPanel : InGamePanel
{
    private Character m_oCharacter;
    public FightAttributInfo m_oFightAttributInfo;
    private FightXPPointItem[] m_oFightXPPointItemList;
    public TextMeshProUGUI m_oTextPointProgression;
    public GameObject m_oAnchorPower;

    private const float F_DECAL_Y = 150;
    private const float F_DECAL_X = 110;

    public override void OnDisable()
    {
        base.OnDisable();
        if (ActionIconManager.m_sActionIconManager != null)
            ActionIconManager.m_sActionIconManager.RemoveAllActionIcon(m_oAnchorPower);
    }

    public override void Hide()
    {
        base.Hide();
        if (ActionIconManager.m_sActionIconManager != null)
            ActionIconManager.m_sActionIconManager.RemoveAllActionIcon(m_oAnchorPower);

        m_oCharacter.PointAssigned();
    }
    public void SetCharacter(Character oCharacter)
    {
        m_oCharacter = oCharacter;
        m_oFightAttributInfo.SetCharacter(oCharacter);

        // This first pass only counts the columns, so that the row can be centered.
        int iNbUpgradableIcon = 0;

        foreach (CharacterAI.PowerItem oPowerItem in oCharacter.m_oCharaterAI.m_oPowerItemList)
        {
            if (oPowerItem is CharacterAI.PowerItemLockableUpgradable)
                iNbUpgradableIcon++;
        }

        float fICurrentX = F_DECAL_X;
        // Centers the columns on x = F_DECAL_X: with 3 columns the start is 110 - 110 = 0, giving
        // 0, 110 and 220; with a single column it is 110.
        float fStartX = fICurrentX - (((iNbUpgradableIcon - 1) * F_DECAL_X) / 2);
        float fY = 0;
        foreach (CharacterAI.PowerItem oPowerItem in oCharacter.m_oCharaterAI.m_oPowerItemList)
        {
            if (oPowerItem is CharacterAI.PowerItemLockableUpgradable)
            {
                // The level 0 icon unlocks the power and sits at the bottom of its column.
                GameObject oIcon = ActionIconManager.m_sActionIconManager.GetActionIconButton(ActionIconManager.PrefabButtonType.UPGRADE_ACTION, oPowerItem.m_oActionIcon, true);
                FightXPPointUnlock oUnlockIcon = oIcon.GetComponent<FightXPPointUnlock>();
                oUnlockIcon.SetPower(oPowerItem as CharacterAI.PowerItemLockableUpgradable, 0, null);

                CharacterAI.PowerItemLockableUpgradable oPowerItemLockableUpgradable = oPowerItem as CharacterAI.PowerItemLockableUpgradable;

                fY = 0;
                oIcon.transform.SetParent(m_oAnchorPower.transform, false);
                oIcon.transform.position = m_oAnchorPower.transform.position + new Vector3(fStartX, fY, 1);
                int iUpgrade = 1;
                fY += F_DECAL_Y;
                // Each upgrade level is placed F_DECAL_Y higher and is chained to the icon below
                // through SetPower and SetNext; the unlock rules rely on this chain to keep
                // purchases in order.
                foreach (CharacterAI.PowerUpgrade oPowerUpgrade in oPowerItemLockableUpgradable.m_oUpgrade)
                {
                    oIcon = ActionIconManager.m_sActionIconManager.GetActionIconButton(ActionIconManager.PrefabButtonType.UPGRADE_ACTION, oPowerItem.m_oActionIcon, true);
                    FightXPPointUnlock oPrevious = oUnlockIcon;
                    oUnlockIcon = oIcon.GetComponent<FightXPPointUnlock>();
                    oUnlockIcon.SetPower(oPowerItem as CharacterAI.PowerItemLockableUpgradable, iUpgrade, oPrevious);
                    oPrevious.SetNext(oUnlockIcon);
                    oIcon.transform.SetParent(m_oAnchorPower.transform, false);
                    oIcon.transform.position = m_oAnchorPower.transform.position + new Vector3(fStartX, fY, 1);
                    iUpgrade++;
                    fY += F_DECAL_Y;
                }

                fStartX += F_DECAL_X;

            }
        }

        // Collected after the icons are parented, so the icons are included with the other items
        // when the anchor lies under the panel.
        m_oFightXPPointItemList = GetComponentsInChildren<FightXPPointItem>();
        foreach (FightXPPointItem oFightXPPoint in m_oFightXPPointItemList)
        {
            oFightXPPoint.SetCharacter(oCharacter);
            oFightXPPoint.SetEditPointPanel(this);
            oFightXPPoint.RefreshDisplayOnPointChange();
        }

        RefreshDisplayOnPointChange();

    }

    public void RefreshDisplayOnPointChange()
    {

        m_oTextPointProgression.text = ScriptLocalization.FIGHT_LEVEL_UP_POINT_LEFT.Replace("[POINT]", m_oCharacter.m_oCharacterVital.m_iNbFightXPPointLeft.ToString());
        // All items are redrawn, so spending on one item can change what the others allow.
        foreach (FightXPPointItem oFightXPItem in m_oFightXPPointItemList)
        {
            oFightXPItem.RefreshDisplayOnPointChange();
        }
    }

    void OnCancel()
    {

        // Refunds happen before Hide, so the character's points are already restored when
        // PointAssigned runs.
        foreach (FightXPPointItem oDisteributor in m_oFightXPPointItemList)
        {
            oDisteributor.OnCancel();
        }
        Hide();
    }

    void OnOk()
    {
        foreach (FightXPPointItem oDisteributor in m_oFightXPPointItemList)
        {
            // An upgrade icon raises its power through all lower levels by itself, so the order of
            // the items within a chain does not matter.
            oDisteributor.OnValid();
        }
        MapBuilderInteraction.m_sMapEditorInteraction.RefreshCharacterActionITem();
        Hide();
    }



    public override void OnEscape()
    {
        // Escape counts as Cancel, so any points handed out are returned.
        OnCancel();
        base.OnEscape();
    }
}
