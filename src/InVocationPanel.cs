/*
 * Drives an in-game panel that follows one invocation object on the map and shows one of three
 * views: the formula list, an in-progress view, or a monster choice list. SetInvocation binds the
 * object, subscribes to its finish callback and redraws. ActivateInvocation starts a formula and
 * redraws. When the invocation finishes, the callback redraws into the monster choice, and
 * SelectCV spawns the chosen monster and hides the panel. Formula rows and monster cards come from
 * a shared pool, using slot 0 for formulas and slot 1 for monster cards.
 */
using UnityEngine;

public class InvocationPanel : InGamePanel
{
	/// <summary>
	/// Static handle to the live panel, set in Awake and cleared in OnDestroy, so it is null when
	/// no panel exists.
	/// </summary>
	static public InvocationPanel	m_sInvocationPanel;
	public GameObject				m_oInvocationListRoot;
	public GameObject				m_oMonsterCVListRoot;
	public GameObject				m_oInvoquingInProgress;

	/// <summary>
	/// Invocation currently shown. It stays null until SetInvocation, and while it is null
	/// DisplayRightStateGUI draws nothing.
	/// </summary>
	[HideInInspector]public ObjectOnMapInvocation		m_oInvocation;

	public PoolManager				m_oGUIPool;

	/// <summary> /// Called by Unity. /// </summary>
	public void Awake()
	{
		InvocationPanel.m_sInvocationPanel = this;
	}
	/// <summary> /// Called by Unity when Destroyed. /// </summary>
	void OnDestroy()
	{
		InvocationPanel.m_sInvocationPanel = null;
	}

	/// <summary> /// Called by Unity when Enable. /// </summary>
	public override void OnEnable()
	{
		base.OnEnable();
		// The panel starts hidden each time it is enabled and appears only through a later Show
		// call.
		Hide();
	}

	/// <summary> /// Called by Unity when Disable. /// </summary>
	public override void OnDisable()
	{
		base.OnDisable();
		if(m_oInvocation != null)
		{
			m_oInvocation.m_oFinishCallBack -= OnInvocationFinished;
		}
	}

	public void SetInvocation(ObjectOnMapInvocation oInvocation)
	{
		m_oInvocation = oInvocation;
		// Removing before adding leaves a single subscription even when the same object is set
		// twice.
		m_oInvocation.m_oFinishCallBack -= OnInvocationFinished;
		m_oInvocation.m_oFinishCallBack += OnInvocationFinished;
		// Points the panel's follow component at the invocation so the panel tracks it on screen.
		m_oPanelDisplayRoot.GetComponent<GUIFollowIngame>().SetObjectToFollow(m_oInvocation.gameObject);
		DisplayRightStateGUI();
	}

	public override void Show()
	{
		base.Show();
		DisplayRightStateGUI();
	}

	public override void Hide()
	{
		base.Hide();
		if(m_oInvocation != null)
		{
			// Hiding drops the finish subscription, so a finish while hidden does not redraw until
			// ActivateInvocation or SetInvocation subscribes again.
			m_oInvocation.m_oFinishCallBack -= OnInvocationFinished;
		}
	}

	void DisplayRightStateGUI()
	{
		if(m_oInvocation != null)
		{
			// States are checked in order: finished and waiting for a monster choice, then idle
			// with no current invocation, otherwise in progress.
			if(m_oInvocation.m_bInvocationDoneWaitingChoosingMonster)
			{
				m_oInvocationListRoot.SetActive(false);
				m_oMonsterCVListRoot.SetActive(true);
				m_oInvoquingInProgress.SetActive(false);

				// Pool them!
				CharacterCV[] oEnded = GetComponentsInChildren<CharacterCV>();
				// Every CharacterCV under the panel is detached and deactivated before the new
				// cards are built, so earlier cards are not left beside them.
				foreach(CharacterCV oInvocCVEnded in oEnded)
				{
					oInvocCVEnded.transform.parent = null;
					oInvocCVEnded.gameObject.SetActive(false);
				}

				// Create the monster GUI.
				for(int i = 0; i < m_oInvocation.m_oMonsterInvoke.Count; ++i)
				{
					// Each card gets its index in m_oMonsterInvoke, so the third monster is set up
					// with 2.
					CharacterCV oMonsterCV = m_oGUIPool.GetFreeGameObject(1).GetComponent<CharacterCV>();
					// SetParent keeps world position, so localScale is reset to one on the next
					// line to undo any scale change.
					oMonsterCV.transform.SetParent(m_oMonsterCVListRoot.transform, true);
					oMonsterCV.transform.localScale = Vector3.one;
					oMonsterCV.SetMonsterType(m_oInvocation.m_oMonsterInvoke[i], i);
				}
			}
			else 
			{
				// No invocation in progress: display the formula list.
				if(m_oInvocation.GetCurrentInvocation() == null)
				{
					m_oInvocationListRoot.SetActive(true);
					m_oMonsterCVListRoot.SetActive(false);
					m_oInvoquingInProgress.SetActive(false);

					// Pool them!
					InvocationFormulaGUI[] oEnded = GetComponentsInChildren<InvocationFormulaGUI>();
					foreach(InvocationFormulaGUI oInvocGUI in oEnded)
					{
						oInvocGUI.transform.parent = null;
						oInvocGUI.gameObject.SetActive(false);
					}

					// Create the invocation Formula List.
					for(int iFormula = 0; iFormula < m_oInvocation.m_iInvocationList.Length; ++iFormula)
					{
						// Each formula row gets its localized title, the time need in hours, the
						// full needs and its index in the formula list.
						InvocationFormulaGUI oFormula = m_oGUIPool.GetFreeGameObject(0).GetComponent<InvocationFormulaGUI>();
						oFormula.transform.SetParent(m_oInvocationListRoot.transform, true);
						oFormula.transform.localScale = Vector3.one;
						oFormula.SetInvocationFormula(ScriptLocalization.GeTerm(m_oInvocation.m_iInvocationList[iFormula].m_oTitle),
						                              m_oInvocation.m_iInvocationList[iFormula].m_oNeeds.m_fTimeInHour,
						                              m_oInvocation.m_iInvocationList[iFormula].m_oNeeds, iFormula);
					}
				}
				else // Displaying the invocation in progress.
				{
					m_oInvocationListRoot.SetActive(false);
					m_oMonsterCVListRoot.SetActive(false);
					m_oInvoquingInProgress.SetActive(true);
				}
			}
		}
	}


	public void ActivateInvocation(int iInvocationNumber)
	{
		m_oInvocation.m_oFinishCallBack -= OnInvocationFinished;
		m_oInvocation.m_oFinishCallBack += OnInvocationFinished;
		// The panel subscribes before StartInvocation, so a finish raised from within that call is
		// still caught.
		m_oInvocation.StartInvocation(iInvocationNumber);
		DisplayRightStateGUI();
	}

	public void SelectCV(int iMonterID)
	{
		m_oInvocation.SpawnMonster(iMonterID);
		// Hiding after the spawn also removes the finish subscription.
		Hide();
	}

	void OnInvocationFinished()
	{
		// The handler unsubscribes itself, so one finish causes one redraw, which shows the
		// monster choice if the invocation set that flag.
		m_oInvocation.m_oFinishCallBack -= OnInvocationFinished;
		// We need to choose the monster.
		DisplayRightStateGUI();
	}
}
