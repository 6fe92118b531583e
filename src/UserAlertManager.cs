/*
 * Keeps the game's on-screen alerts: a list of objective messages, a capped list of active
 * messages, a capped archive, and a short event log. AlertMessage holds one alert's text, icon,
 * countdown, highlight and message-box settings, and can save and load itself as JSON.
 * AlertMessage reaches the manager through the singleton set in Awake. Callers add alerts through
 * AddMessage or AddMessageObjectif, which append to a list and call RefreshGUI to lay out pooled
 * UserAlertGUI items. Removing an alert moves it into the archive rather than discarding it.
 * DisplayAlertMessageBox shows one shared MessageBox at a time and activates the alert's help
 * highlights the first time that alert is opened.
 */
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json.Linq;


using System.Collections;
using System.Collections.Generic;
using System.Text;

public class UserAlertManager : MonoBehaviour, ISaveLoad
{
	/// <summary>
	/// Chooses how AddMessage treats an active message whose eAlertMessageType equals the new
	/// one's: add the new one anyway, archive the old ones first, or leave the new one out.
	/// </summary>
	public enum DuplicateMessageType
	{
		ALLOW_DUPLICATE					= 0x0,
		REPLACE_DUPLICATE				= 0x1,
		DON_T_REPLACE_DUPLICATE			= 0x2,
	}
	/// <summary>
	/// One alert. Its text comes from a localized term when one is set, else from a constructed
	/// string. Its countdown is kept as a duration plus the in-game hour it started, so the
	/// remaining time is computed on demand rather than ticked down.
	/// </summary>
	public class AlertMessage : ISaveLoad
	{
		public delegate void SpriteIdChange(int[] iSpriteList, float fDecalY, float fFractionX);

		/// <summary>
		/// AddMessage and RemoveMessageType compare this field, and only this field, to find
		/// duplicates.
		/// </summary>
		public AlertMessageType							eAlertMessageType						= 0;
		/// <summary>
		/// Zero means no localized term, so the matching construct string is used instead.
		/// </summary>
		public LocalizeEnum								m_eMessageTitle							= 0;
		public LocalizeEnum								m_eMessageText							= 0;		
		public string									m_oMessageTitleConstruct				= null;
		public string									m_oMessageTextConstruct					= null;
		public AlertMessageIcon							m_eAlertMessageIcon						= 0;
		private float									m_fCountDownInHour						= 0;
		private float									m_fStartTimeInHour						= 0;
		public bool										m_bArchiveOnCountDownFinished			= false;
		public bool										m_bCountDownDisplay						= false;
		public int[]									m_iSpriteList							= null;
		public float									m_fSpriteIdY							= 0;
		public float									m_fSpriteIXFractionOverlap				= 1.0f;
		public SpriteIdChange							m_oCallbackSpriteListChange				= null;
		
		
		/// <summary>
		/// Every highlight listed here is activated the first time the message box opens.
		/// SetObjectOnMapHighlight also appends to this list.
		/// </summary>
		public List<HelpHighlightType>					m_eHelpHighlightType					= new List<HelpHighlightType>();
		public ObjectOnMapType							m_oHighlightObjectOnMapType				= ObjectOnMapType.NO_OBJECT;

		
		public UnityEngine.GameObject					m_oTargetFocusCamera					= null;
		public UnityEngine.GameObject					m_oGUI									= null;


		/// <summary>
		/// When true and the message carries the archive button, AddMessage gives it a 180-second
		/// archive countdown if it has none.
		/// </summary>
		public bool										m_bDefaultCountDown						= true;
		/// <summary>
		/// Button flags. The archive bit decides the default countdown and which message is
		/// archived first on overflow. RemoveMessageFromList swaps it for the OK bit once the
		/// message is archived.
		/// </summary>
		public MessageBoxButton							m_eBoxButton							= MessageBoxButton.MESSAGE_BUTTON_ARCHIVE
																								   | MessageBoxButton.MESSAGE_BUTTON_OK;
		/// <summary>
		/// Set by DisplayAlertMessageBox so that highlights are activated only once per message.
		/// </summary>
		public bool										m_bMessageBoxOpened						= false;		
		public SoundName								m_oOpenSound 							= SoundName.NO_SOUND;
		/// <summary>
		/// Records the box shown for this message, so Remove can tell whether it is still the
		/// manager's current box before hiding it.
		/// </summary>
		public MessageBox								m_oMessageBox							= null;
		public ToolExt.SimpleCallBack					m_oOnOk									= null;
		/// <summary>
		/// Indexes into the manager's m_oIllustrationList; a negative value means no illustration.
		/// </summary>
		public int										m_iIllustration1Index					= -1;
		public int										m_iIllustration2Index					= -1;



