using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A rank award of the club info dialog: the score that unlocks it, its icon, and whether it is got,
/// can be got (the club score has reached it) or is locked.
/// </summary>
public class RankAwardItem : UIComBase
{
    private Text _txtScore;
    private Image _imgIcon;
    private Button _btnInfo;
    private Button _btnGet;
    private Text _txtBtnGet;
    private Text _txtGot;
    private Text _txtLocked;

    private JsonRankScoreAwardInfo _info;
    private RankScoreAwardContent _content;

    public RankAwardItem(UIComType type, Transform parent) : base(type, parent)
    {
        _txtScore = _comTran.Find("TxtScore").GetComponent<Text>();
        _btnInfo = _comTran.Find("BtnInfo").GetComponent<Button>();
        _imgIcon = _comTran.Find("BtnInfo/ImgIcon").GetComponent<Image>();
        _btnGet = _comTran.Find("BtnGet").GetComponent<Button>();
        _txtBtnGet = _comTran.Find("BtnGet/TxtBtn").GetComponent<Text>();
        _txtGot = _comTran.Find("TxtGot").GetComponent<Text>();
        _txtLocked = _comTran.Find("TxtLocked").GetComponent<Text>();

        // A reused view still holds the listeners of the item that used it before.
        _btnInfo.onClick.RemoveAllListeners();
        _btnGet.onClick.RemoveAllListeners();
        _btnInfo.onClick.AddListener(() => OnBtnClick(_btnInfo));
        _btnGet.onClick.AddListener(() => OnBtnClick(_btnGet));
    }

    /// <summary>
    /// The info is the saved one, which GetRankScoreAward marks got, so a refresh reads it as it is.
    /// </summary>
    public void SetCom(JsonRankScoreAwardInfo info)
    {
        _info = info;
        _content = ContentManager.Instance.FindContent(info.Id, ContentManager.Instance.DicRankScoreAwardContents);
        _txtScore.text = _content.RankScore.ToString();
        _imgIcon.sprite = UITools.LoadSprite(_content.IconPath);
        _txtBtnGet.text = LanguageManager.Instance.GetValue(1020001);
        _txtGot.text = LanguageManager.Instance.GetValue(1020002);
        _txtLocked.text = LanguageManager.Instance.GetValue(1020003);
        RefreshState();
        ClubInfoDialog.Instance.AfterGetRankAwardEvent += OnAfterGetRankAward;
    }

    public override void Recycle()
    {
        ClubInfoDialog.Instance.AfterGetRankAwardEvent -= OnAfterGetRankAward;
        base.Recycle();
    }

    private void RefreshState()
    {
        bool canGet = !_info.IsGot && SaveDataManager.Instance.CurClubScore >= _content.RankScore;
        _btnGet.gameObject.SetActive(canGet);
        _txtGot.gameObject.SetActive(_info.IsGot);
        _txtLocked.gameObject.SetActive(!_info.IsGot && !canGet);
    }

    private void OnAfterGetRankAward(int rankAwardId)
    {
        RefreshState();
    }

    private void OnBtnClick(Button btn)
    {
        UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
        if (btn == _btnInfo)
        {
            RankAwardInfoDialog.Instance.ShowRankAwardInfo(_content);
        }
        else if (btn == _btnGet)
        {
            ClubInfoDialog.Instance.GetRankAward(_info.Id);
        }
    }
}
