using UnityEngine;

/// <summary>
/// Reads the sound and music switches, and plays the menu music while music is on.
/// </summary>
public class SoundManager : MonoSingleton<SoundManager>
{
    private AudioSource _musicSource;

    public bool SoundIsOn
    {
        get { return PlayerPrefsTools.SoundSwitchIsOn; }
    }

    public bool MusicIsOn
    {
        get { return PlayerPrefsTools.MusicSwitchIsOn; }
    }

    protected override void Init()
    {
        _musicSource = gameObject.AddComponent<AudioSource>();
        _musicSource.clip = Resources.Load<AudioClip>("Sound/MenuMusic");
        _musicSource.loop = true;
        PlayerPrefsTools.ChangeMusicSwitchEvent += RefreshMusic;
    }

    void OnDestroy()
    {
        PlayerPrefsTools.ChangeMusicSwitchEvent -= RefreshMusic;
    }

    /// <summary>
    /// Starts the music when it is on and not yet playing, stops it when it is off.
    /// </summary>
    public void RefreshMusic()
    {
        if (!MusicIsOn)
        {
            _musicSource.Stop();
        }
        else if (!_musicSource.isPlaying)
        {
            _musicSource.Play();
        }
    }
}
