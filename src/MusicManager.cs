/*
 * Plays background music and a matching ambient loop on pooled audio sources, picking tracks from
 * the list that belongs to the current music state. Update watches hunters and attacked victims
 * and calls SetMusicState, which stores the new state and runs PlayNewMusic with an ambient
 * refresh. A map load resets to the default state, and day or night changes refresh only the
 * ambient loop. Each new sound gets a fresh SoundInfo from InitSoundInfo, is started through its
 * SoundConfiguration and fades in over three seconds, while the sound it replaces fades out and
 * its pooled object is deactivated. The two fade coroutines share the set of sounds being faded
 * out, so a fade-in can cancel a pending fade-out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AdvancedInspector;

public class MusicManager : Singleton<MusicManager>
{
    /// <summary>
    /// Track lists per music state. GetMusicConfig cycles through them with a modulo, so each list
    /// needs at least one entry whenever its state is used.
    /// </summary>
    public SoundConfiguration[] m_oMusicList;
    public SoundConfiguration[] m_oEvilOffice;
    public SoundConfiguration[] m_oVictimList;
    public SoundConfiguration[] m_oHunterList;
    /// <summary>
    /// Ambient loops. The in-game pair is chosen by day or night for the default, victim and hunter
    /// states, and the evil office one serves EVIL_OFFICE. A null entry means no new ambient is
    /// started.
    /// </summary>
    public SoundConfiguration m_oAmbientSoundInGame;
    public SoundConfiguration m_oAmbientSoundInGameNight;
    public SoundConfiguration m_oAmbientSoundInEvilOffice;
    /// <summary>
    /// The SoundInfo of the music now playing. Every PlayNewMusic call replaces it with a new
    /// object, and it is null until the first call.
    /// </summary>
    [HideInInspector]
    public SoundInfo m_oCurrentMusic;
    [HideInInspector]
    public SoundInfo m_oAmbientSound;

    /// <summary>
    /// Pool that supplies audio source objects. InitSoundInfo always takes from pool index 0.
    /// </summary>
    public PoolManager m_oSoundSourceManager;

    /// <summary>
    /// Whether the music was playing when Pause ran. UnPause resumes only if it was.
    /// </summary>
    private bool m_bPlayingBeforePause;

    /// <summary>
    /// Global multiplier applied on top of each configuration volume and the player's music
    /// setting.
    /// </summary>
    public float m_fGeneralMusicVolume = 1.0f;
    /// <summary>
    /// Play counters per state. They start at -1 so the first increment in GetMusicConfig yields 0
    /// before the random offset is added.
    /// </summary>
    public int m_iDefaultMusicIndex = -1;
    public int m_iEvilOfficeMusicIndex = -1;
    public int m_iVictimMusicIndex = -1;
    public int m_iHunterMusicIndex = -1;

    /// <summary>
    /// Seconds used for every fade-in and fade-out.
    /// </summary>
    private const float F_FADE_DURATION = 3f;

    public enum MusicState
    { 
        DEFAULT_MUSIC,
        EVIL_OFFICE,
        VICTIM_MUSIC,
        HUNTER_ATTACK
    }

    private MusicState m_eMusicState = MusicState.DEFAULT_MUSIC;

    /// <summary>
    /// Sounds with a fade-out in progress. A sound still in this set when its fade ends is stopped;
    /// removing it earlier makes the fade loop exit and leaves the sound playing.
    /// </summary>
    private HashSet<SoundInfo> m_oSoundStopFadeOu = new HashSet<SoundInfo>();

    /// <summary>
    /// Offset from 0 to 999 taken from the clock in OnEnable. It is added to every play counter so
    /// the first track can differ between sessions.
    /// </summary>
    private int m_iRandomIndexMusicStart;

    void OnEnable()
    {
        m_iRandomIndexMusicStart = System.DateTime.Now.Millisecond;

        Managers.m_oConfigManager.m_oVolumeChanged += OnConfigVolumeChange;
        // Runs once right away so sounds already playing take the current volume settings without
        // waiting for a change event.
        OnConfigVolumeChange();

        DayNight.m_oNightFallCallBack += OnNightFall;
        DayNight.m_oDayRiseCallBack += OnDayRise;

        MapManager.m_sOnMapLoaded += OnMapLoad;

        m_oSoundStopFadeOu.Clear();
    }

    void OnDisable()
    {
        DayNight.m_oNightFallCallBack -= OnNightFall;
        DayNight.m_oDayRiseCallBack -= OnDayRise;

        MapManager.m_sOnMapLoaded -= OnMapLoad;

        if (Managers.m_oConfigManager != null)
        {
            Managers.m_oConfigManager.m_oVolumeChanged -= OnConfigVolumeChange;
        }

        m_oSoundStopFadeOu.Clear();
    }

    private void OnMapLoad()
    {
        SetMusicState(MusicState.DEFAULT_MUSIC);
    }

    private void OnConfigVolumeChange()
    {
        // Sets both sounds to full volume with the same formula as GetMusicVolume, e.g. 0.5 × 1 ×
        // 0.8 gives 0.4.
        if (m_oCurrentMusic != null)
        {
            m_oCurrentMusic.m_oAudioSource.volume = m_oCurrentMusic.m_oSoundConfiguration.fVolume * m_fGeneralMusicVolume * Managers.m_oConfigManager.m_fMusicVolume;
        }

        if (m_oAmbientSound != null)
        {
            m_oAmbientSound.m_oAudioSource.volume = m_oAmbientSound.m_oSoundConfiguration.fVolume * m_fGeneralMusicVolume * Managers.m_oConfigManager.m_fMusicVolume;
        }
    }

    /// <summary>
    /// Switches between default and victim music from the inspector; any state other than default
    /// switches to default.
    /// </summary>
    [Inspect]
    public void TestMusic()
    {
        if(m_eMusicState == MusicState.DEFAULT_MUSIC)
        {
            SetMusicState(MusicState.VICTIM_MUSIC);
        }
        else
        {
            SetMusicState(MusicState.DEFAULT_MUSIC);
        }
    }

    /// <summary>
    /// Joue une musique
    /// </summary>
    /// <param name="bRefreshAmbient">DOIT être TRUE SI ON CHANGE DE "MUSIC STATE", OU BIEN FALSE SI ON CHANGE JUSTE LA MUSIQUE</param>
    public void PlayNewMusic(bool bRefreshAmbient)
    {
        // Nothing is played while the component is disabled or inactive, since coroutines cannot
        // be started then.
        if(this.isActiveAndEnabled)
        {
            SoundConfiguration oMusicConfig = GetMusicConfig();

            // On stop l'ancienne musique si on a changé de musique (pas de FadeIn-FadeOut si c'est la même!)
            if (m_oCurrentMusic != null)
            {
                // A different track fades out over three seconds while the new one fades in, so
                // the two overlap. The same track is cut at once and replayed from the start on a
                // new source.
                if (oMusicConfig != m_oCurrentMusic.m_oSoundConfiguration)
                {
                    StartCoroutine(FadeOutAndStop(m_oCurrentMusic, F_FADE_DURATION));
                }
                else // Si c'est la même, on remet le son au début pour envoyer le OnFading et préparer l'ambiance
                {
                    m_oCurrentMusic.m_oAudioSource.Stop();
                    m_oCurrentMusic.m_oAudioSource.gameObject.SetActive(false);
                }
            }

            // On lance la nouvelle musique
            m_oCurrentMusic = InitSoundInfo(oMusicConfig);
            // OnStopMusic is handed to the configuration as its stop callback for this SoundInfo.
            StartCoroutine(oMusicConfig.PlaySoundConfig(m_oCurrentMusic, OnStopMusic));
            StartCoroutine(FadeIn(m_oCurrentMusic, F_FADE_DURATION));

            // On fade l'ambiance, si besoin
            if (bRefreshAmbient)
            {
                RefreshAmbient();
            }
        }
    }

    /// <summary>
    /// Fades out whatever ambient is playing and starts the one GetAmbientConfig picks for the
    /// current state and time of day. If that pick is null, the old ambient still fades out and
    /// m_oAmbientSound keeps pointing at it.
    /// </summary>
    private void RefreshAmbient()
    { 
        if (m_oAmbientSound != null)
        {
            StartCoroutine(FadeOutAndStop(m_oAmbientSound, F_FADE_DURATION));
        }

        SoundConfiguration oAmbientConfig = GetAmbientConfig();

        if (oAmbientConfig != null)
        {
            m_oAmbientSound = InitSoundInfo(oAmbientConfig);
            StartCoroutine(oAmbientConfig.PlaySoundConfig(m_oAmbientSound, OnStopAmbient));
            StartCoroutine(FadeIn(m_oAmbientSound, F_FADE_DURATION));
        }
    }

    /// <summary>
    /// Takes a free object from pool 0, wraps its AudioSource in a new SoundInfo marked as playing,
    /// and sets the shared configuration to 2D. Priority 0 is the highest AudioSource priority in
    /// Unity. FadeIn overwrites the full volume set here on its first step.
    /// </summary>
    private SoundInfo InitSoundInfo(SoundConfiguration oConfig)
    {
        GameObject oAudioSourceObject = m_oSoundSourceManager.GetFreeGameObject(0);
        AudioSource oAudio = oAudioSourceObject.GetComponent<AudioSource>();
        SoundInfo oSoundInfo = new SoundInfo(oAudio);

        oSoundInfo.m_bPlaying = true;
        oSoundInfo.m_oSoundConfiguration = oConfig;
        oConfig.m_b3D = false;
        oSoundInfo.m_oAudioSource.volume = GetMusicVolume(oSoundInfo.m_oSoundConfiguration);
        oSoundInfo.m_oAudioSource.priority = 0;
        return oSoundInfo;
    }

    /// <summary>
    /// Lowers the volume linearly from full to zero over fDuration using real time, so
    /// Time.timeScale has no effect. With full volume 0.8 and 3 s, the volume is 0.4 after 1.5 s.
    /// The loop stops when the volume reaches zero or the sound leaves m_oSoundStopFadeOu.
    /// </summary>
    private IEnumerator FadeOutAndStop(SoundInfo oSoundInfo, float fDuration)
    {
        m_oSoundStopFadeOu.Add(oSoundInfo);
        // Marked as not playing at once, before the fade finishes.
        oSoundInfo.m_bPlaying = false;

        float fVolumeFull = GetMusicVolume(oSoundInfo.m_oSoundConfiguration);
        float fCurrentVolume = fVolumeFull;
        float fCurrentTime = Time.realtimeSinceStartup;

        while (fCurrentVolume > 0.0f && m_oSoundStopFadeOu.Contains(oSoundInfo))
        {
            fCurrentVolume = (1 - ((Time.realtimeSinceStartup - fCurrentTime) / fDuration)) * fVolumeFull;
            oSoundInfo.m_oAudioSource.volume = fCurrentVolume;

            yield return null;
        }

        // Only a fade that was not cancelled stops the source and deactivates its object.
        if (m_oSoundStopFadeOu.Contains(oSoundInfo))
        {
            oSoundInfo.m_oAudioSource.Stop();
            oSoundInfo.m_oAudioSource.gameObject.SetActive(false);
            m_oSoundStopFadeOu.Remove(oSoundInfo);
        }
    }

    private IEnumerator FadeIn(SoundInfo oSoundInfo, float fDuration)
    {
        // Removing the sound here cancels any fade-out still running on the same SoundInfo.
        m_oSoundStopFadeOu.Remove(oSoundInfo);

        float fVolumeFull = GetMusicVolume(oSoundInfo.m_oSoundConfiguration);
        float fCurrentVolume = 0.0f;
        float fCurrentTime = Time.realtimeSinceStartup;

        // Raises the volume linearly from 0 to full over fDuration of real time. Mathf.Min keeps
        // the last step from exceeding full, and the assignment after the loop sets the exact
        // value.
        while (fCurrentVolume < fVolumeFull)
        {
            fCurrentVolume = ((Time.realtimeSinceStartup - fCurrentTime) / fDuration) * fVolumeFull;
            oSoundInfo.m_oAudioSource.volume = Mathf.Min(fVolumeFull, fCurrentVolume);

            yield return null;
        }

        oSoundInfo.m_oAudioSource.volume = fVolumeFull;
    }

    /// <summary>
    /// Advances the counter of the current state and picks a track by modulo. With offset 437, a
    /// three-track list and counter 0, the index is 437 % 3 = 2, then 0, 1 and so on. An unknown
    /// state returns null.
    /// </summary>
    private SoundConfiguration GetMusicConfig()
    {
        switch (m_eMusicState)
        {
            case MusicState.DEFAULT_MUSIC:
                m_iDefaultMusicIndex++;
                return m_oMusicList[(m_iDefaultMusicIndex + m_iRandomIndexMusicStart) % m_oMusicList.Length];
            case MusicState.EVIL_OFFICE:
                m_iEvilOfficeMusicIndex++;
                return m_oEvilOffice[(m_iEvilOfficeMusicIndex + m_iRandomIndexMusicStart) % m_oEvilOffice.Length];
            case MusicState.VICTIM_MUSIC:
                m_iVictimMusicIndex++;
                return m_oVictimList[(m_iVictimMusicIndex + m_iRandomIndexMusicStart) % m_oVictimList.Length];
            case MusicState.HUNTER_ATTACK:
                m_iHunterMusicIndex++;
                return m_oHunterList[(m_iHunterMusicIndex + m_iRandomIndexMusicStart)% m_oHunterList.Length];
            default:
                return null;
        }
    }

    private SoundConfiguration GetAmbientConfig()
    {
        switch (m_eMusicState)
        {
            case MusicState.DEFAULT_MUSIC:
            case MusicState.VICTIM_MUSIC:
            case MusicState.HUNTER_ATTACK:
                // The day ambient plays only when the day-night object exists and reports day;
                // without that object the night ambient is used.
                if (DayNight.m_sDayNight != null && DayNight.m_sDayNight.m_bIsDay)
                {
                    return m_oAmbientSoundInGame;
                }
                else
                {
                    return m_oAmbientSoundInGameNight;
                }
            case MusicState.EVIL_OFFICE:
                return m_oAmbientSoundInEvilOffice;
            default:
                return null;
        }
    }

    /// <summary>
    /// Full volume for a configuration: its own volume × m_fGeneralMusicVolume × the player's music
    /// volume from the config manager.
    /// </summary>
    private float GetMusicVolume(SoundConfiguration oSoundConfiguration)
    {
        return (oSoundConfiguration.fVolume * m_fGeneralMusicVolume) * Managers.m_oConfigManager.m_fMusicVolume;
    }

    public void SetLoop(bool bLoop)
    {
        if (m_oCurrentMusic == null)
            return;        
        m_oCurrentMusic.m_oAudioSource.loop = bLoop;
    }

    public float GetCurrentMusicTime()
    {
        if (m_oCurrentMusic == null)
            return 0;        
        // Position in seconds from samples played, e.g. 88200 samples at 44100 Hz gives 2 s.
        return m_oCurrentMusic.m_oAudioSource.timeSamples / (float)m_oCurrentMusic.m_oAudioSource.clip.frequency;
    }

    public void SetCurrentMusicTime(float fNewTime)
    {
        m_oCurrentMusic.m_oAudioSource.time = fNewTime;
    }

    public float GetMusicDuration()
    {
        if (m_oCurrentMusic == null)
            return 0f;
        return m_oCurrentMusic.m_oAudioSource.clip.length;
    }

    public float GetMusicDurationInMinutes()
    {
        if (m_oCurrentMusic == null)
            return 0f;
        // Clip length converted from seconds, e.g. 150 s gives 2.5.
        return m_oCurrentMusic.m_oAudioSource.clip.length / 60f;
    }

    /// <summary>
    /// Restarts the music, leaving the ambient alone, only when the SoundInfo passed in is the one
    /// the current configuration records as playing; any other value is ignored.
    /// </summary>
    public void OnStopMusic(SoundInfo oNewSoundInfo)
    {
        // Si le son passé en paramètre est le même que celui en cours, c'est qu'il y a une erreur, on redémarre la musique
        if (m_oCurrentMusic.m_oSoundConfiguration.m_oSoundInfoPlaying == oNewSoundInfo)
        {
            PlayNewMusic(false);
        }
    }

    public void OnStopAmbient(SoundInfo oNewSoundInfo)
    {
        // Dans tous les cas il y a une erreur avec l'ambiance, mais je décide qu'on se fou un peu de cette erreur...
    }

    /// <summary>
    /// Always starts a new track with an ambient refresh, even when the state is unchanged.
    /// </summary>
    public void SetMusicState(MusicState eState)
    {
        m_eMusicState = eState;
        PlayNewMusic(true);
    }

    /// <summary>
    /// Checked every frame. Default switches to hunter music as soon as any hunter exists, or else
    /// to victim music when a victim is active and the game is in InGameState. Victim and hunter
    /// music each return to default only when their own list is empty, so a hunter arriving during
    /// victim music is picked up only after that. EVIL_OFFICE is left only through an outside
    /// SetMusicState call, such as a map load.
    /// </summary>
    public void Update()
    {
        switch (m_eMusicState)
        {
            case MusicState.DEFAULT_MUSIC:
                // Si ya un hunter qui arrive
                if (Hunter.m_sHunter.Count > 0)
                {
                    SetMusicState(MusicState.HUNTER_ATTACK);
                }
                // Si une victime se fait attaquer
                else if (Victim.m_sVictimeActiveList.Count > 0 && Managers.m_oGameStateManager.CurrentState is InGameState)
                {
                    // Un pack de music pour mode escarmouche
                    SetMusicState(MusicState.VICTIM_MUSIC);
                }
                break;
            case MusicState.EVIL_OFFICE:
                break;
            case MusicState.VICTIM_MUSIC:
                // Si aucune victime n'est attaqué, pack de musics classiques du martyr
                if (Victim.m_sVictimeActiveList.Count == 0)
                {
                    SetMusicState(MusicState.DEFAULT_MUSIC);
                }
                break;
            case MusicState.HUNTER_ATTACK:
                // Si aucun hunter ne se rapproche, pack de musics classiques du martyr
                if (Hunter.m_sHunter.Count == 0)
                {
                    SetMusicState(MusicState.DEFAULT_MUSIC);
                }
                break;
            default:
                break;
        }
    }

    private void OnNightFall()
    {
        ChangeSun();
    }

    private void OnDayRise()
    {
        ChangeSun();
    }

    /// <summary>
    /// Only the states that use the day and night ambient pair refresh; the music itself keeps
    /// playing.
    /// </summary>
    private void ChangeSun()
    {
        // Refresh l'ambiance si on est dans un état concernant le jour/nuit
        switch (m_eMusicState)
        {
            case MusicState.DEFAULT_MUSIC:
            case MusicState.VICTIM_MUSIC:
            case MusicState.HUNTER_ATTACK:
                RefreshAmbient();
                break;
            default:
                break;
        }
    }

    public void Pause()
    {
        // Acts only when both music and ambient exist. It saves the music's playing flag so
        // UnPause does not restart music that was already stopped.
        if (m_oCurrentMusic != null && m_oAmbientSound != null)
        {
            m_bPlayingBeforePause = m_oCurrentMusic.m_oAudioSource.isPlaying;
            m_oCurrentMusic.m_oAudioSource.Pause();
            m_oAmbientSound.m_oAudioSource.Pause();
        }
    }

    public void UnPause()
    {
        if (m_oCurrentMusic != null && m_oAmbientSound != null && m_bPlayingBeforePause)
        {
            m_oCurrentMusic.m_oAudioSource.Play();
            m_oAmbientSound.m_oAudioSource.Play();
        }
    }
}
