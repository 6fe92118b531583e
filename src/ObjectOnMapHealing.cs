/// <summary>
/// Healing bed that keeps one patient and has it treated by a doctor task. Built beds join a static
/// list, and GetHealingAvailable hands out the first functioning, unreserved one. SetPatient
/// subscribes to the patient's disable event and queues one doctor task. TreatPatient then adds
/// life at a fixed interval, while BeginHealing and EndHealing switch the animators, costume and
/// sound. The patient is saved by ID, resolved after loading, and set again in
/// AfterAllObjectOnMapLoad to rebuild its subscription and task.
/// </summary>
public class ObjectOnMapHealing : ObjectOnMapFurniture
{
    public static System.Collections.Generic.List<ObjectOnMapHealing> m_sObjectOnMapHealingList = new System.Collections.Generic.List<ObjectOnMapHealing>();

    public SoundName m_oSoundNameHeal = SoundName.NO_SOUND;

    public tk2dSpriteAnimator[] m_oRunningAnimator;
    public tk2dSpriteAnimator[] m_oStaticAnimator;

    private SoundInfo m_oHealingSound;

    /// <summary>
    /// GetHealingAvailable skips reserved beds; this class never sets the flag itself.
    /// </summary>
    [UnityEngine.HideInInspector]
    public bool m_bReserved;
    private Character m_oPatient;
    public WorkingPosition[] m_oPatientPosition;
    public WorkingPosition[] m_oDoctorPosition;

    private float m_fTimePerHealthPoint;
    private float m_fHealingTime;

    public static ObjectOnMapHealing GetHealingAvailable()
    {
        for (int i = 0; i < m_sObjectOnMapHealingList.Count; i++)
        {
            if (m_sObjectOnMapHealingList[i].m_bIsFunctionActive
                && m_sObjectOnMapHealingList[i].m_bReserved == false)
            {
                return m_sObjectOnMapHealingList[i];
            }
        }

        return null;
    }

    public override void OnEnable()
    {
        base.OnEnable();

        m_oPatient = null;

        // Converts the configured healings per hour into in-game seconds per heal. For example, 4
        // per hour gives a quarter hour.
        m_fTimePerHealthPoint = DayNight.HourToInGameSecond(1 / GamePlayDataBase.Instance.F_NUMBER_OF_HEALING_PER_HOUR._ValueF);
    }

    public override void OnDisable()
    {
        base.OnDisable();

        // Only built beds were added to the list in OnBuildFinished.
        if (m_bBuildFinished)
        {
            m_sObjectOnMapHealingList.Remove(this);
        }

        this.RemovePatient();

        if(m_oHealingSound != null && SoundManager.m_sSoundManager != null)
        {
            SoundManager.m_sSoundManager.StopSound(m_oHealingSound);
            m_oHealingSound = null;
        }
    }

    public override void OnBuildFinished()
    {
        base.OnBuildFinished();

        m_sObjectOnMapHealingList.Add(this);
    }

    public void SetPatient(Character oPatient)
    {
        // An earlier patient is released first so its disable callback and doctor task do not
        // linger.
        if (m_oPatient != null)
        {
            this.RemovePatient();
        }

        m_oPatient = oPatient;
        m_oPatient.m_oCallDisable += OnPatientDisable;

        if(MapManager.m_bIsMapLoaded && this.isActiveAndEnabled)
        {
            // A result of -1 means no doctor task exists yet, which keeps one task per bed.
            if (ToDoDoctor.m_sToDoDoctor.GetTaskIDForHealingPad(this) == -1)
            {
                ToDoTaskDoctor oTaskDoctor = new ToDoTaskDoctor();
                oTaskDoctor.m_oHealingPad = this;
                ToDoDoctor.m_sToDoDoctor.AddTask(oTaskDoctor);
            }
        }
    }

    public bool HasPatient(Character oPatient)
    {
        return m_oPatient == oPatient;
    }

    public bool HasPatient()
    {
        return m_oPatient != null;
    }

    public void RemovePatient()
    {
        if (m_oPatient != null)
        {
            if(ToDoDoctor.m_sToDoDoctor != null && MapManager.m_bIsMapLoaded)
            {
                ToDoDoctor.m_sToDoDoctor.RemoveHealingPad(this);
            }

            m_oPatient.m_oCallDisable -= OnPatientDisable;
            m_oPatient = null;
            // Healing progress is reset, so the next patient starts a fresh interval.
            m_fHealingTime = 0;
        }
    }

