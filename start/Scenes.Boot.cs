using System;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Name of the map MainMenuState loads behind the menu (Resources MapInBuild/). No map file
	/// ships with the scripts, so the menu falls back to a generated map.
	/// </summary>
	public const string S_MAIN_MENU_MAP = "MainMenuMap";

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The boot scene (build index 0), kept across loads: the object "Managers" (its managers and
	/// the game states, LogoIntroState first) and the object "GlobalTools" (the fader, the loading
	/// screen, the studio logo of GlobalGameObject, MusicManager, HOTween and I2 set-up, the debug
	/// language switch, Steam, the feedback mail, the Twitch chat client).
	/// GameStateManager.Start sets LogoIntroState on the first frame.
	/// </summary>
	public static GameObject BuildBoot()
	{
		return BuildBoot(typeof(LogoIntroState));
	}

	/// <summary>
	/// The boot scene with oStartState as GameStateManager's StartState (tests start elsewhere).
	/// </summary>
	public static GameObject BuildBoot(Type oStartState)
	{
		System.Collections.Generic.List<Type> oOtherStates = new System.Collections.Generic.List<Type>(BootScene.BootStates);
		oOtherStates.Remove(oStartState);
		GameObject oManagers = BootScene.BuildManagers(oStartState, oOtherStates.ToArray());
		oManagers.GetComponentInChildren<MainMenuState>().sMainMenuMap = S_MAIN_MENU_MAP;
		oManagers.GetComponentInChildren<InGameState>().m_oPausseState = oManagers.GetComponentInChildren<PauseState>();

		GameObject oGlobal = NewRoot("GlobalTools");

		// The fader: two black overlays, over the whole screen and behind the menus.
		FadeAnim oFadeAnim = oGlobal.AddComponent<FadeAnim>();
		oFadeAnim.m_oFullScreenImage = NewChild<UnityEngine.UI.Image>("FadeFullScreen", oGlobal);
		oFadeAnim.m_oBehindMenuImage = NewChild<UnityEngine.UI.Image>("FadeBehindMenu", oGlobal);
		oFadeAnim.m_oFullScreenImage.color = Color.black;
		oFadeAnim.m_oBehindMenuImage.color = Color.black;

		oGlobal.AddComponent<HotweenInit>();
		oGlobal.AddComponent<LocInit>();
		oGlobal.AddComponent<SwitchLanguage>().oKeycodeSwitchLang = K_SWITCH_LANGUAGE;
		NewChild<SteamManager>("SteamManager", oGlobal);
		// The other outside hosts' clients: the feedback mail (SendFeedbackPanel sends through it)
		// and the Twitch chat.
		NewChild<SendFeedback>("SendFeedback", oGlobal);
		NewChild<TwitchChatter.TwitchChatClient>("TwitchChatClient", oGlobal);

		// The studio logo LogoIntroState shows.
		GlobalGameObject oGlobalGameObject = oGlobal.AddComponent<GlobalGameObject>();
		oGlobalGameObject.m_oObjectList = new GameObject[] { NewHidden("DalveRelGO", oGlobal) };

		// The loading screen LoadingLevelState shows during a level switch.
		LoadingLevelState oLoadingLevelState = oManagers.GetComponentInChildren<LoadingLevelState>();
		GameObject oLoadingScreen = NewHidden("LoadingScreen", oGlobal);
		oLoadingLevelState.m_oLoadingScreenRoot = oLoadingScreen;
		oLoadingLevelState.m_oLoadingLabel = NewHidden("LoadingLabel", oLoadingScreen);
		oLoadingLevelState.m_oFullScreenBlack = NewChild("FullScreenBlack", oLoadingScreen);
		oLoadingLevelState.m_oLevelStoryText = NewChild<UnityEngine.UI.Text>("LevelStoryText", oLoadingScreen);
		oLoadingLevelState.m_oLevelStoryNextButton = NewHidden("LevelStoryNextButton", oLoadingScreen);

		// The music, with its pool of audio sources.
		MusicManager oMusicManager = NewChild<MusicManager>("MusicManager", oGlobal);
		oMusicManager.m_oSoundSourceManager = NewAudioSourcePool("MusicSources", oMusicManager.gameObject);
		// One track a music state and the ambiences: silent clips of two minutes (no art).
		oMusicManager.m_oMusicList = new SoundConfiguration[] { NewSoundConfiguration("Music", oMusicManager.gameObject, 120f) };
		oMusicManager.m_oEvilOffice = new SoundConfiguration[] { NewSoundConfiguration("MusicEvilOffice", oMusicManager.gameObject, 120f) };
		oMusicManager.m_oVictimList = new SoundConfiguration[] { NewSoundConfiguration("MusicVictim", oMusicManager.gameObject, 120f) };
		oMusicManager.m_oHunterList = new SoundConfiguration[] { NewSoundConfiguration("MusicHunter", oMusicManager.gameObject, 120f) };
		oMusicManager.m_oAmbientSoundInGame = NewSoundConfiguration("AmbientDay", oMusicManager.gameObject, 120f);
		oMusicManager.m_oAmbientSoundInGameNight = NewSoundConfiguration("AmbientNight", oMusicManager.gameObject, 120f);
		oMusicManager.m_oAmbientSoundInEvilOffice = NewSoundConfiguration("AmbientEvilOffice", oMusicManager.gameObject, 120f);

		ApplySerializedDefaults(oGlobal);
		oGlobal.SetActive(true);
		return oManagers;
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// A pool of audio sources (MusicManager, SoundManager): one prefab, an AudioSource.
	/// </summary>
	static PoolManager NewAudioSourcePool(string sName, GameObject oParent)
	{
		PoolManager oPool = NewChild<PoolManager>(sName, oParent);
		GameObject oPrefab = NewHidden("AudioSource", oPool.gameObject);
		oPrefab.AddComponent<AudioSource>();
		oPool.m_oPrefabList = new GameObject[] { oPrefab };
		return oPool;
	}
}
