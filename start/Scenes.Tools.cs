using System;
using UnityEngine;
using UnityEngine.Video;
using UnityStandardAssets.ImageEffects;

public static partial class Scenes
{
	/// <summary>
	/// The screenshot files' prefix (TakeScreenshot.sPrefix, set in the scene): Application.dataPath
	/// has no closing slash, so the prefix starts with one; the files are dataPath/ScreenshotN.png.
	/// </summary>
	public const string S_SCREENSHOT_PREFIX = "/Screenshot";

	/// <summary>
	/// The keys the scene gives the capture and debug tools (the scripts give none): VideoCapture's
	/// switch of the interface and music, DeactivateInBuild's switch of the debug interface and its
	/// stop of the victim waves, SwitchLanguage's cycle of the languages (on GlobalTools). The
	/// screenshot key is TakeScreenshot's own default, F8.
	/// </summary>
	public const KeyCode K_VIDEO_CAPTURE = KeyCode.F9;
	public const KeyCode K_SWITCH_LANGUAGE = KeyCode.F6;
	public const KeyCode K_DEBUG_SWITCH = KeyCode.F10;
	public const KeyCode K_STOP_VICTIM_WAVE = KeyCode.F7;

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The tools' objects (J40-J43): the screenshot (TakeScreenshotExtra, that hides the pause
	/// effect, the camera's vignette and the interface marked HideForVideoCapture: the alert list),
	/// the video capture switch, the demo video (DemoVideo, inactive as in the full game: the demo
	/// builds activate it), the debug panel the cheat "dbg" opens and the debug interface
	/// DeactivateInBuild hides. The cheat codes, the shortcuts and the panels' Escape and Return
	/// (CheatCode, Shortcut, BasicPanelManager) are built with GlobalIngame and the managers, the
	/// materials the cheat codes drop (money, wood, evil wood, stone, metal) with the map's
	/// (Scenes.Pools: S_SHARED_MATERIALS).
	/// </summary>
	static partial void BuildTools(GameObject oRoot)
	{
		GameObject oGUI = oRoot.transform.Find("GUI").gameObject;
		Camera oPlayerCamera = PlayerCamera(oRoot);

		UserAlertManager oUserAlertManager = oGUI.GetComponentInChildren<UserAlertManager>(true);
		oUserAlertManager.gameObject.AddComponent<HideForVideoCapture>();

		TakeScreenshotExtra oScreenshot = NewChild<TakeScreenshotExtra>("TakeScreenshot", oGUI);
		oScreenshot.sPrefix = S_SCREENSHOT_PREFIX;
		oScreenshot.m_oPauseFX = oGUI.GetComponentInChildren<PauseFX>(true);
		oScreenshot.m_oVignetingEffectCombine = oPlayerCamera.GetComponent<VignetteAndChromaticAberration>();

		VideoCapture oVideoCapture = NewChild<VideoCapture>("VideoCapture", oGUI);
		oVideoCapture.oKeycodeSwitchVideo = K_VIDEO_CAPTURE;
		oVideoCapture.m_oVictimWaveManager = oRoot.GetComponentInChildren<VictimWaveManager>(true);

		// The demo video, inactive as in the full game (SwitchVersion's demo builds activate it);
		// the demo's end screen (DemoTime) waits while its video shows.
		DemoVideo oDemoVideo = NewDemoVideo(oGUI);
		oRoot.GetComponentInChildren<SwitchVersion>(true).m_oVideoDemo = oDemoVideo.gameObject;
		oRoot.GetComponentInChildren<DemoTime>(true).m_oVideo = oDemoVideo.m_oVideoPanel;
		BuildDebugPanel(oRoot, oGUI);
	}

