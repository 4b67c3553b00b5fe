using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One award of a rank award's list: its icon and count.
/// </summary>
public class RankAwardInfoItem : UIComBase
{
    private Image _imgIcon;
    private Text _txtCount;

    public RankAwardInfoItem(UIComType type, Transform parent) : base(type, parent)
    {
        _imgIcon = _comTran.Find("ImgIcon").GetComponent<Image>();
        _txtCount = _comTran.Find("TxtCount").GetComponent<Text>();
    }

    public void SetCom(AwardListContent content)
    {
        _imgIcon.sprite = UITools.LoadSprite(content.IconPath);
        _txtCount.text = content.Count.ToString();
    }
}