		public HelpHighlightType						m_eObjectOnMapHighlightType				= HelpHighlightType.NO_HIGHLIGHT;
		public Vector2									m_oMessageAnchorPos						= new Vector2(0.0f, 70.0f);
		public Vector2									m_oMessageAnchorMin						= new Vector2(0.5f, 0.5f);
		public Vector2									m_oMessageAnchorMax						= new Vector2(0.5f, 0.5f);
		
		~AlertMessage()
		{
			m_oCallbackSpriteListChange	= null;
		}
		/// <summary>
		/// A non-zero localized term wins over the construct string. With neither set, this logs
		/// and returns an empty string.
		/// </summary>
		public virtual string GetAlertMessageTitle()
		{
			if (m_eMessageTitle != 0 )
			{
				return ScriptLocalization.GeTerm(m_eMessageTitle);
			}
			else if (m_oMessageTitleConstruct != null)
			{
				return m_oMessageTitleConstruct;
			}
			else
			{
				Debug.Log("missing title");
				return string.Empty;
			}
		}

		/// <summary>
		/// Same precedence as the title: the term first, then the construct string, then an empty
		/// string.
		/// </summary>
		public string GetAlertMessageText()
		{
			if (m_eMessageText != 0 )
			{
				return ScriptLocalization.GeTerm(m_eMessageText);
			}
			else if (m_oMessageTextConstruct != null)
			{
				return m_oMessageTextConstruct;
			}
			else
			{
				Debug.Log("missing Text");
				return string.Empty;
			}
		}
		
		
		
		/// <summary>
		/// Starts the countdown now: the duration is stored as given, and the start is the current
		/// in-game time converted to hours.
		/// </summary>
		public void SetCountDownHour(float fCountDown)
		{
			m_fCountDownInHour		= fCountDown;
			m_fStartTimeInHour		= DayNight.IngameSecondToHour(DayNight.m_sDayNight.m_fTimeSinceGameStart);
		}


		/// <summary>
		/// Remaining time is the duration minus the hours elapsed since SetCountDownHour, floored
		/// at 0. E.g. a 3-hour countdown set at hour 10 gives 1.5 at hour 11.5 and 0 from hour 13
		/// on. A message never given a countdown always returns 0.
		/// </summary>
		public float GetCurrentCountDownInHour()
		{
			float fElapsedTimeInHour	= DayNight.IngameSecondToHour(DayNight.m_sDayNight.m_fTimeSinceGameStart) - m_fStartTimeInHour;
			return Mathf.Max(0, m_fCountDownInHour - fElapsedTimeInHour);
		}

		/// <summary>
		/// Through the manager singleton, this hides the shared message box if it belongs to this
		/// message, then moves the message into the archive list. With no manager, as during
		/// OnDestroy, only the sprite callback is dropped.
		/// </summary>
		public virtual void Remove(bool bRefreshGUI)
		{
			if (UserAlertManager.m_sUserAlertManager != null)
			{
				if (m_oMessageBox != null && m_oMessageBox == UserAlertManager.m_sUserAlertManager.m_oMessageBox)
				{
					UserAlertManager.m_sUserAlertManager.HideAlertMessageBox();
				}
				m_oMessageBox									= null;

				UserAlertManager.m_sUserAlertManager.RemoveMessageFromList(this, bRefreshGUI);
			}
			m_oCallbackSpriteListChange	= null;			
		}


		/// <summary>
		/// A coroutine the caller must start on a MonoBehaviour. WaitForSeconds runs on scaled
		/// time, so changing the time scale stretches or shortens the wait before Remove.
		/// </summary>
		public static IEnumerator StartTime_InGameDuration(AlertMessage oAlertMessage, float FDurationInGameSecond)
		{
			yield return new WaitForSeconds(FDurationInGameSecond);
			oAlertMessage.Remove(true);
		}

		/// <summary>
		/// Like StartTime_InGameDuration, but it polls Time.realtimeSinceStartup each frame. The
		/// delay therefore ignores the time scale and still elapses when timeScale is 0.
		/// </summary>
		public static IEnumerator StartTime_IndependantDuration(AlertMessage oAlertMessage, float FDurationInGameSecond)
		{
			float fTime = Time.realtimeSinceStartup;
			while(Time.realtimeSinceStartup < (fTime + FDurationInGameSecond))
				yield return null;
			oAlertMessage.Remove(true);
		}

		public void AddHighlight(HelpHighlightType eHelpHighlight)
		{
			m_eHelpHighlightType.Add(eHelpHighlight);
		}
		
