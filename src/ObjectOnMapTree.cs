/*
 * Models a map tree whose growth and spirit-driven evilness rise on a timed coroutine, and whose
 * sprite, trembling, sound and counter-attack follow those two values. Both values go through
 * property setters that clamp to 1 and fire change callbacks. OnEvilnessChange and OnGrowChange
 * turn the values into the flags m_bEvil and m_bGrowAdultTree. A flip of either flag picks a new
 * sprite, animated or immediate depending on the static m_sbAnimTreeOnChange. The tree also joins
 * the chop-wood task queue, yields wood split into bundles, saves and restores its state as JSON,
 * and is deactivated once repeated Burn calls use up m_fBurned.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using System.Text;

/**
 * @brief This class handle the tree. We have different kind of tree:
 *  - normal tree
 *  - evil tree (the aura of the forest spirit has influenced it)
 *  
 *  Tree info
 *  - m_fGrow -> The grow of the tree, can evolve over time
 *  - m_fEvilness -> The evilness of the tree, if it is 100% it is considered to be an evil tree
 */
public class ObjectOnMapTree : ObjectOnMap 
{
    /// @brief Per sex
    public float m_fEvilnessIncreasePerSecond = 1.0f / 60.0f; 

    /// @brief Per sex 
    public float m_fGrowingPerSecond = 1.0f / 1200.0f;       

	public enum TreeTypeSpecies
	{
		SPECIES1,
		SPECIES2,
        SPECIES3,
        SPECIES4,
        SPECIES5,
		
        /// <summary>
        /// Species count; the normal sprite tables have one row per species before it, indexed by
        /// (int)m_eTreeTypeSpecies.
        /// </summary>
        NB_SPECIES
	}
	
	public static int m_iNbTreeMinForSeed = 100;
	     
    public tk2dSprite m_oTreeSprite;

	///////////////////////////////
    private float m_fEvilnessIntern = 0f;
    public delegate void EvilnessChange(float fOldEvilness, float fNewEvilness);
    /// <summary>
    /// Invoked by the m_fEvilness setter on every write, even when the value does not change;
    /// OnEnable subscribes OnEvilnessChange before its first write.
    /// </summary>
    public EvilnessChange m_oEvilnessChangeCallback = null;	
	
	/// <summary>
	/// Cached result of the last evilness check. Only a change of this flag, not every evilness
	/// write, triggers the sprite, trembling and proximity updates.
	/// </summary>
	private bool m_bEvil = false;

	public float m_fEvilness
	{
		get { return m_fEvilnessIntern; }
		set
		{
            float fOld = m_fEvilnessIntern;
			// Only the upper bound is clamped, so overshoot from accumulating ticks lands exactly
			// on 1, the value OnEvilnessChange requires for m_bEvil.
			m_fEvilnessIntern = Mathf.Min(value, 1.0f);
            m_oEvilnessChangeCallback(fOld, m_fEvilnessIntern);
            if (m_oExtraInfoChange != null)//In case it's the interface is oppened
            {
                m_oExtraInfoChange();
            }
		}
	}
	
	///////////////////////////////
    private float m_fGrowIntern = 0f;
    public delegate void GrowChange(float fOldGrow, float fNewGrow);
	public EvilnessChange m_oGrowChangeCallback = null;

	/// <summary>
	/// True when grow is strictly above 0.5; it selects the large sprite tables and is only changed
	/// through OnGrowChange, apart from the reset in OnEnable.
	/// </summary>
	public bool m_bGrowAdultTree = false;
	
	public float m_fGrow
	{
		get { return m_fGrowIntern; }
		set
		{
            float fOld = m_fGrowIntern;
			m_fGrowIntern = Mathf.Min(value, 1.0f);
            if (m_oGrowChangeCallback != null)
            {
                m_oGrowChangeCallback(fOld, m_fGrowIntern);
            }
            if (m_oExtraInfoChange != null)//In case it's the interface is oppened
            {
                m_oExtraInfoChange();
            }
		}
	}

    public float m_fChopped = 0f;

    private const float F_BURNING_DURATION = 20;

    /// <summary>
    /// Starts at 1 on enable. Burn subtracts elapsed time over F_BURNING_DURATION, so 20 s of
    /// accumulated burning brings it to 0, and the next call that takes it below 0 deactivates the
    /// tree.
    /// </summary>
    public float m_fBurned = 1f;     //decrease with burning

