/*
 * Alarm sub-menu, shown only for finished buildings that carry an ObjectOnMapAlarm. Four
 * checkboxes flip alarm flags and show an "X" when a flag is set. Two cyclers choose the behaviour
 * applied on alarm and on stop. The alarm component is the source of truth: the Refresh methods
 * derive each cycler's BehaveSwitch position back from its fields. Next and Previous step that
 * position modulo NB_BEHAVE, and the SetBehave methods write the chosen setting.
 */
using UnityEngine;
using TMPro;

public class ObjectOnMapPanelSubMenuAlarm : ObjectOnMapPanelSubMenu
{
  private ObjectOnMapAlarm m_oObjectOnMapAlarm;

  public TextMeshProUGUI m_oSilentAlarmCheck;
  public TextMeshProUGUI m_oAlertStopTaskCheck;
  public TextMeshProUGUI m_oStopResumeTaskCheck;
  public TextMeshProUGUI m_oRallyCheck;

  #region Behave Switch
  public TextMeshProUGUI m_oOnBehaveSelected;
  public TextMeshProUGUI m_oOffBehaveSelected;

  public enum BehaveSwitch
  {
    NONE = 0,
    /// <summary>
    /// RESUME shares value 0 with NONE; in the stop cycler, 0 means resume the previous behaviour.
    /// </summary>
    RESUME = NONE,
    DEFEND = 1,
    NEUTRAL = 2,
    ATTACK = 3,
    /// <summary>
    /// Modulus of both cyclers, so positions 0 to 3 cycle.
    /// </summary>
    NB_BEHAVE = 4,
    LAST = 5,
  };
  /// <summary>
  /// Cycle positions; they are rewritten by the Refresh methods, not by Next and Previous directly.
  /// </summary>
  private BehaveSwitch m_oBehaveSwitchOn = BehaveSwitch.NONE;
  private BehaveSwitch m_oBehaveSwitchOff = BehaveSwitch.NONE;

  #endregion

  public override bool IsActiveObjectOnMap(ObjectOnMap oObjectOnMap)
  {
    // The is test runs before the as cast, so the cast cannot yield null here.
    return oObjectOnMap.GetComponent<ObjectOnMapAlarm>() != null 
        && oObjectOnMap is ObjectOnMapBuild && (oObjectOnMap as ObjectOnMapBuild).IsBuildFinish();
  }

  public override void SetObjectOnMap(ObjectOnMap oObjectOnMap)
  {
    base.SetObjectOnMap(oObjectOnMap);
    
    m_oObjectOnMapAlarm = oObjectOnMap.GetComponent<ObjectOnMapAlarm>();
    // The handlers below use m_oObjectOnMapAlarm without checking it, so they depend on it having
    // been set here.
    if (m_oObjectOnMapAlarm != null)
    {
      RefreshCheckboxes();
      RefreshAlertBehave();
      RefreshStopBehave();
    }
  }

  #region Checkboxes
  public void OnSilentAlarmCheckbox()
  {
    m_oObjectOnMapAlarm.m_bSilentAlarm = !m_oObjectOnMapAlarm.m_bSilentAlarm;
    // Applies the changed silent flag to the alarm's sound.
    m_oObjectOnMapAlarm.RefreshSound();
    RefreshCheckboxes();
  }
  public void OnAlertStopTaskCheckbox()
  {
    m_oObjectOnMapAlarm.m_bStopMonsterTaskOnAlarm = !m_oObjectOnMapAlarm.m_bStopMonsterTaskOnAlarm;
    RefreshCheckboxes();
  }
  public void OnStopResumeTaskCheckbox()
  {
    m_oObjectOnMapAlarm.m_bResumeMonsterTaskOnStop = !m_oObjectOnMapAlarm.m_bResumeMonsterTaskOnStop;
    RefreshCheckboxes();
  }
  public void OnRallyCheckbox()
  {
    m_oObjectOnMapAlarm.m_bRallyMonsterOnAlarm = !m_oObjectOnMapAlarm.m_bRallyMonsterOnAlarm;
    RefreshCheckboxes();
  }

