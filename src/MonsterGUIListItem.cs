/*
 * Draws one entry of the monster list. It shows either a bound monster with its head sprite, name,
 * life gauge, mood, task icons and status text, or an empty slot that may carry a lock. SetMonster
 * subscribes to the monster's events and pulls its current state. OnDisable or a later SetMonster
 * drops those subscriptions, so a pooled item stops reacting to a monster it no longer shows.
 * Clicks and double-clicks go to the owning list, which decides selection; the local flag only
 * drives the selection overlay and can also follow the monster's own select events.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MonsterGUIListItem : MonoBehaviour
{
    /// <summary>
    /// Owning list, set by SetMonster or SetFreeSlot. Clicks and the display flags read from it, so
    /// one of these must run before the item is used.
    /// </summary>
    MonsterGUIList m_oMonsterGUIList;

    bool m_bSelected = false;

    public Monster m_oMonster;

    public Image m_oHeadImage;
    public TextMeshProUGUI m_oFirstName;
    public GameObject m_fFxNoLife;
    public TextMeshProUGUI m_oText;
    public TextMeshProUGUI m_oStatusText;
    public Object2DInputEvent m_oInput;

    public GameObject m_oSelectionUI;
    public GameObject m_oBackGroundUI;
    public GameObject m_oLock;

    public GaugeLife m_oGaugeLife;
    public GameObject m_oAngry;
    public GameObject m_oVeryAngry;

    public LevelUp m_oLevelUp;

    public Image m_oWorkingIcon;
    public Image m_oEatIcon;
    public Image m_oSleepIcon;
    public Image m_oFightIcon;


    /// <summary>
    /// Fade tween for the hit or heal overlay, created on the first life change and reused
    /// afterwards.
    /// </summary>
    SimpleTween<float> m_oHitColor;
    public Image m_oHitGUI;
    public Image m_oHealGUI;

    /// <summary>
    /// Overlay currently being faded, either m_oHitGUI or m_oHealGUI.
    /// </summary>
    Image m_oCurrentLifeGUI;

    /// <summary>
    /// Resets the item to its hidden state each time the object is activated and subscribes to
    /// input. When a map editor exists, it also adds its input to that editor's full-screen mask
    /// list.
    /// </summary>
    public void OnEnable()
    {
        m_oLock.SetActive( false );
        m_oBackGroundUI.SetActive( false );
        m_oSelectionUI.SetActive( false );

        m_oGaugeLife.gameObject.SetActive( false );
        m_oAngry.SetActive( false );
        m_oVeryAngry.SetActive( false );

        m_oHitGUI.gameObject.SetActive( false );
        m_oHealGUI.gameObject.SetActive( false );

        m_oInput.CallbackOnClick += OnClick;
        m_oInput.CallbackOnDoubleClick += OnDoubleClick;

        if ( MapBuilderInteraction.m_sMapEditorInteraction != null )
            MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreen.m_oMaskList.Add( GetComponent<Object2DInputEvent>() );

        HideAllTaskIcon();

        RefreshGUI();
    }

    /// <summary>
    /// Mirrors the subscriptions made in SetMonster and OnEnable, then forgets the monster so a
    /// reused item starts unbound.
    /// </summary>
    public void OnDisable()
    {
        if ( m_oMonster != null )
        {
            m_oMonster.m_OnSelectedCallback -= RefreshOnExternSelectGUI;
            m_oMonster.m_OnUnSelectedCallback -= RefreshOnExternUnSelectGUI;
            m_oMonster.m_sNameChange -= OnNamechange;
            m_oMonster.m_sSituationChange -= OnChangeSituation;
            m_oMonster.m_oCharacterVital.m_oCallBacks.m_oCallExitNearDeath -= OnExitNearDeath;
            m_oMonster.m_oCharacterVital.m_oCallBacks.m_oCallEnterNearDeath -= OnEnterNearDeath;
            m_oMonster.m_oCharacterVital.m_oCallBacks.m_oLifeCallBack -= OnLifeChanged;
            m_oMonster.m_oCharaterAI.m_oOnTaskChangeCallBack -= OnChangeTask;
            m_oMonster.m_oCharacterVital.m_oCallBacks.m_oMoodLevelChanged -= UpdateMood;
            m_oMonster.m_oCharaterAI.m_oOnStartStopAllTaskCallBack -= OnChangeStopStartTask;
            m_oMonster.m_oCharacterDisplay.m_oOnChangeStatusText -= OnChangeStatusText;
        }

        m_oMonster = null;

        m_oInput.CallbackOnClick -= OnClick;
        m_oInput.CallbackOnDoubleClick -= OnDoubleClick;

        m_oSelectionUI.gameObject.SetActive( false );

        if ( MapBuilderInteraction.m_sMapEditorInteraction != null )
            MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreen.m_oMaskList.Remove( GetComponent<Object2DInputEvent>() );
    }

    public void SetMonster( Monster oMonster, MonsterGUIList MonsterGUIList )
    {
        // Drops the handlers of any previous monster so rebinding never leaves two monsters
        // driving one item.
        if ( m_oMonster != null )
        {
            m_oMonster.m_OnSelectedCallback -= RefreshOnExternSelectGUI;
            m_oMonster.m_OnUnSelectedCallback -= RefreshOnExternUnSelectGUI;
            m_oMonster.m_sNameChange -= OnNamechange;
            m_oMonster.m_sSituationChange -= OnChangeSituation;
            m_oMonster.m_oCharacterVital.m_oCallBacks.m_oCallExitNearDeath -= OnExitNearDeath;
            m_oMonster.m_oCharacterVital.m_oCallBacks.m_oCallEnterNearDeath -= OnEnterNearDeath;
            m_oMonster.m_oCharacterVital.m_oCallBacks.m_oLifeCallBack -= OnLifeChanged;
            m_oMonster.m_oCharaterAI.m_oOnTaskChangeCallBack -= OnChangeTask;
            m_oMonster.m_oCharacterVital.m_oCallBacks.m_oMoodLevelChanged -= UpdateMood;
            m_oMonster.m_oCharaterAI.m_oOnStartStopAllTaskCallBack -= OnChangeStopStartTask;
            m_oMonster.m_oCharacterDisplay.m_oOnChangeStatusText -= OnChangeStatusText;
        }

        m_oMonster = oMonster;

        m_oMonsterGUIList = MonsterGUIList;
        // Selection starts cleared; the list selects the item afterwards through Select.
        m_bSelected = false;

        m_oLevelUp.gameObject.SetActive( m_oMonsterGUIList.m_bDisplayStateInfo );
        m_oLevelUp.SetCharacter( m_oMonster );

        m_oHeadImage.gameObject.SetActive( true );

        // Builds a new Sprite from the head's current tk2d definition, covering the whole source
        // texture and pivoted at the centre of the untrimmed bounds.
        tk2dSpriteDefinition tk2DSpriteDefinition = oMonster.m_oCharacterDisplay.m_oHead.GetCurrentSpriteDef();
        m_oHeadImage.sprite = Sprite.Create( tk2DSpriteDefinition.sourceTexture2D, new Rect( 0, 0, tk2DSpriteDefinition.sourceTexture2D.width, tk2DSpriteDefinition.sourceTexture2D.height ), tk2DSpriteDefinition.GetUntrimmedBounds().center );

        m_oMonster.m_OnSelectedCallback += RefreshOnExternSelectGUI;
        m_oMonster.m_OnUnSelectedCallback += RefreshOnExternUnSelectGUI;
        m_oMonster.m_sNameChange += OnNamechange;
        m_oMonster.m_sSituationChange += OnChangeSituation;
        m_oMonster.m_oCharacterVital.m_oCallBacks.m_oCallExitNearDeath += OnExitNearDeath;
        m_oMonster.m_oCharacterVital.m_oCallBacks.m_oCallEnterNearDeath += OnEnterNearDeath;
        m_oMonster.m_oCharacterVital.m_oCallBacks.m_oLifeCallBack += OnLifeChanged;
        m_oMonster.m_oCharaterAI.m_oOnTaskChangeCallBack += OnChangeTask;
        m_oMonster.m_oCharacterVital.m_oCallBacks.m_oMoodLevelChanged += UpdateMood;
        m_oMonster.m_oCharaterAI.m_oOnStartStopAllTaskCallBack += OnChangeStopStartTask;
        m_oMonster.m_oCharacterDisplay.m_oOnChangeStatusText += OnChangeStatusText;

        m_oFirstName.gameObject.SetActive( true );
        m_oFirstName.text = oMonster.GetFirstName();

        if ( MonsterGUIList.m_bDisplayItemFreeAndLockedSlot )
            AddBackground();

        HideAllTaskIcon();


        if ( MonsterGUIList.m_bDisplayStateInfo )
        {
            m_oGaugeLife.gameObject.SetActive( true );
            m_oGaugeLife.SetCharacter( oMonster );
        }
        else
        {
            m_oGaugeLife.gameObject.SetActive( false );
        }

        // The initial state is pulled in an order that matters: idle text first, then task icons,
        // then the stopped-task fight icon, which overrides them. The mission text comes last and
        // takes m_oText over from the idle text.
        UpdateLifeAlert();

        UpdateIdle();

        UpdateTask( m_oMonster, m_oMonster.m_oCharaterAI.m_oTaskPool.m_oCurrentTask );

        UpdateStopStartTask();

        // Head colour starts white; the mood colour and angry icons appear only when the monster
        // next raises its mood event.
        ResetMood();


        UpdateSituationOnMission();

        RefreshGUI();

        UpdateStatusText();
    }

    /// <summary>
    /// Turns the item into an empty slot: head and name are hidden and the background shown. Life
    /// alert and idle text stay hidden, since a fresh item has no monster. The lock is set as
    /// asked.
    /// </summary>
    public void SetFreeSlot( MonsterGUIList MonsterGUIList, bool bLocked )
    {
        m_oMonsterGUIList = MonsterGUIList;

        m_oHeadImage.gameObject.SetActive( false );
        m_oFirstName.gameObject.SetActive( false );

        AddBackground();

        UpdateLifeAlert();
        UpdateIdle();

        SetLock( bLocked );
        m_oLevelUp.gameObject.SetActive( false );
    }

    void SetLock( bool bLock )
    {
        m_oLock.SetActive( bLock );
    }

    void AddBackground()
    {
        m_oBackGroundUI.SetActive( true );
    }

    public void OnChangeSituation()
    {
        UpdateSituationOnMission();
    }

    /// <summary>
    /// Shows the mission text when the monster is on a mission, otherwise hands m_oText back to
    /// UpdateIdle; needs a bound monster.
    /// </summary>
    public void UpdateSituationOnMission()
    {
        if ( m_oMonster.GetSituation() == Character.CharacterSituation.MISSION )
        {
            m_oText.gameObject.SetActive( true );
            m_oText.text = ScriptLocalization.GeTerm( LocalizeEnum.GUI_CHARACTER_ON_MISSION );
        }
        else
        {
            UpdateIdle();
        }
    }

    public void OnNamechange()
    {
        m_oFirstName.text = m_oMonster.GetFirstName();
    }

    /// <summary>
    /// Ignored for empty slots. Unlike UnSelect, it does not call back into the list, because
    /// SelectItem fires the select hooks itself.
    /// </summary>
    public void Select()
    {
        if ( IsSelect() == false && m_oMonster != null )
        {
            m_bSelected = true;
            RefreshGUI();
        }
    }

    /// <summary>
    /// Clears the flag and, when a monster is bound, tells the list through OnUnselectMonster.
    /// </summary>
    public void UnSelect()
    {
        if ( IsSelect() )
        {
            m_bSelected = false;
            RefreshGUI();

            if ( m_oMonster != null )
                m_oMonsterGUIList.OnUnselectMonster( m_oMonster );
        }
    }

    public bool IsSelect()
    {
        return m_bSelected;
    }

    public void OnClick( Object2DInputEvent oInput )
    {
        m_oMonsterGUIList.OnClickMonsterItem( this );
    }

    public void OnDoubleClick( Object2DInputEvent oInput )
    {
        m_oMonsterGUIList.OnDoubleClickMonsterItem( this );
    }

    /// <summary>
    /// Called by the monster's own select and unselect events; only the flag and overlay change,
    /// and the list is not told.
    /// </summary>
    public void RefreshOnExternSelectGUI()
    {
        m_bSelected = true;
        RefreshGUI();
    }

    public void RefreshOnExternUnSelectGUI()
    {
        m_bSelected = false;
        RefreshGUI();
    }

    public void OnEnterNearDeath()
    {
        UpdateLifeAlert();
    }

    public void OnExitNearDeath()
    {
        UpdateLifeAlert();
    }

    /// <summary>
    /// Equal values are ignored. Any running fade is stopped and restarted. The heal overlay is
    /// used when life rises and the hit overlay when it falls, so only one shows at a time.
    /// </summary>
    public void OnLifeChanged( float fOldLife, float fNewLife )
    {
        if ( fOldLife != fNewLife )
        {
            if ( m_oHitColor != null )
                m_oHitColor.StopTween();

            if ( m_oHitColor == null )
            {
                m_oHitColor = new SimpleTween<float>( this, LifeColorChanged, SimpleTweenType.EASE_OUT_QUINT, 0.2f, 1, 10 );
                m_oHitColor.m_EndFunction += EndLifeColor;
            }

            m_oHealGUI.gameObject.SetActive( false );
            m_oHitGUI.gameObject.SetActive( false );

            if ( fOldLife < fNewLife )
                m_oCurrentLifeGUI = m_oHealGUI;
            else
                m_oCurrentLifeGUI = m_oHitGUI;

            m_oCurrentLifeGUI.gameObject.SetActive( true );

            m_oHitColor.StartTimeScaleIndependant();
        }
    }

    /// <summary>
    /// Alpha is one minus the tweened value: 0 gives an opaque overlay, 0.75 gives alpha 0.25.
    /// </summary>
    void LifeColorChanged( float fChanged )
    {
        m_oCurrentLifeGUI.color = new Color( m_oCurrentLifeGUI.color.r, m_oCurrentLifeGUI.color.g, m_oCurrentLifeGUI.color.b, 1 - fChanged );
    }

    void EndLifeColor()
    {
        m_oHitGUI.gameObject.SetActive( false );
        m_oHealGUI.gameObject.SetActive( false );
    }

    public void OnChangeTask( Character oCharacter, Task oTask )
    {
        UpdateIdle();

        UpdateTask( oCharacter, oTask );

        UpdateStopStartTask();
    }

    public void OnChangeStopStartTask()
    {
        UpdateIdle();

        UpdateStopStartTask();
    }

    public void OnChangeStatusText()
    {
        UpdateStatusText();
    }

    /// <summary>
    /// Idle text shows only with state info on, a bound monster whose AI reports DontWork, and
    /// tasks not all stopped. Because m_oText also carries the mission text, the else branch hides
    /// that too.
    /// </summary>
    void UpdateIdle()
    {
        if ( m_oMonsterGUIList.m_bDisplayStateInfo && m_oMonster != null && m_oMonster.m_oCharaterAI.DontWork() && ( m_oMonster.m_oCharacterVital.m_bAllTaskStopped == false ) )
        {
            m_oText.gameObject.SetActive( true );
            m_oText.text = ScriptLocalization.GeTerm( LocalizeEnum.GUI_CHARACTER_IDLE );
        }
        else
        {
            m_oText.gameObject.SetActive( false );
        }
    }

    /// <summary>
    /// A null task leaves the icons as they are. A task in a task group shows the group's image and
    /// wins over the sleep and eat checks; any other task leaves every icon hidden.
    /// </summary>
    void UpdateTask( Character oCharacter, Task oTask )
    {
        if ( m_oMonsterGUIList.m_bDisplayStateInfo && oTask != null )
        {
            HideAllTaskIcon();
            TaskManager.TaskGroupType eGroupType = TaskManager.m_sTaskManager.GetCurrentTaskGroup( oTask.GetType() );

            if ( eGroupType != TaskManager.TaskGroupType.NO_GROUP )
            {
                m_oWorkingIcon.gameObject.SetActive( true );
                m_oWorkingIcon.sprite = TaskManager.m_sTaskManager.GetTaskGroupImage( eGroupType );

                return;
            }
            else if ( oTask is TaskWatchSleep )
            {
                m_oSleepIcon.gameObject.SetActive( true );
                return;
            }
            else if ( oTask is TaskWatchSelfFeed )
            {
                m_oEatIcon.gameObject.SetActive( true );
                return;
            }
        }
    }

    /// <summary>
    /// When all tasks are stopped, only the fight icon shows. Otherwise it is hidden and the
    /// current task icon redrawn. Needs a bound monster.
    /// </summary>
    void UpdateStopStartTask()
    {
        if ( m_oMonsterGUIList.m_bDisplayStateInfo )
        {
            if ( m_oMonster.m_oCharacterVital.m_bAllTaskStopped )
            {
                HideAllTaskIcon();
                m_oFightIcon.gameObject.SetActive( true );
            }
            else
            {
                m_oFightIcon.gameObject.SetActive( false );
                UpdateTask( m_oMonster, m_oMonster.m_oCharaterAI.m_oTaskPool.m_oCurrentTask );
            }
        }
    }

    void HideAllTaskIcon()
    {
        m_oWorkingIcon.gameObject.SetActive( false );
        m_oEatIcon.gameObject.SetActive( false );
        m_oSleepIcon.gameObject.SetActive( false );
        m_oFightIcon.gameObject.SetActive( false );
    }

    public void UpdateOnMissionText()
    {
        if ( m_oMonster.GetSituation() == Character.CharacterSituation.MISSION )
        {
            m_oText.gameObject.SetActive( true );
            m_oText.text = ScriptLocalization.GeTerm( LocalizeEnum.GUI_CHARACTER_ON_MISSION );
        }
        else
        {
            UpdateIdle();
        }
    }

    void ResetMood()
    {
        m_oHeadImage.color = Color.white;
    }

    /// <summary>
    /// Head colour follows the mood. The angry and very angry icons are exclusive: the angry icon
    /// shows only when the monster is angry but not very angry.
    /// </summary>
    void UpdateMood()
    {
        m_oHeadImage.color = m_oMonster.m_oCharacterDisplay.GetMonsterColorMoodDisplay();

        if ( m_oMonster.IsVeryAngry() && !m_oVeryAngry.gameObject.activeInHierarchy )
        {
            m_oVeryAngry.gameObject.SetActive( true );
        }
        else if ( !m_oMonster.IsVeryAngry() && m_oVeryAngry.gameObject.activeInHierarchy )
        {
            m_oVeryAngry.gameObject.SetActive( false );
        }

        if ( m_oMonster.IsAngry() && !m_oMonster.IsVeryAngry() && !m_oAngry.gameObject.activeInHierarchy )
        {
            m_oAngry.gameObject.SetActive( true );
        }
        else if ( !m_oMonster.IsAngry() || m_oMonster.IsVeryAngry() )
        {
            if ( m_oAngry.gameObject.activeInHierarchy )
            {
                m_oAngry.gameObject.SetActive( false );
            }
        }
    }

    /// <summary>
    /// The near-death effect needs a bound monster, state info on and IsNearDeath true; it is
    /// hidden in every other case, empty slots included.
    /// </summary>
    void UpdateLifeAlert()
    {
        if ( m_oMonster != null )
        {
            if ( m_oMonsterGUIList.m_bDisplayStateInfo && m_oMonster.IsNearDeath() )
            {
                m_fFxNoLife.SetActive( true );
            }
            else
            {
                m_fFxNoLife.SetActive( false );
            }
        }
        else
        {
            m_fFxNoLife.SetActive( false );
        }
    }

    /// <summary>
    /// Syncs the selection overlay with m_bSelected, then calls FitRect on the input.
    /// </summary>
    public void RefreshGUI()
    {
        if ( m_bSelected )
        {
            m_oSelectionUI.gameObject.SetActive( true );
        }
        else
        {
            m_oSelectionUI.gameObject.SetActive( false );
        }

        m_oInput.FitRect();
    }

    /// <summary>
    /// Cleared first so an unbound item shows no stale status.
    /// </summary>
    public void UpdateStatusText()
    {
        m_oStatusText.text = string.Empty;

        if ( m_oMonster != null )
        {
            m_oStatusText.text = m_oMonster.m_oCharacterDisplay.m_oStatusString;
        }
    }
}