		/// <summary>
		/// Stores the type of map object to highlight and the highlight kind for it. The kind is
		/// also added to the general list, so it is activated alongside the others when the box
		/// first opens.
		/// </summary>
		public void SetObjectOnMapHighlight(ObjectOnMapType oObjectOnMapType, HelpHighlightType eHelpHighlight)
		{
			m_oHighlightObjectOnMapType		= oObjectOnMapType;
			m_eObjectOnMapHighlightType		= eHelpHighlight;
			m_eHelpHighlightType.Add(eHelpHighlight);
		}

		/// <summary>
		/// Keys written here must match those read in GetData. The construct strings and sprite
		/// list are written only when non-null. Runtime references such as the GUI object, message
		/// box, camera target and callbacks are not written.
		/// </summary>
		public virtual void AddData(JObject oData)
		{
			oData["AlertMessageType"]					= JToken.FromObject(eAlertMessageType);
			oData["MessageTitle"]						= JToken.FromObject(m_eMessageTitle);
			oData["m_sMessageText"]						= JToken.FromObject(m_eMessageText);
			if (m_oMessageTitleConstruct != null)	oData["m_oMessageTitleConstruct"]			= JToken.FromObject(m_oMessageTitleConstruct);
			if (m_oMessageTextConstruct != null)	oData["m_oMessageTextConstruct"]			= JToken.FromObject(m_oMessageTextConstruct);
			oData["m_eBoxButton"]						= JToken.FromObject(m_eBoxButton);	
			oData["AlertMessageIcon"]					= JToken.FromObject(m_eAlertMessageIcon);			

			oData["CountDownInHour"]					= JToken.FromObject(m_fCountDownInHour);
			oData["fStartTimeInHour"]					= JToken.FromObject(m_fStartTimeInHour);
			oData["bArchiveOnCountDownFinished"]		= JToken.FromObject(m_bArchiveOnCountDownFinished);					
			oData["bCountDownDisplay"]					= JToken.FromObject(m_bCountDownDisplay);					

			oData["IllustrationIndex"]					= JToken.FromObject(m_iIllustration1Index);							
			oData["Illustration2Index"]					= JToken.FromObject(m_iIllustration2Index);
			
			if (m_iSpriteList != null)					MonoExt.AddArrayData(oData, m_iSpriteList, "iSpriteList");
			oData["fSpriteIdY"]							= JToken.FromObject(m_fSpriteIdY);								
			oData["fSpriteIXFractionOverlap"]			= JToken.FromObject(m_fSpriteIXFractionOverlap);								
			
			oData["HelpHighlight"]						= JToken.FromObject(m_eHelpHighlightType);
			oData["HighlightObjectOnMapType"]			= JToken.FromObject(m_oHighlightObjectOnMapType);
			
			oData["m_oMessageAnchorPos"]				= JToken.FromObject(m_oMessageAnchorPos);
			oData["m_oMessageAnchorMin"]				= JToken.FromObject(m_oMessageAnchorMin);
			oData["m_oMessageAnchorMax"]				= JToken.FromObject(m_oMessageAnchorMax);
		}


		/// <summary>
		/// Reads back the keys AddData wrote into the same fields. The countdown start hour is
		/// restored as saved rather than restarted, so the remaining time is measured against the
		/// loaded game clock.
		/// </summary>
		public virtual void GetData(JObject oData)
		{
			oData.GetDataVerif<AlertMessageType>		("AlertMessageType",			ref eAlertMessageType);
			oData.GetDataVerif<LocalizeEnum>			("MessageTitle",				ref m_eMessageTitle);
			oData.GetDataVerif<LocalizeEnum>			("m_sMessageText",				ref m_eMessageText);
			oData.GetDataVerif<string>					("m_oMessageTitleConstruct",	ref m_oMessageTitleConstruct);
			oData.GetDataVerif<string>					("m_oMessageTextConstruct",		ref m_oMessageTextConstruct);
			oData.GetDataVerif<MessageBoxButton>		("m_eBoxButton",				ref m_eBoxButton);
			oData.GetDataVerif<AlertMessageIcon>		("AlertMessageIcon",			ref m_eAlertMessageIcon);

			oData.GetDataVerif<float>					("CountDownInHour",				ref m_fCountDownInHour);
			oData.GetDataVerif<float>					("fStartTimeInHour",			ref m_fStartTimeInHour);
			oData.GetDataVerif<bool>					("bArchiveOnCountDownFinished",	ref m_bArchiveOnCountDownFinished);	
			oData.GetDataVerif<bool>(					"bCountDownDisplay",			ref m_bCountDownDisplay);	


			oData.GetDataVerif<int>						("IllustrationIndex",			ref m_iIllustration1Index);
			oData.GetDataVerif<int>						("Illustration2Index",			ref m_iIllustration2Index);

			oData.GetDataVerif<float>					("fSpriteIdY",					ref m_fSpriteIdY);
			oData.GetDataVerif<float>					("fSpriteIXFractionOverlap",	ref m_fSpriteIXFractionOverlap);

			oData.GetDataVerif<List<HelpHighlightType>>	("HelpHighlight",				ref m_eHelpHighlightType);
			oData.GetDataVerif<ObjectOnMapType>			("HighlightObjectOnMapType",	ref m_oHighlightObjectOnMapType);
			
			oData.GetDataVerif<Vector2>(				"m_oMessageAnchorPos",			ref m_oMessageAnchorPos);
			oData.GetDataVerif<Vector2>(				"m_oMessageAnchorMin",			ref m_oMessageAnchorMin);
			oData.GetDataVerif<Vector2>(				"m_oMessageAnchorMax",			ref m_oMessageAnchorMax);
		}
		
