/*
 * Electric door whose lock follows an activation condition component: each reported change locks
 * the door while the function is active and unlocks it otherwise, then swaps the locked and
 * unlocked display objects and refreshes door pathfinding.
 */
using UnityEngine;

public class ObjectOnMapDoorElectric : ObjectOnMapDoorOpening
{
    private ObjectOnMapFuncActiveCondition m_oActionCondition;

    #region unity_message
    public override void OnEnable()
    {
        base.OnEnable();

        m_oActionCondition = GetComponent<ObjectOnMapFuncActiveCondition>();
        m_oActionCondition.m_oOnActiveRefreshWhenChanged += OnActivationchange;
        m_bIsLock = false;
        // Applied at once so the lock matches the condition on enable, without waiting for a
        // change event.
        OnActivationchange();

    }

    public override void OnDisable()
    {
        m_bIsLock = false;
        base.OnDisable();
        m_oActionCondition.m_oOnActiveRefreshWhenChanged -= OnActivationchange;

    }

    public override void OnBuildFinished()
    {
        base.OnBuildFinished();
        OnActivationchange();
    }

    public override void OnCaracterStepOndoor(Character oCharacter, int iGridX, int iGridY)
    {
        base.OnCaracterStepOndoor(oCharacter, iGridX, iGridY);
        
        // Runs after the base check, which reports a closed door to the AI; a locked door also
        // raises LOCKED_DOOR.
        if (m_bIsLock)
        {
            oCharacter.m_oCharaterAI.ActionOnEvent(CharacterEvent.LOCKED_DOOR, new ActionInfo(this));
        }
    }

    #endregion

    #region Other_behaviour
    public void OnActivationchange()
    {
        if (m_bIsFunctionActive)
        {
            LockingDoor();
        }
        else
        {
            UnlockingDoor();
        }

        foreach (GameObject oLock in m_oLockedDoorDisplay)
        {
            oLock.SetActive(m_bIsLock);
        }

        foreach (GameObject oUnLock in m_oUnlockedDoorDisplay)
        {
            oUnLock.SetActive(!m_bIsLock);
        }

        // Pathfinding is refreshed on every call, even when the lock state did not change.
        UpdateGround();
    }
    #endregion

    #region Members
    public GameObject[] m_oLockedDoorDisplay;
    public GameObject[] m_oUnlockedDoorDisplay;
    #endregion
}
