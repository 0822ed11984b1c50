/*
 * Plays and stops game audio from an inspector-filled list of Sound entries, each pairing a
 * SoundType with clips and an AudioSource, and keeps the music, effects and language toggles in
 * PlayerPrefs. Awake restores those toggles, and PlaySound checks them on every call, so an entry
 * plays only while its category is enabled. Most lookups by SoundType scan the list in order and
 * act on the first usable match, while StopSound pauses every match. The background-music type
 * picked by ToggleMusic is saved with its track index and read back on the next Awake.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using LORROTEC;

/// <summary>
/// One playable entry; m_pause is set when StopSound or StopAllSound pauses the source and cleared
/// when PlaySound replays a looping entry.
/// </summary>
[Serializable]
public class Sound
{
    public SoundType m_type;
    public AudioClip m_clip;
	/// <summary>
	/// Optional; when null, PlaySound falls back to m_clip even with Hindi selected.
	/// </summary>
	public AudioClip m_Hindi_clip;
    public bool m_bLoop = false;
    public AudioSource m_Source;

    public ESoundCategory m_SoundCategory;

    public bool m_pause = false;

    public float m_fEarlierVolume = 1.0f;
}


public class CGameSoundManager : CIGGameManager {
    public static CGameSoundManager s_SoundManager;
    public List<Sound> m_Sounds;
    List<Sound> m_SoundsBGnAmbient = new List<Sound>();
    
    int m_SelectedMusicTrack;
    int m_SelectedLanguage;
	public enum LanguageType
	{
		English,
		Hindi	
	}
	public LanguageType m_LanguageType;
    SoundType m_SelectedBackgroundMusic = SoundType.InGame_Music;

    public SoundType SelectedBackgroundMusic { get { return m_SelectedBackgroundMusic;} set { m_SelectedBackgroundMusic =  value; } }
    bool isSoundEnabled = true;
    bool isMusicEnabled = true;
    bool isEnglishLanguageEnabled = true;
    bool isHindiLanguageEnabled = true;
    int m_noOfMusicTracks = 4;
    /// <summary>
    /// Unity runs this constructor when it creates the component, so the static instance points at
    /// the most recently constructed one.
    /// </summary>
    CGameSoundManager()
    {
        s_SoundManager = this;
    }

    void Awake()
    {
        for (int i = 0; i < m_Sounds.Count; i++)
        {
            if (m_Sounds[i].m_clip != null && m_Sounds[i].m_Source != null)
            {
                m_SoundsBGnAmbient.Add(m_Sounds[i]);
            }
        }
        // Restoring goes through the property setters, which write each value straight back to
        // PlayerPrefs.
        RestoreSoundSettings();
        RestoreLanguage();
    }

    void RestoreSoundSettings()
    {
        // Enum.Parse throws if the stored name is not a SoundType member; with no saved key,
        // InGame_Music is used.
        m_SelectedBackgroundMusic = (SoundType)Enum.Parse(typeof(SoundType), PlayerPrefs.GetString("SelectedMusic",SoundType.InGame_Music.ToString()));
        m_SelectedMusicTrack = PlayerPrefs.GetInt("SelectedMusicIndex", 0);
        if (PlayerPrefs.GetInt("MusicOn", 1) == 1)
        {
            m_PlayMusic = true;
        }
        else
            m_PlayMusic = false;

        if (PlayerPrefs.GetInt("SfxSoundOn", 1) == 1)
        {
            m_PlaySound = true;
        }
        else
            m_PlaySound = false;
    }

    /// <summary>
    /// Reading order matters: setting m_Englishlang also writes the opposite value to HindiLangon,
    /// so the Hindi key read next always yields the inverse. For example, a first run reads English
    /// as 1, writes Hindi 0, then reads Hindi 0, leaving English on and Hindi off.
    /// </summary>
    void RestoreLanguage()
    {
        m_SelectedLanguage = PlayerPrefs.GetInt("SelectedLanguageIndex", 0);
        if (PlayerPrefs.GetInt("EnglishLangon", 1) == 1)
        {
            m_Englishlang = true;
        }
        else
            m_Englishlang = false;

        if (PlayerPrefs.GetInt("HindiLangon", 1) == 1)
        {
            m_Hindilang = true;
        }
        else
            m_Hindilang = false;
    }

    public static CGameSoundManager GetSoundManagerInstance()
    {
        {
            if(s_SoundManager == null)
            {
                s_SoundManager = new CGameSoundManager();
            }

            return s_SoundManager;
        }
    }
    /// <summary>
    /// Setting either flag persists it at once as 1 or 0; PlaySound reads these on each call.
    /// </summary>
    public bool m_PlaySound
    {
        get
        {
            return (isSoundEnabled);
        }
        set
        {
            isSoundEnabled = value;
            if (isSoundEnabled)
            {
                PlayerPrefs.SetInt("SfxSoundOn",1);
            }
            else
            {
                PlayerPrefs.SetInt("SfxSoundOn", 0);
            }
        }

    }
    public bool m_PlayMusic
    {
        get
        {
            return (isMusicEnabled);
        }
        set
        {
            isMusicEnabled = value;
            if (isMusicEnabled)
            {
                PlayerPrefs.SetInt("MusicOn", 1);
            }
            else
            {
                PlayerPrefs.SetInt("MusicOn", 0);
            }

        }
    }
    /// <summary>
    /// Writes both language keys as opposites but changes only the English flag; the Hindi flag
    /// follows only when the Hindi key is read again.
    /// </summary>
    public bool m_Englishlang
    {
        get
        {
            return (isEnglishLanguageEnabled);
        }
        set
        {
            isEnglishLanguageEnabled = value;
            if (isEnglishLanguageEnabled)
            {
                PlayerPrefs.SetInt("EnglishLangon", 1);
                PlayerPrefs.SetInt("HindiLangon", 0);
            }
            else
            {
                PlayerPrefs.SetInt("EnglishLangon", 0);
                PlayerPrefs.SetInt("HindiLangon", 1);
            }

        }
    }
    public bool m_Hindilang
    {
        get
        {
            return (isHindiLanguageEnabled);
        }
        set
        {
            isHindiLanguageEnabled = value;
            if (isHindiLanguageEnabled)
            {
                PlayerPrefs.SetInt("HindiLangon", 1);
            }
            else
            {
                PlayerPrefs.SetInt("HindiLangon", 0);
            }

        }
    }
  
    /// <summary>
    /// Only the first entry of the type that has a clip and a source, and whose category is MUSIC
    /// with music on or SFX with sound on, is played; the break after Play ends the scan.
    /// </summary>
    public void PlaySound(SoundType a_Type, float a_Volume = 1.0f, float a_Pitch = 1.0f)
    {
        for (int i = 0; i < m_Sounds.Count; i++)
        {
            if (m_Sounds[i].m_type == a_Type)
            {
                if (m_Sounds[i].m_clip != null && m_Sounds[i].m_Source != null)
                {
                    if(((m_Sounds[i].m_SoundCategory == ESoundCategory.MUSIC) && m_PlayMusic) || ((m_Sounds[i].m_SoundCategory == ESoundCategory.SFX) && m_PlaySound))
                    {
                        // A looping entry whose type's first source is already playing is skipped
                        // so the loop is not restarted, and the scan moves to the next entry of
                        // that type. GetAudioSource cannot return null here, since this entry has
                        // a source.
                        if(m_Sounds[i].m_bLoop && GetAudioSource(m_Sounds[i].m_type).isPlaying)
                        {
                            continue;
                        }

						// The clip is chosen from m_LanguageType, not from the language flags.
						switch(m_LanguageType)
						{
						case LanguageType.English:
							m_Sounds[i].m_Source.clip = m_Sounds[i].m_clip;
							break;
						case LanguageType.Hindi:
							if(m_Sounds[i].m_Hindi_clip!=null)
							{
								m_Sounds[i].m_Source.clip = m_Sounds[i].m_Hindi_clip;
							}
							else
							{
								m_Sounds[i].m_Source.clip = m_Sounds[i].m_clip;
							}
							break;
						}
                        m_Sounds[i].m_Source.loop = m_Sounds[i].m_bLoop;
                        
                        m_Sounds[i].m_Source.rolloffMode = AudioRolloffMode.Linear;

                        // A looping entry paused by StopSound resumes here. Play is called in
                        // both cases, which restarts the clip from the beginning.
                        if (m_Sounds[i].m_pause && m_Sounds[i].m_bLoop)
                        {
                            m_Sounds[i].m_pause = false;
                            // RI_UIManager.Instance and the settings page must exist when a paused
                            // loop resumes.
                            if (RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.SETTINGMENU_PAGE).Active)
                            {
                                m_Sounds[i].m_Source.UnPause();
                                m_Sounds[i].m_Source.Play();
                            }
                            else
                            {
                                m_Sounds[i].m_Source.Play();
                            }
                            
                        }
                        else
                        {
                            
                            m_Sounds[i].m_Source.Play();
                        }
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Moves the first entry of the type, which must have a source, then delegates, so the
    /// positioned source and the one played can differ if that entry lacks a clip.
    /// </summary>
    public void PlaySound(SoundType a_Type, UnityEngine.Vector3 a_AudioSourcePos)
    {
        for (int i = 0; i < m_Sounds.Count; i++)
        {
            if (m_Sounds[i].m_type == a_Type)
            {
                m_Sounds[i].m_Source.transform.position = a_AudioSourcePos;
                PlaySound(a_Type);
                break;
            }
        }
    }

    public void PlayBackgroundMusic()
    {
        Debug.Log(" Play Background Music ************************************ ");
        PlaySound(m_SelectedBackgroundMusic, 1.0f, 1.0f);
    }
    public void StopBackgroundMusic()
    {
        Debug.Log(" Stop Background Music ************************************ ");
        StopSound(m_SelectedBackgroundMusic);
    }

    /// <summary>
    /// Every playing entry of the type is paused, not just the first; clearing the clip means
    /// PlaySound must assign it again before Play, which it does. Entries already stopped keep
    /// m_pause as it was.
    /// </summary>
    public void StopSound(SoundType a_Type)
    {
        for (int i = 0; i < m_Sounds.Count; i++)
        {
            if (m_Sounds[i].m_type == a_Type)
            {
                if (m_Sounds[i].m_clip != null && m_Sounds[i].m_Source != null )
                {
                    if (m_Sounds[i].m_Source.isPlaying)
                    {
                        m_Sounds[i].m_Source.Pause();
                        m_Sounds[i].m_pause = true;
                        m_Sounds[i].m_Source.clip = null;
                        m_Sounds[i].m_Source.loop = false;
                    }
                }
            }
        }
    }    

    /// <summary>
    /// Pauses every entry with a clip and a source, playing or not and whatever its category, and
    /// marks each as paused.
    /// </summary>
    public void StopAllSound()
    {
        for (int i = 0; i < m_Sounds.Count; i++)
        {
                if (m_Sounds[i].m_clip != null && m_Sounds[i].m_Source != null)
                {
                    m_Sounds[i].m_Source.Pause();
                    m_Sounds[i].m_pause = true;
                    m_Sounds[i].m_Source.clip = null;
                    m_Sounds[i].m_Source.loop = false;
                }
        }
    }


    /// <summary>
    /// Returns null when no entry of the type has a source; SetVolume uses the result without a
    /// check.
    /// </summary>
    public AudioSource GetAudioSource(SoundType a_Type)
    {
        for (int i = 0; i < m_Sounds.Count; i++)
        {
            if (m_Sounds[i].m_type == a_Type)
            {
                if (m_Sounds[i].m_Source != null)
                {
                    return m_Sounds[i].m_Source;
                }
            }
        }
        return null;
    }

    void SetPitch(AudioSource a_AudioSource, float a_Pitch)
    {
        a_AudioSource.pitch = a_Pitch;
    }

    /// <summary>
    /// While sound effects are on, the volume goes to the source at once; otherwise it is only
    /// remembered in m_fEarlierVolume of the first matching entry.
    /// </summary>
    public void SetVolume(SoundType a_Type, float a_volume)
    {
        if (m_PlaySound)
        {
            GetAudioSource(a_Type).volume = a_volume;
        }
        else
        {
            for (int i = 0; i < m_Sounds.Count; i++)
            {
                if (m_Sounds[i].m_type == a_Type)
                {
                    m_Sounds[i].m_fEarlierVolume = a_volume;
                    break;
                }
            }
        }
    }

    public void FadeOutVolume(SoundType a_Type, float from,float to)
    {
        if (m_PlaySound)
        {
            for (int i = 0; i < m_Sounds.Count; i++)
            {
                if (m_Sounds[i].m_type == a_Type)
                {
                                                            
                }
            }
        }
    }
    /// <summary>
    /// Stops the current music, advances the track index with wrap-around at m_noOfMusicTracks (3
    /// becomes 4, then 0), restarts playback and saves both the type name and the index for
    /// RestoreSoundSettings.
    /// </summary>
    public void ToggleMusic()
    {
        StopBackgroundMusic();
        m_SelectedMusicTrack++;
		if(m_SelectedMusicTrack >= m_noOfMusicTracks)
		{
			m_SelectedMusicTrack = 0;
		}
        switch (m_SelectedMusicTrack)
        {
            case 0:
                m_SelectedBackgroundMusic = SoundType.InGame_Music;
                break;
            case 1:
                m_SelectedBackgroundMusic = SoundType.InGame_Music;
                break;
            case 2:
                m_SelectedBackgroundMusic = SoundType.InGame_Music;
                break;
            case 3:
                m_SelectedBackgroundMusic = SoundType.InGame_Music;
                break;
        }
        PlayBackgroundMusic();

        PlayerPrefs.SetString("SelectedMusic", m_SelectedBackgroundMusic.ToString());
        PlayerPrefs.SetInt("SelectedMusicIndex", m_SelectedMusicTrack);
    }
}