		/// <summary>
		/// Empty hook that ResolveAllRef calls for every active and archived message; subclasses
		/// can override it.
		/// </summary>
		public virtual void ResolveRef()
		{
			
		}
	}
	/// <summary>
	/// AddLogMessage dequeues only when the count is already above this before enqueuing, so the
	/// log settles at 51 lines: at 51 it drops one and adds one.
	/// </summary>
	private const int								I_MAX_LOG_LINE							= 50;
	private const int								I_MAX_LOG_LINE_DISPLAY					= 5;
	/// <summary>
	/// AddMessage archives one message when the active list passes this, so at most ten stay active
	/// after each call. The archive keeps at most I_MAX_MESSAGE_ARCHIVE entries by dropping its
	/// oldest.
	/// </summary>
	private const int								I_MAX_MESSAGE							= 10;
	private const int								I_MAX_MESSAGE_ARCHIVE					= 100;
	/// <summary>
	/// Set in Awake and cleared in OnDestroy. AlertMessage.Remove and ResolveAllRef reach the
	/// manager through it.
	/// </summary>
	public static UserAlertManager					m_sUserAlertManager						= null;
	/// <summary>
	/// Objective messages are drawn above the active ones, but they are neither archived on
	/// overflow nor saved.
	/// </summary>
	public List<AlertMessage>						m_oAlertMessageObjectif					= new List<AlertMessage>();
	public List<AlertMessage>						m_oAlertMessage							= new List<AlertMessage>();
	public List<AlertMessage>						m_oAlertMessageArchive					= new List<AlertMessage>();
	public float									m_fMessageYSpace						= 10;
	public float									m_fMessageXSpace						= 30;
	public float									m_fMessageYDecalAppear					= -400;
	public Text										m_oTextLog								= null;	
	public Queue<string>							m_oLog									= new Queue<string>();
	/// <summary>
	/// The one message box currently shown, if any. DisplayAlertMessageBox closes it before opening
	/// another.
	/// </summary>
	private MessageBox								m_oMessageBox							= null;
	public Sprite[]									m_oSpriteList							= null;
	public Sprite[]									m_oIllustrationList						= null;
	public Object2DInputEvent[]						m_oInputTarget							= null;
	public tk2dSprite								m_oSpriteConverter						= null;	
	public ButtonAnimOnEvent						m_oButtonArchive						= null;	
	public PoolManager								m_oMessagePool							= null;
	public GameObject								m_oMessageAnchor						= null;
	public GameObject								m_oMessageBoxAnchor						= null;	

	/// <summary>
	/// In-game seconds, converted to hours before being used as an archive countdown.
	/// </summary>
	public const float								F_DEFAULT_MESSAGE_COUNT_DOWN_TO_ARCHIVE	= 180;
	public const float								F_HELP_MESSAGE_COUNT_DOWN_TO_ARCHIVE	= 60 * 15;  

	private void Awake()
	{
		m_sUserAlertManager		= this;
	}

	/// <summary>
	/// The text component must be assigned before the object is enabled.
	/// </summary>
	private void OnEnable()
	{
		m_oTextLog.text	= " ";
	}

	/// <summary>
	/// The singleton is cleared first, so each message's Remove in ResetMessage skips the archive
	/// path and only drops its callback before the lists are emptied.
	/// </summary>
	private void OnDestroy()
	{
		m_sUserAlertManager = null;
		ResetMessage(false);
	}

	private void Start()
	{
		
	}

