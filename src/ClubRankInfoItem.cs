/*
 * Fills one row of the club ranking. The constructor finds the row's three texts and two images
 * under the component's transform once, and SetCom then writes the given rank, the club's name and
 * score, and loads the logo and flag sprites by their paths. The rank comes in as its own argument
 * because the row data holds none; the logo image is a child of the flag image.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A row of the club ranking: rank, name, score, logo and colour.
/// </summary>
public class ClubRankInfoItem : UIComBase
{
    private Text _txtRank;
    private Text _txtClubName;
    private Text _txtScore;
    private Image _imgClubLogo;
    private Image _imgClubColor;

    public ClubRankInfoItem(UIComType type, Transform parent) : base(type, parent)
    {
        _txtRank = _comTran.Find("TxtRank").GetComponent<Text>();
        _txtClubName = _comTran.Find("TxtClubName").GetComponent<Text>();
        _txtScore = _comTran.Find("TxtScore").GetComponent<Text>();
        _imgClubColor = _comTran.Find("IconClubFlag").GetComponent<Image>();
        _imgClubLogo = _comTran.Find("IconClubFlag/ClubLogo").GetComponent<Image>();
    }

    public void SetCom(int rank, ClubRankInfoItemData data)
    {
        _txtRank.text = rank.ToString();
        _txtClubName.text = data.Name;
        _txtScore.text = data.Score.ToString();
        _imgClubLogo.sprite = UITools.LoadSprite(data.LogoIconPath);
        _imgClubColor.sprite = UITools.LoadSprite(data.ColorPath);
    }
}
