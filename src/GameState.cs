/*
 * Base for the states GameStateManager switches between; each state registers itself on Awake.
 */
using UnityEngine;

public abstract class GameState : MonoBehaviour
{
    // null if state is not a substate
    [HideInInspector]
    public GameState m_bSubStateOf;

    public abstract void OnState_Activate();
    public abstract void OnState_Deactivate();
    public abstract void OnState_Update();

    protected virtual void Awake()
    {
        // The state's parent object must hold the GameStateManager; states under a manager that is
        // not the first instance are not registered.
        if (!DontDestroyOnLoadMono.IsFirstInstance(transform.parent.GetComponent<GameStateManager>()))
        {
            return;
        }
        GameStateManager.RegisterState(this);       
    }
}
