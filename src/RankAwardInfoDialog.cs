/*
 * Shows the awards for one rank score tier. ShowRankAwardInfo shows the dialog and writes the
 * tier's score, colored orange, into a localized format string. It then loads the tier icon,
 * recycles the rows from any earlier call and builds one RankAwardInfoItem per award id under
 * _awardInfoItemRoot. RecycleCom returns every tracked row and empties the list, so rows do not
 * pile up across calls. The close button only hides the dialog.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RankAwardInfoDialog : BaseDialog<RankAwardInfoDialog>
{
    private const string TXT_COLOR_ORANGE = "#DE542AFF";

    private Button _btnClose;
    private Text _txtTitle;
    private Text _txtTitleDes;
    private Text _txtInfo;
    private Image _imgIcon;
    private Transform _awardInfoItemRoot;
    /// <summary>
    /// Holds every row created by ShowRankAwardInfo so that RecycleCom can return them; it is empty
    /// after each RecycleCom.
    /// </summary>
    private List<RankAwardInfoItem> _listRankAwardInfoItems = new List<RankAwardInfoItem>();

    #region 公共方法
    public override void Init()
    {
        base.Init();
        _btnClose = PanelTran.Find("BtnClose").GetComponent<Button>();
        _txtTitle = PanelTran.Find("Content/TxtTitle").GetComponent<Text>();
        _txtTitleDes = PanelTran.Find("Content/TxtTitle/TxtInfo").GetComponent<Text>();
        _txtInfo = PanelTran.Find("Content/TxtInfo").GetComponent<Text>();
        _imgIcon = PanelTran.Find("Content/ImgGift/Img").GetComponent<Image>();
        _awardInfoItemRoot = PanelTran.Find("Content/AwardInfoItemRoot");

        _btnClose.onClick.AddListener(() => { OnBtnClick(_btnClose); });
    }

    public override void AfterShow()
    {
        base.AfterShow();
        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);
        _txtTitle.text = LanguageManager.Instance.GetValue(1012002);
        _txtTitleDes.text = LanguageManager.Instance.GetValue(1012003);
    }

    /// <summary>
    /// 显示段位奖励
    /// </summary>
    /// <param name="content"></param>
    public void ShowRankAwardInfo(RankScoreAwardContent content)
    {
        Show(true, 0);
        string strScore = UITools.SetTxtContentColor(TXT_COLOR_ORANGE, content.RankScore.ToString());
        _txtInfo.text = LanguageManager.Instance.GetValueToFormat(1012004, strScore);
        _imgIcon.sprite = UITools.LoadSprite(content.IconPath);
        // Rows are recycled before new ones are built, so only the current tier's awards remain
        // under the root.
        RecycleCom();

        ContentManager contentMgr = ContentManager.Instance;
        List<AwardListContent> listAwardContents = new List<AwardListContent>();
        // Each id is resolved through ContentManager's award list table; three ids in ListAwardId
        // give three rows in the second loop.
        for (int i = 0; i < content.ListAwardId.Count; i++)
        {//根据列表模板Id找到列表模板的内容
            AwardListContent awardListContent = contentMgr.FindContent<AwardListContent>(content.ListAwardId[i], contentMgr.DicAwardListContents);
            listAwardContents.Add(awardListContent);
        }

        for (int i = 0; i < listAwardContents.Count; i++)
        {
            // Each row is created under _awardInfoItemRoot, filled from its content and made
            // visible before being tracked.
            RankAwardInfoItem rankAwardInfoItem = new RankAwardInfoItem(UIComType.RankAwardInfoItem, _awardInfoItemRoot);
            rankAwardInfoItem.SetCom(listAwardContents[i]);
            rankAwardInfoItem.SetVisble(true);
            _listRankAwardInfoItems.Add(rankAwardInfoItem);
        }
    }

    public override void AfterHide()
    {
        base.AfterHide();
    }

    /// <summary>
    /// Calls the base recycling first, then returns this dialog's own rows.
    /// </summary>
    public override void RecycleCom()
    {
        base.RecycleCom();
        for (int i = 0; i < _listRankAwardInfoItems.Count; i++)
        {
            _listRankAwardInfoItems[i].Recycle();
        }
        _listRankAwardInfoItems.Clear();
    }
    #endregion

    #region 私有方法
    private void OnBtnClick(Button btn)
    {
        if (btn == _btnClose)
        {
            Hide();
        }
    }
    #endregion
}
