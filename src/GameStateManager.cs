/*
 * Switches between registered GameState objects, running their deactivate and activate handlers,
 * and calls the current state's update each frame.
 */
using UnityEngine;
using System.Collections;

public class GameStateManager : Manager
{
    [HideInInspector]
    public GameState CurrentState;
    [HideInInspector]
    public GameState NewState;
    [HideInInspector]
    public GameState StartState;

    [HideInInspector]
    public System.Type m_oPreviousState;

    // Interface
    public void SetState(GameState newState)
    {
        // NewState holds the target only while the handlers below run; it is null again
        // afterwards.
        NewState = newState;

        if (newState != CurrentState)
        {
            Error.Assert(newState != null);

            if (newState != null)
            {
                if (CurrentState != null)
                {
                    // Substate rules for a state S whose parent is P. Going from P to S leaves P
                    // active and activates S. Going from S to P deactivates S and does not
                    // reactivate P. Going from S to any other state deactivates S, then P, then
                    // activates the new state.
                    if (newState.m_bSubStateOf != CurrentState) CurrentState.OnState_Deactivate();

                    if (CurrentState.m_bSubStateOf != null && CurrentState.m_bSubStateOf != newState) CurrentState.m_bSubStateOf.OnState_Deactivate();
                }

                if (CurrentState == null || CurrentState.m_bSubStateOf != newState) newState.OnState_Activate();
            }

            // Records the type of the state left, not the instance.
            if (CurrentState != null) m_oPreviousState = CurrentState.GetType();

            CurrentState = newState;
        }

        NewState = null;
    }

    // Interface
    public void SetState(System.Type oGameStateType)
    {
        GameState oState = GetState(oGameStateType);
        Error.AssertText(oState != null, "SetState: State Not found");
        if (oState != null) SetState(oState);
    }

    // Interface
    public GameState GetState(System.Type oGameStateType)
    {
        // Matches the exact type, and the first registered match wins; a subclass does not match
        // its base type.
        foreach (GameState oGameState in m_oStateList) if (oGameState.GetType() == oGameStateType) return oGameState;
        Error.AssertText(false, "State Not found " + oGameStateType.Name);
        return null;
    }

    // Update is called once per frame
    void Update()
    {
        if (CurrentState != null) CurrentState.OnState_Update();
    }

    // Interface
    void Start()
    {        
        if (!DontDestroyOnLoadMono.IsFirstInstance(this)) return;

        Error.Assert(StartState != null);

        // Runs in Start so every state has registered in its own Awake first.
        SetState(StartState);
    }

    public static void RegisterState(GameState oState)
    {
        m_oStateList.Add(oState);
    }
    
    /// <summary>
    /// Static, so it is shared by every manager instance.
    /// </summary>
    static ArrayList m_oStateList = new ArrayList();
}