	/// <summary>
	/// Walks the active list backwards because each Remove takes its message out of that list (and
	/// into the archive) while the loop runs. The archive and objectives are then cleared outright;
	/// objective messages are cleared without their Remove being called.
	/// </summary>
	public void ResetMessage(bool bRefreshGUI)
	{
		for (int i = m_oAlertMessage.Count - 1; i >= 0; --i)
		{
			m_oAlertMessage[i].Remove(false);
		}
		m_oAlertMessage.Clear();
		m_oAlertMessageArchive.Clear();
		m_oAlertMessageObjectif.Clear();
		if (bRefreshGUI)	RefreshGUI();
	}


	/// <summary>
	/// Only the active and archived messages are saved; objectives and the log are not.
	/// </summary>
	public virtual void AddData(JObject oData)
	{
		oData.AddListData(m_oAlertMessage,			"UserAlertMessageActive");
		oData.AddListData(m_oAlertMessageArchive,	"UserAlertMessageArchive");		
	}

	/// <summary>
	/// Both lists are emptied before loading. AfterLoad later rebuilds the GUI from whatever was
	/// loaded.
	/// </summary>
	public virtual void GetData(JObject oData)
	{
		m_oAlertMessage.Clear();
		m_oAlertMessageArchive.Clear();
		oData.GetListData<AlertMessage>				("UserAlertMessageActive",		ref m_oAlertMessage);
		oData.GetListData<AlertMessage>				("UserAlertMessageArchive",		ref m_oAlertMessageArchive);		
	}

	/// <summary>
	/// Static and uses the singleton, so it needs a live manager. Objectives are not visited.
	/// </summary>
	public static void ResolveAllRef()
	{
		foreach (AlertMessage oAlertMessage in m_sUserAlertManager.m_oAlertMessage)
		{
			oAlertMessage.ResolveRef();
		}

		foreach (AlertMessage oAlertMessage in m_sUserAlertManager.m_oAlertMessageArchive)
		{
			oAlertMessage.ResolveRef();
		}
	}



	public void AfterLoad()
	{
		RefreshGUI();
	}

	/// <summary>
	/// Each line is prefixed with the localized log-event text before it joins the queue, and the
	/// display is rebuilt every time.
	/// </summary>
	public void AddLogMessage(string sMessage)
	{
		if (m_oLog.Count > I_MAX_LOG_LINE)
		{
			m_oLog.Dequeue();
		}

		m_oLog.Enqueue(ScriptLocalization.GUI_LOG_EVENT + sMessage);
		RefreshLogMessage();
	}

	private void RefreshLogMessage()
	{
		StringBuilder oStringBuilder = new StringBuilder();
		int n = 0;
		// The number of entries to skip before display starts. With fewer than five entries this
		// is negative, so all are shown. E.g. 51 entries skip 46 and show entries 47 to 51.
		int iSkip = m_oLog.Count - I_MAX_LOG_LINE_DISPLAY;

		// This takes the last five entries from the back of the queue, in queue order.
		foreach (string sMessage in m_oLog)
		{
			if (iSkip-- > 0)
			{
				continue;
			}
			oStringBuilder.AppendLine(sMessage);
			++n;
			if (n == I_MAX_LOG_LINE_DISPLAY)
			{
				break;
			}
		}

		if (m_oTextLog != null)
		{
			m_oTextLog.text	= oStringBuilder.ToString();
		}
	}


	/// <summary>
	/// Objectives go into their own list and are not subject to AddMessage's duplicate, countdown
	/// or overflow rules.
	/// </summary>
	public void AddMessageObjectif(GameUserAlert.AlertMessageObjective oAlertMessage)
	{
		Error.AssertText(oAlertMessage != null, "use AddMessage(..) instead");
		m_oAlertMessageObjectif.Add(oAlertMessage);
		RefreshGUI();
	}

