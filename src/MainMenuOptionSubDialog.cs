using UnityEngine.UI;

/// <summary>
/// The settings panel: sound and music switches, as the pause dialog has them, and a close button.
/// </summary>
public class MainMenuOptionSubDialog : MainMenuSubDialog
{
    private Text _txtBtnSound;
    private Text _txtBtnMusic;

    public override void BindSubDialog(UnityEngine.GameObject root)
    {
        base.BindSubDialog(root);
        root.transform.Find("SoundSwitch/TxtName").GetComponent<Text>().text = LanguageManager.Instance.GetValue(1010002);
        root.transform.Find("MusicSwitch/TxtName").GetComponent<Text>().text = LanguageManager.Instance.GetValue(1010003);
        _txtBtnSound = root.transform.Find("SoundSwitch/BtnSwitch/TxtSwitch").GetComponent<Text>();
        _txtBtnMusic = root.transform.Find("MusicSwitch/BtnSwitch/TxtSwitch").GetComponent<Text>();
        root.transform.Find("SoundSwitch/BtnSwitch").GetComponent<MultiImageButton>().onClick.AddListener(() =>
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            PlayerPrefsTools.SetSoundSwitch(!PlayerPrefsTools.SoundSwitchIsOn);
            ShowSwitches();
        });
        root.transform.Find("MusicSwitch/BtnSwitch").GetComponent<MultiImageButton>().onClick.AddListener(() =>
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            PlayerPrefsTools.SetMusicSwitch(!PlayerPrefsTools.MusicSwitchIsOn);
            ShowSwitches();
        });
        root.transform.Find("BtnClose").GetComponent<Button>().onClick.AddListener(() =>
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            Hide();
        });
    }

    public override void Show()
    {
        base.Show();
        ShowSwitches();
    }

    private void ShowSwitches()
    {
        _txtBtnSound.text = LanguageManager.Instance.GetValue(SoundManager.Instance.SoundIsOn ? 1010006 : 1010007);
        _txtBtnMusic.text = LanguageManager.Instance.GetValue(SoundManager.Instance.MusicIsOn ? 1010006 : 1010007);
    }
}
