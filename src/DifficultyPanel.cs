/*
 * Shows what each difficulty level changes and records the player's pick. On Show it builds, for
 * each DifficultyLevel value, a localized description from the non-zero modifiers of that level's
 * DifficultyRow and writes it to the m_oDifficultyDesc entry with the same enum position. The
 * button handlers set the chosen level on DifficultyManager and invoke m_oOnChooseDone. Hide
 * applies whatever level was set last.
 */
using UnityEngine;
using TMPro;
using UnityEngine.Video;
using static ToolExt;

public class DifficultyPanel : InGamePanel
{
  public SimpleCallBack m_oOnChooseDone;
  /// <summary>
  /// Needs at least as many entries as DifficultyLevel has values, in the same order as the enum
  /// values.
  /// </summary>
  public OverlayTargetInfo[] m_oDifficultyDesc = null;

  // Mono.
  public override void OnEnable()
  {
    base.OnEnable();
  }

  // InGamePanel.
  public override void Show()
  {
    base.Show();

    // Retrieve infos from difficulty manager.
    int iIndex = 0;

    // Enum.GetValues returns values sorted by their underlying number, which fixes the order that
    // iIndex follows.
    foreach (DifficultyLevel eDifficulty in System.Enum.GetValues(typeof(DifficultyLevel)))
    {
      DifficultyRow oDifficulty = Singleton<DifficultyManager>.m_sInstance.GetDifficultyRow(eDifficulty);
      string sDesc = string.Empty;

      // Loyalty.
      if (oDifficulty._LoyaltyModif != 0.0f) {
        // "+#;-#;0" gives an explicit sign, e.g. 5 shows "+5", -3 shows "-3"; loyalty is not
        // multiplied by 100, unlike the modifiers below.
        sDesc     += ScriptLocalization.DIFFICULTY_LOYALTY.Replace("[LOYALTYMODIF]", oDifficulty._LoyaltyModif.ToString("+#;-#;0")) + "\n";
      }

      // Bad event difficulty increase.
      if (oDifficulty._BadEventDifficultyIncrease != 0.0f) {
        // Scaled by 100 before formatting, e.g. 0.25 is shown as "+25".
        sDesc     += ScriptLocalization.DIFFICULTY_BADEVENTINCREASE.Replace("[BAD_EVENT_DIFFICULTY_INCREASE]", (oDifficulty._BadEventDifficultyIncrease * 100).ToString("+#;-#;0")) + "\n";
      }

      // Hunter attack event delta day.
      if (oDifficulty._HunterAttackEventDeltaDay != 0.0f) {
        sDesc     += ScriptLocalization.DIFFICULTY_HUNTERATTACKDELTADAY.Replace("[HUNTER_ATTACK_EVENT_DELTA_DAY]", (oDifficulty._HunterAttackEventDeltaDay * 100).ToString("+#;-#;0")) + "\n";
      }

      // Bad event delta day.
      if (oDifficulty._BadEventDeltaDay != 0.0f) {
        sDesc     += ScriptLocalization.DIFFICULTY_BADEVENTDELTADAY.Replace("[BAD_EVENT_DELTA_DAY]", (oDifficulty._BadEventDeltaDay * 100).ToString("+#;-#;0")) + "\n";
      }

      // Corps food modifier.
      if (oDifficulty._CorpsFoodModif != 0.0f) {
        sDesc     += ScriptLocalization.DIFFICULTY_CORPFOODMODIF.Replace("[CORPSFOODMODIF]", (oDifficulty._CorpsFoodModif * 100).ToString("+#;-#;0")) + "\n";
      }

      // Use default if needed.
      if (sDesc.Equals(string.Empty)) { sDesc = ScriptLocalization.DIFFICULTY_NONE; }
     
      // Setup.
      m_oDifficultyDesc[iIndex].SetDynamicText(sDesc);

      iIndex++;
    }
  }

  public override void Hide()
  {
    base.Hide();
    // Applies the level last set by a button handler, or the manager's existing level if none was
    // pressed.
    Singleton<DifficultyManager>.m_sInstance.ApplyDifficulty();
  }

  // Events.
  public void OnNormalPressed() {
    Singleton<DifficultyManager>.m_sInstance.m_eDifficultyLevel = DifficultyLevel.NORMAL;
    this.UpdateChoice();
  }

  public void OnHardPressed() {
    Singleton<DifficultyManager>.m_sInstance.m_eDifficultyLevel = DifficultyLevel.HARD;
    this.UpdateChoice();
  }

  public void OnVeryHardPressed() {
    Singleton<DifficultyManager>.m_sInstance.m_eDifficultyLevel = DifficultyLevel.VERY_HARD;
    this.UpdateChoice();
  }  

  // Helpers.
  private void UpdateChoice() {

    // With no callback assigned, a choice only changes the manager's level until Hide applies it.
    if (this.m_oOnChooseDone != null) { this.m_oOnChooseDone(); }
  }
}
