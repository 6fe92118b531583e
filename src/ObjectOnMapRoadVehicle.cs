/*
 * Drives a vehicle along the road between the first two road entry points that GridMap holds, from
 * progression 0 to 1, with an optional stop in between. PassingBy is the main loop. It moves the
 * vehicle each frame through UpdatePositionOnRoad, stops the wheels and sound at the stop point,
 * waits a number of in-game hours, then drives to the end and deactivates the object. Disabling
 * stops the sound and takes the vehicle off the map. Progression, end points and stop duration are
 * saved, so a loaded vehicle resumes where it was.
 */
using Newtonsoft.Json.Linq;
using System.Collections;
using System.Linq;
using UnityEngine;

public class ObjectOnMapRoadVehicle : ObjectOnMap
{
    public float m_fDrivingSpeed = 0.01f;
    /// <summary>
    /// Fraction of the way from m_vRoadPositionStart to m_vRoadPositionEnd, used as the Lerp
    /// factor. At m_fDrivingSpeed 0.01 it gains 0.01 per second of scaled time, so a full crossing
    /// takes 100 seconds.
    /// </summary>
    private float m_fRoadProgression;
    public float m_fStoppingDurationInHour = 20f;

    private Vector3 m_vRoadPositionStart;
    private Vector3 m_vRoadPositionEnd;

    public BouncingOnRoad m_oBoucingOnRaod;
    public AnimateContinusRotate m_oWheel1Anim;
    public AnimateContinusRotate m_oWheel2Anim;
    public AnimateContinusRotate m_oWheel3ExtraAnim;

    public SoundName m_oSoundNameRoad = SoundName.MERCHANT_ROAD;
    public SoundName m_oSoundNameStop = SoundName.NO_SOUND;
    /// <summary>
    /// Name of the sound now playing, kept so UnPauseSound can start it again.
    /// </summary>
    private SoundName m_oCurrentSoundNameStop = SoundName.NO_SOUND;

    public override void OnEnable()
    {
        base.OnEnable();
        if (GridMap.m_sGridMap != null)
        {
            // At least two entry points are needed; the first two are the road's ends, which are
            // added by roads placed on the grid's left or right edge.
            if (GridMap.m_sGridMap.m_oRoadEnterPosition.Count > 1)
            {
                m_fRoadProgression = 0;
                m_vRoadPositionStart = GridMap.m_sGridMap.m_oRoadEnterPosition[0];
                m_vRoadPositionEnd = GridMap.m_sGridMap.m_oRoadEnterPosition[1];

                // While a map is still loading, the drive is started later by
                // AfterAllObjectOnMapLoad, once saved progression has been read.
                if(MapManager.m_bIsMapLoaded)
                    StartCoroutine(PassingBy());
            }
        }
    }

    public override void OnDisable()
    {
        base.OnDisable();

        SoundStop();
        RemoveOnMap();
    }
    #region Sound

    private SoundInfo m_oSoundInfo;

    /// <summary>
    /// Any sound already playing is stopped first, so at most one sound is tracked at a time.
    /// NO_SOUND only stops.
    /// </summary>
    private void SoundStart(SoundName oSoundName)
    {
        SoundStop();

        if (oSoundName != SoundName.NO_SOUND)
        {
            m_oSoundInfo = SoundManager.m_sSoundManager.PlayGameSound(oSoundName, gameObject);
            m_oCurrentSoundNameStop = oSoundName;
        }
    }

    private void SoundStop()
    {
        if (m_oSoundInfo != null && SoundManager.m_sSoundManager != null)
        {
            SoundManager.m_sSoundManager.StopSound(m_oSoundInfo);
            m_oSoundInfo = null;
            m_oCurrentSoundNameStop = SoundName.NO_SOUND;
        }
    }

    public void PauseSound()
    {
        if (m_oSoundInfo != null && SoundManager.m_sSoundManager != null)
        {
            m_oSoundInfo.m_oAudioSource.Pause();
        }
    }

    /// <summary>
    /// Plays the recorded name anew through SoundStart instead of resuming the paused source, so
    /// the sound restarts from its beginning.
    /// </summary>
    public void UnPauseSound()
    {
        if (m_oSoundInfo != null && SoundManager.m_sSoundManager != null)
        {
            SoundStart(m_oCurrentSoundNameStop);
        }
    }
    #endregion

    /// <summary>
    /// Falls back to the first active monster's grid cell when there is no front door.
    /// </summary>
    protected float GetProgressionInFrontOfMansion()
    {
        if (ObjectOnMapDoor.m_oFrontDoor != null)
        {
            return GetProgressionFromPos(ObjectOnMapDoor.m_oFrontDoor.m_oGridPosition);
        }
        else
        {
            return GetProgressionFromPos(Monster.m_sMonsterActiveList.First().m_oCharacterMove.m_oGridPos);
        }
    }

