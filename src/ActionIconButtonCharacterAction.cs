/*
 * Drives a toolbar button that stands for one action shared by one or more characters.
 * AddActionLinked attaches each character/action pair, starts a coroutine that draws the first
 * power's cooldown and delay, and works out the upgrade-level badge. Update then recounts every
 * frame how many attached characters can use the action and, while the button is hovered, asks
 * each character's display to preview its power. OnClick hands the whole attached list to the map
 * editor, and disabling clears the attachments so they must be added again after each enable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine.UI;
using static CharacterAI;

public class ActionIconButtonCharacterAction : ActionIconButtonCharacter {
	/// <summary>
	/// Numero of character with that action
	/// </summary>
	public TextMeshProUGUI m_oNumberCharacterAssign;
	public bool m_bBlockDisplay = false;
	/// <summary>
	/// Generation counter: each AddActionLinked increments it, so a running UpdateAction started
	/// with an older index leaves its outer loop at the next check.
	/// </summary>
	int m_iUpdateIndex = 0;

	public Image m_oCoolDown;
	public Image m_oDelay;
	public TextMeshProUGUI m_oCoolDownText;
	public TextMeshProUGUI m_oDelayText;

	private List<CharacterActionItem> m_oCharacterItemAttached = new List<CharacterActionItem>();
	private List<GameObject> m_oRangeGameObjectList = new List<GameObject>();

	public bool m_bButtonActive = true;
	public bool m_bButtonInterractable = true;
	public ButtonAnimOnEvent m_oAnimaOnEvent;

	public GameObject m_oUpgradeLevel;
	public TextMeshProUGUI m_oUpgradeLevelNum;
	public Image m_oUpgradeBack;

	/// <summary>
	/// Together with m_iLevel, tracks whether every unlocked, upgraded attached item shares one
	/// level.
	/// </summary>
	private bool m_bSameLevel = true;
	/// <summary>
	/// -2 means no unlocked item with an upgrade level above zero has been seen yet.
	/// </summary>
	private int m_iLevel = -2;
	bool m_bLocked = false;

	/// <summary>
	/// Set by hovering; while true, Update previews every attached power on its character each
	/// frame.
	/// </summary>
	private bool m_bActionShown = false;

	public enum ActionIconType {
		ACTION_ATTACK_CLOSE_COMBAT,
		ACTION_ATTACK_JUMP_GRAB,
		ACTION_ATTACK_JUMP_INFECT,
		MOVE_GOTO,
		GOTO_HIDE,
		HOWL,
		MACHETE_SIMPLE,
		MACHETE_MULTIPLE,
		HYPNOTIZE,
		HIDE,
		UNHIDE,
		CLAW,
		BOMB,
		ENCIRCLE_BAND,
		EARTH_QUAKE,
		BATON,
		GUN,
		PITCHFORK,
		TORCH,
		BONE,
		PUMKIN_BOMB,
		STONE,
		CURSE,
		WERWOLF_TRANSFORM,
		WERWOLF_BLOOD_TRANSFORM,
		TAUNT,
		HEAL_TO_FULL,
		CURE_POISON,
		NEURO_GAZ,
		SYRINGE_HEAL,
		SYRINGE_HIT,
		SYRINGE_COCKTAIL,
		NEURO_BLEED,
		NEURO_MIND,
		PUMKIN_SPIT_FIRE,
		EAR_BITE,
		DISARM,
		HOLLY_BLESS,
		HOLLY_HEAL,
		CLOWN_LAUGHT,
		CLOWN_SCARY_JOKE,
		SUCCUBUS_OFFER_LIFE,
		SUCCUBUS_SUCK_LIFE,

		WEAPON_ICON_FIRST = 100000,
	}

	public override void OnEnable() {		
		base.OnEnable();
		m_bBlockDisplay = false;
		m_bButtonActive = true;
		m_bActionShown = false;
		m_bButtonInterractable = true;
	}

	public override void OnDisable() {
		base.OnDisable();

		// Attachments and level state are cleared here, so the button starts empty each time it is
		// enabled again.
		m_oCharacterItemAttached.Clear();
		m_bLocked = false;
		m_bSameLevel = true;
		m_iLevel = -2;
	}

	public void Update() {
		// UpdateActive reads element 0 of the attached list, so Update expects at least one action
		// to be linked.
		UpdateActive();

		if(m_bActionShown) {
			foreach (CharacterActionItem oCharacterActionItem in m_oCharacterItemAttached) {
				if(oCharacterActionItem.m_oActionITem.m_oTask is TaskOrderPower) {
					TaskOrderPower oTaskOrderPower = oCharacterActionItem.m_oActionITem.m_oTask as TaskOrderPower;
					if(oCharacterActionItem.m_oCharacter.m_oCharacterDisplay.m_oDrawAction != null) {
						oCharacterActionItem.m_oCharacter.m_oCharacterDisplay.m_oDrawAction.PreviewAction(oTaskOrderPower);
					}
				}
			}
		}
	}

	public void AddActionLinked(ActionItem oActionITem, Character oCharacter) {
		CharacterActionItem oCharacterActionItem = new CharacterActionItem();
		oCharacterActionItem.m_oCharacter = oCharacter;
		oCharacterActionItem.m_oActionITem = oActionITem;

		m_oCharacterItemAttached.Add(oCharacterActionItem);

		m_oCoolDown.gameObject.SetActive(false);
		m_oDelay.gameObject.SetActive(false);
		m_oCoolDownText.gameObject.SetActive(true);
		m_oDelayText.gameObject.SetActive(true);
		float fFillImageBase = m_oDelay.color.a;
		// The delay overlay takes the background's RGB but keeps its own alpha.
		m_oDelay.color = new Color(m_oBackgroundIcon.color.r, m_oBackgroundIcon.color.g, m_oBackgroundIcon.color.b, m_oDelay.color.a);

		// Only the first attachment starts the cooldown coroutine, and only when its task is a
		// TaskOrderPower; later attachments also increment the index, so a coroutine started
		// earlier ends at its next outer loop check.
		if(m_oCharacterItemAttached.Count == 1 && oActionITem.m_oTask is TaskOrderPower) {
			//only update on the first
			m_iUpdateIndex++;
			// StartCoroutine cannot run on an inactive object, so the coroutine starts only while
			// the button is active and enabled.
			if(isActiveAndEnabled) {
				StartCoroutine(UpdateAction(m_iUpdateIndex, oActionITem.m_oTask as TaskOrderPower));
			}
		}
		else {
			m_iUpdateIndex++;
		}

		UpdateActive();

		m_bSameLevel = true;
		m_iLevel = -2;
		// Example: unlocked items at levels 2 and 2 give m_iLevel 2 and badge "3"; levels 2 and 1
		// give "X". Locked items and items at level 0 are skipped.
		foreach (CharacterActionItem oCharacterActionItemAttached in m_oCharacterItemAttached) {
			if(oCharacterActionItemAttached.m_oActionITem is PowerItemLockableUpgradable) {
				PowerItemLockableUpgradable oPowerItemLockableUpgradable = oCharacterActionItemAttached.m_oActionITem as PowerItemLockableUpgradable;
				if(!oPowerItemLockableUpgradable.IsLocked() && oPowerItemLockableUpgradable.m_iLevelUpgraded > 0) {
					if(m_iLevel == -2) {
						m_iLevel = oPowerItemLockableUpgradable.m_iLevelUpgraded;
					}
					else if(m_iLevel != oPowerItemLockableUpgradable.m_iLevelUpgraded) {
						m_bSameLevel = false;
					}
				}
			}
		}

		// The badge appears only when at least one unlocked attached item has been upgraded.
		bool bDisplayLevelUpgrade = !m_bLocked && m_iLevel > 0;
		m_oUpgradeLevel.SetActive(bDisplayLevelUpgrade);
		if(bDisplayLevelUpgrade) {
			if(m_bSameLevel) {
				m_oUpgradeLevelNum.text = (m_iLevel + 1).ToString();
			}
			else {
				m_oUpgradeLevelNum.text = "X";
			}

			m_oUpgradeBack.color = m_oBackgroundIcon.color;
			HSBColor oUpgradeColor = new HSBColor(m_oBackgroundIcon.color);
			// Text brightness is set against the background so the number stays readable: a
			// background below 0.5 brightness gets 0.8, a lighter one gets 0.2.
			if(oUpgradeColor.brightness < 0.5f) {
				oUpgradeColor.brightness = 0.8f;
			}
			else {
				oUpgradeColor.brightness = 0.2f;
			}
			m_oUpgradeLevelNum.color = oUpgradeColor.ToColor();
		}
	}

	public override ActionItem GetActionItemForDescription() {
		// The first attached item stands for the whole button; with none attached this indexing
		// throws.
		return m_oCharacterItemAttached[0].m_oActionITem;
	}

	public void SetActive(bool bActive) {
		m_oAnimaOnEvent.enabled = bActive;
		m_bButtonActive = bActive;
	}

	public override void OnClick() {
		if(m_bButtonActive && m_bButtonInterractable) {
			// Passes every linked character/action pair, the icon sprite and this button to the
			// map editor, and only when the button is both active and interactable.
			MapBuilderInteraction.m_sMapEditorInteraction.ActionTarget(m_oCharacterItemAttached, m_oActionSprite.sprite, this);
		}
	}

	public override void OnOverEnter(Object2DInputEvent oInputEvent) {
		ShowActionInGame();
	}

	public override void OnOverLeave(Object2DInputEvent oInputEvent) {
		// While m_bBlockDisplay is set, the preview stays on after the pointer leaves.
		if(!m_bBlockDisplay) {
			HideAction();
		}
	}

	public void ShowActionInGame() {
		m_bActionShown = true;
	}

	public void HideAction() {
		m_bActionShown = false;
	}

	/// <summary>
	/// Runs while its index still matches m_iUpdateIndex. It shows the remaining cooldown as a fill
	/// ratio with a one-decimal countdown until it reaches zero, then does the same for the delay,
	/// then waits a frame and repeats. Example: 1.5 s left of a 6 s cooldown gives fill 0.25 and
	/// the text "1.5".
	/// </summary>
	public IEnumerator UpdateAction(int iUpdateIndex, TaskOrderPower oTaskOrderPower) {
		while(m_iUpdateIndex == iUpdateIndex) {
			while(oTaskOrderPower.m_fCoolDownLeft > 0) {
				m_oCoolDown.fillAmount = oTaskOrderPower.m_fCoolDownLeft / oTaskOrderPower.m_fCoolDown;
				m_oCoolDown.gameObject.SetActive(true);
				m_oCoolDownText.gameObject.SetActive(true);
				m_oCoolDownText.text = oTaskOrderPower.m_fCoolDownLeft.ToString("0.0");
				yield return null;
			}
			m_oCoolDown.gameObject.SetActive(false);
			m_oCoolDownText.gameObject.SetActive(false);

			while(oTaskOrderPower.m_fDelayLeft > 0) {
				m_oDelay.gameObject.SetActive(true);
				m_oDelay.fillAmount = oTaskOrderPower.m_fDelayLeft / oTaskOrderPower.m_fDelay;
				m_oDelayText.gameObject.SetActive(true);
				m_oDelayText.text = oTaskOrderPower.m_fDelayLeft.ToString("0.0");
				yield return null;
			}
			m_oDelay.gameObject.SetActive(false);
			m_oDelayText.gameObject.SetActive(false);

			yield return null;
		}
	}

	/// <summary>
	/// Counts the attached items whose character is controlled and whose lockable power is
	/// unlocked. The button is active only if at least one item qualifies, and the label shows that
	/// count or stays empty at zero.
	/// </summary>
	public void UpdateActive() {
		int iNbActive = 0;
		int iNbCanBeStarted = 0;
		foreach (CharacterActionItem oCharacterActionItem in m_oCharacterItemAttached) {
			if(ActionItemActive(oCharacterActionItem)) {
				iNbActive++;
				if(ActionItemCanBeStarted(oCharacterActionItem)) {
					iNbCanBeStarted++;
				}
			}
		}

		if(iNbActive == 0) {
			m_oNumberCharacterAssign.text = string.Empty;
		}
		else {
			m_oNumberCharacterAssign.text = iNbActive.ToString();
		}

		m_bButtonActive = iNbActive > 0;
		// Also enables or disables the hover animation to match.
		SetActive(m_bButtonActive);

		ActionIconManager.m_sActionIconManager.SetButtonDisplayActive(this, m_oCharacterItemAttached[0].m_oActionITem.m_oActionIcon, m_bButtonActive, m_bLocked);
	}

	private bool ActionItemActive(CharacterActionItem oActionItem) {
		// Items of characters that are not controlled never count as active.
		if(!oActionItem.m_oCharacter.m_oCharaterAI.IsControlled()) {
			return false;
		}
		if(oActionItem.m_oActionITem is PowerItemLockableUpgradable) {
			if((oActionItem.m_oActionITem as PowerItemLockableUpgradable).IsLocked()) {
				return false;
			}
		}
		return true;
	}

	private bool ActionItemCanBeStarted(CharacterActionItem oActionItem) {
		// Items that are not powers can always be started; a PowerItem defers to
		// IsPowerCanBeStarted.
		if(oActionItem.m_oActionITem is PowerItem) {
			if(!(oActionItem.m_oActionITem as PowerItem).IsPowerCanBeStarted()) {
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Pairs a character with one of its actions; the button keeps one entry per linked pair.
	/// </summary>
	public class CharacterActionItem {
		public Character m_oCharacter;
		public ActionItem m_oActionITem;
	}
}