    public void TreatPatient(float fDeltaTime)
    {
        m_fHealingTime += fDeltaTime;

        // At most one heal happens per call, and the remainder carries over. With an interval of
        // 10 and 25 seconds in one frame, one heal leaves 15, and the next call heals again.
        if (m_fHealingTime > m_fTimePerHealthPoint)
        {
            UnityEngine.Color oColor = Character.GetColorType(m_oPatient.m_eCharacterFamily, m_oPatient);
            TextFeedBack.m_sTextFeedBack.DisplayText("+" + ((int)GamePlayDataBase.Instance.F_LIFE_PER_HEALING._ValueF).ToString(), m_oPatient.m_oCharacterDisplay.m_oHead.transform.position, true, oColor, 0.5f);
            // The life setter caps it at full life.
            m_oPatient.m_oCharacterVital.m_fLife += GamePlayDataBase.Instance.F_LIFE_PER_HEALING._ValueF;

            m_fHealingTime -= m_fTimePerHealthPoint;
        }
    }

    public bool IsPatientHealed()
    {
        // An exact comparison works only because added life is capped at full life.
        return m_oPatient.m_oCharacterVital.m_fLife == m_oPatient.m_oCharacterCarac.m_fFullLife.GetFloatValue();
    }

    void OnPatientDisable(Character oCharacter)
    {
        this.RemovePatient();
    }

    public UnityEngine.Vector3 GetPatientPosition()
    {
        // Returns the first active patient slot, or the zero vector if no slot is active.
        foreach(WorkingPosition oPatientPosition in m_oPatientPosition)
        {
            if(oPatientPosition.gameObject.activeInHierarchy)
            {
                return oPatientPosition.transform.position;
            }
        }

        return UnityEngine.Vector3.zero;
    }

    public UnityEngine.Vector3 GetDoctorPosition()
    {
        foreach (WorkingPosition oDoctorPosition in m_oDoctorPosition)
        {
            if (oDoctorPosition.gameObject.activeInHierarchy)
            {
                return oDoctorPosition.transform.position;
            }
        }

        return UnityEngine.Vector3.zero;
    }

    public void BeginHealing()
    {
        StartAnimation(true);

        CostumeManager.m_sCostumeManager.SetCostume(m_oPatient, CostumeManager.CostumeType.HEALING, CostumePart.COSTUME_ALL);

        if(m_oSoundNameHeal != SoundName.NO_SOUND)
        {
            m_oHealingSound = SoundManager.m_sSoundManager.PlayGameSound(m_oSoundNameHeal, this.GetCenterWorldPos());
        }
    }

    public void EndHealing()
    {
        StartAnimation(false);

        if (CostumeManager.m_sCostumeManager != null)
        {
            CostumeManager.m_sCostumeManager.RemoveCostume(m_oPatient);
        }

        if (m_oHealingSound != null)
        {
            SoundManager.m_sSoundManager.StopSound(m_oHealingSound);
            m_oHealingSound = null;
        }
    }

    public void StartAnimation(bool bRunning)
    {
        // Running animators play only while healing and static ones play only while idle; null or
        // inactive animators are skipped.
        foreach (tk2dSpriteAnimator oRunningAnimator in m_oRunningAnimator)
        {
            if (oRunningAnimator != null && oRunningAnimator.gameObject.activeInHierarchy)
            {
                if (bRunning)
                {
                    oRunningAnimator.Play();
                }
                else
                {
                    oRunningAnimator.Stop();
                }
            }
        }

        foreach (tk2dSpriteAnimator oStaticAnimator in m_oStaticAnimator)
        {
            if (oStaticAnimator != null && oStaticAnimator.gameObject.activeInHierarchy)
            {
                if (!bRunning)
                {
                    oStaticAnimator.Play();
                }
                else
                {
                    oStaticAnimator.Stop();
                }
            }
        }
    }

    public override void AddData(Newtonsoft.Json.Linq.JObject oData)
    {
        base.AddData(oData);

        oData["fHealingTime"] = Newtonsoft.Json.Linq.JToken.FromObject(m_fHealingTime);

        if (m_oPatient != null)
        {
            oData["oPatient"] = m_oPatient.sUniqueID;
        }
        else
        {
            // The "_null_" marker records that the bed has no patient.
            oData["oPatient"] = "_null_";
        }
    }

    public override void GetData(Newtonsoft.Json.Linq.JObject oData)
    {
        base.GetData(oData);

        JObjectExt.GetDataVerif<float>(oData, "fHealingTime", ref m_fHealingTime);

        // Only the ID is stored at this point; ResolveRef turns it into the Character.
        Character.m_sCharacterResolve.ReadRefTokenTemp(this, oData, "oPatient");
    }

    public override void ResolveRef()
    {
        base.ResolveRef();

        Character.m_sCharacterResolve.ResolveOnObject(this, "oPatient", ref m_oPatient);
    }

    public override void AfterAllObjectOnMapLoad()
    {
        base.AfterAllObjectOnMapLoad();

        if (m_oPatient != null)
        {
            // The field is cleared before SetPatient so that RemovePatient does not run on the
            // restored patient, which would zero the loaded healing time and remove its doctor
            // task.
            Character oPatient = m_oPatient;
            m_oPatient = null;
            SetPatient(oPatient);
        }
    }
}