	/// <summary>
	/// The warning sound plays at the player camera whenever the message is actually added. In
	/// DON_T_REPLACE_DUPLICATE mode, a rejected message still gets the default countdown below, and
	/// RefreshGUI still runs.
	/// </summary>
	public void AddMessage(AlertMessage oAlertMessage, DuplicateMessageType bAllowDuplicateType)
	{
		Error.AssertText(!(oAlertMessage is GameUserAlert.AlertMessageObjective), "use AddMessageObjectif(..) instead");		
		if (bAllowDuplicateType == DuplicateMessageType.DON_T_REPLACE_DUPLICATE)
		{
			bool bExist		= false;
			for (int i = 0; i < m_oAlertMessage.Count; ++i)
			{
				if (m_oAlertMessage[i].eAlertMessageType == oAlertMessage.eAlertMessageType)
				{
					bExist		= true;
					break;
				}
			}

			if (!bExist)
			{
				m_oAlertMessage.Add(oAlertMessage);
				SoundManager.m_sSoundManager.PlayGameSound(SoundName.WARNING_MESSAGE, MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position);
			}
		}
		else if (bAllowDuplicateType == DuplicateMessageType.REPLACE_DUPLICATE)
		{
			// Archives every active message of the same type without a GUI refresh; the single
			// refresh at the end covers it.
			RemoveMessageType(oAlertMessage.eAlertMessageType, false);
			m_oAlertMessage.Add(oAlertMessage);
			SoundManager.m_sSoundManager.PlayGameSound(SoundName.WARNING_MESSAGE, MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position);
		}
		else
		{
			m_oAlertMessage.Add(oAlertMessage);
			SoundManager.m_sSoundManager.PlayGameSound(SoundName.WARNING_MESSAGE, MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position);
		}

		// A message with no countdown of its own reads 0 here. Archivable messages therefore get
		// the 180-second default and are set to archive when it runs out.
		if (oAlertMessage.m_bDefaultCountDown && (oAlertMessage.m_eBoxButton & MessageBoxButton.MESSAGE_BUTTON_ARCHIVE) != 0 && oAlertMessage.GetCurrentCountDownInHour() == 0)
		{			
			oAlertMessage.SetCountDownHour( DayNight.IngameSecondToHour(F_DEFAULT_MESSAGE_COUNT_DOWN_TO_ARCHIVE));
			oAlertMessage.m_bArchiveOnCountDownFinished		= true;
		}

		// Only one message is removed, which is enough because each call adds at most one. The
		// first archivable message in list order, the oldest, goes. If none has the archive
		// button, the oldest message goes regardless.
		if (m_oAlertMessage.Count > I_MAX_MESSAGE)
		{
			bool bArchiveable		= false;
			for (int i = 0; i < m_oAlertMessage.Count; ++i)
			{
				if ((m_oAlertMessage[i].m_eBoxButton & MessageBoxButton.MESSAGE_BUTTON_ARCHIVE) != 0)
				{
					RemoveMessageFromList(m_oAlertMessage[i], false);
					bArchiveable	= true;
					break;
				}
			}
			
			if (!bArchiveable)
			{
				RemoveMessageFromList(m_oAlertMessage[0], false);
			}
		}
		RefreshGUI();
	}


	/// <summary>
	/// Archives a message. An archive button becomes an OK button, so the archived box offers OK.
	/// The message leaves the active list (a no-op if it was not there) and is appended to the
	/// archive, which drops its oldest entry once it passes 100. Its pooled GUI object is
	/// deactivated, but the reference is kept.
	/// </summary>
	public void RemoveMessageFromList(AlertMessage oAlertMessage, bool bRefreshGUI)
	{
		if ((oAlertMessage.m_eBoxButton & MessageBoxButton.MESSAGE_BUTTON_ARCHIVE) != 0)
		{
			oAlertMessage.m_eBoxButton	= oAlertMessage.m_eBoxButton & ~MessageBoxButton.MESSAGE_BUTTON_ARCHIVE;
			oAlertMessage.m_eBoxButton	= oAlertMessage.m_eBoxButton |  MessageBoxButton.MESSAGE_BUTTON_OK;
		}

		m_oAlertMessage.Remove(oAlertMessage);		
		m_oAlertMessageArchive.Add(oAlertMessage);

		if (m_oAlertMessageArchive.Count > I_MAX_MESSAGE_ARCHIVE)
		{
			m_oAlertMessageArchive.RemoveAt(0);
		}

		// The archive button wiggles only when it is visible, but the field must be assigned even
		// when it is not.
		if (m_oButtonArchive.gameObject.activeInHierarchy)
		{
			m_oButtonArchive.Wiggle();
		}

		if (oAlertMessage.m_oGUI != null)
		{
			oAlertMessage.m_oGUI.SetActive(false);
		}

		if (bRefreshGUI)	RefreshGUI();
	}


	
	/// <summary>
	/// A forward loop with --i. Each Remove takes the message out of m_oAlertMessage through the
	/// singleton, shifting the next one into index i, so that index is checked again.
	/// </summary>
	public void RemoveMessageType(AlertMessageType eAlertMessageType, bool bRefreshGUI)
	{
		for (int i = 0; i < m_oAlertMessage.Count; ++i)
		{
			if (m_oAlertMessage[i].eAlertMessageType == eAlertMessageType)
			{
				m_oAlertMessage[i].Remove(bRefreshGUI);
				--i;
			}
		}		
		if (bRefreshGUI)	RefreshGUI();
	}		



