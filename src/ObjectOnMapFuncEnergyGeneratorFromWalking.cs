using Newtonsoft.Json.Linq;
using UnityEngine;

public class ObjectOnMapFuncEnergyGeneratorFromWalking : ObjectOnMapFuncEnergyProduce
{
    ObjectOnMapFuncRefill m_oRefill;

    public float m_fDeltaTimeBeforConsume;

    public float m_fDeltaTimeBeforConsumeLeft;

    /// <summary>
    /// Must be assigned: OnEnable subscribes to its filling-change callback.
    /// </summary>
    public ObjectOnMapFuncEnergyBattery m_oBattery;

    public bool m_bTaskAdded;

    /// <summary>
    /// Both thresholds are compared against ChargeLevel values, with 1 meaning full.
    /// </summary>
    const float F_BATTERY_LEVEL_NEED_TO_REFILL = 0.9f;
    const float F_BATTERY_LEVEL_REFILL_FULL = 1f;

    private GameObject m_oReloadIcon;

    public GameObject[] m_oOnWalking;

    private SoundInfo oTreadmillSound;

    public override void Awake()
    {
        base.Awake();
    }



    public override void OnEnable()
    {
        base.OnEnable();

        m_bProducingEnergy = false;

        m_bTaskAdded = false;

        m_oBattery.m_oCallBackBatteryFillingChange += OnBatteryChange;
        m_bWalking = false;

    }
    public override void OnDisable()
    {
        base.OnDisable();
        m_oBattery.m_oCallBackBatteryFillingChange -= OnBatteryChange;
        // Disabling hides the icon, switches off walking visuals and withdraws any queued task.
        HideReload();

        foreach (var oOnWalking in m_oOnWalking)
        {
            oOnWalking.SetActive(false);
        }

        RemoveTask();
    }
    public override void Configure()
    {
        base.Configure();
        if (ElectricityDataBase.Instance.Rows.ContainsKey(GetObjectOnMapAttach().GetObjectOnMapType()))
        {
            if (m_oRefill != null)
            {
                m_oRefill.m_iQuantityFull = ElectricityDataBase.Instance.Rows[GetObjectOnMapAttach().GetObjectOnMapType()]._RefillWithResourceQuantity;
                m_oRefill.m_oTypeReload = ElectricityDataBase.Instance.Rows[GetObjectOnMapAttach().GetObjectOnMapType()]._RefillWithResourceType;
                m_oRefill.m_iQuantityConsume = 1;
            }
            m_fDeltaTimeBeforConsume = DayNight.HourToInGameSecond(1 / ElectricityDataBase.Instance.Rows[GetObjectOnMapAttach().GetObjectOnMapType()]._ResourceQuantityConsumePerHour);

            m_fDeltaTimeBeforConsumeLeft = m_fDeltaTimeBeforConsume;

        }

    }

    public override void OnBuildFinished()
    {
        base.OnBuildFinished();

        // Tasks are added here only once the map is loaded; after a load, AfterAllObjectOnMapLoad
        // resyncs the flag from the queue instead.
        if (MapManager.m_bIsMapLoaded)
        {
            AddTask();
        }
    }

    private void DisplayReload()
    {
        if (m_oReloadIcon == null)
        {
            m_oReloadIcon = GUIProvider.m_sGUIProvider.GetGUIIngame(GUIProvider.GUIType.RELOAD_REFILL);
        }
        // Repositioned on every call, even when the icon already exists.
        m_oReloadIcon.transform.position = GetObjectOnMapAttach().GetCenterWorldPos();
    }

    private void HideReload()
    {
        if (m_oReloadIcon != null)
        {
            m_oReloadIcon.SetActive(false);
            // Dropping the reference makes the next DisplayReload request a new icon.
            m_oReloadIcon = null;
        }
    }

    public override void RefreshProducing()
    {
        base.RefreshProducing();
        // Production needs both the active condition and a walker.
        m_bProducingEnergy = m_bActiveConditionExcludingEnergy && m_bWalking;

        // Here the task follows the active condition alone, whatever the battery level;
        // OnBatteryChange handles battery levels.
        if (!m_bActiveConditionExcludingEnergy)
        {
            RemoveTask();
        }
        else
        {
            AddTask();
        }
    }

