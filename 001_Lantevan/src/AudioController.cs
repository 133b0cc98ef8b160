/*
 * Plays sound effects, NPC clips and music through three AudioSource components on one GameObject
 * that survives scene loads and is created the first time the class is used. Clips load lazily
 * from Resources under Audios/Sound/ and are cached by the name passed in, so each Play method
 * goes through EnsureClip before reading the cache. The music source loops and remembers its last
 * track name, which FadeBackgroundTo compares against before fading out, swapping the track and
 * fading back in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioController
{
    /// <summary>
    /// Keyed by the path relative to Audios/Sound/; a name whose load failed is never added, so it
    /// is loaded again on the next call.
    /// </summary>
    private static Dictionary<string, AudioClip> audios = new Dictionary<string, AudioClip>();
    private static AudioSource audioSourceForSound;
    private static AudioSource audioSourceForMusic;
    private static AudioSource audioSourceForNpc;
    /// <summary>
    /// Runs once, before the first use of the class; only the music and sound sources are
    /// registered with GlobalAudioSetting, not the NPC one.
    /// </summary>
    static AudioController()
    {
        GameObject audioSourceObj = new GameObject("AudioSource");
        Object.DontDestroyOnLoad(audioSourceObj);

        audioSourceForSound = audioSourceObj.AddComponent<AudioSource>();
        audioSourceForMusic = audioSourceObj.AddComponent<AudioSource>();
        audioSourceForNpc = audioSourceObj.AddComponent<AudioSource>();
        audioSourceForMusic.loop = true;
        audioSourceForMusic.playOnAwake = false;
        audioSourceForMusic.volume = 0.6f;

        GlobalAudioSetting.AddMusic(audioSourceForMusic);
        GlobalAudioSetting.AddSound(audioSourceForSound);
    }

    static AudioClip LoadClip(string name)
    {
        AudioClip audioClip = Resources.Load("Audios/Sound/" + name, typeof (AudioClip)) as AudioClip;
        return audioClip;
    }

    private static void EnsureClip(string name)
    {
        if (audios.ContainsKey(name) == false)
        {
            AudioClip clip = LoadClip(name);
            if (clip == null)
            {
                Debug.LogError("load " + name + " failed!");
                return;
            }
            audios.Add(name, clip);
        }
    }

    public static void Play(string clip)
    {
        EnsureClip(clip);
        // PlayOneShot lets overlapping effects share one source without cutting each other off.
        audioSourceForSound.PlayOneShot(audios[clip]);
    }

    public static void PlayNpc(int soundId)
    {
        // NPC clips sit in a subfolder, so id 3 loads Audios/Sound/NPC/3; assigning the clip and
        // calling Play replaces any NPC clip already playing.
        EnsureClip("NPC/" + soundId);
        audioSourceForNpc.clip = audios["NPC/" + soundId];
        audioSourceForNpc.Play();

    }

    public static void PlayMusic(string musicName)
    {
        EnsureClip(musicName);
        audioSourceForMusic.clip = audios[musicName];
        audioSourceForMusic.Play();
        // Recorded so that FadeBackgroundTo can skip a track that is already current.
        m_currentMusicName = musicName;
    }

    private static string m_currentMusicName = null;
    public static string currentMusicName
    {
        get { return m_currentMusicName; }
    }

    public static void PauseMusic()
    {
        audioSourceForMusic.Pause();
    }

    /// <summary>
    /// Plays the boot music.
    /// </summary>
    public static void PlayBootMusic()
    {
        EnsureClip("bootMusic");
        // A one-shot on the music source leaves its clip and currentMusicName unchanged.
        audioSourceForMusic.PlayOneShot(audios["bootMusic"]);
    }

    public static void PlayButtonClick()
    {
        Play("buttonClick");
    }

    public static void PlayTabClick()
    {
        Play("tabSelect");
    }

    public static void PlayBack()
    {
        Play("back");
    }

    public static void PlayPay()
    {
        Play("pay");
    }

    public static void PlayMessage()
    {
        Play("message");
    }

    #region Background Music

    public static void PlayBackground()
    {
        PlayMusic("background2");
    }

    public static void PlayClick0()
    {
        Play("click0");
    }

    public static void PauseBackground()
    {
        PauseMusic();
    }

    public static void FadeBackground(float targetVolume = 0)
    {
        if (audioSourceForMusic == null)
        {
            return;
        }
        // Tweens the music volume to the target over two seconds; the default of 0 fades to
        // silence.
        iTween.AudioTo(audioSourceForMusic.gameObject, iTween.Hash(
            "audiosource", audioSourceForMusic,
            "volume", targetVolume,
            "time", 2f));
    }
    public static void FadeBackgroundTo(string music)
    {
        string newMusic = music;
        // Asking for the current track again does nothing, so repeated calls do not restart it.
        if (currentMusicName == newMusic)
        {
            return;
        }
        FadeBackground();
		// The 2.0 second wait matches the 2 second fade, so the new track starts once the old one
		// is silent and then rises to volume 1, above the 0.6 set at startup.
		MainThreadRunner.RunCoroutine(WaitSeconds(2.0f, () =>
		{
			PlayMusic(newMusic);
			FadeBackground(1);
		}));
    }

    public static void FadeBackgroundToGarage()
    {
        FadeBackgroundTo("GoldDigger");
    }

    public static void FadeBackgroundToPreBattle()
    {
        FadeBackgroundTo("background2");
    }
	static IEnumerator WaitSeconds(float seconds, System.Action continueDoing)
	{
		yield return new WaitForSeconds(seconds);
		continueDoing();
	}
    #endregion
}
