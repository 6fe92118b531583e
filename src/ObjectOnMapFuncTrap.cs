/*
 * Makes a placed map object act as a trap, run by sibling components on the same object. A zone
 * trigger fires StartTrap. When the trap is active, StartTrap scares victims in the room, runs the
 * start hook, starts the cooldown, uses up a refill or reload, applies the configured effect to
 * everyone in the zone and plays the start animations. The cooldown, refill, reload and
 * active-condition components call back into this class, which recomputes TrapActive and passes
 * the result to the zone trigger and the room attractor. Settings come from the TrapsBase row for
 * the attached object type, and the effect is built from up to two effect entries in that row.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectOnMapFuncTrap : ObjectOnMapFunc
{
	protected ObjectOnMapFuncRoomTriggerAttract m_oRoomAttract;
	protected ObjectOnMapFuncSquareZoneTriggerTrap m_oZoneTrigger;
	protected ObjectOnMapFuncRoomScare m_oRoomScare;
	protected ObjectOnMapFuncCoolDown m_oCoolDown;
	protected ObjectOnMapFuncRefill m_oRefill;
	protected ObjectOnMapFuncReload m_oReload;
	protected ObjectOnMapFuncActiveCondition m_oActiveCondition;
	protected EffectOn m_oEffectOn;
	/// <summary>
	/// Gathered in Awake and again in OnBuildFinished. OnDisable nulls it and OnEnable does not
	/// gather it again, so no animations play until the next OnBuildFinished.
	/// </summary>
	private AnimTrap[] m_oAnimTrap;
	/// <summary>
	/// Duration given to reload animations when refill or reload state changes; a cooldown start
	/// passes the cooldown duration instead.
	/// </summary>
	private const float F_RELOAD_REFILL_ANIM_DURATION = 1f;
	/// <summary>
	/// Set after the start animations play and cleared after the reload animations play, so a
	/// reload animation only follows a start animation.
	/// </summary>
	private bool m_bAnimStartDone;
	/// <summary>
	/// Set only by OnBuildFinished; OnEnable uses it to decide whether to subscribe StartTrap.
	/// </summary>
	private bool m_bBuildFinished;

	public SoundName m_oStartTrapSound = SoundName.NO_SOUND;

	/// <summary>
	/// Scratch set reused on every trigger and cleared at the start of each StartTrap.
	/// </summary>
	private HashSet<Victim> m_oTempVictimInTrap = new HashSet<Victim> ();


	public override void Awake ()
	{
		base.Awake ();
		m_oAnimTrap = GetComponentsInChildren<AnimTrap> ();
		// Sibling references are only fetched in OnEnable, so on this first call the refill,
		// reload and cooldown branches find nulls and are skipped.
		Configure ();
	}

	public override void OnEnable ()
	{
		base.OnEnable ();
		m_oRoomAttract = GetComponent<ObjectOnMapFuncRoomTriggerAttract> ();
		m_oZoneTrigger = GetComponent<ObjectOnMapFuncSquareZoneTriggerTrap> ();
		m_oRoomScare = GetComponent<ObjectOnMapFuncRoomScare> ();
		m_oCoolDown = GetComponent<ObjectOnMapFuncCoolDown> ();
		m_oRefill = GetComponent<ObjectOnMapFuncRefill> ();
		m_oReload = GetComponent<ObjectOnMapFuncReload> ();
		m_oActiveCondition = GetComponent<ObjectOnMapFuncActiveCondition> ();
		

		if (m_oCoolDown != null) {
			m_oCoolDown.m_oEndCoolDown += OnEndCoolDown;
		}
		if (m_oRefill != null) {
			m_oRefill.m_oRefillcallBack += OnRefillReloadChange;
		}
		if (m_oReload != null) {
			m_oReload.m_oReloadChange += OnRefillReloadChange;
		}
		if (m_oActiveCondition != null) {
			m_oActiveCondition.m_oOnActiveRefreshWhenChanged += RefreshActive;
		}
		// RefreshTriggerZone fetches the zone trigger again, this time from children, so it
		// replaces the GetComponent result above before the subscription below uses it.
		RefreshTriggerZone ();
		if (m_bBuildFinished && m_oZoneTrigger != null) {
			// Removing before adding leaves a single StartTrap subscription even if one already
			// exists.
			m_oZoneTrigger.m_oTrapStart -= StartTrap;
			m_oZoneTrigger.m_oTrapStart += StartTrap;
		}
		// Runs again now that the sibling components are known, so the TrapsBase values reach
		// them.
		Configure ();

		// Effect creation waits for the first global update; OnFirstUpdate unsubscribes itself, so
		// it runs once per enable.
		FirstUpdate.m_oOnFirstUpdate += OnFirstUpdate;

	}

	public override void OnDisable ()
	{
		base.OnDisable ();

		if (m_oZoneTrigger!=null) {
			// StartTrap is subscribed in OnBuildFinished, and in OnEnable only once the build has
			// finished, so an unfinished build never fires.
			m_oZoneTrigger.m_oTrapStart -= StartTrap;
		}
		if (m_oCoolDown != null) {
			m_oCoolDown.m_oEndCoolDown -= OnEndCoolDown;
		}
		if (m_oRefill != null) {
			m_oRefill.m_oRefillcallBack -= OnRefillReloadChange;
		}
		if (m_oReload != null) {
			m_oReload.m_oReloadChange -= OnRefillReloadChange;
		}
		if (m_oActiveCondition != null) {
			m_oActiveCondition.m_oOnActiveRefreshWhenChanged -= RefreshActive;
		}
		// Only OnBuildFinished gathers this again; OnEnable does not.
		m_oAnimTrap = null;

		FirstUpdate.m_oOnFirstUpdate -= OnFirstUpdate;


	}

	private void OnFirstUpdate()
	{
		FirstUpdate.m_oOnFirstUpdate -= OnFirstUpdate;
		InitEffect ();
	}

	private void InitEffect()
	{
		// The effect is created once and kept. Whichever caller comes first builds it: first
		// update, a trigger, the info text, or the after-load step.
		if (m_oEffectOn == null) {
			m_oEffectOn = GetTrapEffetOn (GetObjectOnMapAttach ().GetObjectOnMapType ());
		}
	}

	public virtual void Configure()
	{
		// Object types with no row in TrapsBase keep their current component values.
		if (TrapsBase.Instance.Rows.ContainsKey (GetObjectOnMapAttach ().GetObjectOnMapType ())) {
			if (m_oRefill != null) {
				// A refill trap needs _Reload set and a nonzero refill quantity; otherwise this
				// whole component is disabled. Example: _Reload true with quantity 3 sets the full
				// quantity to 3 and the resource type from the row.
				if (
					!TrapsBase.Instance.Rows [GetObjectOnMapAttach ().GetObjectOnMapType ()]._Reload ||
					TrapsBase.Instance.Rows [GetObjectOnMapAttach ().GetObjectOnMapType ()]._RefillWithResourceQuantity == 0) {
					enabled = false;
				} else {
					m_oRefill.m_iQuantityFull =
						TrapsBase.Instance.Rows [GetObjectOnMapAttach ().GetObjectOnMapType ()]._RefillWithResourceQuantity;
					m_oRefill.m_oTypeReload =
						TrapsBase.Instance.Rows [GetObjectOnMapAttach ().GetObjectOnMapType ()]._RefillWithResourceType;
				}
			}
			if (m_oReload != null) {
				// The reload component stays enabled only when _Reload is set and the refill
				// quantity is not positive. With quantity 3 reload is off, so a row uses refill or
				// reload, not both.
				if (
					!TrapsBase.Instance.Rows [GetObjectOnMapAttach ().GetObjectOnMapType ()]._Reload ||
					TrapsBase.Instance.Rows [GetObjectOnMapAttach ().GetObjectOnMapType ()]._RefillWithResourceQuantity > 0) {
					m_oReload.enabled=false;
				}
			}
			if (m_oCoolDown != null) {
				// The row gives the cooldown in hours; it is converted to in-game seconds.
				m_oCoolDown.m_fDurationCoolDown = DayNight.HourToInGameSecond (TrapsBase.Instance.Rows [GetObjectOnMapAttach ().GetObjectOnMapType ()]._CooldownDurationHour);
			}

		}
	}

	public void RefreshTriggerZone ()
	{
		// Searches children as well, so a trigger on a child object is found.
		m_oZoneTrigger = GetComponentInChildren <ObjectOnMapFuncSquareZoneTriggerTrap>();
		if (m_oZoneTrigger != null) {
			// Subclasses place the zone first, then it is recomputed and shown. SetOnMap hides it
			// again once the object is placed.
			SetTriggerPos ();
			m_oZoneTrigger.RefreshZone ();
			m_oZoneTrigger.ShowDisplayZone();
		}
	}
	public virtual void SetTriggerPos()
	{

	}

	public override void SetPosition (Vector3 vPosition)
	{
		base.SetPosition (vPosition);
		// Each move re-places the trigger zone and shows it again.
		RefreshTriggerZone ();
	}

	public override void SetOnMap (Vector3 vPosition)
	{
		base.SetOnMap (vPosition);
		if (m_oZoneTrigger != null) {
			m_oZoneTrigger.HideDisplayZone ();
		}
	}

	public override void OnBuildFinished ()
	{
		base.OnBuildFinished ();
		m_bBuildFinished = true;

		// Hooks the cooldown-start notification only here, next to the StartTrap hook.
		if (m_oZoneTrigger!=null) {
			m_oZoneTrigger.m_oTrapStart -= StartTrap;
			m_oZoneTrigger.m_oTrapStart += StartTrap;
		}

		if (m_oCoolDown != null) {
			m_oCoolDown.m_oStartCoolDown -= OnStartCoolDown;
			m_oCoolDown.m_oStartCoolDown += OnStartCoolDown;
		}
		m_oAnimTrap = GetComponentsInChildren<AnimTrap> ();
		RefreshActive ();
	}

	protected virtual bool TrapActiveExtraCondition()
	{
		return true;
	}

	public void StartTrap ()
	{
		// Both the shared state checks and the subclass condition must pass. Victims are collected
		// before anything else runs, so the scare sees who was in the zone at trigger time.
		if (TrapActive () && TrapActiveExtraCondition()) {
			m_oTempVictimInTrap.Clear ();
			foreach (Character character in m_oZoneTrigger.m_oCharacterInTheZone) {
				Victim victim = character as Victim;
				if (victim != null) {
					m_oTempVictimInTrap.Add (victim);
				}
			}

			// Non-victim characters in the zone are not included in the set passed to the scare.
			if (m_oRoomScare != null && m_oRoomScare.isActiveAndEnabled) {
				m_oRoomScare.ScrareVictimInRoom (LocalizeEnum.GUI_MOOD_VICTIM_IN_TRAP, LocalizeEnum.GUI_MOOD_VICTIM_SEE_TRAP,
				                                    m_oTempVictimInTrap);
			}
			
			OnStartTrap ();
			if (m_oCoolDown != null && m_oCoolDown.isActiveAndEnabled) {
				m_oCoolDown.StartCoolDown ();
			}
			if (m_oRefill != null && m_oRefill.isActiveAndEnabled) {
				m_oRefill.ConsumeResource ();
			}
			if (m_oReload != null && m_oReload.isActiveAndEnabled) {
				m_oReload.Use ();
			}

			// Covers a trap that fires before the first update has built the effect.
			InitEffect();

			ApplyEffect();



			// Start animations run last and set m_bAnimStartDone. That flag lets a later refill,
			// reload or cooldown notification play the reload animation.
			if (m_oAnimTrap != null) {
				foreach (AnimTrap animTrap in m_oAnimTrap) {
					animTrap.AnimTrapStart ();
				}
				m_bAnimStartDone = true;
			}



		}
	}

	public virtual void OnStartTrap()
	{
		if (m_oStartTrapSound != SoundName.NO_SOUND) {
			SoundManager.m_sSoundManager.PlayGameSound (m_oStartTrapSound, gameObject);
		}
	}

	public virtual void ApplyEffect()
	{
		if (m_oEffectOn != null) {

			// Iterates over an array copy, so the loop is unaffected if an effect changes the
			// zone's character set.
			Character[] characters = m_oZoneTrigger.m_oCharacterInTheZone.ToArray ();
			foreach (Character character in characters) {
				m_oEffectOn.EffectOnCharacter (gameObject, character);
			}
		}
	}


	public virtual void OnStartCoolDown()
	{
		UpdateAnimReload (m_oCoolDown.m_fDurationCoolDown);
		RefreshActive ();
	}

	public virtual void OnEndCoolDown()
	{
		RefreshActive ();
		if (m_oRoomAttract!=null) {
			m_oRoomAttract.Refresh ();
		}
	}

	private void OnRefillReloadChange ( )
	{
		UpdateAnimReload (F_RELOAD_REFILL_ANIM_DURATION);
		RefreshActive ();
	}
	private void UpdateAnimReload (float fDuration)
	{
		// Plays only if the trap no longer needs a refill or reload and a start animation has
		// played since the last reload animation.
		if (!NeedReloadRefill () && m_bAnimStartDone) {
			if (m_oAnimTrap != null) {
				foreach (AnimTrap animTrap in m_oAnimTrap) {
					animTrap.AnimReload (fDuration);
				}
				m_bAnimStartDone = false;
			}
		}
	}

	public bool NeedReloadRefill ()
	{
		// True when the refill is empty or the reload reports not reloaded; a missing component
		// never requires anything.
		return ((m_oRefill != null && m_oRefill.IsEmpty ()) || (m_oReload != null && (!m_oReload.IsReload ())));
	}

	public bool TrapActive()
	{
		// Active means no refill or reload is needed and no cooldown is running. A grid attachment
		// must also have its function active, and a build attachment must have finished building;
		// other attachment types skip those two checks.
		return (!NeedReloadRefill ()) && (m_oCoolDown==null || !m_oCoolDown.m_bCoolDown) && (!(GetObjectOnMapAttach() is ObjectOnMapGrid) || (GetObjectOnMapAttach() as ObjectOnMapGrid).m_bIsFunctionActive) && (!(GetObjectOnMapAttach() is ObjectOnMapBuild) ||(GetObjectOnMapAttach() as ObjectOnMapBuild).IsBuildFinish());
	}

	public void RefreshActive()
	{
		bool bTrapActive=TrapActive ();
		// The attractor is refreshed only on a change to active, so it is pointed at the trap
		// again once the trap becomes usable.
		if (m_oRoomAttract != null && bTrapActive != m_oRoomAttract.m_bTriggerActive) {
			m_oRoomAttract.m_bTriggerActive=bTrapActive;
			if (bTrapActive) {
				m_oRoomAttract.Refresh ();

			}
		}
		// The zone trigger always gets the current state, so it does not fire while the trap is
		// inactive.
		m_oZoneTrigger.m_bTriggerActive=bTrapActive;
	}


	public override void OnSelected ()
	{
		base.OnSelected ();
		if (m_oZoneTrigger != null) {
			m_oZoneTrigger.ShowDisplayZone ();
		}
	}

	public override void OnUnselected()
	{
		base.OnUnselected ();
		if (m_oZoneTrigger != null) {
			m_oZoneTrigger.HideDisplayZone ();
		}
	}

	public override string GetExtraInfo ()
	{
		InitEffect ();
		System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder ();
		stringBuilder.Append (base.GetExtraInfo ());
		if (m_oEffectOn != null) {
			stringBuilder.Append(m_oEffectOn.GetDescription (0));
		}
		return stringBuilder.ToString();
	}


	public EffectOn GetTrapEffetOn(ObjectOnMapType oTrapType)
	{
		TrapsRow trapRow = TrapsBase.Instance.Rows [oTrapType];
		EffectOn_Multi oEffectOn_Multi = new EffectOn_Multi ();
		
		if (trapRow._EffetcOn1 != null) {
			oEffectOn_Multi.m_oEffectOn_List.Add (GetEffectOn (trapRow._EffetcOn1, trapRow._EffectOn1Param));
		}
		if (trapRow._EffetcOn2 != null) {
			oEffectOn_Multi.m_oEffectOn_List.Add (GetEffectOn (trapRow._EffetcOn2, trapRow._EffectOn2Param));
		}
		
		if (oEffectOn_Multi.m_oEffectOn_List.Count > 1) {
			return oEffectOn_Multi;
		} else if (oEffectOn_Multi.m_oEffectOn_List.Count == 1) {
			return oEffectOn_Multi.m_oEffectOn_List [0];
		}

		return null;
	}

	private EffectOn GetEffectOn(System.Type EffectOnType,List<Param> oParameterList)
	{
		// Creates an instance of the given type, asserts it exists, then applies the row
		// parameters to it by reference.
		EffectOn oEffectOn = MonoExt.GetInstanceFromType<EffectOn> (EffectOnType);
		Error.Assert (oEffectOn!=null);
		Param.SetParam <EffectOn> (ref oEffectOn, oParameterList);
		return oEffectOn;
	}

	public override void AfterAllObjectOnMapLoad ()
	{
		base.AfterAllObjectOnMapLoad ();
		// After loading, the effect and active state are brought up to date without waiting for
		// the first-update hook.
		InitEffect ();
		RefreshActive ();
	}
}
