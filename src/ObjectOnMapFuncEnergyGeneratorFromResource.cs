/*
 * Generator that burns a refillable resource. It produces only while the refill is not empty, the
 * grid function is active and the non-energy condition holds. Refresh counts down a timer and
 * consumes one unit per interval, and the refill's empty and refill callbacks re-evaluate
 * production. Interval and refill settings come from the ElectricityDataBase row, and the
 * remaining countdown is saved to and loaded from JSON.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;

public class ObjectOnMapFuncEnergyGeneratorFromResource : ObjectOnMapFuncEnergyProduce
{
    ObjectOnMapFuncRefill m_oRefill;

    public float m_fDeltaTimeBeforConsume;

    public float m_fDeltaTimeBeforConsumeLeft;

    public GameObject[] m_ProducingDisplay;

    public Squeesh[] m_oSqueesh;

    public SoundName m_oSoundNameOnProducing;

    private SoundInfo m_oSoundInfoOnProducing;

    public override void Awake()
    {
        base.Awake();
    }

    public override void OnEnable()
    {
        // Looked up before base.OnEnable runs; the subscriptions below require this
        // ObjectOnMapFuncRefill component to exist.
        m_oRefill = GetComponent<ObjectOnMapFuncRefill>();

        base.OnEnable();
        m_oRefill.m_oOnEmptyCallBack += RefreshProducing;
        m_oRefill.m_oRefillcallBack += RefreshProducing;

        m_bProducingEnergy = false;

        // Visuals change only on transitions in RefreshProducing, so they are forced off here to
        // give a known starting state.
        RefreshDisplayAndSound(false);
    }
    public override void OnDisable()
    {
        base.OnDisable();
        m_oRefill.m_oOnEmptyCallBack -= RefreshProducing;
        m_oRefill.m_oRefillcallBack -= RefreshProducing;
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
            // The interval is one unit's share of an hour, e.g. 4 units per hour gives a quarter
            // hour converted to in-game seconds.
            m_fDeltaTimeBeforConsume = DayNight.HourToInGameSecond(1 / ElectricityDataBase.Instance.Rows[GetObjectOnMapAttach().GetObjectOnMapType()]._ResourceQuantityConsumePerHour);
            m_fDeltaTimeBeforConsumeLeft = m_fDeltaTimeBeforConsume;
        }
    }

    public override void OnBuildFinished()
    {
        base.OnBuildFinished();
        RefreshActive();
    }

    public override void Refresh(float fDeltaTime)
    {
        base.Refresh(fDeltaTime);
        // The countdown pauses while not producing or while the grid function is inactive.
        if (m_bProducingEnergy && (GetObjectOnMapAttach() as ObjectOnMapGrid).m_bIsFunctionActive)
        {
            m_fDeltaTimeBeforConsumeLeft -= fDeltaTime;
            if (m_fDeltaTimeBeforConsumeLeft <= 0)
            {
                // Adding the interval instead of resetting carries the overshoot forward, e.g.
                // interval 10, 0.5 left and a tick of 2 gives -1.5 and then 8.5. At most one unit
                // is consumed per tick.
                m_fDeltaTimeBeforConsumeLeft += m_fDeltaTimeBeforConsume;
                m_oRefill.ConsumeResource();
            }
        }
    }

    public override void RefreshProducing()
    {
        base.RefreshProducing();
        bool wasProducing = m_bProducingEnergy;
        m_bProducingEnergy = !m_oRefill.IsEmpty() && (GetObjectOnMapAttach() as ObjectOnMapGrid).m_bIsFunctionActive && m_bActiveConditionExcludingEnergy;
        bool t_IsGeneratingElec = m_bProducingEnergy;
        // Display and squeeze effects are touched only when the producing state actually flips.
        if (wasProducing != t_IsGeneratingElec)
            RefreshDisplayAndSound(t_IsGeneratingElec);
    }
    public void RefreshDisplayAndSound(bool bProducing)
    {
        foreach (var oProducingDisplay in m_ProducingDisplay)
        {
            oProducingDisplay.SetActive(bProducing);
        }
        foreach (Squeesh t_oSqueesh in m_oSqueesh)
        {
            t_oSqueesh.enabled = bProducing;
        }
    }
    public override void AfterAllObjectOnMapLoad()
    {
        base.AfterAllObjectOnMapLoad();
        RefreshActive();
        // Forces visuals to the loaded state, since RefreshProducing updates them only on a
        // change.
        RefreshDisplayAndSound(m_bProducingEnergy);
    }

    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        // Only the remaining countdown is saved; the interval is rebuilt by Configure.
        oData["m_fDeltaTimeBeforConsumeLeft"] = m_fDeltaTimeBeforConsumeLeft;
    }
    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        oData.GetDataVerif("m_fDeltaTimeBeforConsumeLeft", ref m_fDeltaTimeBeforConsumeLeft);
    }
}
