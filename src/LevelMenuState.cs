/*
 * Game state whose handlers are all empty; entering it runs none of its own code.
 */
using UnityEngine;

public class LevelMenuState : GameState
{
    public override void OnState_Activate()
    {
    }

    public override void OnState_Deactivate()
    {

    }

    public override void OnState_Update()
    {
    }
}
