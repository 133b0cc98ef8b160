/*
 * Keeps two shared lists of AudioSources, one for music and one for sound effects, and applies a
 * saved on/off flag from PlayerPrefs to each list. Adding a source applies the current flag to it
 * at once. Setting a flag saves it, raises the matching event, then sets mute on every listed
 * source. A source stays in its list until RemoveSound or RemoveMusic is called.
 */
using UnityEngine;
using System.Collections.Generic;

// 声音控制
public class GlobalAudioSetting
{
    public const string KEY_OF_MUSIC = "KeyOfMusic";
    public const string KEY_OF_SOUND = "KeyOfSound";
    // 静音的事件,登陆初始化时(因为有的时候需要离线赛,但是离线赛需要音效,所以需要静音事件)
    public static event System.Action<bool> onMusicMute;
    public static event System.Action<bool> onSoundMute;

    /// <summary>
    /// Static, so every scene shares these lists. Adding the same source twice lists it twice, and
    /// each Remove takes out one copy.
    /// </summary>
    static List<AudioSource> sounds = new List<AudioSource>();
    static List<AudioSource> musics = new List<AudioSource>();

    public static bool IsMuteMusic
    {
        get
        {
            // With no saved value the default of 1 gives true, and true leaves music audible.
            return PlayerPrefs.GetInt(KEY_OF_MUSIC, 1) == 1;
        }
        set
        {
            // The flag is saved before the sources change. False mutes them and true unmutes them.
            PlayerPrefs.SetInt(KEY_OF_MUSIC, value ? 1 : 0);
            if (!value)
                MuteMusic();
            else
                UnmuteMusic();
        }
    }

    public static bool IsMuteSound
    {
        get
        {
            return PlayerPrefs.GetInt(KEY_OF_SOUND, 1) == 1;
        }
        set
        {
            PlayerPrefs.SetInt(KEY_OF_SOUND, value ? 1 : 0);
            if (!value)
                MuteSound();
            else
                UnmuteSound();
        }
    }

    public static void AddSound(AudioSource asc)
    {
        sounds.Add(asc);
        // Mute is the inverse of the flag, so a source added after a toggle still matches it.
        asc.mute = !IsMuteSound;
    }

    public static void RemoveSound(AudioSource asc)
    {
        sounds.Remove(asc);
    }

    public static void AddMusic(AudioSource asc)
    {
        musics.Add(asc);
        asc.mute = !IsMuteMusic;
    }

    public static void RemoveMusic(AudioSource asc)
    {
        musics.Remove(asc);
    }

    static void MuteMusic()
    {
        // The event gets true when muting. It runs before the sources change, even when the list
        // is empty.
        if (onMusicMute != null)
            onMusicMute(true);

        for (int i = 0; i < musics.Count; ++i)
            musics[i].mute = true;
    }

    static void UnmuteMusic()
    {
        if (onMusicMute != null)
            onMusicMute(false);

        for (int i = 0; i < musics.Count; ++i)
            musics[i].mute = false;
    }

    static void MuteSound()
    {
        if (onSoundMute != null)
            onSoundMute(true);

        for (int i = 0; i < sounds.Count; ++i)
            sounds[i].mute = true;
    }

    static void UnmuteSound()
    {
        if (onSoundMute != null)
            onSoundMute(false);

        for (int i = 0; i < sounds.Count; ++i)
            sounds[i].mute = false;
    }
}