    /// <summary>
    /// Turns a grid column into a road fraction. For example, column 30 on a grid 60 cells wide
    /// gives 0.5.
    /// </summary>
    public float GetProgressionFromPos(IntVector2 vPos)
    {
        return vPos.x / (float)GridMap.m_sGridMap.m_iNbWidthSubdiv;
    }

    public override void AddData(JObject oData)
    {
        base.AddData(oData);

        oData["RoadProgression"] = JToken.FromObject(m_fRoadProgression);
        oData["m_vRoadPositionStart"] = JToken.FromObject(m_vRoadPositionStart);
        oData["m_vRoadPositionEnd"] = JToken.FromObject(m_vRoadPositionEnd);
        oData["m_fStoppingDurationInHour"] = JToken.FromObject(m_fStoppingDurationInHour);
    }

    /// <summary>
    /// The keys must match those written in AddData. The vehicle is repositioned at once so it
    /// shows at its saved spot.
    /// </summary>
    public override void GetData(JObject oData)
    {
        base.GetData(oData);

        oData.GetDataVerif("RoadProgression", ref m_fRoadProgression);
        oData.GetDataVerif("m_vRoadPositionStart", ref m_vRoadPositionStart);
        oData.GetDataVerif("m_vRoadPositionEnd", ref m_vRoadPositionEnd);
        oData.GetDataVerif("m_fStoppingDurationInHour", ref m_fStoppingDurationInHour);

        UpdatePositionOnRoad();
    }

    public override void AfterAllObjectOnMapLoad()
    {
        base.AfterAllObjectOnMapLoad();
        
        StartCoroutine(PassingBy());
    }

    /// <summary>
    /// Three phases, each guarded by the current progression, so a loaded vehicle skips those
    /// already done. First it drives to the stop point; then, when exactly at it, it waits; then it
    /// drives on to 1. With the base stop of 1, the first phase crosses the whole road, the wait
    /// happens at the end, and the third phase is skipped.
    /// </summary>
    public IEnumerator PassingBy()
    {
        // Waits one frame before reading progression.
        yield return null;

        if (m_fRoadProgression < GetRoadProgressionStop())
        {
            SoundStart(m_oSoundNameRoad);
            while (m_fRoadProgression < GetRoadProgressionStop())
            {
                m_fRoadProgression += m_fDrivingSpeed * Time.deltaTime;
                UpdatePositionOnRoad();
                yield return null;
            }

            m_oBoucingOnRaod.m_bBouncingActive = false;
            m_oWheel1Anim.StopAnim();
            m_oWheel2Anim.StopAnim();
            if (m_oWheel3ExtraAnim != null)
            {
                m_oWheel3ExtraAnim.StopAnim();
            }
            
            SoundStop();
            OnStopping();
            // Snaps to the exact stop value, since the loop overshoots by up to one frame's step.
            // The equality test below needs this.
            m_fRoadProgression = GetRoadProgressionStop();
        }

        if (m_fRoadProgression == GetRoadProgressionStop())
        {
            yield return new WaitForSeconds(DayNight.HourToInGameSecond(m_fStoppingDurationInHour));
            // A small nudge past the stop point, so the third phase's test passes and a save made
            // afterwards does not wait again.
            m_fRoadProgression += 0.001f;
        }

        if (m_fRoadProgression > GetRoadProgressionStop() && m_fRoadProgression < 1)
        {
            SoundStart(m_oSoundNameRoad);
            m_oWheel2Anim.AppearAnim();
            m_oWheel1Anim.AppearAnim();
            if (m_oWheel3ExtraAnim != null)
            {
                m_oWheel3ExtraAnim.AppearAnim();
            }
            m_oBoucingOnRaod.m_bBouncingActive = true;

            while (m_fRoadProgression < 1)
            {
                m_fRoadProgression += m_fDrivingSpeed * Time.deltaTime;
                UpdatePositionOnRoad();
                yield return null;
            }
        }

        // Deactivating runs OnDisable, which stops the sound and removes the vehicle from the map.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Progression at which the vehicle halts. The base value 1 means it only halts at the road's
    /// end.
    /// </summary>
    public virtual float GetRoadProgressionStop()
    {
        return 1;
    }

    public virtual void OnStopping()
    {
        SoundStart(m_oSoundNameStop);
    }

    private void UpdatePositionOnRoad()
    {
        // Leaves the map before moving and re-enters after, so the map's record follows the new
        // position.
        RemoveOnMap();

        SetPosition(Vector3.Lerp(m_vRoadPositionStart, m_vRoadPositionEnd, m_fRoadProgression));

        AddOnMap();
    }
}
