/*
 * Holds the player's settings in memory and moves them to and from SaveManager under fixed string
 * keys. loadConfig reads each key with a default, and saveConfig writes the same keys back. On the
 * first instance's Awake, settings are loaded, the launch count is raised by one and everything is
 * saved at once. Volume and vignetting go through properties whose setters raise a callback, so
 * listeners learn of changes made by loading as well as by menus.
 */
using System;
using Steamworks;
using UnityEngine;

public class ConfigManager : Manager
{
    [HideInInspector]
    public int m_iNbGamePlayed = 0;
    [HideInInspector]
    public bool m_bSoundOn = true;
    [HideInInspector]
    public float m_fFirstGameVersionInstalled = 1;

    /// <summary>
    /// Backing fields for the volume properties; saveConfig writes these directly, without raising
    /// callbacks.
    /// </summary>
    float m_fSoundInternalVolume = 1;
    float m_fMusicInternalVolume = 1;

    public bool m_bVignettingEffectInternal = true;
    public bool m_bTrackPlayer = true;
    public bool m_bHelpBegin = true;
    public bool m_bPauseFX = true;
    public bool m_vVSync;
    public bool m_bCameraChacking;
    public float m_iAutoSaveMaxSlots = 6;
    /// <summary>
    /// Ten minutes, in seconds. loadConfig clamps the saved value between the minimum and maximum
    /// frequencies below, which are in minutes.
    /// </summary>
    public float m_fAutoSaveDeltaTimeSecond = 60*10;
    public float m_fAutoSaveFrequencyMaxMinutes = 30;
    public float m_fAutoSaveFrequencyMinimumMinutes = 2;

    public string m_oChannelName;
    public bool m_bIsVotingEnabled;
    public int m_iMinutesBetweenVotes;    

    public float m_fSoundVolume
    {
        get { return m_fSoundInternalVolume; }
        // The callback fires on every set, even when the value is unchanged.
        set
        {
            m_fSoundInternalVolume = value;
            if (m_oVolumeChanged != null) m_oVolumeChanged();
        }
    }

    public float m_fMusicVolume
    {
        get { return m_fMusicInternalVolume; }
        set
        {
            m_fMusicInternalVolume = value;
            if (m_oVolumeChanged != null) m_oVolumeChanged();
        }
    }

    public bool m_bVignettingEffect
    {
        get { return m_bVignettingEffectInternal; }
        set
        {
            m_bVignettingEffectInternal = value;
            if (m_oVignettingChanged != null) m_oVignettingChanged();
        }
    }

    /// <summary>
    /// Callback shared by both volume setters.
    /// </summary>
    public delegate void VolumeChanged();
    public VolumeChanged m_oVolumeChanged;

    public ToolExt.SimpleCallBack m_oVignettingChanged;

    public override void Awake()
    {
        // keep alive across scene changes
        if (!DontDestroyOnLoadMono.IsFirstInstance(this)) return;        

        base.Awake();

        // Loading comes first so the increment starts from the saved count; saving before it would
        // write the field's initial 0 plus one.
        loadConfig();

        m_iNbGamePlayed = m_iNbGamePlayed + 1;
        saveConfig();
    }

    public void loadConfig()
    {
        m_fFirstGameVersionInstalled = SaveManager.GetFloat("GameVersion", 1);
        m_iNbGamePlayed = SaveManager.GetMaxSavedInt("NbGamePlayed", 0);
        // Assigned through the properties, so m_oVolumeChanged and m_oVignettingChanged fire
        // during load.
        m_fSoundVolume = SaveManager.GetFloat("SoundVolume", 1);
        m_fMusicVolume = SaveManager.GetFloat("MusicVolume", 1);
        // Booleans are stored as ints (true as 1, false as 0) and read back with
        // Convert.ToBoolean, which treats any non-zero int as true.
        m_bVignettingEffect = Convert.ToBoolean(SaveManager.GetInt("ScreenVigneting", Convert.ToInt32(true)));
        m_vVSync = Convert.ToBoolean(SaveManager.GetInt("vVSync", Convert.ToInt32(true)));
        m_bTrackPlayer = Convert.ToBoolean(SaveManager.GetInt("TrackPlayer", Convert.ToInt32(true)));
        m_bCameraChacking = Convert.ToBoolean(SaveManager.GetInt("CameraChecking", Convert.ToInt32(true)));
        m_bPauseFX = Convert.ToBoolean(SaveManager.GetInt("PauseFX", Convert.ToInt32(true)));
        m_bHelpBegin = Convert.ToBoolean(SaveManager.GetInt("HelpBegin", Convert.ToInt32(true)));
        m_iAutoSaveMaxSlots = SaveManager.GetFloat("AutoSaveMaxSlots", 6);
        m_fAutoSaveDeltaTimeSecond = SaveManager.GetFloat("AutoSaveDeltaTimeSecond", 60*10);
        // Clamps to the frequency limits converted to seconds. With limits of 2 and 30 minutes the
        // range is 120 to 1800, so a saved 60 becomes 120. The limits are read through
        // Managers.m_oConfigManager, not through this object.
        m_fAutoSaveDeltaTimeSecond = Mathf.Clamp(m_fAutoSaveDeltaTimeSecond, Managers.m_oConfigManager.m_fAutoSaveFrequencyMinimumMinutes * 60f, Managers.m_oConfigManager.m_fAutoSaveFrequencyMaxMinutes * 60f);

        // Twitch settings default to an empty channel name, voting on, and 10 minutes between
        // votes.
        m_oChannelName = SaveManager.Getstring("TwitchChannelName", string.Empty);
        m_bIsVotingEnabled = Convert.ToBoolean(SaveManager.GetInt("TwitchIsVotingEnabled", Convert.ToInt32(true)));
        m_iMinutesBetweenVotes = SaveManager.GetInt("TwitchMinutesBetweenVotes", 10);

    }

    public void saveConfig()
    {
        SaveManager.SetFloat("GameVersion", m_fFirstGameVersionInstalled);
        SaveManager.SetInt("NbGamePlayed", m_iNbGamePlayed);
        SaveManager.SetFloat("SoundVolume", m_fSoundInternalVolume);
        SaveManager.SetFloat("MusicVolume", m_fMusicInternalVolume);
        SaveManager.SetInt("ScreenVigneting", Convert.ToInt32(m_bVignettingEffect));
        SaveManager.SetInt("vVSync", Convert.ToInt32(m_vVSync));
        SaveManager.SetInt("TrackPlayer", Convert.ToInt32(m_bTrackPlayer));
        SaveManager.SetInt("CameraChecking", Convert.ToInt32(m_bCameraChacking));
        SaveManager.SetInt("PauseFX", Convert.ToInt32(m_bPauseFX));
        SaveManager.SetInt("HelpBegin", Convert.ToInt32(m_bHelpBegin));
        SaveManager.SetFloat("AutoSaveMaxSlots", m_iAutoSaveMaxSlots);
        SaveManager.SetFloat("AutoSaveDeltaTimeSecond", m_fAutoSaveDeltaTimeSecond);
        SaveManager.Setstring("TwitchChannelName", m_oChannelName);
        SaveManager.SetInt("TwitchIsVotingEnabled", Convert.ToInt32(m_bIsVotingEnabled));
        SaveManager.SetInt("TwitchMinutesBetweenVotes", Convert.ToInt32(m_iMinutesBetweenVotes));
    }
}
