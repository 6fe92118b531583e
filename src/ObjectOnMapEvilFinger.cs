/*
 * A buildable map object that stores charge drawn from extra energy use and spends it on strikes
 * at a chosen world position. Once building finishes, the energy-consume component calls Charging,
 * which adds charge up to the full amount and resets that component's extra-consume ceiling to
 * what is still needed. While aiming, IncreaseTargetRange raises strike power from 0 toward 1 over
 * real time, limited by the charge held, and DisplayTarget draws it. HitPosition then starts a
 * coroutine that spends charge and applies either a small zap or, at power exactly 1, a delayed
 * big fire hit. The charge is written to and read from the object's JSON data.
 */
using Newtonsoft.Json.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObjectOnMapEvilFinger : ObjectOnMapBuildGround
{    
    public ObjectOnMapFuncEnergyConsumeExtra m_oObjectOnMapFuncEnergyConsumeExtra;
    /// <summary>
    /// Stored charge, kept between 0 and m_fFull_Charge by Charging and UsePower; OnEnable sets it
    /// to 0 and GetData restores the saved value.
    /// </summary>
    public float m_fCurrentCharge = 0;
    /// <summary>
    /// Strike power in the range 0 to 1; a strike counts as big only when this is exactly 1 (see
    /// MaxPower).
    /// </summary>
    public float m_fCurrentStrikePower = 0;
    public float m_fFull_Charge = 100;
    /// <summary>
    /// Multiplies converted amp-hours into charge; RefreshEnergyExtraNeeded divides by it to
    /// convert charge back into amp-hours.
    /// </summary>
    public float m_fEnergyTohargingFactor = 1;
    public float m_fSmall_HitchargeUsed = 1;
    /// <summary>
    /// Cost of a full-power strike; together with the small cost it also caps aiming power in
    /// IncreaseTargetRange.
    /// </summary>
    public float m_fBig_HitChargedUsed = 50;
    public float m_fEffectRange = 60;    
    /// <summary>
    /// Power gained per real second of aiming; at 1, full power takes one second of holding.
    /// </summary>
    public float m_fCurrentPowerIncreasePerSecond = 1f;    
    /// <summary>
    /// Zero means no aiming is in progress; IncreaseTargetRange stamps it on its first call and
    /// ResetTargetRange clears it.
    /// </summary>
    public float m_ftimeStartIncrease = 0;
    public ToolExt.SimpleCallBack m_oEvilFingerChargeChangeCallback;
    /// <summary>
    /// Maximum distance from the object's center for a strike; also the radius of the range circle
    /// drawn while aiming.
    /// </summary>
    public float m_fMaxShootRange = 1000f;

    public GameObject m_oFxFireBig;
    

    //Select
    public GameObject m_oButton;
    public GameObject m_oButtonPushed;
    public Object2DInputEvent m_oButtonInput;
    public GameObject m_oLightning;


    public GameObject m_oFingerPoint;

    
    public GaugeEvilFinger m_oGaugeEvilFinger;

    //FX
    public EffectOn_Multi m_oZapEffectMonster;
    public EffectOn_Speed m_oZapEffectOn_Speed;
    public EffectOn_Multi m_oSmallHitEffectEnnemy;
    public EffectOn_Multi m_oBigHitEffect;
    public EffectOn_Fire m_oBigHitfireEffect;
    const int I_NBELECTRICITY_COSTUME = 4;
    /// <summary>
    /// Reused as the stun time, the electrocute costume time, the pause after a big hit and the
    /// feedback text duration.
    /// </summary>
    const float F_STUN_DURATION = 0.5f;
    const float F_SMALL_HIT_ENNEMY = 1f;
    const float F_BIG_HIT_ENNEMY = 200;

    //Target
    public GameObject m_oTarget;
    /// <summary>
    /// Each HitPosition increments this, so any pending HitPositionAction holding an older value
    /// does nothing; only the latest request acts.
    /// </summary>
    int m_iTargetActiveIndex = 0;

    //sound
    SoundInfo m_oSoundCharging;
    SoundInfo m_oSoundCharged;

    /// <summary>
    /// True while a big hit runs; it blocks new strikes and keeps DisplayTarget from changing the
    /// finger frame.
    /// </summary>
    bool m_bBigFingerInProgress = false;
    bool m_bBigFingerTargetSet = false;

    public DrawCircle m_fShootRangeDrawCircle;
    public EvilFingerTarget m_oEvilTarget;

    public MouseEvilFinger m_oEvilFingerFX;

    public GameObject m_oFinger;
    public tk2dSpriteAnimator m_oFingerAnim;

    public override void Awake()
    {
        base.Awake();

        // Builds the effect bundles once: monsters get a stun plus a speed effect at 0.5 for half
        // a day, other characters a hit of 1, and big hits a hit of 200 plus fire.
        m_oZapEffectMonster = new EffectOn_Multi();
        EffectOn_Stunned oEffectOnStunned = new EffectOn_Stunned();
        oEffectOnStunned.m_fStunnedDuration = F_STUN_DURATION;
        m_oZapEffectMonster.m_oEffectOn_List.Add(oEffectOnStunned);

        m_oZapEffectOn_Speed = new EffectOn_Speed();
        m_oZapEffectOn_Speed.m_fSpeedPercentage = 0.5f;
        m_oZapEffectOn_Speed.m_fDuration = DayNight.HourToInGameSecond( 12 );//Half day
        m_oZapEffectMonster.m_oEffectOn_List.Add(m_oZapEffectOn_Speed);

        m_oSmallHitEffectEnnemy = new EffectOn_Multi();
        EffectOn_Hit oEffectOnHit = new EffectOn_Hit();
        oEffectOnHit.m_fHit = F_SMALL_HIT_ENNEMY;
        m_oSmallHitEffectEnnemy.m_oEffectOn_List.Add(oEffectOnHit);

        m_oBigHitEffect = new EffectOn_Multi();
        oEffectOnHit = new EffectOn_Hit();
        oEffectOnHit.m_fHit = F_BIG_HIT_ENNEMY;
        m_oBigHitEffect.m_oEffectOn_List.Add(oEffectOnHit);

        m_oBigHitfireEffect = new EffectOn_Fire();
    }

    public override void OnEnable()
    {
        base.OnEnable();
        m_fCurrentCharge = 0;

        m_oGaugeEvilFinger.SetEvilFinger(this);

        m_oFxFireBig.gameObject.SetActive(false);
        m_oTarget.gameObject.SetActive(false);

        m_oEvilTarget.gameObject.SetActive(false);
        m_bBigFingerInProgress = false;
        m_bBigFingerTargetSet = false;

        m_fShootRangeDrawCircle.gameObject.SetActive(false);

        m_fShootRangeDrawCircle.m_fRange = m_fMaxShootRange;
        m_fShootRangeDrawCircle.Refresh();

        // Subscribed here and unsubscribed in OnDisable, so enable and disable cycles don't stack
        // handlers.
        m_oButtonInput.CallbackPressed += OnPressButton;
        m_oButtonInput.CallbackRelease += OnReleaseButton;

        m_oButton.gameObject.SetActive(false);

        // Adds the button input to both full-screen inputs' mask lists; OnDisable removes it
        // again.
        MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreen.m_oMaskList.Add(m_oButtonInput);
        MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreenPRess.m_oMaskList.Add(m_oButtonInput);

    }

    public override void OnDisable()
    {
        base.OnDisable();

        // Charging is hooked in OnBuildFinished, so the hook is dropped here.
        m_oObjectOnMapFuncEnergyConsumeExtra.m_oConsumeTotalCallback -= Charging;

        // While the editor is in EVIL_FINGER state, calls SwitchEvilFinger with this object, the
        // same call a button release makes to enter that state.
        if (MapBuilderInteraction.m_sMapEditorInteraction != null && MapBuilderInteraction.m_sMapEditorInteraction.m_oState == MapBuilderInteraction.BuilderState.EVIL_FINGER)
        {
            MapBuilderInteraction.m_sMapEditorInteraction.SwitchEvilFinger(this);
        }

        m_oFxFireBig.gameObject.SetActive(false);
        ResetTargetRange();

        m_oButtonInput.CallbackPressed -= OnPressButton;
        m_oButtonInput.CallbackRelease -= OnReleaseButton;

        // Guarded because the static editor instance can be null at this point.
        if (MapBuilderInteraction.m_sMapEditorInteraction != null)
        {
            MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreen.m_oMaskList.Remove(m_oButtonInput);
            MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreenPRess.m_oMaskList.Remove(m_oButtonInput);
        }

    }
    public override void OnBuildFinished()
    {
        base.OnBuildFinished();
        // Charging begins only after building completes; the first ceiling is computed at once
        // with a 0.5 time step.
        m_oObjectOnMapFuncEnergyConsumeExtra.m_oConsumeTotalCallback += Charging;
        RefreshEnergyExtraNeeded(0.5f);
    }

    #region Power Charge
    /// <summary>
    /// Chooses the big cost only at power exactly 1 and otherwise the small cost, whatever the
    /// power. It deducts nothing unless the whole cost is available, e.g. charge 30 against a cost
    /// of 50 returns false. On success it notifies the listener and raises the extra-consume
    /// ceiling, since there is now more room to fill.
    /// </summary>
    bool UsePower(float fCurrentStrikePower)
    {        
        float fPowerNeeded = m_fSmall_HitchargeUsed;

        if (MaxPower(fCurrentStrikePower))
        {
            fPowerNeeded = m_fBig_HitChargedUsed;
        }
        if (fPowerNeeded <= m_fCurrentCharge)
        {
            m_fCurrentCharge -= fPowerNeeded;

            if (m_oEvilFingerChargeChangeCallback != null)
            {
                m_oEvilFingerChargeChangeCallback();
            }

            RefreshEnergyExtraNeeded(0.5f);
            return true;
        }
        else
        {
            return false;
        }
    }
    #endregion

    public void HitPosition(Vector3 vPosition)
    {
        // Invalidates any strike still waiting from an earlier call.
        m_iTargetActiveIndex++;

        //On pause si on est en mort on ne vois pas les visu
        if (Time.timeScale == 0)
        {
            // Only while time is frozen is the marker shown here, drawn twice as large for a
            // full-power strike. The coroutine's scaled-time wait does not advance at scale 0, so
            // the marker stays until time resumes.
            m_oTarget.gameObject.SetActive(true);
            m_oTarget.transform.position = vPosition;

            if (MaxPower(m_fCurrentStrikePower))
            {
                m_oTarget.transform.localScale = Vector2.one * 2;
            }
            else
            {
                m_oTarget.transform.localScale = Vector2.one * 1;
            }
        }

        if (MaxPower(m_fCurrentStrikePower))
        {
            m_bBigFingerTargetSet = true;
        }
        else
        {
            m_bBigFingerTargetSet = false;
        }
        
        // Power is passed by value, so resetting m_fCurrentStrikePower after this call does not
        // change the pending strike.
        StartCoroutine(HitPositionAction(vPosition, m_iTargetActiveIndex, m_fCurrentStrikePower));
    }

    public IEnumerator HitPositionAction(Vector3 vPosition,int iTargetActiveIndex, float fCurrentStrikePower)
    {
        // Waits in scaled time, so while paused the strike is held until time resumes; then the
        // marker is hidden.
        yield return new WaitForSeconds(0.001f);
        m_oTarget.gameObject.SetActive(false);

        if (iTargetActiveIndex == m_iTargetActiveIndex && !m_bBigFingerInProgress)
        {           

            // Range is checked before UsePower, so an out-of-range strike costs no charge.
            if (IsInRange(vPosition))
            {
                if (UsePower(fCurrentStrikePower))
                {
                    if (MaxPower(fCurrentStrikePower))
                    {
                        // Pins the finger on its last frame until the big hit ends, since
                        // DisplayTarget skips frame updates while this flag is set.
                        m_bBigFingerInProgress = true;
                        m_oFingerAnim.SetFrame(m_oFingerAnim.DefaultClip.frames.Length - 1);

                        SoundManager.m_sSoundManager.PlayGameSound(SoundName.EVIL_FINGER_START_BIG_HIT, vPosition);

                        m_oFxFireBig.gameObject.SetActive(false);
                        // Turned off and on so the fire effect restarts even if it was already
                        // active.
                        m_oFxFireBig.gameObject.SetActive(true);

                        yield return new WaitForSeconds(0.8f);

                        // After the 0.8 s wind-up, effects are applied only if the object is still
                        // active; the flags below are still reset either way.
                        if (isActiveAndEnabled)
                        {
                            FXSystem.m_sFXSystem.StartFX(48, vPosition);
                            FXSystem.m_sFXSystem.StartFX(50, m_oFingerPoint.transform.position);

                            CameraTremble.m_sCameraTremble.Tremble(10);

                            // Characters within m_fEffectRange take the big hit and fire, while
                            // only objects in the grid cell containing the position catch fire.
                            List<Character> oCharacterList = GetTargetedCharacterList(vPosition);

                            foreach (Character oCharacter in oCharacterList)
                            {
                                m_oBigHitEffect.EffectOnCharacter(this.gameObject, oCharacter);
                                m_oBigHitfireEffect.EffectOnCharacter(this.gameObject, oCharacter);
                            }

                            List<ObjectOnMap> oObjectList = GridMap.m_sGridMap.GetObjectOnMapList<ObjectOnMap>(GridMap.m_sGridMap.GetGridPositionFromWorldPos(vPosition));

                            foreach(ObjectOnMap oObject in oObjectList)
                            {
                                m_oBigHitfireEffect.EffectOnObjectOnMap(this.gameObject, oObject);
                            }

                            StartCoroutine(DisplayElectrocute(oCharacterList, F_STUN_DURATION));


                            SoundManager.m_sSoundManager.PlayGameSound(SoundName.EVIL_FINGER_BIG_IMPACT, vPosition);

                            m_oFxFireBig.gameObject.SetActive(false);
                        }

                        // Keeps the big-hit lock for the stun duration before frame, flags and new
                        // strikes are released.
                        yield return new WaitForSeconds(F_STUN_DURATION);
                        m_oFingerAnim.SetFrame(0);

                        m_bBigFingerInProgress = false;
                        m_bBigFingerTargetSet = false;
                    }
                    else
                    {
                        List<Character> oCharacterList = GetTargetedCharacterList(vPosition);

                        FXSystem.m_sFXSystem.StartFX(49, vPosition);
                        FXSystem.m_sFXSystem.StartFX(51, m_oFingerPoint.transform.position);
                        CameraTremble.m_sCameraTremble.Tremble(2);

                        foreach (Character oCharacter in oCharacterList)
                        {
                            // Monsters get the stun and slow bundle and one more electrocute
                            // level; other characters take the small hit.
                            if (oCharacter is Monster)
                            {
                                m_oZapEffectMonster.EffectOnCharacter(this.gameObject, oCharacter);

                                (oCharacter as Monster).m_oMonsterVital.m_fElectrocuteLevel++;
                            }
                            else
                            {
                                m_oSmallHitEffectEnnemy.EffectOnCharacter(this.gameObject, oCharacter);
                            }

                        }

                        StartCoroutine(DisplayElectrocute(oCharacterList, F_STUN_DURATION));

                        SoundManager.m_sSoundManager.PlayGameSound(SoundName.EVIL_FINGER_SMALL_IMPACT, vPosition);
                    }

                }
                else
                {
                    TextFeedBack.m_sTextFeedBack.DisplayText(ScriptLocalization.EVIL_FINGER_NOT_ENOUGH_CHARGE, vPosition, true, Color.red, F_STUN_DURATION);
                }

            }
            else
            {
                TextFeedBack.m_sTextFeedBack.DisplayText(ScriptLocalization.EVIL_FINGER_NOT_IN_RANGE, vPosition, true, Color.red, F_STUN_DURATION);
            }
        }

    }

    bool MaxPower(float fPower)
    {
        // Exact equality; IncreaseTargetRange caps power with Mathf.Min(1, …), so it can land on
        // exactly 1.
        return fPower == 1;
    }

    public List<Character> GetTargetedCharacterList(Vector3 vPosition)
    {
        // Characters near the position within the effect radius, shared by both strike kinds.
        return CharacterAI.GetCharacterProximity(vPosition, m_fEffectRange);
    }

    /// <summary>
    /// Shows FX on each head and puts on the electrocute costume, then removes the costume after
    /// fDuration in scaled time.
    /// </summary>
    IEnumerator DisplayElectrocute(List<Character> oCharacterList, float fDuration)
    {

        foreach (Character oCharacter in oCharacterList)
        {
            FXSystem.m_sFXSystem.StartFX(47, oCharacter.m_oCharacterDisplay.m_oHead.gameObject);
        }

        foreach (Character oCharacter in oCharacterList)
        {
            CostumeManager.m_sCostumeManager.SetCostume(oCharacter, CostumeManager.CostumeType.ELECTROCUTE, CostumePart.COSTUME_ALL);
        }

        yield return new WaitForSeconds(fDuration);

        foreach (Character oCharacter in oCharacterList)
        {
            CostumeManager.m_sCostumeManager.RemoveCostume(oCharacter);
        }

    }

    public void StartDisplayTarget()
    {
        // Starts each aiming pass at zero power and shows the target sized to the effect radius,
        // the range circle and the cursor FX.
        m_fCurrentStrikePower = 0;
        m_oEvilTarget.gameObject.SetActive(true);
        
        m_oEvilTarget.SetRange(m_fEffectRange);
        

        m_fShootRangeDrawCircle.gameObject.SetActive(true);
        m_oEvilFingerFX.gameObject.SetActive(true);
    }

    public void DisplayTarget(Vector3 vPosition)
    {
        m_oEvilTarget.SetFilling(m_fCurrentStrikePower);
        m_oEvilTarget.transform.position = vPosition;
        
        // Colors mark an out-of-range position and full power.
        m_oEvilTarget.SetColor(!IsInRange(vPosition), MaxPower(m_fCurrentStrikePower));
        
        m_oEvilFingerFX.SetCharge(m_fCurrentStrikePower);

        // Rotates from 270 degrees at power 0 to 360 at power 1, e.g. power 0.5 gives 315.
        m_oFinger.transform.rotation = Quaternion.Euler(0, 0, 270 + 90 * m_fCurrentStrikePower);

        if (!m_bBigFingerInProgress && !m_bBigFingerTargetSet)
        {
            // Frame is floor(frames × power) capped at the last frame, e.g. with 10 frames power
            // 0.35 gives frame 3 and power 1 gives 10, capped to 9.
            m_oFingerAnim.SetFrame(Mathf.Min(Mathf.FloorToInt(m_oFingerAnim.DefaultClip.frames.Length * m_fCurrentStrikePower), m_oFingerAnim.DefaultClip.frames.Length - 1));
        }
        

    }

    public void IncreaseTargetRange(Vector3 vPosition)
    {
        // The first call starts the timer and the charging sound; later calls only recompute
        // power.
        if (m_ftimeStartIncrease == 0)
        {
            m_ftimeStartIncrease = Time.realtimeSinceStartup;

            //sound
            m_oSoundCharging = SoundManager.m_sSoundManager.PlayGameSound(SoundName.EVIL_FINGER_CHARGING, vPosition);
        }

        float fPrevious_Strike_power = m_fCurrentStrikePower;
        // Elapsed real time times the rate, capped at 1; real time keeps charging independent of
        // time scale.
        m_fCurrentStrikePower = Mathf.Min(1, (Time.realtimeSinceStartup - m_ftimeStartIncrease) * m_fCurrentPowerIncreasePerSecond);

        // Also capped by the charge held: (charge − small cost) / (big cost − small cost), floored
        // at 0. With costs 1 and 50 and charge 25.5, power stops at 0.5; below the small cost it
        // stays 0.
        m_fCurrentStrikePower = Mathf.Min(m_fCurrentStrikePower, Mathf.Max(0,((m_fCurrentCharge - m_fSmall_HitchargeUsed) / (m_fBig_HitChargedUsed - m_fSmall_HitchargeUsed))));

        // Fires only on the call that reaches full power, swapping the charging sound for the
        // charged sound.
        if (fPrevious_Strike_power < 1 && m_fCurrentStrikePower >= 1)
        {
            SoundManager.m_sSoundManager.StopSound(m_oSoundCharging);
            m_oSoundCharged = SoundManager.m_sSoundManager.PlayGameSound(SoundName.EVIL_FINGER_FULL_CHARGED, vPosition);
        }

    }

    /// <summary>
    /// Returns aiming to its idle state; the next IncreaseTargetRange restarts the timer and sound.
    /// </summary>
    public void ResetTargetRange()
    {
        m_fCurrentStrikePower = 0;
        m_ftimeStartIncrease = 0;

        //the layout can destroy them before
        if (m_oSoundCharged != null && SoundManager.m_sSoundManager != null)
        {
            SoundManager.m_sSoundManager.StopSound(m_oSoundCharged);
        }

        //pression was stop
        if (m_oSoundCharging != null && SoundManager.m_sSoundManager != null)
        {
            SoundManager.m_sSoundManager.StopSound(m_oSoundCharging);
        }
    }

    /// <summary>
    /// Hides every aiming visual, returns the finger to its resting 270 degrees and clears power.
    /// </summary>
    public void EndDisplayTarget()
    {
        m_oEvilTarget.gameObject.SetActive(false);
        m_fShootRangeDrawCircle.gameObject.SetActive(false);
        m_oEvilFingerFX.gameObject.SetActive(false);
        m_oFinger.transform.rotation = Quaternion.Euler(0, 0, 270);
        
        m_oFxFireBig.gameObject.SetActive(false);
        ResetTargetRange();
    }

    /// <summary>
    /// Hook Script
    /// </summary>
    public void Charging(float fEnergy, float fDeltaTime)
    {
        // Converts the watts consumed over fDeltaTime to amp-hours, scales them by the charging
        // factor and adds them, capped at full charge.
        float fAperHour = ObjectOnMapFuncEnergy.WattToAmperHour(fEnergy, fDeltaTime);

        m_fCurrentCharge = Mathf.Min(
            m_fCurrentCharge + (fAperHour * m_fEnergyTohargingFactor),
            m_fFull_Charge);

        if (m_oEvilFingerChargeChangeCallback != null)
        {
            m_oEvilFingerChargeChangeCallback();
        }

        // Recomputes the ceiling with the same time step so the next draw matches the room left.
        RefreshEnergyExtraNeeded(fDeltaTime);
    }

    private void RefreshEnergyExtraNeeded(float fDeltaTime)
    {
        // Room left to fill, converted back to watts over fDeltaTime, becomes the most extra
        // energy the consumer may draw; at full charge it is 0.
        float fNeededChargeFull = m_fFull_Charge - m_fCurrentCharge;
        m_oObjectOnMapFuncEnergyConsumeExtra.m_fMaxExtraConsume = ObjectOnMapFuncEnergy.AmperHourToWatt(fNeededChargeFull / m_fEnergyTohargingFactor, fDeltaTime);
    }

    /// <summary>
    /// Test if the coordinates are in the range of this oEvilFinger
    /// </summary>
    /// <param name="vPos">Test Coordinates</param>
    bool IsInRange(Vector3 vPos)
    {
        // Compares squared lengths to avoid a square root; a point exactly at max range counts as
        // out of range.
        return (vPos - GetCenterWorldPos()).sqrMagnitude < m_fMaxShootRange * m_fMaxShootRange;
    }


    #region Select
    public override void OnSelected()
    {
        base.OnSelected();

        // Selection shows the button in its unpressed look; deselection hides both looks.
        m_oButton.SetActive(true);
        m_oButtonPushed.SetActive(false);
    }

    public override void OnUnselected()
    {
        base.OnUnselected();
        m_oButton.SetActive(false);
        m_oButtonPushed.SetActive(false);
    }

    void OnPressButton(Object2DInputEvent obutton)
    {
        m_oButtonPushed.SetActive(true);
    }

    void OnReleaseButton(Object2DInputEvent obutton)
    {
        // Release enters EVIL_FINGER mode only if the editor is not already in it; the pressed
        // look is cleared either way.
        if (MapBuilderInteraction.m_sMapEditorInteraction.m_oState != MapBuilderInteraction.BuilderState.EVIL_FINGER)
        {
            MapBuilderInteraction.m_sMapEditorInteraction.SwitchEvilFinger(this);
        }
        m_oButtonPushed.SetActive(false);
    }
    #endregion


    #region Data
    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        // Only the current charge is added here; GetData reads the same key back.
        oData["m_fCurrentCharge"] = JToken.FromObject(m_fCurrentCharge);
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);

        oData.GetDataVerif<float>("m_fCurrentCharge", ref m_fCurrentCharge);
    }
    #endregion
}
