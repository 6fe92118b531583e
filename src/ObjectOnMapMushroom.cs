/*
 * A mushroom on the ground that characters pick. It adds itself to the shared growing-things list
 * for mushrooms while enabled and removes itself on disable. Picking uses the same costume for
 * going to the mushroom and for picking it, and needs no start or end step.
 */
using UnityEngine;

/// <summary>
/// Class for Mushroom Things on ground
/// </summary>
/// 
public class ObjectOnMapMushroom : ObjectOnMapGetPicked
{
    const float F_PICKED_MUSHROOM_DURATION = 5.0f;

    #region Init
    public override void OnEnable()
    {
        base.OnEnable();
        ThingsGrowingManager<ObjectOnMapMushroom>.m_oGrowingThingsList.Add(this);
    }

    public override void OnDisable()
    {
        base.OnDisable();
        ThingsGrowingManager<ObjectOnMapMushroom>.m_oGrowingThingsList.Remove(this);
    }
    #endregion

    public override void SetOnMap(Vector3 vPosition)
    {
        base.SetOnMap(vPosition);
        // Resets the sprite depth so the mushroom sorts correctly at its new place.
        GetComponentInChildren<SpriteDepth>().UpdateDepthDefault();
    }

    #region Picking

    public override CostumeManager.CostumeType GetGoPickingCostume()
    {
        return CostumeManager.CostumeType.PICK_MUSH_ROOM;
    }

    public override CostumeManager.CostumeType GetPickingCostume()
    {
        return CostumeManager.CostumeType.PICK_MUSH_ROOM;
    }

    public override void StartPicking()
    {

    }

    public override void UpdatePicking(float fDeltaTime)
    {
        // Each second of picking removes 1/5 of progress, so a full unit of progress drains in
        // five seconds.
        m_fPickingProgress -= fDeltaTime / F_PICKED_MUSHROOM_DURATION;
    }

    public override void EndPicking()
    {

    }
    #endregion
}
