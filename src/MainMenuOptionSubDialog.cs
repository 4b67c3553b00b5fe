/*
 * Runs the settings panel. BindSubDialog finds the two titles, the two switch buttons with their
 * labels and the close button under the given root, and wires all three clicks into OnBtnClick;
 * Show then fills the titles and both labels. A switch click flips the stored setting through
 * PlayerPrefsTools and redraws only that switch's label, reading the state back from SoundManager.
 */
using UnityEngine.UI;

/// <summary>
/// The settings panel: sound and music switches, as the pause dialog has them, and a close button.
/// </summary>
public class MainMenuOptionSubDialog : MainMenuSubDialog
{
    private Text _txtSoundTitle;
    private Text _txtMusicTitle;

    private MultiImageButton _btnSound;
    private MultiImageButton _btnMusic;
    private Button _btnClose;

    private Text _txtBtnSound;
    private Text _txtBtnMusic;

    public override void BindSubDialog(UnityEngine.GameObject root)
    {
        // The base keeps the root, so Show and Hide can activate and deactivate it.
        base.BindSubDialog(root);
        _txtSoundTitle = root.transform.Find("SoundSwitch/TxtName").GetComponent<Text>();
        _txtMusicTitle = root.transform.Find("MusicSwitch/TxtName").GetComponent<Text>();

        _btnSound = root.transform.Find("SoundSwitch/BtnSwitch").GetComponent<MultiImageButton>();
        _btnMusic = root.transform.Find("MusicSwitch/BtnSwitch").GetComponent<MultiImageButton>();
        _btnClose = root.transform.Find("BtnClose").GetComponent<Button>();

        _txtBtnSound = root.transform.Find("SoundSwitch/BtnSwitch/TxtSwitch").GetComponent<Text>();
        _txtBtnMusic = root.transform.Find("MusicSwitch/BtnSwitch/TxtSwitch").GetComponent<Text>();

        _btnSound.onClick.AddListener(() => { OnBtnClick(_btnSound); });
        _btnMusic.onClick.AddListener(() => { OnBtnClick(_btnMusic); });
        _btnClose.onClick.AddListener(() => { OnBtnClick(_btnClose); });
    }

    public override void Show()
    {
        base.Show();
        _txtSoundTitle.text = LanguageManager.Instance.GetValue(1010002);
        _txtMusicTitle.text = LanguageManager.Instance.GetValue(1010003);
        ShowSoundSwitch();
        ShowMusicSwitch();
    }

    private void ShowSoundSwitch()
    {
        // Text 1010006 labels the on state and 1010007 the off state, for both switches.
        if (SoundManager.Instance.SoundIsOn)
        {
            _txtBtnSound.text = LanguageManager.Instance.GetValue(1010006);
        }
        else
        {
            _txtBtnSound.text = LanguageManager.Instance.GetValue(1010007);
        }
    }

    private void ShowMusicSwitch()
    {
        if (SoundManager.Instance.MusicIsOn)
        {
            _txtBtnMusic.text = LanguageManager.Instance.GetValue(1010006);
        }
        else
        {
            _txtBtnMusic.text = LanguageManager.Instance.GetValue(1010007);
        }
    }

    /// <summary>
    /// MultiImageButton derives from Button, so the switch buttons compare by reference with the
    /// one clicked.
    /// </summary>
    private void OnBtnClick(Button btn)
    {
        UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
        if (btn == _btnSound)
        {
            // The new value is the opposite of the stored one, so each click toggles: on becomes
            // off, off becomes on.
            PlayerPrefsTools.SetSoundSwitch(!PlayerPrefsTools.SoundSwitchIsOn);
            ShowSoundSwitch();
        }
        else if (btn == _btnMusic)
        {
            PlayerPrefsTools.SetMusicSwitch(!PlayerPrefsTools.MusicSwitchIsOn);
            ShowMusicSwitch();
        }
        else if (btn == _btnClose)
        {
            // Deactivates the panel's root; the labels are filled again on the next Show.
            Hide();
        }
    }
}
