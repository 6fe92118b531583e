/*
 * Shows one upgrade step of a lockable, upgradable power. Step 0 shows the base action overlay; a
 * step n of 1 or more shows the effect text of m_oUpgrade[n - 1] with an arrow and a badge reading
 * n + 1. The info text comes from the power without its locking part.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using static CharacterAI;

public class ActionIconButtonCharacterUpgrade : ActionIconButtonCharacter {
	public TextMeshProUGUI m_oUpgradeNumber;
	public Image m_oUpgradeBack;
	public OverlayTargetInfo m_oUpgradeInfoOverlay;
	public OverlayTargetActionItem m_oActionItemOverlay;

	private CharacterAI.PowerItemLockableUpgradable m_oPowerItemLockableUpgradable;
	public GameObject m_oArrow;

	public void SetUpgrade(PowerItemLockableUpgradable oPowerItemLockableUpgradable, int iUpgrade) {
		m_oPowerItemLockableUpgradable = oPowerItemLockableUpgradable;
		if(iUpgrade == 0) {
			m_oActionItemOverlay.gameObject.SetActive(true);
			m_oUpgradeInfoOverlay.gameObject.SetActive(false);
			m_oArrow.gameObject.SetActive(false);
			m_oUpgradeBack.gameObject.SetActive(false);
		}
		else {
			m_oActionItemOverlay.gameObject.SetActive(false);
			m_oUpgradeInfoOverlay.gameObject.SetActive(true);
			m_oUpgradeInfoOverlay.SetDynamicText(ScriptLocalization.POWER_UPGRADE + "\n" + MonoExt.GetRichTextColor(ColorManager.PowderBlue, oPowerItemLockableUpgradable.m_oUpgrade[iUpgrade - 1].UpgradeEffectText()));
			m_oArrow.gameObject.SetActive(true);
			m_oUpgradeBack.gameObject.SetActive(true);
			m_oUpgradeBack.color = m_oBackgroundIcon.color;
			// Example: iUpgrade 2 shows the badge "3" next to the effect text of m_oUpgrade[1].
			m_oUpgradeNumber.text = (iUpgrade + 1).ToString();
			HSBColor oUpgradeColor = new HSBColor(m_oBackgroundIcon.color);
			// Dark backgrounds get bright text and light backgrounds get dark text, the same rule
			// the action button uses.
			if(oUpgradeColor.brightness < 0.5f) {
				oUpgradeColor.brightness = 0.8f;
			}
			else {
				oUpgradeColor.brightness = 0.2f;
			}
			m_oUpgradeNumber.color = oUpgradeColor.ToColor();
		}
	}

	public override ActionItem GetActionItemForDescription() {
		return m_oPowerItemLockableUpgradable;
	}

	public override string GetInfo(){	return m_oPowerItemLockableUpgradable.GetInfoWithoutLocking();}
}
