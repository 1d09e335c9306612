/*
 * Plays music and sound effects through two AudioSources on one object kept across scene loads;
 * Initialize must run first, since every other method uses them. The on/off switch is the
 * SoundEnable key in PlayerPrefs, on by default. While off, PlayBGM still sets the clip without
 * playing it, so SetSoundEnable can start it later, and PlaySE does nothing.
 */
using UnityEngine;

/// <summary>
/// BGM と SE を鳴らす。オン・オフは PlayerPrefs に保存する。
/// </summary>
public class Sound
{
    private static AudioSource bgmSource;
    private static AudioSource seSource;

    public static bool isEnable
    {
        // Any stored value other than 1 counts as off.
        get { return PlayerPrefs.GetInt("SoundEnable", 1) == 1; }
    }

    // シーンを切り替えても残るオブジェクトを作る
    public static void Initialize()
    {
        GameObject soundObject = new GameObject("Sound");
        bgmSource = soundObject.AddComponent<AudioSource>();
        bgmSource.loop = true;
        seSource = soundObject.AddComponent<AudioSource>();
        Object.DontDestroyOnLoad(soundObject);
    }

    public static void PlayBGM(string name, float volume = 1f)
    {
        bgmSource.clip = Resources.Load<AudioClip>("Sounds/BGM/" + name);
        bgmSource.volume = volume;
        if (isEnable)
        {
            bgmSource.Play();
        }
    }

    public static void PlaySE(string name, float volume = 1f)
    {
        if (!isEnable)
        {
            return;
        }
        seSource.PlayOneShot(Resources.Load<AudioClip>("Sounds/SE/" + name), volume);
    }

    public static void StopBGM()
    {
        bgmSource.Stop();
    }

    public static void StopAllSE()
    {
        seSource.Stop();
    }

    public static void StopAllSound()
    {
        StopBGM();
        StopAllSE();
    }

    // オンに戻したら今のBGMを鳴らし直す
    public static void SetSoundEnable()
    {
        PlayerPrefs.SetInt("SoundEnable", 1);
        // Plays the last clip PlayBGM set from its start, restarting it if it was already playing.
        bgmSource.Play();
    }

    public static void SetSoundDisable()
    {
        PlayerPrefs.SetInt("SoundEnable", 0);
        StopAllSound();
    }
}