  private void RefreshCheckboxes()
  {
    // All four are cleared first; a blank box means off.
    m_oSilentAlarmCheck.text = string.Empty;
    m_oAlertStopTaskCheck.text = string.Empty;
    m_oStopResumeTaskCheck.text = string.Empty;
    m_oRallyCheck.text = string.Empty;

    if (m_oObjectOnMapAlarm.m_bSilentAlarm)
    {
      m_oSilentAlarmCheck.text = "X";
    }
    if (m_oObjectOnMapAlarm.m_bStopMonsterTaskOnAlarm)
    {
      m_oAlertStopTaskCheck.text = "X";
    }
    if (m_oObjectOnMapAlarm.m_bResumeMonsterTaskOnStop)
    {
      m_oStopResumeTaskCheck.text = "X";
    }
    if (m_oObjectOnMapAlarm.m_bRallyMonsterOnAlarm)
    {
      m_oRallyCheck.text = "X";
    }
  }
  #endregion

  #region Alert Behave
  public void OnAlertBehaveNext()
  {
    // From ATTACK (3), Next gives (3+1)%4 = 0, which is NONE; Previous from NONE gives (0+4-1)%4 =
    // 3. Adding NB_BEHAVE keeps the left operand non-negative, because C# % keeps the sign of the
    // dividend.
    SetBehaveOn((BehaveSwitch)(((int)m_oBehaveSwitchOn + 1) % (int)BehaveSwitch.NB_BEHAVE));
  }
  public void OnAlertBehavePrevious()
  {
    SetBehaveOn((BehaveSwitch)(((int)m_oBehaveSwitchOn + (int)BehaveSwitch.NB_BEHAVE - 1) % (int)BehaveSwitch.NB_BEHAVE));
  }
  public void SetBehaveOn(BehaveSwitch oBehaveSwitch)
  {
    // A value outside the four cases writes nothing but still refreshes the label.
    switch (oBehaveSwitch)
    {
      case BehaveSwitch.NONE: OnAlertBehaveNone(); break;
      case BehaveSwitch.DEFEND: OnAlertBehaveDefense(); break;
      case BehaveSwitch.NEUTRAL: OnAlertBehaveNeutral(); break;
      case BehaveSwitch.ATTACK: OnAlertBehaveAttack(); break;
    }
    RefreshAlertBehave();
  }

  public void OnAlertBehaveNone()
  {
    m_oObjectOnMapAlarm.m_bSetMonsterBehaveOnAlarm = false;
    // The behave value is left as attacking, but the flag is off, and RefreshAlertBehave checks
    // the flag first.
    m_oObjectOnMapAlarm.m_eSetBehave = AttackerAI.Behave.NICE_MONSTER_ATTACKING;
    RefreshAlertBehave();
  }

  public void OnAlertBehaveAttack()
  {
    m_oObjectOnMapAlarm.m_bSetMonsterBehaveOnAlarm = true;
    m_oObjectOnMapAlarm.m_eSetBehave = AttackerAI.Behave.NICE_MONSTER_ATTACKING;
    RefreshAlertBehave();
  }

  public void OnAlertBehaveNeutral()
  {
    m_oObjectOnMapAlarm.m_bSetMonsterBehaveOnAlarm = true;
    m_oObjectOnMapAlarm.m_eSetBehave = AttackerAI.Behave.DEFAULT;
    RefreshAlertBehave();
  }

  public void OnAlertBehaveDefense()
  {
    m_oObjectOnMapAlarm.m_bSetMonsterBehaveOnAlarm = true;
    m_oObjectOnMapAlarm.m_eSetBehave = AttackerAI.Behave.DEFEND_GROUP;
    RefreshAlertBehave();
  }

  private void RefreshAlertBehave()
  {    
    // Mapping: flag off shows NONE; the DEFEND_GROUP bit wins over NICE_MONSTER_ATTACKING when
    // both are set; a value with neither bit shows NEUTRAL.
    if (!m_oObjectOnMapAlarm.m_bSetMonsterBehaveOnAlarm)
    {
      m_oOnBehaveSelected.text = ScriptLocalization.GUI_ALARM_BEHAVE_NONE;
      m_oBehaveSwitchOn = BehaveSwitch.NONE;
    }
    else if ((m_oObjectOnMapAlarm.m_eSetBehave & AttackerAI.Behave.DEFEND_GROUP) != 0)
    {
      m_oOnBehaveSelected.text = ScriptLocalization.ATTACKAI_BEHAVE_DEFENSE_TITLE;
      m_oBehaveSwitchOn = BehaveSwitch.DEFEND;
    }
    else if ((m_oObjectOnMapAlarm.m_eSetBehave & AttackerAI.Behave.NICE_MONSTER_ATTACKING) != 0)
    {
      m_oOnBehaveSelected.text = ScriptLocalization.ATTACKAI_BEHAVE_ATTACK_TITLE;
      m_oBehaveSwitchOn = BehaveSwitch.ATTACK;
    }
    else
    {
      m_oOnBehaveSelected.text = ScriptLocalization.ATTACKAI_BEHAVE_NEUTRAL_TITLE;
      m_oBehaveSwitchOn = BehaveSwitch.NEUTRAL;
    }
  }
  #endregion