	/// <summary>
	/// Stacks objectives first, then active messages, each m_fMessageYSpace lower than the last,
	/// all at x 0. E.g. two objectives and one message with the default spacing of 10 land at y 0,
	/// -10 and -20. Archived messages get no GUI.
	/// </summary>
	private void RefreshGUI()
	{
		float fPositionY = 0;
		float fPositionX = 0;

		for (int i = 0; i < m_oAlertMessageObjectif.Count; ++i)
		{
			ConfigureUserAlertGUI(m_oAlertMessageObjectif[i], fPositionX, fPositionY, UserAlertGUI.DisplayType.ITEM_WITH_TITLE);
			fPositionY -= m_fMessageYSpace;														
		}

		for (int i = 0; i < m_oAlertMessage.Count; ++i)
		{
			ConfigureUserAlertGUI(m_oAlertMessage[i], fPositionX, fPositionY, UserAlertGUI.DisplayType.ITEM_WITH_TITLE);
			fPositionY -= m_fMessageYSpace;																
		}
	}



	/// <summary>
	/// Does nothing while the pool's parent is inactive. The first call for a message takes a
	/// pooled object, sets it up completely and places it with -200 as its first coordinate and the
	/// layout position as its target. Later calls only move the target, so the display type and
	/// text are fixed once set.
	/// </summary>
	private void ConfigureUserAlertGUI(AlertMessage oAlertMessage, float fPositionX, float fPositionY, UserAlertGUI.DisplayType DisplayType)
	{
		UserAlertGUI oUserAlertGUI		= null;

		if (m_oMessagePool.m_oGameObjectParent.activeInHierarchy)
		{
			if (oAlertMessage.m_oGUI == null)
			{
				oAlertMessage.m_oGUI					= m_oMessagePool.GetFreeGameObject();
				oUserAlertGUI							= oAlertMessage.m_oGUI.GetComponent<UserAlertGUI>();
				oUserAlertGUI.SetPositionAndTarget(-200, fPositionY, fPositionX, fPositionY);	
				oUserAlertGUI.SetDisplayType( DisplayType );
				oUserAlertGUI.SetIcon(GetIconSprite(oAlertMessage.m_eAlertMessageIcon));
				oUserAlertGUI.SetText(oAlertMessage.GetAlertMessageTitle());
				oUserAlertGUI.SetTextBoxMessageOnClick(oAlertMessage.GetAlertMessageText());
				oUserAlertGUI.SetTargetOnCick(oAlertMessage.m_oTargetFocusCamera);	
				oUserAlertGUI.SetCountDown(oAlertMessage.GetCurrentCountDownInHour(), oAlertMessage.m_bArchiveOnCountDownFinished, oAlertMessage.m_bCountDownDisplay);
				oUserAlertGUI.SetSpriteIDList(oAlertMessage.m_iSpriteList, oAlertMessage.m_fSpriteIdY, oAlertMessage.m_fSpriteIXFractionOverlap);
				oUserAlertGUI.SetAlertMessage(oAlertMessage);
				oUserAlertGUI.RefreshAll();	
				// A message whose archive countdown has already run out is forced into its
				// no-duration countdown state.
				if (oAlertMessage.m_bArchiveOnCountDownFinished && oAlertMessage.GetCurrentCountDownInHour() <= 0.0f)
				{
					oUserAlertGUI.ForceRefreshCountDownToNoDuration(oAlertMessage.m_bArchiveOnCountDownFinished, oAlertMessage.m_bCountDownDisplay);
				}
			}
			else
			{
				oUserAlertGUI							= oAlertMessage.m_oGUI.GetComponent<UserAlertGUI>();
				oUserAlertGUI.SetTarget(fPositionX, fPositionY);		
			}
		}
	}

