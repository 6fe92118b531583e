/*
 * Game state that shows only the menu screen named "Help" when activated; its other handlers do
 * nothing.
 */
using UnityEngine;

public class HelpScreenState : GameState
{
    public override void OnState_Activate()
    {
        Error.Assert(MenuScreenManager.m_sMenuScreenManager != null);

        MenuScreenManager.m_sMenuScreenManager.ShowOnlyScreen("Help");
    }

    public override void OnState_Deactivate()
    {

    }

    public override void OnState_Update()
    {
    }
}