    public void OnBatteryChange()
    {
        // Below full adds a task; at full the task is removed only when nobody is walking, so a
        // task being walked stays queued.
        if (!BatteryConnectedFull())
        {
            AddTask();
        }
        else if (!m_bWalking)
        {
            RemoveTask();
        }
    }

    public bool BatteryConnectedFull()
    {
        return BatteryConnectedFillingEqualOrAbove(F_BATTERY_LEVEL_REFILL_FULL);
    }

    /// <summary>
    /// Returns true when the device's own battery and every grid battery are at least 0.9.
    /// </summary>
    public bool BatteryConnectedNeedRecharged()
    {
        return BatteryConnectedFillingEqualOrAbove(F_BATTERY_LEVEL_NEED_TO_REFILL);
    }

    /// <summary>
    /// The device's own battery is checked first; if it is below the level, grid batteries are not
    /// examined. E.g. level 1 with one grid battery at 0.95 gives false.
    /// </summary>
    private bool BatteryConnectedFillingEqualOrAbove(float fRefillLevel)
    {
        if (m_oBattery.ChargeLevel() >= fRefillLevel)
        {
            foreach (ObjectOnMapFuncEnergyBattery t_oBattery in m_oEnergyGrid.m_oEnergyBattery)
            {
                if (t_oBattery.ChargeLevel() < fRefillLevel)
                {
                    return false;
                }
            }
            return true;
        }
        return false;
    }

    public void AddTask()
    {
        // Both the flag and a queue lookup, where -1 means no task, must show no task, which
        // prevents duplicate entries.
        if (!m_bTaskAdded && ToDoPowerWalk.m_sToDoPowerWalk.GetTaskIDForPowerWalk(this) == -1)
        {
            ToDoTaskPowerWalk toDoTaskPowerWater = new ToDoTaskPowerWalk();
            toDoTaskPowerWater.m_oGeneratorFromWalking = this;
            ToDoPowerWalk.m_sToDoPowerWalk.AddTask(toDoTaskPowerWater);
            m_bTaskAdded = true;
            DisplayReload();
        }
    }

    private void RemoveTask()
    {
        if (m_bTaskAdded && ToDoPowerWalk.m_sToDoPowerWalk != null)
        {
            ToDoPowerWalk.m_sToDoPowerWalk.RemovePowerWalk(this);
            m_bTaskAdded = false;
            HideReload();
        }
    }

    public void ForcePoweerWalkTask(int iID)
    {
        (ToDoPowerWalk.m_sToDoPowerWalk.GetTaskFromId(iID) as ToDoTaskPowerWalk).m_bPowerWalkForced = true;
    }

    public override void AfterAllObjectOnMapLoad()
    {
        base.AfterAllObjectOnMapLoad();
        // The flag is rebuilt from the queue after load because this class does not save it.
        m_bTaskAdded = ToDoPowerWalk.m_sToDoPowerWalk.GetTaskIDForPowerWalk(this) != -1;
    }

    bool m_bWalking;

    public void StartWalking()
    {
        m_bWalking = true;
        RefreshProducing();
        foreach (var oOnWalking in m_oOnWalking)
        {
            oOnWalking.SetActive(true);
        }
        // Kept so StopWalking can stop this sound.
        oTreadmillSound = SoundManager.m_sSoundManager.PlayGameSound(SoundName.TREADMILL, gameObject);
    }

    public void StopWalking()
    {
        m_bWalking = false;
        // Production is cleared directly here rather than through RefreshProducing.
        m_bProducingEnergy = false;
        foreach (var oOnWalking in m_oOnWalking)
        {
            if (oOnWalking != null)
            {
                oOnWalking.SetActive(false);
            }
        }

        if (SoundManager.m_sSoundManager != null)
        {
            if (oTreadmillSound != null)
            {
                SoundManager.m_sSoundManager.StopSound(oTreadmillSound);
                oTreadmillSound = null;
            }
        }
    }
}