	/// <summary>
	/// Opens the shared message box for an alert, closing any previous box first, and fills it from
	/// the alert's text, buttons, countdown, illustrations and anchor.
	/// </summary>
	public void DisplayAlertMessageBox(AlertMessage oAlertMessage, ToolExt.SimpleCallBack OnCloseCallBack, ToolExt.SimpleCallBack OnArchiveCallBack)
	{
		HideAlertMessageBox();
		m_oMessageBox							= GUIProvider.m_sGUIProvider.GetGUIOnInterface(GUIProvider.GUIType.TEXTBOX).GetComponent<MessageBox>();
		// worldPositionStays is false, so the box keeps its local layout under the anchor.
		m_oMessageBox.transform.SetParent(m_oMessageBoxAnchor.transform, false);
		oAlertMessage.m_oMessageBox				= m_oMessageBox;
		
		MessageBox.MessageBoxConfig oMessageBoxConfig	= new MessageBox.MessageBoxConfig();
		oMessageBoxConfig.m_sTitleDisplayed			= oAlertMessage.GetAlertMessageTitle();
		oMessageBoxConfig.m_sDescriptionDisplayed	= oAlertMessage.GetAlertMessageText();
		oMessageBoxConfig.m_oMessageBoxButtonTag	= oAlertMessage.m_eBoxButton;
		oMessageBoxConfig.m_oOnArchive				+= OnArchiveCallBack;
		// The close callback runs on both the OK and the cancel paths. The alert's own m_oOnOk is
		// added only to the OK path.
		oMessageBoxConfig.m_oOnOKYesNextClose		+= OnCloseCallBack;
		oMessageBoxConfig.m_oOnCancelNoBack			+= OnCloseCallBack;
		if (oAlertMessage.m_oOnOk != null)			oMessageBoxConfig.m_oOnOKYesNextClose += oAlertMessage.m_oOnOk;
		oMessageBoxConfig.m_oOpenMessageSoundName	= oAlertMessage.m_oOpenSound;
		oMessageBoxConfig.m_fCountDownInHour		= oAlertMessage.GetCurrentCountDownInHour();
		oMessageBoxConfig.m_bCountDownDisplay		= oAlertMessage.m_bCountDownDisplay;

		if (oAlertMessage.m_iIllustration1Index >= 0)
		{
			oMessageBoxConfig.m_oSpriteIllustration1 = m_oIllustrationList[oAlertMessage.m_iIllustration1Index];
		}
		else
		{
			oMessageBoxConfig.m_oSpriteIllustration1 = null;
		}

		if (oAlertMessage.m_iIllustration2Index >= 0)
		{
			oMessageBoxConfig.m_oSpriteIllustration2 = m_oIllustrationList[oAlertMessage.m_iIllustration2Index];
		}
		else
		{
			oMessageBoxConfig.m_oSpriteIllustration2 = null;
		}
		
		oMessageBoxConfig.m_oAnchorPos			= oAlertMessage.m_oMessageAnchorPos;
		oMessageBoxConfig.m_oAnchorMin			= oAlertMessage.m_oMessageAnchorMin;
		oMessageBoxConfig.m_oAnchorMax			= oAlertMessage.m_oMessageAnchorMax;
		m_oMessageBox.StartMessageBox(oMessageBoxConfig);
				
		// Highlights are activated only the first time this alert is opened. The flag is set
		// afterwards whichever branch runs.
		if (!oAlertMessage.m_bMessageBoxOpened)
		{
			foreach(HelpHighlightType helpHighlightType in oAlertMessage.m_eHelpHighlightType)
			{
				HelpHighlight.AddActivate( helpHighlightType );
			}

			if (oAlertMessage.m_oHighlightObjectOnMapType != ObjectOnMapType.NO_OBJECT && ObjectOnMap.m_oObjectOnMapListByType.ContainsKey(oAlertMessage.m_oHighlightObjectOnMapType))
			{
				// Only the first registered object of that type is highlighted. It reuses a
				// HelpHighlight found among the object's children, or else takes a new one from
				// the GUIProvider.
				ObjectOnMap oObject												= ObjectOnMap.m_oObjectOnMapListByType[oAlertMessage.m_oHighlightObjectOnMapType][0];

				HelpHighlight oHelpHighlight									= oObject.GetComponentInChildren<HelpHighlight>();
				if (oHelpHighlight == null)	oHelpHighlight						= GUIProvider.m_sGUIProvider.GetGUIIngame(GUIProvider.GUIType.HELP_HIGHLIGHT).GetComponent<HelpHighlight>();
	
				oHelpHighlight.m_eHelpHighlight									= oAlertMessage.m_eObjectOnMapHighlightType;
				oHelpHighlight.SetObjectOnMap(oObject);
			}
		}
		oAlertMessage.m_bMessageBoxOpened										= true;
	}

	/// <summary>
	/// Does nothing when no box is open. Otherwise it calls OnOkNextClose on the box before
	/// deactivating it and clearing the reference.
	/// </summary>
	public void HideAlertMessageBox()
	{
		if (m_oMessageBox != null)
		{
			m_oMessageBox.OnOkNextClose();
			m_oMessageBox.gameObject.SetActive(false);
			m_oMessageBox	= null;
		}
	}

	/// <summary>
	/// The enum value is used directly as the index, so m_oSpriteList must be ordered to match the
	/// AlertMessageIcon values.
	/// </summary>
	public Sprite GetIconSprite(AlertMessageIcon eAlertMessageIcon)
	{
		return m_oSpriteList[(int)eAlertMessageIcon];
	}
}