	/// <summary>
	/// Serializes the squash animations: each coroutine waits for this to clear before starting, so
	/// overlapping state changes do not interleave their squash and sprite steps.
	/// </summary>
	private bool m_bInAnim = false;		

    /// <summary>
    /// Static switch shared by all trees. GetData turns it off so state applied during load swaps
    /// sprites at once, and AfterAllObjectOnMapLoad turns it back on.
    /// </summary>
    static public bool m_sbAnimTreeOnChange = true;
	
	/// <summary>
	/// Index into whichever list GetSpriteList returns, not a sprite ID; it is saved as
	/// TreeSpriteId.
	/// </summary>
	private int m_iTreeSpriteIndex = 0;

	/// <summary>
	/// Sprite IDs for adult normal trees, one row per species; a row with several IDs gives a
	/// random variant.
	/// </summary>
	private int[][] m_oNormalTree_ToID = 
	{	  new int[]{ 24, 15, 13, 17},
		  new int[]{ 4 },
		  new int[]{ 47, 50 },
		  new int[]{ 44, 51 },
		  new int[]{ 48, 52 },
	};
	
	private int[][] m_oNormalTree_Small_ToID = 
	{	  new int[]{ 21, 21, 21, 21},
		  new int[]{ 5 },
		  new int[]{ 46 },
		  new int[]{ 49 },
		  new int[]{ 45 }
	};
		
	/// <summary>
	/// Evil sprites ignore species. Any of the nine entries can be drawn, and IDs listed twice are
	/// more likely to be picked.
	/// </summary>
	private int[] m_oEvilTree_ToID = 
	{	  7, 10, 0, 9,
		  6, 7, 10, 0, 9
	};
	
	private int[] m_oEvilTree_Small_ToID = 
	{	  2, 2, 2, 2,
	      2, 2, 2, 2, 2
	};
	
	private GameObject m_oChopIcon;

    private const float F_TREMBELING_SOUND_DISTANCE = 400;	//20*20
	public bool m_bTremblingSound = false;
    
	public TreeTypeSpecies m_eTreeTypeSpecies = TreeTypeSpecies.SPECIES1;

    /// <summary>
    /// Bundle size used by GetWoodProduce to decide how many bundles the yield is split into.
    /// </summary>
    private const float F_WOODPIECE_MAX_VALUE = 30f;

    /// <summary>
    /// Wood yield at grow 1. GetWoodQuantityProduce scales it linearly, so grow 0.5 yields 60.
    /// </summary>
    private const float F_WOOD_PRODUCE_FULL_GROWN = 120f;
    
	private TreeBend2DMesh _mOTreeBend2DMesh;
    private ObjectOnMapFuncProximity m_oProximity;

    public EffectOn_Multi m_oAttackEffect = new EffectOn_Multi();

    /// <summary>
    /// Seconds between Updating ticks; also the range of the random initial delay.
    /// </summary>
    public float F_GROWING_REFRESH = 10f;

    /**
     * @brief Awake
     */
	public override void Awake()
	{
		base.Awake();

        // The bend mesh and proximity component are cached here; the state callbacks, animations
        // and attack use them later.
        _mOTreeBend2DMesh = m_oTreeSprite.gameObject.GetComponent<TreeBend2DMesh>();

        m_oProximity = GetComponent<ObjectOnMapFuncProximity>();

        //Evilness
        m_oAttackEffect.Clear();
        // The counter-attack effect is rebuilt from empty: a hit, then a stunned push-back, both
        // applied together by Attacking.
        EffectOn_Hit oEffectOn_Hit = new EffectOn_Hit(5, 0, SoundName.FIGHT_HIT);
        EffectOn_PushBackStunned oEffectOn_PushBackStunned = new EffectOn_PushBackStunned();
        m_oAttackEffect.m_oEffectOn_List.Add(oEffectOn_Hit);
        m_oAttackEffect.m_oEffectOn_List.Add(oEffectOn_PushBackStunned);
    }

