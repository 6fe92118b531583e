/// <summary>
/// Road vehicle that stops at the road progression in front of the mansion. On stopping, it drops
/// its carried craft list and spawns one rotten head or body per counted unit at the centre of its
/// grid cell. Disabling resets the counts and clears the list. When the map editor interaction
/// exists, its input is added as a mask on the full-screen input. The stop progression is saved and
/// loaded.
/// </summary>
public class ObjectOnMapHearse : ObjectOnMapRoadVehicle
{
    public CraftList m_oCraftLit = new CraftList();

    public Object2DInputEvent m_oInput;

    /// <summary>
    /// Defaults to 1 until it is computed after the map loads or restored from a save.
    /// </summary>
    private float m_fProgressionOnRoadStop = 1;
    public int m_iRotenHeadDeliver = 0;
    public int m_iRotenBodyDeliver = 0;

    public override void OnEnable()
    {
        base.OnEnable();

        if(MapBuilderInteraction.m_sMapEditorInteraction != null)
        {
            this.m_oInput.m_eInputCamera = Object2DInputEventManager.InputCamera.PLAYER_CAMERA;
            MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreen.m_oMaskList.Add(this.m_oInput);
        }

        if(MapManager.m_bIsMapLoaded)
        {
            // This is computed only once the map is loaded; during loading, GetData supplies the
            // saved value.
            this.m_fProgressionOnRoadStop = GetProgressionInFrontOfMansion();
        }
    }

    public override void OnDisable()
    {
        base.OnDisable();

        if(MapBuilderInteraction.m_sMapEditorInteraction != null)
        {
            MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreen.m_oMaskList.Remove(this.m_oInput);
        }

        m_iRotenHeadDeliver = 0;
        m_iRotenBodyDeliver = 0;
        m_oCraftLit.Clear();
    }

    public override void OnStopping()
    {
        Inventory.m_sInventory.Drop(m_oCraftLit, this.m_oGridPosition);

        // Every spawned part lands on the same cell centre, one per count, so a count of 0 spawns
        // nothing.
        for (int i = 0; i < m_iRotenHeadDeliver; i++)
        {
            UnityEngine.Vector3 vPosition = GridMap.m_sGridMap.GetCenterCell(m_oGridPosition);
            ObjectOnMapBodyPart oBodyPart = BodyPartManager.m_sBodyPartManager.CreateBodyPart(vPosition, BodyPartType.HEAD_ROTEN,
                                                                                          CharacterType.VICTIM_BASIC, CharacterFamily.VICTIM,
                                                                                          BodyPartManager.HeadOrBody.HEAD, UnityEngine.Vector3.one);

            // Positioned again through SetPosition after creation so the object's own placement
            // logic runs.
            oBodyPart.SetPosition(vPosition);
        }

        for (int i = 0; i < m_iRotenBodyDeliver; i++)
        {
            UnityEngine.Vector3 vPosition = GridMap.m_sGridMap.GetCenterCell(m_oGridPosition);
            ObjectOnMapBodyPart oBodyPart = BodyPartManager.m_sBodyPartManager.CreateBodyPart(vPosition, BodyPartType.BODY_ROTEN,
                                                                                          CharacterType.VICTIM_BASIC, CharacterFamily.VICTIM,
                                                                                          BodyPartManager.HeadOrBody.BODY, UnityEngine.Vector3.one);

            oBodyPart.SetPosition(vPosition);
        }
    }

    public override float GetRoadProgressionStop()
    {
        return this.m_fProgressionOnRoadStop;
    }

    public override void AddData(Newtonsoft.Json.Linq.JObject oData)
    {
        base.AddData(oData);

        oData["ProgressionOnRoadStop"] = Newtonsoft.Json.Linq.JToken.FromObject(this.m_fProgressionOnRoadStop);
    }

    public override void GetData(Newtonsoft.Json.Linq.JObject oData)
    {
        base.GetData(oData);

        JObjectExt.GetDataVerif<float>(oData, "ProgressionOnRoadStop", ref m_fProgressionOnRoadStop);
    }
}