	/// <summary>
	/// The demo video's placeholder (no art): its length and frame rate.
	/// </summary>
	public const float F_DEMO_VIDEO_SECONDS = 60f;
	public const int I_DEMO_VIDEO_FRAME_RATE = 30;

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The demo video (DemoVideo) under oParent, inactive: the panel of the video and its surface,
	/// the player with its sound (a blank clip and silence: art), the full-screen zone that detects activity, and
	/// the box that offers a restart on return.
	/// </summary>
	static DemoVideo NewDemoVideo(GameObject oParent)
	{
		GameObject oDemoObject = NewHidden("DemoVideo", oParent);
		DemoVideo oDemoVideo = oDemoObject.AddComponent<DemoVideo>();
		oDemoVideo.m_oVideoPanel = NewPanel<InGamePanel>("VideoPanel", oDemoObject);
		oDemoVideo.m_oVideoRanderSurfaceImage = NewUI<UnityEngine.UI.Image>("VideoSurface", oDemoVideo.m_oVideoPanel.m_oPanelDisplayRoot);
		oDemoVideo.m_oVideoPlayer = NewChild<VideoPlayer>("VideoPlayer", oDemoObject);
		oDemoVideo.m_oVideoPlayer.clip = new VideoClip("DemoVideo.mp4", F_DEMO_VIDEO_SECONDS, I_DEMO_VIDEO_FRAME_RATE);
		oDemoVideo.m_oVideoPlayerAudio = oDemoVideo.m_oVideoPlayer.gameObject.AddComponent<AudioSource>();
		oDemoVideo.m_oVideoPlayerAudio.clip = AudioClip.Create("DemoVideo", (int)(F_DEMO_VIDEO_SECONDS * 8000), 1, 8000, false);
		oDemoVideo.m_oDetectActivity = NewChild<Object2DInputEvent>("DetectActivity", oDemoObject);
		oDemoVideo.m_oMessageBox = NewMessageBox(oDemoObject, out oDemoVideo.m_oMessageBoxPanel);
		return oDemoVideo;
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The debug panel (DebugPanel) the cheat "dbg" shows: the label of the time button, a pool of
	/// buttons (0: a character spawn button, 1: an event button) and their anchors; and the debug
	/// interface DeactivateInBuild hides at start and switches by its key (an input zone and a
	/// label), with the victim waves it stops.
	/// </summary>
	static void BuildDebugPanel(GameObject oRoot, GameObject oGUI)
	{
		DebugPanel oDebugPanel = NewWidgets(NewPanel<DebugPanel>("DebugPanel", oGUI));

		ButtonSpawnCharacter oSpawnButton = NewUIPrefab<ButtonSpawnCharacter>("ButtonSpawnCharacter");
		oSpawnButton.m_oSprite = NewSprite(oSpawnButton.gameObject);
		oSpawnButton.m_oInput = NewChild<Object2DInputEvent>("Input", oSpawnButton.gameObject);
		ButtonEventHappen oEventButton = NewUIPrefab<ButtonEventHappen>("ButtonEventHappen");
		NewUI<TMPro.TextMeshProUGUI>("Text", oEventButton.gameObject);
		oDebugPanel.m_oButtonPool = NewPool("DebugButtonPool", oDebugPanel.m_oPanelDisplayRoot, oSpawnButton.gameObject, oEventButton.gameObject);
		oRoot.GetComponentInChildren<GlobalIngame>(true).m_oCheatcode.m_oDebugPanel = oDebugPanel;

		DeactivateInBuild oDeactivateInBuild = NewChild<DeactivateInBuild>("DeactivateInBuild", oGUI);
		oDeactivateInBuild.oKeycodeSwitch = K_DEBUG_SWITCH;
		oDeactivateInBuild.oKeycodeStopVictimWave = K_STOP_VICTIM_WAVE;
		GameObject oDebugInterface = NewChild("DebugInterface", oGUI);
		oDeactivateInBuild.m_oGameObjectList = new GameObject[] { oDebugInterface };
		oDeactivateInBuild.m_oObject2DInputList = new Object2DInputEvent[] { NewChild<Object2DInputEvent>("DebugInput", oDebugInterface) };
		oDeactivateInBuild.m_oVictimWaveManager = oRoot.GetComponentInChildren<VictimWaveManager>(true);
	}
}