    /**
     * @brief OnEnable
     */
	public override void OnEnable()
	{
        base.OnEnable();

        // Handlers are attached before the resets below so the m_fEvilness and m_fGrow writes run
        // through them. Both flags are already false and 0.5 is not above 0.5, so neither flag
        // flips and no sprite change starts here.
        m_oEvilnessChangeCallback += OnEvilnessChange;
	    m_oGrowChangeCallback += OnGrowChange;

        m_fChopped = 0;
        m_fBurned = 1;
		
		m_bInAnim = false;

        m_bEvil = false;
        m_bGrowAdultTree = false;

        m_fEvilness = 0f;  
        m_fGrow = 0.5f;

        // Registers with the shared growing list; OnDisable removes the tree again, so enable and
        // disable stay paired.
        ThingsGrowingManager<ObjectOnMapTree>.m_oGrowingThingsList.Add(this);

        StartCoroutine(Updating());
		StartCoroutine(SeedOtherTree());
	}
    
	/// <summary>
	/// Sets grow uniformly between the two bounds and evilness to exactly 0 or 1, so the evil flag
	/// is fully on or off. It then forces a fresh sprite even if neither flag flipped.
	/// </summary>
	public void GenerateRandom(bool bEvil, float fGrowMin, float fGrowMax)
    {
        m_fGrow = Random.Range(fGrowMin, fGrowMax);

        if (bEvil)
        {
            m_fEvilness = 1.0f;
        }
        else
        {
            m_fEvilness = 0f;
        }

        UpdateTreeSpriteOnStateChange();
    }
    
	public void AddTreeToBeChop()
    {
		// A task is queued only when the map is loaded and the tree is active. Any existing task
		// for this tree is removed first, so repeated calls leave a single task. The chop icon is
		// placed either way.
		if (MapManager.m_bIsMapLoaded && isActiveAndEnabled)
		{
			ToDoChopWood.m_sToDoChopWood.RemoveTreeToBeChop(this);

			ToDoTaskChopWood oTask = new ToDoTaskChopWood();
			oTask.m_oTree = this;
			ToDoChopWood.m_sToDoChopWood.AddTask(oTask);
		}

        // The icon is fetched once and kept until RemoveTreeToBeChop deactivates and releases it.
        if (m_oChopIcon == null)
        {
            m_oChopIcon = IconOnObjectManager.m_sIconManage.GetIcon(IconOnObjectManager.IconType.CHOP_TREE);
        }
        m_oChopIcon.transform.position = GetCenterPositionGUI();
    }

    public bool TreeToBeChop()
    {
        // A task ID of -1 means the queue holds no task for this tree.
        return ToDoChopWood.m_sToDoChopWood.GetTaskIDForWood(this) != -1;
    }
	
	public Vector3 GetCenterPositionGUI() {
		// Sprite position plus bounds center gives the visual middle of the tree; the small
		// negative z offset separates the icon from the sprite in depth.
		return m_oTreeSprite.transform.position + m_oTreeSprite.GetBounds().center + new Vector3(0,0,-0.1f);	
	}
	
	public void RemoveTreeToBeChop()
	{
		// The queue is touched only when its singleton exists; the icon is released either way.
		if (ToDoChopWood.m_sToDoChopWood != null)
		{
			ToDoChopWood.m_sToDoChopWood.RemoveTreeToBeChop(this);
		}

        if (m_oChopIcon != null)
        {
            m_oChopIcon.SetActive(false);
            m_oChopIcon = null;
        }
    }
    
	public override void OnDisable()
	{
		base.OnDisable();
		
		RemoveTreeToBeChop();
		
		m_oEvilnessChangeCallback -= OnEvilnessChange;
        m_oGrowChangeCallback -= OnGrowChange;

        // Removing a handler that was never added leaves a C# delegate unchanged, so this also
        // works for trees that never became evil.
        m_oProximity.m_oOnEnterCallback -= OnCharacterEnter;

        ThingsGrowingManager<ObjectOnMapTree>.m_oGrowingThingsList.Remove(this);
	}

	/*********************/

    public override void SetOnMap(Vector3 vPosition)
    {
        base.SetOnMap(vPosition);

        GetComponentInChildren<SpriteDepth>().UpdateDepthDefault();
    }
    
