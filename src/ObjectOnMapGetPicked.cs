public abstract class ObjectOnMapGetPicked : ObjectOnMap
{
    public SoundName m_oSoundNamePlantCollect = SoundName.PLANT_COLLECT;

    public SoundName m_oSoundNameFinishPlantCollect = SoundName.PLANT_COLLECTING_FINISHED;

    private UnityEngine.GameObject m_oPickedIcon;
    public IconOnObjectManager.IconType m_oIconTypeOnMarked;
    public System.Collections.Generic.List<CraftList> m_oProduceOnPicked;

    [UnityEngine.HideInInspector]
    public float m_fPickingProgress;

    public abstract CostumeManager.CostumeType GetPickingCostume();
    public abstract void StartPicking();
    public abstract void UpdatePicking(float fDeltaTime);
    public abstract void EndPicking();

    public override void OnEnable()
    {
        base.OnEnable();

        // Each enable restarts progress at 1; a loaded save then overwrites it through GetData.
        m_fPickingProgress = 1;
    }

    public void AddToBePicked()
    {
        if(MapManager.m_bIsMapLoaded && isActiveAndEnabled)
        {
            // Any existing task is removed before a new one is added, so repeated marking leaves
            // exactly one task.
            ToDoPick.m_sToDoPick.RemoveToBePicked(this);
            ToDoTaskPick oTaskPick = new ToDoTaskPick();
            oTaskPick.m_oObjectOnMapGetPicked = this;
            ToDoPick.m_sToDoPick.AddTask(oTaskPick);
        }

        // The icon is fetched once and reused, and only its position is updated; this step runs
        // even when no task was queued.
        if(m_oPickedIcon == null)
        {
            m_oPickedIcon = IconOnObjectManager.m_sIconManage.GetIcon(m_oIconTypeOnMarked);
        }
        m_oPickedIcon.transform.position = transform.position;
    }

    public void RemoveToBePicked()
    {
        if (ToDoPick.m_sToDoPick != null)
        {
            ToDoPick.m_sToDoPick.RemoveToBePicked(this);
        }

        if(m_oPickedIcon != null)
        {
            m_oPickedIcon.SetActive(false);
            m_oPickedIcon = null;
        }
    }

    public override void OnDisable()
    {
        base.OnDisable();

        this.RemoveToBePicked();
    }

    public virtual CostumeManager.CostumeType GetGoPickingCostume()
    {
        return CostumeManager.CostumeType.NO_COSTUME;
    }

	public virtual void PickingFinished()
    {
        foreach (CraftList oCraftList in m_oProduceOnPicked)
        {
            Inventory.m_sInventory.Drop(oCraftList, m_oGridPosition);
        }
        // Deactivating triggers OnDisable, which withdraws any task and releases the icon.
        gameObject.SetActive(false);
    }

    public virtual bool IsPickingFinished()
    {
        return (m_fPickingProgress <= 0);
    }

    public override void AddData(Newtonsoft.Json.Linq.JObject oData)
    {
        base.AddData(oData);

        oData["PickingProgress"] = m_fPickingProgress;
        // A task ID of -1 means no pick task is queued for this object.
        oData["ToBePickedUp"] = ToDoPick.m_sToDoPick.GetTaskIDForPicked(this) != -1;
    }

    public override void GetData(Newtonsoft.Json.Linq.JObject oData)
    {
        base.GetData(oData);

        JObjectExt.GetDataVerif<float>(oData, "PickingProgress", ref m_fPickingProgress);

        bool bPickup = false;
        JObjectExt.GetDataVerif<bool>(oData, "ToBePickedUp", ref bPickup);
        if(bPickup)
        {
            AddToBePicked();
        }
    }
}
