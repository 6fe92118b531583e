/*
 * Advertising building with a square trigger zone around its footprint. Once built, each time a
 * Victim enters a cell of the zone there is a chance it is sent to explore the mansion. A
 * coroutine counts down an in-game lifespan, steps through the state sprites, and deactivates the
 * panel when the last sprite is reached. The remaining time is saved and loaded.
 */
using Newtonsoft.Json.Linq;
using System.Collections;
using System.Text;
using UnityEngine;

public class ObjectOnMapAdvertisingPanel : ObjectOnMapBuild {

    /// <summary>
    /// Cells added on each side of the footprint. A 2x3 footprint with a margin of 1 gives a 4x5
    /// zone.
    /// </summary>
    public int m_iZoneMargin = 1;
    public IntVector2 m_iZoneDecal = new IntVector2(0, 0);
    /// <summary>
    /// Lifespan in in-game hours, converted to in-game seconds on enable.
    /// </summary>
    public float m_fHoursDuration = 48;
    private float m_fDurationLeft;
    /// <summary>
    /// Sprite ids: index 0 is shown when new and the last index when worn out.
    /// </summary>
    public int[] m_oStateSpriteId;
    /// <summary>
    /// Chance per cell entry of redirecting a Victim.
    /// </summary>
    public float m_fInfluenceProba = 0.1f;
    private bool m_bUsed;
    public ObjectOnMapFuncSpriteBuild m_oSprite;
    ObjectOnMapFuncSquareZoneTrigger m_oTrigger;

    public override void Awake() {
        base.Awake();
    }

    public override void OnEnable() {
        base.OnEnable();
        m_bUsed = false;
        if (DayNight.m_sDayNight != null) {
            // If DayNight is missing, the previous remaining time is kept.
            m_fDurationLeft = DayNight.HourToInGameSecond(m_fHoursDuration);
        }
        m_oSprite.m_oCurrentSpriteList[0].SetSprite(m_oStateSpriteId[0]);
        m_oTrigger = GetComponentInChildren<ObjectOnMapFuncSquareZoneTrigger>();
        // The zone size is computed here and again in SetPosition, so it follows the current
        // footprint.
        m_oTrigger.SetZone(m_iZoneDecal, new IntVector2(m_iGridWidth + m_iZoneMargin * 2, m_iGridHeight + m_iZoneMargin * 2));
        m_oTrigger.ShowDisplayZone();
    }

    public override void OnDisable() {
        base.OnDisable();
        if (m_oTrigger != null) {
            // Removes the handler that OnBuildFinished added.
            m_oTrigger.m_oCharacterEnterGridCellInZone -= CharacterEnterGridCellInZone;
        }
    }

    private void CharacterEnterGridCellInZone(Character oCharacter , int iX, int iy) {
        // Random.value lies between 0 and 1, so 0.1 redirects about one entry in ten. The redirect
        // only happens when a front door exists.
        if (!m_bUsed && oCharacter is Victim && Random.value < m_fInfluenceProba) {
            if (ObjectOnMapDoor.m_oFrontDoor != null) {
                oCharacter.GetComponent<VictimAI>().m_oTaskPool.StopCurrentTask();
                oCharacter.GetComponent<VictimAI>().m_oTaskPool.StartMission(typeof(TaskMissionExploreMansion), new ActionInfo());
            }           
        }        
    }

    IEnumerator RefreshUse() {
        // With 5 sprites, iLastUsed is 4 and the lifespan is split into 4 equal steps. At full
        // time the index is 4-ceil(4)=0. With 0.3 step left it is 3. At zero or below it is 4.
        int iLastUsed = m_oStateSpriteId.Length - 1;
        float fDeltaTime = DayNight.HourToInGameSecond(m_fHoursDuration) / iLastUsed;
        // Uses the current remaining time, so a loaded panel resumes at the matching sprite.
        int iIndexUsed = iLastUsed - Mathf.CeilToInt( m_fDurationLeft/ fDeltaTime);
                
        while (!m_bUsed) {
            if (IsBuildFinish()) {
                // Waits one frame before each decrement, so time is measured in frame deltas.
                yield return null;
                m_fDurationLeft -= Time.deltaTime;
                // Notifies listeners each frame because the shown remaining time changes.
                if (m_oExtraInfoChange != null) {
                    m_oExtraInfoChange();
                }
                int iNewIndexUsed = iLastUsed - Mathf.CeilToInt(m_fDurationLeft / fDeltaTime);
                if (iNewIndexUsed != iIndexUsed) {
                    iIndexUsed = iNewIndexUsed;
                    m_oSprite.m_oCurrentSpriteList[0].SetSprite(m_oStateSpriteId[iIndexUsed]);
                    // Reaching the last sprite ends the loop.
                    m_bUsed = iIndexUsed == iLastUsed;
                }
            }
        }
        // Deactivation runs OnDisable, which removes the panel from the grid and the lists.
        gameObject.SetActive(false);
    }

    public override void SetPosition(Vector3 vPosition) {
        base.SetPosition(vPosition);
        m_oTrigger.SetZone(m_iZoneDecal, new IntVector2(m_iGridWidth + m_iZoneMargin * 2, m_iGridHeight + m_iZoneMargin * 2));
    }

    public override void SetOnMap(Vector3 vPosition) {
        base.SetOnMap(vPosition);
        // The zone outline is hidden once the panel is placed and shown again on selection.
        m_oTrigger.HideDisplayZone();
    }

    public override void OnBuildFinished() {
        base.OnBuildFinished();
        // Victims are only affected after construction, when the handler is subscribed and the
        // countdown starts.
        m_oTrigger.m_oCharacterEnterGridCellInZone += CharacterEnterGridCellInZone;
        StartCoroutine(RefreshUse());
        m_bUsed = false;
    }

    public override void OnSelected() {
        base.OnSelected();
        m_oTrigger.ShowDisplayZone();
    }

    public override void OnUnselected() {
        base.OnUnselected();
        m_oTrigger.HideDisplayZone();
    }

    public override string GetExtraInfoDesc() {
        StringBuilder oStringBuilder = new StringBuilder();
        oStringBuilder.Append(base.GetExtraInfoDesc());

        float fHourLeft = DayNight.IngameSecondToHour(m_fDurationLeft);
        // For example, 50 hours left shows 2 days and 2 hours.
        int iDayLeft = (int)(fHourLeft / 24);
        int iHourLeft = (int)(fHourLeft % 24);

        oStringBuilder.Append(ScriptLocalization.GUI_OBJECT_EXTRA_INFO_DETERIORATE + " " + iDayLeft.ToString() + " " + ScriptLocalization.GUI_DAY + " " + iHourLeft.ToString() +" "+ ScriptLocalization.HOURS);

        return oStringBuilder.ToString();
    }

    public override void AddData(JObject oData) {
        base.AddData(oData);
        // The remaining time is saved so the countdown resumes after loading.
        oData["fDurationLeft"] = m_fDurationLeft;
    }

    public override void GetData(JObject oData) {
        base.GetData(oData);
        m_fDurationLeft = oData["fDurationLeft"].ToObject<float>();
    }
}