	/*********************/
	private void OnEvilnessChange(float fOldEvilness, float fNewEvilness)
	{
        bool bEvil = m_bEvil;
	
		// Exact equality is reachable because the setter clamps to 1; evilness 0.99 still counts
		// as not evil.
		m_bEvil = fNewEvilness == 1f;
	
	    // Only a flip matters: the sprite swap, the proximity attack hook, the trembling mesh and
	    // the looping sound are switched together.
	    if (bEvil != m_bEvil)
	    {   
	    	UpdateTreeSpriteOnStateChange();

            if (m_bEvil)
            {
                // Because this sits inside the flip guard, the handler is added once per
                // transition to evil.
                m_oProximity.m_oOnEnterCallback += OnCharacterEnter;
            }
            else
            {
                m_oProximity.m_oOnEnterCallback -= OnCharacterEnter;
            }

            if (m_bEvil)
			{
				_mOTreeBend2DMesh.StartTremble();

                // TremblingSound loops until StopTrembelingSound clears m_bTremblingSound.
                StartCoroutine(TremblingSound());
			}
			else
			{
                _mOTreeBend2DMesh.StopTremble();
				
				StopTrembelingSound();
			}
	    }
	}

    public bool IsEvil()
    {
        return m_bEvil;
    }
	
	private void OnGrowChange(float fOldGrow, float fNewGrow)
	{
        bool bGrowAdultTree = m_bGrowAdultTree;

        // Grow 0.5 still counts as small. For example, OnEnable's 0.5 plus one tick of 1/120
        // crosses to adult and changes the sprite.
        m_bGrowAdultTree = fNewGrow > 0.5f;

        if (bGrowAdultTree != m_bGrowAdultTree)
        {   
    		UpdateTreeSpriteOnStateChange();
	    }
	}

	private void UpdateTreeSpriteOnStateChange()
	{   	   
	   // With animation on, the sprite changes after a squash; otherwise a random variant from the
	   // current list is applied immediately.
	   if (m_sbAnimTreeOnChange)
       {   
          StartCoroutine(oSpriteChangeAnim());
	   }
	   else
	   {
		  int[] iSprite = GetSpriteList();
		  m_iTreeSpriteIndex = Random.Range(0, iSprite.Length);	
		  SetTreeSprite(iSprite[m_iTreeSpriteIndex]);
	   }
    }
	
	private IEnumerator oSpriteChangeAnim()
    {
		// Waits for any running squash animation to end before claiming the flag.
		while(m_bInAnim) {
			yield return null;	
		}
		
		m_bInAnim = true;
		
		// The list is read after waiting, so it reflects the flags at the moment the animation
		// actually starts.
		int[] oCurrentSpriteList = GetSpriteList();
		m_iTreeSpriteIndex = Random.Range(0, oCurrentSpriteList.Length);	
				
		_mOTreeBend2DMesh.SqueeshDown(F_ANIM_SQUEES_TREE_DOWN);

		// The sprite is swapped only after the squash-down duration has passed, while the tree is
		// flattened.
		yield return new WaitForSeconds(F_ANIM_SQUEES_TREE_DOWN);
		
		SetTreeSprite(oCurrentSpriteList[m_iTreeSpriteIndex]);
		// Updates the bend mesh for the new sprite before the squash-up begins.
		_mOTreeBend2DMesh.RefreshMeshAnim(Time.deltaTime);
        
        _mOTreeBend2DMesh.SqueeshUp(F_ANIM_SQUEES_TREE_UP);

		// The flag clears as soon as SqueeshUp is started; the one-second squash-up itself is not
		// waited for.
		m_bInAnim = false;		
	}

    /**********/
	private const float F_ANIM_SQUEES_TREE_DOWN = 0.5f;
	private const float F_ANIM_SQUEES_TREE_UP = 1f;

    public void StartGrowChildAnim()
    {
        StartCoroutine(GrowChildAnimAnim());
    }

    private IEnumerator GrowChildAnimAnim()
    {
        while (m_bInAnim)
        {
            yield return null;
        }

        m_bInAnim = true;

        // Plays only the rising half of the squash, with no sprite change.
        _mOTreeBend2DMesh.SqueeshUp(F_ANIM_SQUEES_TREE_UP);

        m_bInAnim = false;
    }
    /**********/

    private void SetTreeSprite(int iSpriteIndex)
    {
        m_oTreeSprite.SetSprite(iSpriteIndex);
        // Rebuilds the sprite mesh, then lets the bend mesh pick up the new vertices.
        m_oTreeSprite.ForceBuild();
        _mOTreeBend2DMesh.RefreshVertex();
    }

