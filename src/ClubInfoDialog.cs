/*
 * Shows the player's club summary, a score-ranked list of all clubs and the rank-score awards.
 * Init caches UI references and hooks a handler to the end of the closing animation; AfterShow
 * reads SaveDataManager and ContentManager to fill texts, images and two lists of pooled items,
 * and RecycleCom returns those items. Closing runs through PlayAnimDialogOut, whose animation
 * event calls Hide, and may show an interstitial ad. GetRankAward applies an award and forwards
 * its id to any subscribers of AfterGetRankAwardEvent.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;

public class ClubInfoDialog : BaseDialog<ClubInfoDialog>
{
    #region 常量
    /// <summary>
    /// These names must match clips on the panel's Animation; Init fetches the out clip by name to
    /// attach its end event.
    /// </summary>
    private const string ANIM_DIALOG_IN = "UI_ClubInfo_In";
    private const string ANIM_DIALOG_OUT = "UI_ClubInfo_Out";

    #endregion

    #region UI组件

    private Text _txtTitleTop;
    private Text _txtTitleRank;
    private Text _txtClubName;
    private Text _txtClubLvTitle;
    private Text _txtClubLv;
    private Text _txtClubExp;
    private Text _txtClubRank;
    private Text _txtClubScore;
    private Text _txtClubWinRateTitle;
    private Text _txtClubWinRate;
    private Text _txtSuperStarTitle;
    private Text _txtSuperStarWinRate;
    private Image _imgClubFlag;
    private Image _imgClubColor;
    private Image _imgSuperStarBoxer;
    private Image _imgClubExp;
    private Button _btnClose;
    
    private Animation _anim;
    public CanvasGroup _windowCanvasGroup;
    public Transform _clubRankItemRoot;
    private Transform _rankAwardItemRoot;

    public delegate void GetRankAwardEventHandle(int rankAwardId);
    /// <summary>
    /// Raised after GetRankAward has applied an award, carrying its id.
    /// </summary>
    public event GetRankAwardEventHandle AfterGetRankAwardEvent;
    #endregion
    
    /// <summary>
    /// Keep every item built in AfterShow so RecycleCom can recycle them; each show adds a new set,
    /// and only RecycleCom empties the lists.
    /// </summary>
    private List<ClubRankInfoItem> _listClubRankInfoItems = new List<ClubRankInfoItem>();
    private List<RankAwardItem> _listRankAwardItems = new List<RankAwardItem>();
    



    public override void Init()
    {
        base.Init();
        _txtTitleTop = PanelTran.Find("Window/Content/TxtTitle1").GetComponent<Text>();
        _txtTitleRank = PanelTran.Find("Window/Content/TxtTitle2").GetComponent<Text>();
        _txtClubName = PanelTran.Find("Window/Content/ClubInfo/ClubInfo/TxtClubName").GetComponent<Text>();
        _txtClubLvTitle = PanelTran.Find("Window/Content/ClubInfo/ClubInfo/TxtLevel").GetComponent<Text>();
        _txtClubLv = PanelTran.Find("Window/Content/ClubInfo/ClubInfo/TxtLevel/Level").GetComponent<Text>();
        _txtClubExp = PanelTran.Find("Window/Content/ClubInfo/ClubInfo/TxtLevel/Level/Exp").GetComponent<Text>();
        _txtClubRank = PanelTran.Find("Window/Content/ClubInfo/TxtRank").GetComponent<Text>();
        _txtClubScore = PanelTran.Find("Window/Content/ClubInfo/TxtRank/Rank").GetComponent<Text>();
        _txtClubWinRateTitle = PanelTran.Find("Window/Content/ClubInfo/TxtClubWinRate").GetComponent<Text>();
        _txtClubWinRate = PanelTran.Find("Window/Content/ClubInfo/TxtClubWinRate/WinRate").GetComponent<Text>();
        _txtSuperStarTitle = PanelTran.Find("Window/Content/ClubInfo/TxtRoleWinRate").GetComponent<Text>();
        _txtSuperStarWinRate = PanelTran.Find("Window/Content/ClubInfo/TxtRoleWinRate/WinRate").GetComponent<Text>();
        _imgClubFlag = PanelTran.Find("Window/Content/ClubInfo/IconClubFlag/ClubLogo").GetComponent<Image>();
        _imgClubColor = PanelTran.Find("Window/Content/ClubInfo/IconClubFlag").GetComponent<Image>();
        _imgSuperStarBoxer = PanelTran.Find("Window/Content/ClubInfo/ImgMask/ImgIcon").GetComponent<Image>();
        _imgClubExp = PanelTran.Find("Window/Content/ClubInfo/ClubInfo/LevelBar/Bar").GetComponent<Image>();
        _btnClose = PanelTran.Find("Window/Content/BtnClose").GetComponent<Button>();
        _windowCanvasGroup = PanelTran.Find("Window").GetComponent<CanvasGroup>();
        _clubRankItemRoot = PanelTran.Find("Window/Content/Scroll View/Viewport/Content");
        _rankAwardItemRoot = PanelTran.Find("Window/Content/RankGiftInfo");
        _anim = PanelTran.GetComponent<Animation>();
        AnimationEventLoader anim = AnimationEventLoader.BuildBind(_anim);
        // The event at time 1.0 on the out clip calls OnAnimDialogOutEnd, so the dialog hides only
        // when the closing animation reaches that point.
        anim.AddAnimationEvent(_anim.GetClip(ANIM_DIALOG_OUT), 1.0f, OnAnimDialogOutEnd);
        _btnClose.onClick.AddListener(() => OnBtnClick(_btnClose));
       
       
    }

    public override void AfterShow()
    {
        base.AfterShow();
        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);
        

        _txtTitleTop.text = LanguageManager.Instance.GetValue(1009001);
        _txtTitleRank.text = LanguageManager.Instance.GetValue(1009007);
        _txtClubRank.text = LanguageManager.Instance.GetValue(1009014);
        _txtClubLvTitle.text = LanguageManager.Instance.GetValue(1009003);
        _txtClubWinRateTitle.text = LanguageManager.Instance.GetValue(1009004);
        _txtSuperStarTitle.text = LanguageManager.Instance.GetValue(1009005);

        _txtClubName.text  = SaveDataManager.Instance.CurClubName;
        _txtClubLv.text = SaveDataManager.Instance.CurClubLv.ToString();
        // Casting to float before dividing avoids integer division: 30 exp of 120 needed gives a
        // bar fill of 0.25 instead of 0.
        _imgClubExp.fillAmount = (float) SaveDataManager.Instance.CurClubExp/SaveDataManager.Instance.CurUpClubExp;
        _txtClubScore.text = SaveDataManager.Instance.CurClubScore.ToString();
        _txtClubExp.text = LanguageManager.Instance.GetValueToFormat(1009008, SaveDataManager.Instance.CurClubExp.ToString(), SaveDataManager.Instance.CurUpClubExp.ToString());
        _imgClubColor.sprite = UITools.LoadSprite(SaveDataManager.Instance.CurClubColorPath);
        _imgClubFlag.sprite = UITools.LoadSprite(SaveDataManager.Instance.CurClubLogoIconPath);

        int winCount;
        int allCount;
        SaveDataManager.Instance.GetClubWinAndTotalCount(out winCount,out allCount);
        // With no matches recorded a placeholder text is shown instead of a rate, which also keeps
        // the division below from using zero.
        if (allCount == 0)
        {
            _txtClubWinRate.text = LanguageManager.Instance.GetValue(1009009);
        }
        else
        {
            // The rate is wins over total as a percentage with one decimal: 7 wins of 20 gives
            // "35.0" alongside the win count.
            _txtClubWinRate.text = LanguageManager.Instance.GetValueToFormat(1009011, winCount.ToString(), ((float)winCount / allCount * 100).ToString("F1"));
        }

        JsonBoxerInfo boxInfo = SaveDataManager.Instance.StarBoxerInfo;
        // The star boxer's portrait appears only when both its match and win counts are nonzero;
        // with 3 wins of 4 matches the text shows 75.0.
        if (boxInfo.TotalCount == 0 || boxInfo.WinCount == 0)
        {
            _txtSuperStarWinRate.text = LanguageManager.Instance.GetValue(1009010);
            _imgSuperStarBoxer.gameObject.SetActive(false);
        }
        else
        {
            _txtSuperStarWinRate.text = LanguageManager.Instance.GetValueToFormat(1009006, boxInfo.WinCount.ToString(), ((float)boxInfo.WinCount / (boxInfo.TotalCount )*100).ToString("F1"));
            // The icon path comes from the boxer content looked up by BoxerId.
            BoxerContent boxerCon = ContentManager.Instance.FindContent<BoxerContent>(boxInfo.BoxerId, ContentManager.Instance.DicBoxerContents);
            _imgSuperStarBoxer.sprite = UITools.LoadSprite(boxerCon.IconPath);
            _imgSuperStarBoxer.gameObject.SetActive(true);
        }
        // Builds one entry for the player's own save plus one per enemy club, then sorts them with
        // ScoreCompare so list position gives the rank.
        List<ClubRankInfoItemData> tmpClubRankInfoItemDatas = new List<ClubRankInfoItemData>();
        ClubRankInfoItemData ownInfo = new ClubRankInfoItemData(SaveDataManager.Instance.JsonSaveData);
        tmpClubRankInfoItemDatas.Add(ownInfo);
        for (int i = 0; i < SaveDataManager.Instance.EnemyClubInfos.Length; i++)
        {
            ClubRankInfoItemData enemyInfo = new ClubRankInfoItemData(SaveDataManager.Instance.EnemyClubInfos[i]);
            tmpClubRankInfoItemDatas.Add(enemyInfo);
        }
        tmpClubRankInfoItemDatas.Sort(new ClubRankInfoItemData.ScoreCompare());
        for(int i = 0; i < tmpClubRankInfoItemDatas.Count;i++)
        {
            ClubRankInfoItem tmpClubRankInfoItem = new ClubRankInfoItem(UIComType.ClubRankInfoItem,_clubRankItemRoot);
            _listClubRankInfoItems.Add(tmpClubRankInfoItem);
            // Ranks are 1-based: the first sorted entry is shown as rank 1.
            tmpClubRankInfoItem.SetCom(i + 1, tmpClubRankInfoItemDatas[i]);
            tmpClubRankInfoItem.SetVisble(true);
        }
        JsonRankScoreAwardInfo[] rankScoreAwardInfos = SaveDataManager.Instance.RankScoreAwardInfos;
        for (int i = 0; i < rankScoreAwardInfos.Length;i++ )
        {
            // One award item per entry in RankScoreAwardInfos, in array order, parented under the
            // award root.
            RankAwardItem tmpRankAwardItem = new RankAwardItem(UIComType.RankAwardItem, _rankAwardItemRoot);
            tmpRankAwardItem.SetCom(rankScoreAwardInfos[i]);
            tmpRankAwardItem.SetVisble(true);
            _listRankAwardItems.Add(tmpRankAwardItem);
        }
    }


    public void GetRankAward(int rankAwardId)
    {
        // The award is applied to the save before subscribers are told, so handlers see the
        // updated state; the null check covers the case with no subscribers.
        SaveDataManager.Instance.GetRankScoreAward(rankAwardId);
        if (AfterGetRankAwardEvent != null)
        {
            AfterGetRankAwardEvent(rankAwardId);
        }
    }

    public override void AfterHide()
    {
        base.AfterHide();

    }

    public override void RecycleCom()
    {
        base.RecycleCom();
        // Recycles then clears both lists so the next AfterShow starts from empty and no item is
        // recycled twice.
        for (int i = 0; i < _listClubRankInfoItems.Count; i++)
        {
            _listClubRankInfoItems[i].Recycle();
        }
        _listClubRankInfoItems.Clear();

        for (int i = 0; i < _listRankAwardItems.Count; i++)
        {
            _listRankAwardItems[i].Recycle();
        }
        _listRankAwardItems.Clear();
    }

    public void PlayAnimDialogIn()
    {
        Show();
        _anim.Play(ANIM_DIALOG_IN);
        // Input is enabled again when the window opens, undoing PlayAnimDialogOut.
        _windowCanvasGroup.blocksRaycasts = true;


    }

    public void PlayAnimDialogOut()
    {
        _anim.Play(ANIM_DIALOG_OUT);
        // Raycast blocking is turned off at once so the window ignores clicks while the closing
        // animation plays; Hide follows from the animation event.
        _windowCanvasGroup.blocksRaycasts = false;


    }

    private void OnAnimDialogOutEnd()
    {
        Hide();
    }
    private void OnBtnClick(Button btn)
    {
        if (btn == _btnClose)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            PlayAnimDialogOut();
            // The interstitial is skipped only when both the once-per-day flag and the same-day
            // close check are true; otherwise it is shown and both are refreshed.
            if (SaveDataManager.Instance.GetShowInterstitialOneTimePerDay && SaveDataManager.Instance.IsSameDayCloseClubInfo)
            {
            }
            else
            {
                AlneNorAdManager.Instance.ShowInterstitial(AlneNorSdk.PAGE_CLUBINFO);
                SaveDataManager.Instance.SetShowInterstitialOneTimePerDay();
                SaveDataManager.Instance.RefreshCloseClubShowInt();
            }

        }

    }
}
