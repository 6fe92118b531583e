/*
 * One icon in a power's chain: level 0 unlocks a lockable power, and level n raises it to upgrade
 * n. Its step cost comes from the power, so the icon is either bought as a whole or refunded as a
 * whole. Icons are linked to the ones below and above. A level can be bought only once the level
 * below is unlocked, and refunded only while the level above is not, which keeps purchases in
 * order from the bottom up. Nothing changes on the power until OnValid.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class FightXPPointUnlock : FightXPPointItem
{
    CharacterAI.PowerItemLockableUpgradable m_oPowerItemLockableUpgradable;
    public ActionIconButtonCharacterUpgrade oActionIconButtonUpgrade;

    public Image[] m_iImages;
    public TextMeshProUGUI[] m_iTexts;
    public TextMeshProUGUI m_oTextPoint;

    int m_iUnlockLevel;

    bool m_bUnlockPointSpent = false;

    FightXPPointUnlock m_oPrevious;
    FightXPPointUnlock m_oNext;

    public override void OnDisable()
    {
        base.OnDisable();
        // Cleared so that a reused icon does not keep a purchase or links from an earlier chain.
        m_bUnlockPointSpent = false;
        m_oPrevious = null;
        m_oNext = null;
    }
    public void SetPower(CharacterAI.PowerItemLockableUpgradable oPowerItemLockableUpgradable, int iUnlockLevel, FightXPPointUnlock oPrevious)
    {
        m_oPowerItemLockableUpgradable = oPowerItemLockableUpgradable;
        m_iUnlockLevel = iUnlockLevel;
        m_oPrevious = oPrevious;
        
        // The level sets the price: the unlock cost for level 0 and the upgrade price for every
        // other level.
        if (m_iUnlockLevel == 0)
            m_iNbPointForEachStep = oPowerItemLockableUpgradable.GetNbPointCostUnlock();
        else
            m_iNbPointForEachStep = oPowerItemLockableUpgradable.GetUpgradePrice(m_iUnlockLevel);

        m_oTextPoint.text = ScriptLocalization.FIGHT_LEVEL_UP_POINT_SHORT.Replace("[POINT]", m_iNbPointForEachStep.ToString());
        oActionIconButtonUpgrade.SetUpgrade(oPowerItemLockableUpgradable, m_iUnlockLevel);
    }

    public void SetNext(FightXPPointUnlock oNext)
    {
        m_oNext = oNext;
    }
    /// <summary>
    /// Replaces the base buttons with transparency: opaque when unlocked, half transparent when it
    /// can be bought now, faint otherwise; the cost label shows only while the level is not
    /// unlocked.
    /// </summary>
    public override void RefreshButtonActive()
    {

        if (IsUnlocked())
        {
            foreach (Image oImage in m_iImages)
            {
                oImage.color = new Color(oImage.color.r, oImage.color.g, oImage.color.b, 1);
            }

            foreach (TextMeshProUGUI oImage in m_iTexts)
            {
                oImage.color = new Color(oImage.color.r, oImage.color.g, oImage.color.b, 1);
            }

            m_oTextPoint.gameObject.SetActive(false);
        
        }
        else if (CanBeUnlocked() && EnoughPointToDistribut())
        {
            foreach (Image oImage in m_iImages)
            {
                oImage.color = new Color(oImage.color.r, oImage.color.g, oImage.color.b, 0.5f);
            }

            foreach (TextMeshProUGUI oImage in m_iTexts)
            {
                oImage.color = new Color(oImage.color.r, oImage.color.g, oImage.color.b, 0.5f);
            }

            m_oTextPoint.gameObject.SetActive(true);
        
        }
        else
        {
            foreach (Image oImage in m_iImages)
            {
                oImage.color = new Color(oImage.color.r, oImage.color.g, oImage.color.b, 0.1f);
            }
            foreach (TextMeshProUGUI oImage in m_iTexts)
            {
                oImage.color = new Color(oImage.color.r, oImage.color.g, oImage.color.b, 0.1f);
            }

            m_oTextPoint.gameObject.SetActive(true);
        }
    }

    public bool IsUnlockedSystem()
    {
        
        // Unlocked on the power itself: for level 0 the power is not locked, and for higher levels
        // it is upgraded to at least this level.
        return (m_iUnlockLevel == 0 && !m_oPowerItemLockableUpgradable.IsLocked())
            || (m_iUnlockLevel != 0 && m_oPowerItemLockableUpgradable.m_iLevelUpgraded >= m_iUnlockLevel);
    }

    public bool IsUnlocked()
    {
        return IsUnlockedSystem() || m_bUnlockPointSpent;
    }

    public bool CanBeUnlocked()
    {
        // Level 0 has no prerequisite; higher levels need the icon below to be unlocked, whether
        // it was bought now or earlier.
        return !IsUnlocked() && (m_iUnlockLevel == 0 || (m_iUnlockLevel != 0 && m_oPrevious.IsUnlocked()));
    }

    public bool CanBeLocked()
    {
        // Only a purchase made in this panel can be undone, and only from the top of the chain.
        return m_bUnlockPointSpent && (m_oNext == null || !m_oNext.IsUnlocked());
    }
    public override void OnAddPoint()
    {
        m_bUnlockPointSpent = true;
        base.OnAddPoint();
    }
    public override void OnSubstractPoint()
    {
        m_bUnlockPointSpent = false;
        base.OnSubstractPoint();
    }

    public override void OnValid()
    {
        if (m_bUnlockPointSpent)
        {
            if (m_iUnlockLevel == 0)
                m_oPowerItemLockableUpgradable.UnLock();
            else
            {
                m_oPowerItemLockableUpgradable.UnLock();
                // Raises the power one step at a time, so validating level 3 on a power at level 1
                // upgrades it twice; the lower icons then have nothing left to do.
                while (m_oPowerItemLockableUpgradable.m_iLevelUpgraded < m_iUnlockLevel)
                    m_oPowerItemLockableUpgradable.Upgrade();
            }
        }
    }

    public void OnClick()
    {
        // A tap refunds when it can and otherwise buys when the level is affordable; affordability
        // is checked before OnAddPoint sets the purchase flag.
        if (IsUnlocked() && CanBeLocked())
            OnSubstractPoint();
        else if (CanBeUnlocked() && EnoughPointToDistribut())
            OnAddPoint();
    }



}