    /// <summary>
    /// Evil overrides species: evil trees pick from the two species-independent lists, normal trees
    /// from their species' row. Adult or small is chosen by m_bGrowAdultTree.
    /// </summary>
    private int[] GetSpriteList()
    {
        if (m_bEvil)
		{ 
			if(m_bGrowAdultTree) {
				return m_oEvilTree_ToID;
			}
			else {
				return m_oEvilTree_Small_ToID;
			}
		}
		
		if(m_bGrowAdultTree) {
        	return m_oNormalTree_ToID[(int)m_eTreeTypeSpecies];
		}
		return m_oNormalTree_Small_ToID[(int)m_eTreeTypeSpecies];
    }

    /*********************/
    public override string GetExtraInfoDesc()
    {
        StringBuilder sDesc = new StringBuilder();
        sDesc.Append(base.GetExtraInfoDesc());
        // The localized label goes in brackets before the value; grow 0.734 shows as 73%,
        // truncated by the int cast.
        sDesc.AppendFormat("[{1}] {0}%\n", (int)(m_fGrow * 100), ScriptLocalization.GUI_OBJECT_EXTRA_INFO_TREE_GROW);
        sDesc.AppendFormat("[{1}] {0}%\n", (int)(m_fEvilness * 100), ScriptLocalization.GUI_OBJECT_EXTRA_INFO_TREE_SPIRIT_ENERGY);
        sDesc.AppendFormat("[{1}] {0}\n", GetWoodQuantityProduce(), ScriptLocalization.GUI_OBJECT_EXTRA_INFO_TREE_PRODUCE);
        return sDesc.ToString();
    }
    
    public override void AddData(JObject oData)
    {
        base.AddData(oData);

        oData["Evilness"] = m_fEvilness;
        oData["Grow"] = m_fGrow;
        oData["TreeSpriteId"] = m_iTreeSpriteIndex;
		oData["TreeTypeSpecies"] = JToken.FromObject(m_eTreeTypeSpecies);
        // Chop status is not stored on the tree; it is read back from the task queue.
        oData["ToBeChoped"] = ToDoChopWood.m_sToDoChopWood.GetTaskIDForWood(this) != -1;
        oData["fChopped"] = m_fChopped;
        oData["fBurned"] = m_fBurned;
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);

        // Animation stays off for the whole load. The setters below fire their callbacks, which
        // then swap sprites instantly.
        m_sbAnimTreeOnChange = false;
        m_fEvilness = oData["Evilness"].ToObject<float>();
        m_fGrow = oData["Grow"].ToObject<float>();
        m_iTreeSpriteIndex = oData["TreeSpriteId"].ToObject<int>();
        oData.GetDataVerif("TreeTypeSpecies", ref m_eTreeTypeSpecies);

