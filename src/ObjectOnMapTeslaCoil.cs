/*
 * Drives a ground-built tesla coil that repeatedly shocks the closest character of a targeted
 * family while its function is active and characters stand in its circular zone. Both zone entry
 * and activation changes start the Shooting coroutine, and a flag keeps only one loop running.
 * Each shot applies a shared hit-and-fire effect and shows a costume and FX. It also starts or
 * extends an electricity peak, during which the energy consumer draws its maximum. The shot and
 * peak timers are saved, and a peak still pending when the object is enabled or loaded is resumed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json.Linq;

public class ObjectOnMapTeslaCoil : ObjectOnMapBuildGround
{
    private ObjectOnMapFuncCircularZoneTrigger m_oObjectOnMapFuncCircularZoneTrigger = null;
    private ObjectOnMapFuncEnergyConsumeVariable m_oObjectOnMapFuncEnergyConsumeVariable = null;
    private ObjectOnMapFuncActiveCondition m_oObjectOnMapFuncActiveCondition = null;
    /// <summary>
    /// Handle of the peak coroutine that is actually counting down, so OnDisable can stop it;
    /// coroutines that only extend a running peak are not stored here.
    /// </summary>
    private Coroutine m_oElectricityPeakCoroutine = null;

    private bool m_bInShootingLoop = false;
    private float m_fShootingDeltaTimeLeft = 0;
    /// <summary>
    /// Seconds between shots; the countdown adds this value rather than resetting to it, so
    /// overshoot from frame timing carries over.
    /// </summary>
    public float m_fShootingDeltaTime = 0.2f;

    public GameObject m_oFirePos;
    public EffectOn_Multi m_oElectrocuteEffect = null;

    private const float F_TESLA_HIT = 5;
    private const float F_TESLA_FIRE_SUCCESS = 0.01f;
    private const float F_ELECTROCUTE_DURATION = 0.4f;
    private const float F_ELECTIC_PEAK_DURATION = 0.2f;

    /// <summary>
    /// Seconds left at maximum energy use; a value above zero means UseMax has been called and
    /// StopUseMax is still owed.
    /// </summary>
    public float m_fElectrictyPeakTimeLeft = 0;

    private SoundName m_oSoundElectrocute = SoundName.TESLA_ELECTRIC_CHOCK;

    /// <summary>
    /// Flag mask, matched with a bitwise AND in GetClosestCharacterTargeted.
    /// </summary>
    public CharacterFamily m_oCharacterFamillyTargeted = CharacterFamily.ALL_ENNEMIE;

    public override void OnEnable()
    {
        base.OnEnable();

        m_oObjectOnMapFuncCircularZoneTrigger = GetComponent<ObjectOnMapFuncCircularZoneTrigger>();
        m_oObjectOnMapFuncEnergyConsumeVariable = GetComponent<ObjectOnMapFuncEnergyConsumeVariable>();

        // Zeroing the time before the restart sends ElectricityPeak into its starting branch, so
        // UseMax is called again for the resumed time.
        if (m_fElectrictyPeakTimeLeft > 0)
        {
            float fPausedElectricityPeakValue = m_fElectrictyPeakTimeLeft;
            m_fElectrictyPeakTimeLeft = 0;
            m_oElectricityPeakCoroutine = StartCoroutine(ElectricityPeak(fPausedElectricityPeakValue));
        }

        m_bInShootingLoop = false;
        m_fShootingDeltaTimeLeft = m_fShootingDeltaTime;

        // Rebuilt on every enable: a hit of F_TESLA_HIT plus a fire effect with
        // F_TESLA_FIRE_SUCCESS chance, both applied by each electrocution.
        m_oElectrocuteEffect = new EffectOn_Multi();
        EffectOn_Hit oEffectOn_Hit = new EffectOn_Hit();
        oEffectOn_Hit.m_fHit = F_TESLA_HIT;
        m_oElectrocuteEffect.m_oEffectOn_List.Add(oEffectOn_Hit);

        EffectOn_Fire oEffectOnFire = new EffectOn_Fire();
        oEffectOnFire.m_fChanceSuccess = F_TESLA_FIRE_SUCCESS;
        m_oElectrocuteEffect.m_oEffectOn_List.Add(oEffectOnFire);

        m_oObjectOnMapFuncActiveCondition = GetComponent<ObjectOnMapFuncActiveCondition>();
        m_oObjectOnMapFuncActiveCondition.m_oOnActiveRefreshWhenChanged += OnRefreshActive;

    }

    public override void OnDisable()
    {
        base.OnDisable();
        // EnterZone is subscribed in OnBuildFinished, not in OnEnable.
        m_oObjectOnMapFuncCircularZoneTrigger.m_oCharacterEnterZone -= EnterZone;
        m_oObjectOnMapFuncActiveCondition.m_oOnActiveRefreshWhenChanged -= OnRefreshActive;
        if (m_oElectricityPeakCoroutine != null)
        {
            StopCoroutine(m_oElectricityPeakCoroutine);
            m_oElectricityPeakCoroutine = null;
            // The stopped coroutine never reaches its own StopUseMax, so it is called here; the
            // remaining time is kept so OnEnable can resume the peak.
            if (m_fElectrictyPeakTimeLeft > 0)
            {
                m_oObjectOnMapFuncEnergyConsumeVariable.StopUseMax();
            }
        }
    }

    public override void OnBuildFinished()
    {
        base.OnBuildFinished();

        m_oObjectOnMapFuncCircularZoneTrigger.m_oCharacterEnterZone += EnterZone;
    }

    public void EnterZone(Character oCharacter, int iX, int iy)
    {
       // Extra calls while a loop is already running end at once because of m_bInShootingLoop.
       StartCoroutine(Shooting());
    }

    private void OnRefreshActive()
    {
        if (m_bIsFunctionActive)
        {
            StartCoroutine(Shooting());
        }
    }

    IEnumerator Shooting()
    {
        // Only one loop runs at a time; any other call returns without yielding.
        if (m_bInShootingLoop == false)
        {
            m_bInShootingLoop = true;
            // Ends when the zone empties or the function goes inactive, then clears the flag so a
            // later entry or activation can start a new loop.
            while (m_oObjectOnMapFuncCircularZoneTrigger.GetCharacterInside().Count > 0 && m_bIsFunctionActive)
            {
                while (m_fShootingDeltaTimeLeft > 0)
                {
                    m_fShootingDeltaTimeLeft -= Time.deltaTime;
                    yield return null;
                }


                // All characters inside may be of untargeted families, in which case this is null.
                Character oTargetedCharacter = GetClosestCharacterTargeted();

                if (m_bIsFunctionActive && oTargetedCharacter != null)
                {
                    StartCoroutine(Electrocute(oTargetedCharacter, F_ELECTROCUTE_DURATION));
                    // Read before the peak starts. If no peak was running, the new coroutine does
                    // the countdown and its handle is kept; otherwise it only raises the remaining
                    // time and ends at once.
                    bool bNewPeak = m_fElectrictyPeakTimeLeft <= 0;
                    Coroutine oPeakCoroutine = StartCoroutine(ElectricityPeak(F_ELECTIC_PEAK_DURATION));
                    if (bNewPeak)
                    {
                        m_oElectricityPeakCoroutine = oPeakCoroutine;
                    }

                    SoundManager.m_sSoundManager.PlayGameSound(m_oSoundElectrocute, gameObject);
                    // Added, not assigned: with the 0.2 default, a wait that ended at -0.01 makes
                    // the next wait 0.19.
                    m_fShootingDeltaTimeLeft += m_fShootingDeltaTime;
                }
                else
                {
                    // No target this time: wait one frame before checking again.
                    yield return null;
                }
                while (m_fShootingDeltaTimeLeft > 0)
                {
                    m_fShootingDeltaTimeLeft -= Time.deltaTime;
                    yield return null;
                }
                // Guarantees that each iteration takes at least one frame.
                yield return null;
            }
            m_bInShootingLoop = false;
        }
    }

    /// <summary>
    /// Returns null when no character matches. Distance is squared and measured in the XY plane,
    /// because the Vector2 cast drops z.
    /// </summary>
    private Character GetClosestCharacterTargeted()
    {
        float fClosestDistance = float.MaxValue;
        Character oClosestCharacter = null;

        Vector3 vTeslaWorldPos = GetCenterWorldPos();

        HashSet<Character> oCharaterInRange = m_oObjectOnMapFuncCircularZoneTrigger.GetCharacterInside();
        foreach (Character oCharacter in oCharaterInRange)
        {
            if ((oCharacter.m_eCharacterFamily & m_oCharacterFamillyTargeted) != CharacterFamily.NONE)
            {
                float fDistance = ((Vector2)(oCharacter.transform.position - vTeslaWorldPos)).sqrMagnitude;
                if (fDistance < fClosestDistance)
                {
                    oClosestCharacter = oCharacter;
                    fClosestDistance = fDistance;
                }
            }
        }

        return oClosestCharacter;
    }

    /// <summary>
    /// Applies the shared effect and starts two FX, one on the head and one at the fire point. It
    /// then puts the electrocute costume on for the given seconds and removes it afterwards.
    /// </summary>
    public IEnumerator Electrocute(Character oCharacter, float fDurationCostume)
    {
        m_oElectrocuteEffect.EffectOnCharacter(gameObject, oCharacter);

        FXSystem.m_sFXSystem.StartFX(47, oCharacter.m_oCharacterDisplay.m_oHead.gameObject);
        CostumeManager.m_sCostumeManager.SetCostume(oCharacter, CostumeManager.CostumeType.ELECTROCUTE, CostumePart.COSTUME_ALL);

        GameObject oFxDirectToCharacter = FXSystem.m_sFXSystem.StartFX(54, m_oFirePos.gameObject);

        yield return new WaitForSeconds(fDurationCostume);

        CostumeManager.m_sCostumeManager.RemoveCostume(oCharacter);
    }

    public IEnumerator ElectricityPeak(float fDurationCostume)
    {
        // A peak is already counting down, so only raise its remaining time to the larger value
        // and end without yielding. For example, 0.05 left with 0.2 requested gives 0.2 to the
        // running loop.
        if (m_fElectrictyPeakTimeLeft > 0)
        {
            m_fElectrictyPeakTimeLeft = Mathf.Max(m_fElectrictyPeakTimeLeft, fDurationCostume);
        }
        else
        {
            m_fElectrictyPeakTimeLeft = fDurationCostume;
            m_oObjectOnMapFuncEnergyConsumeVariable.UseMax();
            while (m_fElectrictyPeakTimeLeft > 0)
            {
                // The yield comes before the subtraction, so the starting frame's time is not
                // charged.
                yield return null;
                m_fElectrictyPeakTimeLeft -= Time.deltaTime;
            }
            m_oObjectOnMapFuncEnergyConsumeVariable.StopUseMax();
        }
    }


    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        oData["m_fShootingDeltaTimeLeft"] = m_fShootingDeltaTimeLeft;
        // This key spelling must match the one read in GetData.
        oData["ElectircityPeak"] = m_fElectrictyPeakTimeLeft;
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        oData.GetDataVerif("m_fShootingDeltaTimeLeft", ref m_fShootingDeltaTimeLeft);
        oData.GetDataVerif("ElectircityPeak", ref m_fElectrictyPeakTimeLeft);
    }

    public override void AfterAllObjectOnMapLoad()
    {
        base.AfterAllObjectOnMapLoad();
        // Restarts shooting if characters are already inside once all map objects have loaded.
        if(m_oObjectOnMapFuncCircularZoneTrigger.GetCharacterInside().Count > 0)
        {
            StartCoroutine(Shooting());
        }

        if (m_fElectrictyPeakTimeLeft > 0)
        {
            // Uses the same zero-then-restart as OnEnable, so a loaded peak calls UseMax again.
            float fOldElectricityPeakValue = m_fElectrictyPeakTimeLeft;
            m_fElectrictyPeakTimeLeft = 0;
            m_oElectricityPeakCoroutine = StartCoroutine(ElectricityPeak(fOldElectricityPeakValue));
        }
    }
}
