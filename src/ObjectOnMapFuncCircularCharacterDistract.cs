/*
 * Circular zone function that lures victims. Once the build finishes, it listens for characters
 * entering the zone. Each victim whose category matches the flag mask gets a VICTIM_ATTRACT event
 * targeting this object, as long as free working positions remain. Attracted characters are
 * recorded through SetCharacter, mapped to the working position at their list index, and removed
 * in StopAttract. The iFuncAttract hooks show and hide an on-distract GameObject and may start an
 * escape mission, depending on m_oActionAtEndDistract.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Activate if a victim is near and attract them.
/// </summary>
public class ObjectOnMapFuncCircularCharacterDistract : ObjectOnMapFuncCircularZoneTrigger, iFuncAttract
{
    public VictimCategory oVictimCategory;
    public float m_fDistractDuration = 1f;
    public CostumeManager.CostumeType oCostumeType = CostumeManager.CostumeType.NO_COSTUME;
    public GameObject m_oActiveOnDistract;

    List<Character> m_oCharacterAttracted = new List<Character>();
    public ActionAtEndDistract m_oActionAtEndDistract;
    private WorkingPosition[] m_oWorkingPosition;

    public override void OnEnable()
    {
        base.OnEnable();
    }
    public override void OnDisable()
    {
        base.OnDisable();
        // The enter handler is added only in OnBuildFinished, so an unfinished build never
        // receives enter events; disabling also forgets every attracted character.
        m_oCharacterEnterZone -= EnterZone;
        m_oCharacterAttracted.Clear();
    }

    public override void OnBuildFinished()
    {
        base.OnBuildFinished();
        m_oCharacterEnterZone += EnterZone;
        // Working positions are gathered here, and the capacity and position lookups depend on
        // this having run.
        m_oWorkingPosition = GetComponentsInChildren<WorkingPosition>();               
    }

    /// <summary>
    /// Distract behavior
    /// </summary>
    /// <param name="oCharacter"></param>
    public void EnterZone(Character oCharacter, int iX, int iy)
    {
        //distract only victims and no outsiders.
        if (oCharacter is Victim && (((Victim)oCharacter).m_eVictimCategorie & oVictimCategory) != 0
            // on sabotage, zone is grey so we can still rope, but we do not want the victim to be chip off
            && !IsFullOccupiedByCharacter())
        {
            // An object that is not an ObjectOnMapBuild counts as finished.
            if (! (GetObjectOnMapAttach() is ObjectOnMapBuild) || (GetObjectOnMapAttach() as ObjectOnMapBuild).IsBuildFinish())
            {
                // An object that is not an ObjectOnMapGrid counts as active.
                if (!(GetObjectOnMapAttach() is ObjectOnMapGrid) || (GetObjectOnMapAttach() as ObjectOnMapGrid).m_bIsFunctionActive)
                {
                    ActionInfo oActionInfoVB = new ActionInfo();
                    oActionInfoVB.m_oActionTarget.m_oObjectOnMapList.Add(m_oObjectOnMapLinked);
                    // The distract duration travels in the first data field of the action info.
                    oActionInfoVB.m_fData1 = m_fDistractDuration;
                    oActionInfoVB.m_iData2 = -1;  //no Face position
                    oCharacter.m_oCharaterAI.ActionOnEvent(CharacterEvent.VICTIM_ATTRACT, oActionInfoVB);
                }
            }
        }
    }

    public bool IsFullOccupiedByCharacter()
    {
        // With three working positions and three attracted characters, the zone is full and
        // further entering victims are ignored.
        return m_oCharacterAttracted.Count >= m_oWorkingPosition.Length;
    }

    public void SetCharacter(Character oCharacter)
    {
        m_oCharacterAttracted.Add(oCharacter);
    }

    public virtual Vector3 GetCharacterDistractPosition(Character oCharacter)
    {
        // The character's index in the attracted list picks its position. If A and B are attracted
        // and A stops, B moves from position 1 to position 0.
        return m_oWorkingPosition[m_oCharacterAttracted.IndexOf(oCharacter)].transform.position;
    }

    #region iFuncAttract
    public virtual void BeginAttract(Character oCharacter)
    {
        m_oActiveOnDistract.SetActive(true);
    }

    public virtual void EndAttract(Character oCharacter)
    {
        // LEAVE_MAP always starts the escape mission, while DO_NOTHING starts nothing.
        if (m_oActionAtEndDistract == ActionAtEndDistract.LEAVE_MAP)
        {
            oCharacter.m_oCharaterAI.m_oTaskPool.StartMission(typeof(TaskMissionEscapeMap), null);
        }
        else if (m_oActionAtEndDistract == ActionAtEndDistract.LEAVE_MAP_WHEN_NO_ONE_ROUND && oCharacter.m_oCharaterAI.m_oCharacterInProximity.Count == 0)
        {
            oCharacter.m_oCharaterAI.m_oTaskPool.StartMission(typeof(TaskMissionEscapeMap), null);
        }

    }

    public virtual void StopAttract(Character oCharacter)
    {
        m_oCharacterAttracted.Remove(oCharacter);
        // The on-distract object is hidden on each stop, whatever the number of characters still
        // in the list.
        m_oActiveOnDistract.SetActive(false);
    }


    public enum ActionAtEndDistract
    {
        DO_NOTHING = 0,
        LEAVE_MAP,
        LEAVE_MAP_WHEN_NO_ONE_ROUND,
    }
    #endregion iFuncAttract
}
