/*
 * Draws matching victims in the trigger room to this object's working positions. Configure fills
 * the victim category, maximum count, distraction duration and virgin-only flag from the TrapsBase
 * row. OnBuildFinished hooks EnterZone and LeaveZone to the inherited enter and leave callbacks,
 * and every RefreshRoom also runs EnterZone for the characters already in the room. EnterZone
 * filters each character and sends a VICTIM_ATTRACT event, with duration and costume, to its AI.
 * The iFuncAttract methods track attracted characters in a list whose index is each character's
 * working position. SetAttractNb limits how many slots are active, and that count is saved and
 * loaded through AddData and GetData.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class ObjectOnMapFuncRoomTriggerAttract : ObjectOnMapFuncRoomTrigger, iFuncAttract
{
    #region IObjectOnMapFuncAttract member
    public delegate void DistractCallback(Character oCharacter);
    #endregion
    #region IObjectOnMap member
    private ObjectOnMapFuncWorkingPoint m_oWorkingPosition;
    [HideInInspector]
    public List<Character> m_oCharacterAttracted = new List<Character>();
    public CostumeManager.CostumeType m_eCostume = CostumeManager.CostumeType.NO_COSTUME;
    public ToolExt.SimpleCallBack m_oTrapStart;
    public int m_iMaxCharacterAttracted = 1;
    /// <summary>
    /// Number of slots currently active. SetAttractNb keeps it between 0 and
    /// m_iMaxCharacterAttracted.
    /// </summary>
    public int m_iCurrentNbCharacterAttracted = 1;
    public VictimCategory m_eVictimeCat;
    public bool m_bVirginOnly = false;
    public bool m_bTriggerActive = true;
    private ProgressionGUI m_oTrapStartProgression;
    public GameObject[] m_oOnDistractAnimationToActivate;
    private ObjectOnMapFuncCoolDown m_oObjectOnMapFuncCoolDown;
    private float m_fDistractDuration;
    public DistractCallback m_oEndDistract;
    public DistractCallback m_oStopDistract;
    #endregion

    public ObjectOnMapFuncRoomTriggerAttract()
    {

    }

    #region MonoBehaviour Methods
    public override void Awake()
    {
        base.Awake();
        m_oWorkingPosition = GetComponent<ObjectOnMapFuncWorkingPoint>();
    }
    public override void OnEnable()
    {
        base.OnEnable();
        Configure();
    }

    public override void OnDisable()
    {
        base.OnDisable();
        m_oCharacterEnterCallback -= EnterZone;
        m_oCharacterLeaveCallback -= LeaveZone;
        // Disabling forgets every attracted character and turns the trigger back on.
        m_oCharacterAttracted.Clear();
        m_bTriggerActive = true;
    }

    public override void OnBuildFinished()
    {
        base.OnBuildFinished();
        // Removing each handler before adding it keeps exactly one subscription of each if
        // OnBuildFinished runs more than once.
        m_oCharacterEnterCallback -= EnterZone;
        m_oCharacterEnterCallback += EnterZone;
        m_oCharacterLeaveCallback -= LeaveZone;
        m_oCharacterLeaveCallback += LeaveZone;
        m_oWorkingPosition = GetComponent<ObjectOnMapFuncWorkingPoint>();
        RefreshRoom();

        // The count is reset to one slot only while MapManager.m_bIsMapLoaded is true; otherwise
        // the current count is kept.
        if (MapManager.m_bIsMapLoaded)
        {
            SetAttractNb(1);
        }
    }

    public override IntVector2 GetPosWhereRoomIs()
    {
        // The component is fetched again when the cached reference is null. The room cell is the
        // first working position's cell, or the linked object's cell when the component is missing
        // or the list is empty.
        if (m_oWorkingPosition == null)
        {
            m_oWorkingPosition = GetComponent<ObjectOnMapFuncWorkingPoint>();
        }
        if (m_oWorkingPosition != null)
        {
            if (m_oWorkingPosition.m_oWorkingPositionList.Length > 0)
            {
                return m_oWorkingPosition.m_oWorkingPositionList[0].GetGridPos();
            }
            else
            {
                return m_oObjectOnMapLinked.m_oGridPosition;
            }
        }
        else
        {
            return m_oObjectOnMapLinked.m_oGridPosition;
        }
    }

    public virtual void Configure()
    {
        if (TrapsBase.Instance.Rows.ContainsKey(GetObjectOnMapAttach().GetObjectOnMapType()))
        {
            m_eVictimeCat = TrapsBase.Instance.Rows[GetObjectOnMapAttach().GetObjectOnMapType()]._AttractivityCharacterType;
            m_iMaxCharacterAttracted = TrapsBase.Instance.Rows[GetObjectOnMapAttach().GetObjectOnMapType()]._NbVictims;
            m_fDistractDuration = TrapsBase.Instance.Rows[GetObjectOnMapAttach().GetObjectOnMapType()]._DistractionDurationHour;
            m_bVirginOnly = TrapsBase.Instance.Rows[GetObjectOnMapAttach().GetObjectOnMapType()]._VirginOnly;
        }
    }

    public override string GetExtraInfo()
    {
        System.Text.StringBuilder oStringBuilder = new System.Text.StringBuilder();
        oStringBuilder.Append(base.GetExtraInfo());
        oStringBuilder.Append(ScriptLocalization.ATTRACT_VICTIM.Replace("[NB_VICTIM]", string.Format("<color=#{0}>{1}</color>", MonoExt.ColorToHex(Victim.GetVictimCatColor(m_eVictimeCat)), m_iMaxCharacterAttracted.ToString()))).Replace("[VICTIMTYPE]", string.Format("<color=#{0}>{1}</color>", MonoExt.ColorToHex(Victim.GetVictimCatColor(m_eVictimeCat)), Victim.GetVictimCatNameComposite(m_eVictimeCat)));

        return oStringBuilder.ToString();
    }

    public void EnterZone(Character oCharacter)
    {
        if (m_oObjectOnMapLinked.IsOnMap())
        {
            // The category test is a bitwise AND, so sharing any one flag with m_eVictimeCat is
            // enough. The victim must also not be scared, a slot must be free and the trigger must
            // be active.
            if (oCharacter is Victim && ((oCharacter as Victim).m_eVictimCategorie & m_eVictimeCat) != 0
                && (oCharacter as Victim).IsScared() == false && IsFullOccupiedByCharacter() == false && m_bTriggerActive == true
                )
            {
                // A virgin-only trap waits on victims whose status is still unknown:
                // VirginDetected runs EnterZone again when it is detected, and LeaveZone removes
                // that handler.
                if (m_bVirginOnly && (oCharacter as Victim).m_oVictimVital.m_bVirginDetected == false)
                {
                    (oCharacter as Victim).m_oVictimVital.m_oVictimCallBacks.m_oVirginDetectedCallback += VirginDetected;
                    return;
                }

                ActionInfo oActionInfo = new ActionInfo();
                oActionInfo.m_oActionTarget.m_oObjectOnMapList.Add(m_oObjectOnMapLinked);
                // The AI receives the distraction duration in m_fData1 and the costume enum, cast
                // to int, in m_iData2.
                oActionInfo.m_fData1 = GetStuckInPosDuration();
                oActionInfo.m_iData2 = (int)m_eCostume;
                oCharacter.m_oCharaterAI.ActionOnEvent(CharacterEvent.VICTIM_ATTRACT, oActionInfo);
            }
        }
    }
    public void LeaveZone(Character oCharacter)
    {
        if (m_bVirginOnly && oCharacter is Victim)
        {
            (oCharacter as Victim).m_oVictimVital.m_oVictimCallBacks.m_oVirginDetectedCallback -= VirginDetected;
        }
    }
    public void VirginDetected(Character oCharacter)
    {
        EnterZone(oCharacter);
    }

    public void Refresh()
    {
        RoomManager.Room oTriggerRoom = GetRoomTrigger();
        if (oTriggerRoom != null)
        {
            foreach (Character oCharacter in oTriggerRoom.m_oCharacterInRoom)
            {
                EnterZone(oCharacter);
            }
        }
    }
    #endregion
    public override void RefreshRoom()
    {
        base.RefreshRoom();
        Refresh();
    }

    #region IObjectOnMapFuncAttract Methods
    public virtual float GetStuckInPosDuration()
    {
        return m_fDistractDuration;
    }
    public virtual bool IsFullOccupiedByCharacter()
    {
        // The capacity is the smallest of the working positions, the maximum and the current
        // count. For example, with 3 positions, a maximum of 2 and a current count of 1, the
        // object is full once one character is attracted.
        return m_oCharacterAttracted.Count >= ToolExt.MinInt(ToolExt.MinInt(m_oWorkingPosition.m_oWorkingPositionList.Length, m_iMaxCharacterAttracted), m_iCurrentNbCharacterAttracted);
    }
    public virtual void SetCharacter(Character oCharacter)
    {
        m_oCharacterAttracted.Add(oCharacter);
    }
    public virtual Vector3 GetCharacterDistractPosition(Character oCharacter)
    {
        // A character's slot is its place in m_oCharacterAttracted. StopAttract removes from that
        // list, which shifts every later character down one slot.
        return m_oWorkingPosition.m_oWorkingPositionList[m_oCharacterAttracted.IndexOf(oCharacter)].transform.position;
    }
    public virtual void BeginAttract(Character oCharacter)
    {
        // Turns on every object in m_oOnDistractAnimationToActivate, whichever character is
        // starting.
        foreach (GameObject oGo in m_oOnDistractAnimationToActivate)
        {
            oGo.SetActive(true);
        }
    }
    public virtual void EndAttract(Character oCharacter)
    {
        if (m_oEndDistract != null)
        {
            m_oEndDistract(oCharacter);
        }
    }
    public virtual void StopAttract(Character oCharacter)
    {
        // The character is removed before the stop callback runs, so the callback already sees the
        // freed slot.
        m_oCharacterAttracted.Remove(oCharacter);
        if (m_oStopDistract != null)
        {
            m_oStopDistract(oCharacter);
        }
    }

    public void SetAttractNb(int iNbCharacter)
    {
        // The request is clamped to the range 0 to maximum. With a maximum of 2, a request of 5
        // becomes 2 and a request of -1 becomes 0.
        iNbCharacter = ToolExt.MaxInt(0, ToolExt.MinInt(iNbCharacter, m_iMaxCharacterAttracted));
        if (iNbCharacter < m_iCurrentNbCharacterAttracted)
        {
            // The loop walks from the highest active slot down to the new count. Going from 3 to 1
            // checks indices 2 and then 1. Only characters whose current task is
            // TaskOnOrderAttracted are stopped.
            for (int iIndex = m_iCurrentNbCharacterAttracted - 1; iIndex >= iNbCharacter; iIndex--)
            {
                if (iIndex < m_oCharacterAttracted.Count)
                {
                    if (m_oCharacterAttracted[iIndex].m_oCharaterAI.m_oTaskPool.m_oCurrentTask is TaskOnOrderAttracted)
                    {
                        m_oCharacterAttracted[iIndex].m_oCharaterAI.m_oTaskPool.StopCurrentTask();
                    }
                }
            }
        }

        m_iCurrentNbCharacterAttracted = iNbCharacter;

        // The working point then shows only as many positions as there are active slots.
        m_oWorkingPosition.RefreshNbWorkposShow(iNbCharacter);
    }
    #endregion

    #region Public Methods
    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        // The count is saved under a key with the field's own name, and GetData reads it back from
        // that key.
        oData["m_iCurrentNbCharacterAttracted"] = JToken.FromObject(m_iCurrentNbCharacterAttracted);
    }
    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        oData.GetDataVerif("m_iCurrentNbCharacterAttracted", ref m_iCurrentNbCharacterAttracted);
        // Applying the loaded value through SetAttractNb clamps it against the configured maximum
        // and refreshes the shown working positions.
        SetAttractNb(m_iCurrentNbCharacterAttracted);
        HideGUIHelperOnSetting();
    }

    #endregion
}