		// A zero grow is replaced by 0.5, the same default OnEnable uses.
		if (m_fGrow == 0)
			m_fGrow = 0.5f;
        /////////
        bool bToBeChop = false;
        oData.GetDataVerif("ToBeChoped", ref bToBeChop);
        oData.GetDataVerif("fChopped", ref m_fChopped);
        oData.GetDataVerif("fBurned", ref m_fBurned);
        /////////
        UpdateTreeSpriteOnStateChange();
        // The chop task is re-queued only after the sprite is set, since AddTreeToBeChop places
        // the icon from the sprite bounds.
        if (bToBeChop)
        {
            AddTreeToBeChop();
        }
    }

	public override void AfterAllObjectOnMapLoad()
    {
        base.AfterAllObjectOnMapLoad();

        int[] oCurrentSpriteList = GetSpriteList();
	    // Once all objects are loaded, reapplies the sprite from the current list and stored
	    // index, then re-enables animation for every tree.
	    SetTreeSprite(oCurrentSpriteList[m_iTreeSpriteIndex]);
        m_sbAnimTreeOnChange = true;
    }
	
    /**
     * @brief Give X wood quantity
     */
    public List<CraftList> GetWoodProduce()
    {
        List<CraftList> oListFinal = new List<CraftList>();
        int iWoodPieceQauntity = GetWoodQuantityProduce();

        // Yield over 30, truncated, with a minimum of 1. Grow 1 gives 120, so 4 bundles of 30;
        // grow 0.3 gives 36, so 1 bundle of 36. Integer division can drop a remainder: 89 gives 2
        // bundles of 44.
        int iNbWood = ToolExt.MaxInt((int)(iWoodPieceQauntity / F_WOODPIECE_MAX_VALUE), 1);
        int iWoodQuantity = iWoodPieceQauntity / iNbWood;

        for (int nCpt = 0; nCpt < iNbWood; nCpt++)
        {
            CraftList oNewList =  new CraftList();
            // Evil trees yield evil wood in every bundle.
            if (m_bEvil)
            {
                oNewList.Add(ObjectOnMapType.WOOD_EVIL, iWoodQuantity);
            }
            else
            {
                oNewList.Add(ObjectOnMapType.WOOD_NORMAL, iWoodQuantity);
            }
            oListFinal.Add(oNewList);
        }
        return oListFinal;
    }

    private int GetWoodQuantityProduce()
    {
        return (int)(F_WOOD_PRODUCE_FULL_GROWN * m_fGrow);
    }

    /************** Growing ***************/
    public IEnumerator Updating()
    {
        // A random first delay between 0 and one refresh period spreads the ticks of different
        // trees apart.
        yield return new WaitForSeconds(F_GROWING_REFRESH*Random.value);
        
        while (true)
        {
            yield return new WaitForSeconds(F_GROWING_REFRESH);

            // Growth adds nothing once grow reaches 1; the setter clamps any overshoot from the
            // last step.
            if (m_fGrow < 1f)
            {
                m_fGrow  += m_fGrowingPerSecond * F_GROWING_REFRESH;
            }

            // Evilness rises only on cells with positive spirit energy, in proportion to that
            // energy; this loop never lowers it.
            if (GridMap.m_sGridMap.m_oSpiriteEnergy[m_oGridPosition.x, m_oGridPosition.y] > 0f)
            {
                m_fEvilness += m_fEvilnessIncreasePerSecond * GridMap.m_sGridMap.m_oSpiriteEnergy[m_oGridPosition.x, m_oGridPosition.y];
            }
        }
    }

    /************** Evilness and sounds ***************/
    private void OnCharacterEnter(Character oCharacter)
    {
        // Only fully evil trees attack, and attacks stop once the axe upgrade research is done.
        if (m_bEvil && !ResearchManager.IsResearchDone(ResearchType.AXE_UPGRADE))
        {
            StartCoroutine(Attacking(oCharacter));
        }
    }

    private IEnumerator Attacking(Character oCharacter)
    {
        // After a 6 s delay the character must still be in proximity and must not be a forest
        // creature, so passing characters and forest creatures are spared.
        yield return new WaitForSeconds(6);

        if (m_oProximity.IsInProximity(oCharacter) && oCharacter.m_eCharacterFamily != CharacterFamily.FOREST_CREATURE)
        {
            m_oAttackEffect.EffectOnCharacter(gameObject, oCharacter);
            _mOTreeBend2DMesh.Attack();
            SoundManager.m_sSoundManager.PlayGameSound(SoundName.EVIL_TREE_FIGHT_BACK, gameObject.transform.position);


            TreeManager.m_sTreeManager.m_bEvilTreeHasAttacked = true;
        }
    }

    public IEnumerator SeedOtherTree()
	{
		yield return null;
	}
	
	private IEnumerator TremblingSound()
    {
        m_bTremblingSound = true;
        
        while (m_bTremblingSound)
        {
            // Sounds are spaced by F_BURNING_DURATION plus up to one random second, about 20 to 21
            // s apart.
            yield return new WaitForSeconds(F_BURNING_DURATION + Random.value);

            // Plays only when the camera is closer than F_TREMBELING_SOUND_DISTANCE, comparing
            // squared distances to avoid a square root.
            if ((gameObject.transform.position - MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position).sqrMagnitude < F_TREMBELING_SOUND_DISTANCE * F_TREMBELING_SOUND_DISTANCE)
			{
                SoundManager.m_sSoundManager.PlayGameSound(SoundName.TREE_EVIL, gameObject.transform.position);	
			}
        }       
    }
	
    private void StopTrembelingSound()
    {
        // The loop sees this only at its next wake-up, so the current wait finishes before the
        // loop exits.
        m_bTremblingSound = false;
    }
	
	/************** Burn ***************/
    public void Burn(float fDetaTime)
    {
        // For example, calls of 0.5 s each lower the value by 0.025, so about 40 calls reach 0 and
        // the next one deactivates the tree.
        m_fBurned -= fDetaTime/F_BURNING_DURATION;

        if (m_fBurned < 0)
        {
            gameObject.SetActive(false);
        }
    }

}
