/*
 * Runs a crafter that uses the spam to-do list. A finished craft adds the produced count to the
 * advertising manager's spam counter instead of dropping items. The craft panel opens on selection
 * only once the build is complete.
 */
using UnityEngine;


public class ObjectOnMapComputer : ObjectOnMapCrafter
{
    public override ToDoCraftWithMachine GetCraftTodo()
    {
        return ToDoCraftSpam.m_sToDoCraftSpam;
    }

    //==================================================
    // Selection
    //==================================================

    public override void OnSelected()
    {
        base.OnSelected();

        if (IsBuildFinish())
        {
            CraftPanel.m_sCraftPanel.Show();
            CraftPanel.m_sCraftPanel.SetCrafter(this);
        }
    }

    public override void OnUnselected()
    {
        base.OnUnselected();
        if (CraftPanel.m_sCraftPanel != null && CraftPanel.m_sCraftPanel.m_oCrafter == this)
        {
            CraftPanel.m_sCraftPanel.Hide();
        }
    }

    //================================================
    // Production
    //==================================================

    public override void Producing()
    {
        var ListProduced = m_oCraftReceipe[m_oCraftQueueStarted.m_iCraftReceipeIndex].m_fCraftProduce;

        // Each recipe of this machine is expected to produce only SPAM.
        Error.Assert(ListProduced.GetOneType() == ObjectOnMapType.SPAM);

        Singleton<AdvertisingManager>.m_sInstance.m_iNbSpam += ListProduced.GetNbOneType();
    }
}
