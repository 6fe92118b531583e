/*
 * Runs a crafting machine whose smoke-hat animations start when crafting begins and stop when it
 * ends. It hands out the smoke-house to-do, and switches its input to the player camera when the
 * map-builder interaction exists.
 */
using UnityEngine;

public class ObjectOnMapSmokeHouse : ObjectOnMapCrafter
{
    public SmokerHatAnim[] m_oHatAnimList;

    override public void OnEnable()
    {
        base.OnEnable();
        // In the map builder, clicks are read through the player camera instead.
        if (MapBuilderInteraction.m_sMapEditorInteraction != null)
        {
            GetComponent<Object2DInputEvent>().m_eInputCamera = Object2DInputEventManager.InputCamera.PLAYER_CAMERA;
        }
    }

    public override void BeginCrafting()
    {
        base.BeginCrafting();
        foreach (SmokerHatAnim variableSmokeHatAnim in m_oHatAnimList)
        {
            variableSmokeHatAnim.StartSmoking();
        }
    }

    public override void EndCrafting()
    {
        base.EndCrafting();

        foreach (SmokerHatAnim variableSmokeHatAnim in m_oHatAnimList)
        {
            // Hats that are missing or inactive in the hierarchy are skipped when stopping.
            if (variableSmokeHatAnim != null && variableSmokeHatAnim.gameObject.activeInHierarchy)
            {
                variableSmokeHatAnim.StopSmoking();
            }
        }
    }

    public override ToDoCraftWithMachine GetCraftTodo()
    {
        return ToDoCraftSmokeHouse.m_sToDoCraftSmokeHouse;
    }
}
