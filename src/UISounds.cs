using UnityEngine;

/// <summary>
/// Plays the menus' short sounds while sound is switched on.
/// </summary>
public class UISounds : MonoSingleton<UISounds>
{
    public enum UISoundType
    {
        BtnClick,
        DialogShow,
    }

    private AudioSource _audioSource;

    protected override void Init()
    {
        _audioSource = gameObject.AddComponent<AudioSource>();
    }

    public void PlaySound(UISoundType soundType)
    {
        if (SoundManager.Instance.SoundIsOn)
        {
            _audioSource.PlayOneShot(Resources.Load<AudioClip>("Sound/" + soundType));
        }
    }
}
