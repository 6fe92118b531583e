using UnityEngine;

using OnMapType = ObjectOnMapType;

using Newtonsoft.Json.Linq;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Summoning building: the player picks an invocation, a worker's craft task drives its progression, and on
/// finish three random monsters are offered and the circle waits for one to be chosen.
/// </summary>
public class ObjectOnMapInvocation : ObjectOnMapFurniture
{
	public Invocation[] m_iInvocationList = null;
    
    /// <summary>
    /// Holds -1 when no invocation is chosen. OnEnable and OnInvocationFinished reset it to -1,
    /// whatever the initializer says.
    /// </summary>
    private int m_oCurrentInvocationIndex = 0;

    [NonSerialized]
    public float m_fInvocationProgression = 0f;

    /// <summary>
    /// Invoked once for each finished invocation, after the candidates are rolled and before the
    /// glow starts.
    /// </summary>
    public ToolExt.SimpleCallBack m_oFinishCallBack = null;

    /// <summary>
    /// Each of the three draws is independent, so the same monster type can be offered more than
    /// once.
    /// </summary>
    private const int I_NB_MONSTER_CHOICE = 3;

    [NonSerialized]
    public bool m_bInvocationDoneWaitingChoosingMonster = false;

    public GameObject m_oFxPosition;
    private GameObject m_oFx;

    public GameSpriteColor m_oGameSpriteColor;
    public Color m_cColorGlowFinished;

    /// <summary>
    /// Filled by OnInvocationFinished and emptied by SpawnMonster once a candidate is picked.
    /// </summary>
    public List<CharacterType> m_oMonsterInvoke = new List<CharacterType>();

    public override void OnEnable()
    {
        base.OnEnable();

        m_fInvocationProgression = 0f;
        // Keeps GetCurrentInvocation returning null until StartInvocation is called.
        m_oCurrentInvocationIndex = -1;
        m_bInvocationDoneWaitingChoosingMonster = false;
        m_oMonsterInvoke.Clear();
    }

    public override void OnDisable()
    {
        base.OnDisable();
        // Takes this circle off the invocation to-do list so no task points at a disabled
        // building.
        RemoveInvocationTask();

        // Destroy fx.
        if (m_oFx != null)
        {
            m_oFx.SetActive(false);
            m_oFx = null;
        }
    }

    public void StartInvocation(int InvocationIndex)
    {
        m_oCurrentInvocationIndex = InvocationIndex;
    }

    public void SpawnMonster(int iIndex)
    {
        m_bInvocationDoneWaitingChoosingMonster = false;

        // The type is read from the list before Clear runs, so the coroutine keeps it. iIndex must
        // be a valid slot, 0 to 2 with three candidates.
        StartCoroutine(SpawnMonster(m_oMonsterInvoke[iIndex]));

        m_oMonsterInvoke.Clear();
    }

    private IEnumerator SpawnMonster(CharacterType iIndex)
    {
        m_oGameSpriteColor.ColorStopGlow();

        FXSystem.m_sFXSystem.StartFX((int)FXSystem.FX_TYPE.INVOCATION_START, GetCenterWorldPos());

        // The monster appears five seconds after the start effect. By then the candidate list is
        // already empty and the waiting flag is false.
        yield return new WaitForSeconds(5.0f);

        GameObject oCharacterGameObject = CharacterSpawn.m_sCharacterSpawn.SpawnMonsterLoad(iIndex);
        // The monster's AI is set, it is placed at the circle's centre and then initialised, in
        // that order.
        oCharacterGameObject.GetComponent<CharacterAI>().TakeControl(false);
        oCharacterGameObject.transform.position = GetCenterWorldPos();
        oCharacterGameObject.GetComponent<Character>().InitCharacter();
    }

    public void BeginInvocation()
    {
        m_oFx = FXSystem.m_sFXSystem.StartFX((int)FXSystem.FX_TYPE.INVOCATION, m_oFxPosition);
    }

    public void EndInvocation()
    {
        if (m_oFx != null)
        {
            m_oFx.GetComponent<ParticleSystem>().Stop();
            m_oFx = null;
        }
    }

    public void OnInvocationFinished()
    {
        // Needs StartInvocation to have set a valid index. With the reset value of -1 this
        // indexing fails.
        Invocation oInvocationPick = m_iInvocationList[m_oCurrentInvocationIndex];

        for (int i = 0; i < I_NB_MONSTER_CHOICE; i++)
        {
            // Unity's integer Random.Range excludes its upper bound. For a list of 4 types, each
            // draw picks a slot from 0 to 3.
            m_oMonsterInvoke.Add(oInvocationPick.m_oCharacterTypeInvoc[UnityEngine.Random.Range(0, oInvocationPick.m_oCharacterTypeInvoc.Length)]);
        }

        m_bInvocationDoneWaitingChoosingMonster = true;

        if (m_oFinishCallBack != null)
        {
            m_oFinishCallBack.Invoke();
        }

        m_oGameSpriteColor.ColorStartGlow(m_cColorGlowFinished, 1f);

        m_fInvocationProgression = 0f;
		m_oCurrentInvocationIndex = -1;
        
        // Makes the circle available for the next invocation. AddInvocationTask adds nothing if a
        // task already exists.
        AddInvocationTask();
    }

    public Invocation GetCurrentInvocation()
    {
        if (m_oCurrentInvocationIndex >= 0)
        {
            return m_iInvocationList[m_oCurrentInvocationIndex];
        }

        return null;
    }

    public override void OnSelected()
    {
        base.OnSelected();

        // The invocation panel opens only once construction is complete.
        if (IsBuildFinish())
        {
            InvocationPanel.m_sInvocationPanel.Show();
            InvocationPanel.m_sInvocationPanel.SetInvocation(this);
        }
    }

    public override void OnUnselected()
    {
        base.OnUnselected();
        // Hides the panel only when it shows this circle, so unselecting another circle leaves it
        // open.
        if (InvocationPanel.m_sInvocationPanel != null && InvocationPanel.m_sInvocationPanel.m_oInvocation == this)
            InvocationPanel.m_sInvocationPanel.Hide();
    }

    public override void OnBuildFinished()
    {
        base.OnBuildFinished();
        AddInvocationTask();
    }

    void AddInvocationTask()
    {
        // Does nothing while the map is still loading, or when the list already has a task for
        // this circle (the ID is not -1).
        if (MapManager.m_bIsMapLoaded && ToDoCraftInvocation.m_sToDoCraftInvocation.GetTaskIDForInvocation(this) == -1)
        {
            ToDoTaskCraftInvocation oNewtask = new ToDoTaskCraftInvocation();
            oNewtask.m_oObjectOnMapInvocation = this;
            ToDoCraftInvocation.m_sToDoCraftInvocation.AddTask(oNewtask);
        }
    }

    void RemoveInvocationTask()
    {
        // The to-do singleton can be gone when this runs, for example at teardown.
        if (ToDoCraftInvocation.m_sToDoCraftInvocation != null)
        {
            ToDoCraftInvocation.m_sToDoCraftInvocation.RemoveInvocation(this);
        }
    }

    public override void AddData(JObject oData)
    {
        base.AddData(oData);

        oData["CurrentInvocation"] = m_oCurrentInvocationIndex;
        oData["InvocationProgression"] = m_fInvocationProgression;
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);

        // Reads the same two keys AddData writes. The candidate list and the waiting flag are not
        // read here, so they keep their OnEnable values.
        m_oCurrentInvocationIndex = oData["CurrentInvocation"].ToObject<int>();
        m_fInvocationProgression = oData["InvocationProgression"].ToObject<float>();
    }
}
