/*
 * Defines the base for machines that work through a queue of recipe crafts. QueueCrafting appends
 * CraftQueue entries and registers one task for this crafter with the to-do list returned by
 * GetCraftTodo. GetPossibleCraftQueue and StartCraftQueue select the entry to run, and
 * BeginCrafting and EndCrafting toggle sound, animations and energy use around the work.
 * OnCraftFinished produces the output, counts down or removes the entry, resets its progress and
 * re-registers a task if entries remain. Cancelling refunds the needed items once progress has
 * begun, and the queue and the index of the started entry round-trip through JSON.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

public abstract class ObjectOnMapCrafter : ObjectOnMapFurniture
{
	// -------------------------------------------
	// Member
	// -------------------------------------------
	private CraftList				m_fCraftNeeded;
	/// <summary>
	/// Set by GetCraftReceip or GetData. CanAfford, Producing, CancelCraftQueue and
	/// GetReceipeOfCraftQueue index it directly, so it must be filled before they run.
	/// </summary>
	protected CraftReceipe[]		m_oCraftReceipe;

	public ToolExt.SimpleCallBack	m_oOnCraftFinished;
	/// <summary>
	/// Entry currently being worked on, or null when idle; cleared on enable and after each
	/// finished craft.
	/// </summary>
	public CraftQueue				m_oCraftQueueStarted;
	/// <summary>
	/// Queue order matters: GetPossibleCraftQueue scans from the front, and
	/// PushIndexOfCraftingQueue reorders entries.
	/// </summary>
	public List<CraftQueue>			m_oReceipeQueueToCraft = new List<CraftQueue>();

	private ProgressionGUI			m_oCraftProgressionGUI;
	public GUIProvider.GUIType		m_eGUIProgressionType = GUIProvider.GUIType.CRAFTING_PROGRESSION;
	/// <summary>
	/// Widget scale before it is shrunk to 70%, restored before the widget is handed back.
	/// </summary>
	private Vector3					m_vScaleProgressionDefault;

	/// <summary>
	/// True between BeginCrafting and EndCrafting; the progression widget is shown only while it is
	/// set.
	/// </summary>
	private	bool					m_bCraftingInProgress;


	public SoundName				m_oSoundNameDuringCrafting =				SoundName.NO_SOUND;	
	public SoundName				m_oSoundNameFinishedCrafting =				SoundName.NO_SOUND;

	/// <summary>
	/// Handle of the during-craft sound, kept so that EndCrafting or OnCraftFinished can stop it.
	/// </summary>
	private SoundInfo				m_oSoundInfo;


	public bool						m_bSqueeshOnCraft =							true;
	public bool						m_bAnimate2DOnCraft =						true;
	public bool						m_bFxOnCraft =								true;
	public bool						m_bAnOnSpriteOnCraft =						true;

	private Squeesh[]				m_oSqueesh;
	private Object2DAnimate[]		m_oAnimate;
	private FXPilot[]				m_oFXOnCraft;
	private tk2dSpriteAnimator[]	m_oAnimSprite;

	// Temp memory to var;
	private CraftList				m_oCraftListTemp = new CraftList();

	private const float				F_DROP_IMPULSE = 10f;

	/// <summary>
	/// Optional component; when present, crafting switches it to maximum use and EndCrafting stops
	/// that again.
	/// </summary>
	private ObjectOnMapFuncEnergyConsumeVariable	m_oConsumeVariable;


	// ----------------------------------------
	// START
	// ----------------------------------------
	public override void Awake()
	{
		base.Awake();
	}	

	public override void OnEnable()
	{
		base.OnEnable();

		m_oCraftQueueStarted = null;
		m_bCraftingInProgress = false;

		this.RefreshAnimObjectArray();
		this.AnimUpdate(false);

		m_oConsumeVariable = GetComponent<ObjectOnMapFuncEnergyConsumeVariable>();
	}

	public override void OnDisable()
	{
		base.OnDisable();


		if(CraftPanel.m_sCraftPanel != null && CraftPanel.m_sCraftPanel.m_oCrafter == this)
		{
			CraftPanel.m_sCraftPanel.Hide();
		}
		
		// The loop iterates over a copy because CancelCraftQueue removes entries from
		// m_oReceipeQueueToCraft, and changing a List while iterating over it would throw.
		List<CraftQueue> oTempList = new List<CraftQueue>(m_oReceipeQueueToCraft);
		foreach(CraftQueue oCraftQueue in oTempList)
		{
			CancelCraftQueue(oCraftQueue);
		}

		ToDoCraftWithMachine oTodoCraft = GetCraftTodo();
		if(oTodoCraft != null)
			oTodoCraft.RemoveCraft(this);


		if(m_oCraftProgressionGUI != null)
		{
			m_oCraftProgressionGUI.gameObject.SetActive(false);
			// Scale is restored before the widget is released, so the next user of the widget gets
			// its original size.
			m_oCraftProgressionGUI.gameObject.transform.localScale = m_vScaleProgressionDefault;
			m_oCraftProgressionGUI = null;
		}
	}

	// ----------------------------------------
	// GetCraftReceip
	// ----------------------------------------
	public CraftReceipe[]	GetCraftReceip()
	{
		// Vas utile quand le craft est generer par l'utilisateur
		if(m_oCraftReceipe == null)
		{
			// Init runs before the lookup so the recipe table exists even for user-generated
			// crafts.
			CraftManager.m_sInstance.Init();
			m_oCraftReceipe = CraftManager.m_sInstance.m_oCrafterReceipeList[GetObjectOnMapType()];
		}
		return m_oCraftReceipe;
	}


	// ----------------------------------------
	// CRAFT QUEUE
	// ----------------------------------------
	public void QueueCrafting(int iCraftReceipeIndex, int iNbRepeat, bool bAtLeast)
	{
		QueueCrafting(iCraftReceipeIndex, iNbRepeat, 0f,bAtLeast);
	}

	public virtual void QueueCrafting(int iCraftReceipeIndex, int iNbRepeat, float fCompletion,bool bAtLeast)
	{
		// A task is added only when the queue was empty, since a non-empty queue already has one;
		// AddCraftTask also refuses duplicates.
		if(m_oReceipeQueueToCraft.Count == 0)
		{
			AddCraftTask();
		}

		CraftQueue oCraftQueue = new CraftQueue();
		oCraftQueue.m_fCompletion = fCompletion;
		oCraftQueue.m_iNbCopy = iNbRepeat;
		oCraftQueue.m_bAtLeast = bAtLeast;
		oCraftQueue.m_iCraftReceipeIndex = iCraftReceipeIndex;
		m_oReceipeQueueToCraft.Add(oCraftQueue);
	}


	public void InsertExistingCrafting(int iIndex, CraftQueue oCraftQueue)
	{
		m_oReceipeQueueToCraft.Insert(iIndex,oCraftQueue);
	}

	public void PushIndexOfCraftingQueue(int iCraftIndex)
	{
		// Only an entry that has another entry behind it can be moved. For [A,B,C] at index 0, A
		// is removed to leave [B,C] and reinserted at index 1, giving [B,A,C].
		if(m_oReceipeQueueToCraft.Count > 1 &&
		   iCraftIndex >= 0 &&
		   iCraftIndex < m_oReceipeQueueToCraft.Count-1)
		{
			if(GetCraftTodo() != null)
			{
				GetCraftTodo().RemoveCraft(this);
			}

			StopCraftQueue();
			EndCrafting();
			CraftQueue oCraftQueue = m_oReceipeQueueToCraft[iCraftIndex];
			// Completion is captured because CancelCraftQueue resets it to zero; it is written
			// back before the entry is reinserted.
			float fCompletion = oCraftQueue.m_fCompletion;
			CancelCraftQueue(oCraftQueue);


			oCraftQueue.m_fCompletion = fCompletion;
			InsertExistingCrafting(iCraftIndex+1,oCraftQueue);
			AddCraftTask();

			RefreshCraftingProgression();

		}
	}

	private void AddCraftTask()
	{
		// Registers a task only when the map is loaded, this crafter is active and enabled, and no
		// task for it exists yet, so repeated calls add at most one task.
		if(MapManager.m_bIsMapLoaded && isActiveAndEnabled && (GetCraftTodo().GetTaskIDForCrafter(this) == -1))
		{
			ToDoTaskCraftWithMachine oTodoCraft = new ToDoTaskCraftWithMachine();
			oTodoCraft.m_oCrafter = this;
			GetCraftTodo().AddTask(oTodoCraft);
		}
	}

	public CraftQueue	GetPossibleCraftQueue()
	{
		// Get from front;
		foreach(CraftQueue oCraftQueue in m_oReceipeQueueToCraft)
		{
			// Returns the first entry whose inputs are affordable. An at-least entry is returned
			// only while the inventory cannot cover its output list scaled by m_iNbCopy; otherwise
			// the scan moves on, and it returns null when nothing fits.
			if(Inventory.m_sInventory.CanAfford(GetCraftReceip()[oCraftQueue.m_iCraftReceipeIndex].m_fCraftNeed))
			{
				if(oCraftQueue.m_bAtLeast)
				{
					GetCraftReceip()[oCraftQueue.m_iCraftReceipeIndex].m_fCraftProduce.CopyCostTo(m_oCraftListTemp); // faster than create temp
					m_oCraftListTemp.MultObjectOnMapType(oCraftQueue.m_iNbCopy);
					if(!Inventory.m_sInventory.CanAfford(m_oCraftListTemp))
					{
						return oCraftQueue;
					}
				}
				else
				{
					return oCraftQueue;
				}	
			}
		}
		
		return null;
	}

	public bool		CanAfford(int iReceipIndex)
	{
		return Inventory.m_sInventory.CanAfford(m_oCraftReceipe[iReceipIndex].m_fCraftNeed);
	}

	public void StartCraftQueue(CraftQueue oCraftQueueToStart)
	{
		m_oCraftQueueStarted = oCraftQueueToStart;
	}

	public void StopCraftQueue()
	{
		m_oCraftQueueStarted = null;
	}
	
	public CraftQueue GetStartedCraftQueue()
	{
		return m_oCraftQueueStarted;
	}


	public CraftReceipe GetReceipeOfCraftQueue(CraftQueue oCraftQueueToStart)
	{
		return m_oCraftReceipe[oCraftQueueToStart.m_iCraftReceipeIndex];
	}

	public bool CraftAlreadyStarted()
	{
		// A started entry counts as already begun only once its completion is above 0.
		return m_oCraftQueueStarted != null && m_oCraftQueueStarted.m_fCompletion > 0;
	}
	

	// ----------------------------------------
	// CRAFT BEGIN
	// ----------------------------------------
	public virtual void BeginCrafting()
	{
		m_bCraftingInProgress = true;
		
		if(m_oSoundNameDuringCrafting != SoundName.NO_SOUND)
		{
			m_oSoundInfo = SoundManager.m_sSoundManager.PlayGameSound(m_oSoundNameDuringCrafting,GetCenterWorldPos());
		}

		AnimUpdate(true);	


		if(m_oConsumeVariable != null)
		{
			m_oConsumeVariable.UseMax();
		}

	}


	// ----------------------------------------
	// CRAFT STOP
	// ----------------------------------------
	public virtual void EndCrafting()
	{
		m_bCraftingInProgress = false;

		// Refreshing after the flag is cleared hides the progression widget.
		RefreshCraftingProgression();

		// SoundManager is checked for null because this method also runs while objects are being
		// torn down.
		if(m_oSoundInfo != null && SoundManager.m_sSoundManager != null)
		{
			SoundManager.m_sSoundManager.StopSound(m_oSoundInfo);
			m_oSoundInfo = null;
		}
		
		AnimUpdate(false);

		if(m_oConsumeVariable != null)
		{
			m_oConsumeVariable.StopUseMax();
		}

	}

	// --------------------------------------------
	// REFRESH PROGRESSION
	// --------------------------------------------
	public virtual void RefreshCraftingProgression()
	{
		if(GUIProvider.m_sGUIProvider != null)
		{
			// The widget is shown only while crafting, while placed on the map, and while progress
			// is strictly between 0 and 1.
			if(m_bCraftingInProgress							&&
			   m_oCraftQueueStarted != null						&& 
			   m_bOnMap											&&
			   m_oCraftQueueStarted.m_fCompletion > 0f		&&
			   m_oCraftQueueStarted.m_fCompletion < 1f)
			{
				if(m_oCraftProgressionGUI == null)
				{
					// Generate GUI;
					m_oCraftProgressionGUI = GUIProvider.m_sGUIProvider.GetGUIIngame(m_eGUIProgressionType).GetComponent<ProgressionGUI>();
					m_oCraftProgressionGUI.gameObject.transform.position = GetCenterWorldPos();
					m_vScaleProgressionDefault = m_oCraftProgressionGUI.gameObject.transform.localScale;
					m_oCraftProgressionGUI.gameObject.transform.localScale = m_vScaleProgressionDefault * 0.7F;
				}
				m_oCraftProgressionGUI.SetProgression(m_oCraftQueueStarted.m_fCompletion);
			}
			else if(m_oCraftProgressionGUI != null)
			{
				m_oCraftProgressionGUI.gameObject.SetActive(false);
				m_oCraftProgressionGUI.gameObject.transform.localScale = m_vScaleProgressionDefault;
				m_oCraftProgressionGUI = null;
			}
		}
	}

	public virtual void OnCraftFinished()
	{
		// Output is produced first, while m_oCraftQueueStarted still points at the entry just
		// finished.
		Producing();

		// Only counted entries lose a copy; at-least entries stay queued. For example, an entry
		// with 3 copies leaves the queue after its third finish.
		if(m_oCraftQueueStarted.m_iNbCopy > 0 && !m_oCraftQueueStarted.m_bAtLeast)
		{
			m_oCraftQueueStarted.m_iNbCopy--;
			if(m_oCraftQueueStarted.m_iNbCopy == 0)
			{
				m_oReceipeQueueToCraft.Remove(m_oCraftQueueStarted);
			}
		}

		if(m_oOnCraftFinished != null)
			m_oOnCraftFinished();

		// Si les repeats sont retirer avant on le laisse;
		m_oCraftQueueStarted.m_fCompletion = 0f;
		// The entry's completion is reset even when it stays queued, so the next copy starts from
		// zero.
		m_oCraftQueueStarted = null;
		

		if(m_oReceipeQueueToCraft.Count > 0)
		{
			// A new task is registered because the finished task no longer covers the remaining
			// entries.
			AddCraftTask();
		}

		if(m_oSoundInfo != null)
		{
			SoundManager.m_sSoundManager.StopSound(m_oSoundInfo);
			m_oSoundInfo = null;
		}

		// Sound			
		if(m_oSoundNameFinishedCrafting != SoundName.NO_SOUND)
		{
			SoundManager.m_sSoundManager.PlayGameSound(m_oSoundNameFinishedCrafting,GetCenterWorldPos());
		}
		
	}

	public virtual void Producing()
	{
		CraftList oCraftList = m_oCraftReceipe[m_oCraftQueueStarted.m_iCraftReceipeIndex].m_fCraftProduce;
		Inventory.m_sInventory.Drop(oCraftList, m_oGridPosition,F_DROP_IMPULSE);
	}

	public void CancelCraftQueue(CraftQueue oCraftQueueToCancel)
	{
		m_oReceipeQueueToCraft.Remove(oCraftQueueToCancel);

		// Cancelling the running entry drops its task and re-adds one if other entries remain.
		if(oCraftQueueToCancel == m_oCraftQueueStarted && 
		   GetCraftTodo() != null)
		{
			GetCraftTodo().RemoveCraft(this);

			if(m_oReceipeQueueToCraft.Count > 0)
			{
				AddCraftTask();
			}
		}
		
		if(m_oReceipeQueueToCraft.Count == 0 && 
		   GetCraftTodo() != null)
		{
			GetCraftTodo().RemoveCraft(this);
		}

		// The needed items are dropped back only if progress had begun, and completion is then
		// reset so a second cancel drops nothing.
		if(oCraftQueueToCancel.m_fCompletion > 0f && Inventory.m_sInventory != null)
		{
			Inventory.m_sInventory.Drop(m_oCraftReceipe[oCraftQueueToCancel.m_iCraftReceipeIndex].m_fCraftNeed, m_oGridPosition,F_DROP_IMPULSE);
		}
		
		oCraftQueueToCancel.m_fCompletion = 0f;
	}

	public bool IsCraftingInProgress()
	{
		return m_bCraftingInProgress;
	}

	public override void OnBuildFinished()
	{	
		base.OnBuildFinished();

		// Child animation components are collected again once building completes.
		RefreshAnimObjectArray();
	}

	public override void OnSelected()
	{
		base.OnSelected();

		if(IsBuildFinish())
		{
			ShowCraftPanel();
		}
	}

	public override void OnUnselected()
	{
		base.OnUnselected();


		if(CraftPanel.m_sCraftPanel != null && CraftPanel.m_sCraftPanel.m_oCrafter == this)
		{
			HideCraftPanel();
		}
	}

	public virtual void ShowCraftPanel()
	{
		CraftPanel.m_sCraftPanel.Show();
		CraftPanel.m_sCraftPanel.SetCrafter(this);
	}
	
	public virtual void HideCraftPanel()
	{
		CraftPanel.m_sCraftPanel.Hide();
	}

	public void DisplayProduce(CraftList oCraftList)
	{
		TextFeedBack.m_sTextFeedBack.DisplayText( oCraftList.ToText(CraftList.CraftTextSign.FORCE_GAIN),this.GetCenterWorldPos(), false, Color.white, 0.5f);
	}

	// ----------------------------------------
	// ANIMATOR
	// ----------------------------------------
	public void RefreshAnimObjectArray()
	{
		m_oSqueesh = GetComponentsInChildren<Squeesh>();
		m_oAnimate = GetComponentsInChildren<Object2DAnimate>();
		m_oFXOnCraft = GetComponentsInChildren<FXPilot>();
		m_oAnimSprite = GetComponentsInChildren<tk2dSpriteAnimator>();
	}

	/// <summary>
	/// Each of the four effect groups is gated by its own flag and array. Squeesh components are
	/// toggled even when inactive, while the other three groups skip objects that are not active in
	/// the hierarchy.
	/// </summary>
	public void AnimUpdate(bool bAnimate)
	{
		// Squeesh;
		if(m_bSqueeshOnCraft && m_oSqueesh != null)
		{
			foreach(Squeesh oSqueesh in m_oSqueesh)
			{
				if(oSqueesh != null)
				{
					oSqueesh.enabled = bAnimate;
				}
			}
		}

		// Anim 2D
		if(m_bAnimate2DOnCraft && m_oAnimate != null)
		{
			foreach(Object2DAnimate oAnimate in m_oAnimate)
			{
				if(oAnimate.gameObject.activeInHierarchy)
				{
					oAnimate.enabled = bAnimate;
					if(bAnimate)
					{
						oAnimate.AppearAnim();
					}
					else
					{
						oAnimate.StopAnim();
					}
				}
			}
		}

		// Fx
		if(m_bFxOnCraft && m_oFXOnCraft != null)
		{
			foreach(FXPilot oFXOnCraft in m_oFXOnCraft)
			{
				if(oFXOnCraft.gameObject.activeInHierarchy)
				{
					if(bAnimate)
					{
						oFXOnCraft.StartFX();
					}
					else
					{
						oFXOnCraft.StopFX();
					}
				}
			}
		}

		// Sprite Anim
		if(m_bAnOnSpriteOnCraft && m_oAnimSprite != null)
		{
			foreach(tk2dSpriteAnimator oAnimSprite in m_oAnimSprite)
			{
				if(oAnimSprite.gameObject.activeInHierarchy)
				{
					if(bAnimate)
					{
						oAnimSprite.Play();
					}
					else
					{
						oAnimSprite.Stop();
					}
				}
			}
		}
	}



	// ----------------------------------------
	// SERIALIZE
	// ---------------------------------------
	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		
		JArray oinventoryArray = new JArray();
		oData.Add("ReceipeInQueue", oinventoryArray);
		
		foreach(CraftQueue oDataQueue in m_oReceipeQueueToCraft)
		{
			JObject oDataCraft = new JObject();
			// Each entry is stored under "CraftQueue", wrapped in its own object inside the array.
			oDataCraft["CraftQueue"] = JToken.FromObject(oDataQueue);
			oinventoryArray.Add(oDataCraft);
		}

		if(m_oCraftQueueStarted != null)
		{
			// The started entry is saved as its position in the queue; IndexOf returns -1 for an
			// entry no longer queued, which loads back as no started entry.
			oData["CraftQueueStarted"] = JToken.FromObject(m_oReceipeQueueToCraft.IndexOf(m_oCraftQueueStarted));
		}
	}
	
	public override void GetData(JObject oData)
	{
		base.GetData(oData);

		// Cleared first so loading replaces the queue instead of appending to it.
		m_oReceipeQueueToCraft.Clear();

		JToken oReceepQueueTokens;
		if(oData.TryGetValue("ReceipeInQueue",out oReceepQueueTokens))
		{
			JArray oCraftRecepQueues = oReceepQueueTokens as JArray;
			for(int i = 0; i < oCraftRecepQueues.Count; i++)
			{
				m_oReceipeQueueToCraft.Add(oCraftRecepQueues[i]["CraftQueue"].ToObject<CraftQueue>());
			}
		}
		
		int iIndexCraftQueueStarted = -1;
		JObjectExt.GetDataVerif<int>(oData,"CraftQueueStarted",ref iIndexCraftQueueStarted);
		
		if(iIndexCraftQueueStarted >= 0)
		{
			// The saved index refers to the queue rebuilt above, so queue order must be preserved
			// between save and load.
			m_oCraftQueueStarted = m_oReceipeQueueToCraft[iIndexCraftQueueStarted];
		}
		else
		{
			m_oCraftQueueStarted = null;
		}

		// Recipes are resolved on load so that the methods indexing m_oCraftReceipe directly work
		// right away.
		m_oCraftReceipe = GetCraftReceip();
	}

	/// <summary>
	/// Each concrete crafter supplies the to-do list its craft tasks are added to and removed from.
	/// </summary>
	public abstract ToDoCraftWithMachine GetCraftTodo();

	
}