  #region Stop Behave

  #region Delegate
  public void OnStopBehaveNext()
  {
    SetBehaveOff((BehaveSwitch)(((int)m_oBehaveSwitchOff + 1) % (int)BehaveSwitch.NB_BEHAVE));
  }
  public void OnStopBehavePrevious()
  {
    SetBehaveOff((BehaveSwitch)(((int)m_oBehaveSwitchOff + (int)BehaveSwitch.NB_BEHAVE - 1) % (int)BehaveSwitch.NB_BEHAVE));
  }
  public void SetBehaveOff(BehaveSwitch oBehaveSwitch)
  {
    switch (oBehaveSwitch)
    {
      case BehaveSwitch.NONE: OnStopBehaveNone(); break;
      case BehaveSwitch.DEFEND: OnStopBehaveDefense(); break;
      case BehaveSwitch.NEUTRAL: OnStopBehaveNeutral(); break;
      case BehaveSwitch.ATTACK: OnStopBehaveAttack(); break;
    }
    RefreshStopBehave();
  }
  #endregion

  private void OnStopBehaveNone()
  {
    // None and Neutral both store DEFAULT; only m_bUsePreviousBehaveOnStop tells them apart.
    m_oObjectOnMapAlarm.m_eStopBehave = AttackerAI.Behave.DEFAULT;
    m_oObjectOnMapAlarm.m_bUsePreviousBehaveOnStop = true;
    RefreshStopBehave();
  }

  private void OnStopBehaveAttack()
  {
    m_oObjectOnMapAlarm.m_eStopBehave = AttackerAI.Behave.NICE_MONSTER_ATTACKING;
    m_oObjectOnMapAlarm.m_bUsePreviousBehaveOnStop = false;
    RefreshStopBehave();
  }

  private void OnStopBehaveNeutral()
  {
    m_oObjectOnMapAlarm.m_eStopBehave = AttackerAI.Behave.DEFAULT;
    m_oObjectOnMapAlarm.m_bUsePreviousBehaveOnStop = false;
    RefreshStopBehave();
  }

  private void OnStopBehaveDefense()
  {
    m_oObjectOnMapAlarm.m_eStopBehave = AttackerAI.Behave.DEFEND_GROUP;
    m_oObjectOnMapAlarm.m_bUsePreviousBehaveOnStop = false;
    RefreshStopBehave();
  }

  private void RefreshStopBehave()
  {
    // Same mapping as the alert cycler, but the resume flag takes the place of the enable flag.
    if (m_oObjectOnMapAlarm.m_bUsePreviousBehaveOnStop)
    {
      m_oOffBehaveSelected.text = ScriptLocalization.GUI_ALARM_RESUME_BEHAVE;
      m_oBehaveSwitchOff = BehaveSwitch.NONE;
    }
    else if ((m_oObjectOnMapAlarm.m_eStopBehave & AttackerAI.Behave.DEFEND_GROUP) != 0)
    {
      m_oOffBehaveSelected.text = ScriptLocalization.ATTACKAI_BEHAVE_DEFENSE_TITLE;
      m_oBehaveSwitchOff = BehaveSwitch.DEFEND;
    }
    else if ((m_oObjectOnMapAlarm.m_eStopBehave & AttackerAI.Behave.NICE_MONSTER_ATTACKING) != 0)
    {
      m_oOffBehaveSelected.text = ScriptLocalization.ATTACKAI_BEHAVE_ATTACK_TITLE;
      m_oBehaveSwitchOff = BehaveSwitch.ATTACK;
    }
    else
    {
      m_oOffBehaveSelected.text = ScriptLocalization.ATTACKAI_BEHAVE_NEUTRAL_TITLE;
      m_oBehaveSwitchOff = BehaveSwitch.NEUTRAL;
    }
  }
  #endregion

  private void StartAlarmRallyPlacement()
  {
    // Hands this alarm to the map-editor interaction singleton to start placing its rally point.
    MapBuilderInteraction.m_sMapEditorInteraction.StartAlarmRallyPlacement(m_oObjectOnMapAlarm);
  }
}
