/*
 * Runs the main menu panel. Init finds every widget under PanelTran by path, builds the play,
 * boxer, glove, short and option sub-dialogs, and routes all buttons to one OnBtnClick dispatcher.
 * AfterShow refreshes money, energy and club data, shows the play sub-dialog and starts the intro
 * animation. It also subscribes to save-data, evaluation and timer events, and AfterHide removes
 * those subscriptions again. Moving between the play view and the shop tabs is animated: a
 * CanvasGroup blocks clicks while a clip plays, and animation-event callbacks release it. Update
 * refreshes the energy timer, handles the double-Escape quit and shows or hides the free-gold
 * button.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MainMenuDialog : BaseDialog<MainMenuDialog>
{
	#region 基础按钮
	//顶部按钮
	private Button _btnBack;
	private Button _btnAddMoney;
	private Button _btnAddEnergy;
	private Button _btnBoxerMenu;
	private Button _btnGloveMenu;
	private Button _btnShortMenu;
	private Button _btnSetting;
	private Button _freeGold;
	private Button _btnsign;
    /// <summary>
    /// 当前签到的按钮
    /// </summary>
    public GameObject Current_signedButton;
    /// <summary>
    /// 当前已经签到的 对象
    /// </summary>
    public GameObject Current_objHaveSigned;
	#endregion

	#region 公会 - 玩家可展示信息
	Text _txtMoney;
	Text _txtEnergy;
	Text _txtEnergyRecoveryTime;
    Text _txtSign;

    //公会
    private Image _imgClubIcon;
	private Image _imgClubColor;
	private Text _txtClubRank;
	private Text _txtClubScore;
	private Text _txtClubLv;
	private Image _imgClubExpBar;

	private Button _btnOpenClubInfo;
	#endregion

	#region 顶部显示指示元素
	GameObject _goGloveMenuNormal;
	GameObject _goShortMenuNormal;
	GameObject _goBoxerMenuNormal;

	GameObject _goGloveMenuActive;
	GameObject _goShortMenuActive;
	GameObject _goBoxerMenuActive;
	#endregion

	#region SUB_DIALOGS
	private MainMenuBoxerInfo _mainMenuBoxerInfo;
	private MainMenuPlaySubDialog _playSubDialog;
	private MainMenuBoxerSubDialog _boxerSubDialog;
	private MainMenuGloveSubDialog _gloveSubDialog;
	private MainMenuShortSubDialog _shortSubDialog;
	private MainMenuOptionSubDialog _optionSubDialog;

	/// <summary>
	/// While blocksRaycasts is true, this group swallows clicks. PlayDialogIn, PlayShopIn and
	/// PlayShopOut turn it on, and their end callbacks turn it off.
	/// </summary>
	private CanvasGroup _canvasGroupSubDialogBlocking; //SubDialog动画播放时候屏蔽其他操作的Panel

	//相机
	private MainMenuCamera _cameraMainMenu;//主菜单相机
	private Camera _cameraReady;//就绪界面相机

	//动画
	private Animation _anim;

	private AnimationEventLoader _animEventLoader;

	private MainMenuStartIn _mainMenuStartIn;//首次进入游戏

	private Animation _animLoadingBoxerTips;//拳手加载提示
	private Transform _posLoadingBoxerTipsMain;//拳手加载提示位置·主菜单
	private Transform _posLoadingBoxerTipsShop;//拳手加载提示位置·商城界面
	/// <summary>
	/// Remembers that loading tips were requested, so the end-of-animation callbacks can show again
	/// the tips they hid during a transition.
	/// </summary>
	private bool isShowLoadingBoxerTips;

	/// <summary>
	/// These names must match clips on the panel's Animation component, because Play and GetClip
	/// look clips up by name.
	/// </summary>
	string ANIM_NAME_MAIN_IN = "UI_MainMenu_In";
	string ANIM_NAME_COMPETITION = "UI_MainMenu_BtnCompetition";
	string ANIM_NAME_SHOP_IN = "UI_MainMenu_Shop_In";
	string ANIM_NAME_SHOP_OUT = "UI_MainMenu_Shop_Out";
	string ANIM_NAME_LOADING_BOXER = "UI_MainMenuLoadingBoxer";

	// 显示 5星好评弹窗
	private GameObject _fiveStarWind;
	private Button _btnFiveStarWind;
	private Button _btnCloseFiveStarWind;
	private Text _txtFiveStarAward;

	// 显示 解锁无广告 或 超级大礼包UI
	private GameObject _goNoAdv;
	private Button _btnNoAdv;

	private float _firstEscapeTime;
	private	bool _firstEscape = false;

	private GameObject _VipShow;
	private Button _BtnVipShow;
	private GameObject _VIPIcon;
	public GameObject Field;

	private Button ZombieShow;


	#endregion

	/// <summary>
	/// 间隔一定时间，返回状态变为未点击过返回键
	/// </summary>
	private float _intervalExitTime;

	/// <summary>
	/// 是不是第一次点击返回按钮
	/// </summary>
	private bool _isFirstExit = true;

	/// <summary>
	/// 公会满级时经验条的颜色
	/// </summary>
	private Color _colorMaxClubLvBar = new Color(240f / 255f, 113f / 255f, 45f / 255f, 255f / 255f);
	/// <summary>
	/// 公会经验条的颜色
	/// </summary>
	private Color _colorClubExpBar = Color.white;

	/// <summary>
	/// Every Find path must exist under the panel; Find returns null for a missing path, and the
	/// chained GetComponent or gameObject call then throws. Init must run before AfterShow, which
	/// uses these fields.
	/// </summary>
	public override void Init()
	{
		base.Init();
		Debug.Log("MainMenu---------------init");
		Field = PanelTran.Find("Field").gameObject;
		//初始化Widgets
		_VIPIcon = PanelTran.Find ("Top/VIPIcon").gameObject;
		_btnBack = PanelTran.Find("Top/BtnBack").GetComponent<Button>();
		_btnAddMoney = PanelTran.Find("Top/MoneyInfo/BtnAddMoney").GetComponent<Button>();
		_btnAddEnergy = PanelTran.Find("Top/EnergyInfo/BtnAddEnergy").GetComponent<Button>();
		_freeGold = PanelTran.Find("Top/FreeGold").GetComponent<Button>();
		_btnsign = PanelTran.Find("Top/_btnsign").GetComponent<Button>();
		_txtSign = PanelTran.Find("Top/_btnsign/_txtSign").GetComponent<Text>();

		_btnBoxerMenu = PanelTran.Find("Top/BtnBoxer").GetComponent<Button>();
		_btnGloveMenu = PanelTran.Find("Top/BtnGloves").GetComponent<Button>();
		_btnShortMenu = PanelTran.Find("Top/BtnShort").GetComponent<Button>();
		_btnSetting = PanelTran.Find("Top/BtnSetting").GetComponent<Button>();
		_BtnVipShow = PanelTran.Find("Top/VipShow").GetComponent<Button>();
		ZombieShow = PanelTran.Find("Top/ZombieShow").GetComponent<Button>();

		_txtMoney = PanelTran.Find("Top/MoneyInfo/TxtMoney").GetComponent<Text>();
		_txtEnergy = PanelTran.Find("Top/EnergyInfo/TxtEnergyCount").GetComponent<Text>();
		_txtEnergyRecoveryTime = PanelTran.Find("Top/EnergyInfo/TxtRecoveryTime").GetComponent<Text>();

		_goBoxerMenuActive = PanelTran.Find("Top/BtnBoxer/ImgActive").gameObject;
		_goGloveMenuActive = PanelTran.Find("Top/BtnGloves/ImgActive").gameObject;
		_goShortMenuActive = PanelTran.Find("Top/BtnShort/ImgActive").gameObject;
		_goBoxerMenuNormal = PanelTran.Find("Top/BtnBoxer/ImgNormal").gameObject;
		_goGloveMenuNormal = PanelTran.Find("Top/BtnGloves/ImgNormal").gameObject;
		_goShortMenuNormal = PanelTran.Find("Top/BtnShort/ImgNormal").gameObject;
		_canvasGroupSubDialogBlocking = PanelTran.Find("SubDialogBlocking").GetComponent<CanvasGroup>();

		_fiveStarWind = PanelTran.Find("FiveStarWind").gameObject;
		_btnFiveStarWind = PanelTran.Find("FiveStarWind/BtnFiveStar").GetComponent<Button>();
		_btnCloseFiveStarWind = PanelTran.Find("FiveStarWind/BtnClose").GetComponent<Button>();
		_txtFiveStarAward = PanelTran.Find("FiveStarWind/BtnFiveStar/TxtAward").GetComponent<Text>();
		_goNoAdv = PanelTran.Find("NoAdv").gameObject;
		_btnNoAdv = PanelTran.Find("NoAdv/BtnNoAdv").GetComponent<Button>();


		_posLoadingBoxerTipsMain = PanelTran.Find("BattleSubDialog/LoadingBoxerPos01");
		_posLoadingBoxerTipsShop = PanelTran.Find("InfoSubDialog/LoadingBoxerPos02");
		_animLoadingBoxerTips = PanelTran.Find("LoadingResourceTips").GetComponent<Animation>();

		_imgClubIcon = PanelTran.Find("Top/ClubInfo/IconClubFlag/ClubLogo").GetComponent<Image>();
		_imgClubColor = PanelTran.Find("Top/ClubInfo/IconClubFlag").GetComponent<Image>();//大外框
		_txtClubRank = PanelTran.Find("Top/ClubInfo/TxtRank").GetComponent<Text>();
		_txtClubScore = PanelTran.Find("Top/ClubInfo/TxtRank/Rank").GetComponent<Text>();
		_txtClubLv = PanelTran.Find("Top/ClubInfo/LevelBar/Level/TxtLevel").GetComponent<Text>();
		_imgClubExpBar = PanelTran.Find("Top/ClubInfo/LevelBar/Bar").GetComponent<Image>();
		_btnOpenClubInfo = PanelTran.Find("Top/ClubInfo/BtnOpenClubInfo").GetComponent<Button>();

		_VipShow = PanelTran.Find ("Top/VipShow").gameObject;

		_anim = PanelTran.GetComponent<Animation>();
		_mainMenuBoxerInfo = new MainMenuBoxerInfo(PanelTran.Find("InfoSubDialog/MainMenuBoxerInfo").gameObject);//拳手·公会信息
		_playSubDialog = new MainMenuPlaySubDialog();
		_playSubDialog.BindSubDialog(PanelTran.Find("BattleSubDialog").gameObject);
		// The boxer, glove and short sub-dialogs all bind to the same InfoSubDialog object. For
		// that reason the click handlers hide the other two before showing one.
		_boxerSubDialog = new MainMenuBoxerSubDialog();
		_boxerSubDialog.BindSubDialog(PanelTran.Find("InfoSubDialog").gameObject);
		_gloveSubDialog = new MainMenuGloveSubDialog();
		_gloveSubDialog.BindSubDialog(PanelTran.Find("InfoSubDialog").gameObject);
		_shortSubDialog = new MainMenuShortSubDialog();
		_shortSubDialog.BindSubDialog(PanelTran.Find("InfoSubDialog").gameObject);
		_optionSubDialog = new MainMenuOptionSubDialog();
		_optionSubDialog.BindSubDialog(PanelTran.Find("OptionSubDialog").gameObject);

		//绑定拳手数据信息
		_boxerSubDialog.BindMainMenuPropertyInfo(_mainMenuBoxerInfo);
		// All three shop tabs share the one MainMenuBoxerInfo built above, so data shown by one
		// tab is shown through the same widget by the others.
		_gloveSubDialog.BindMainMenuPropertyInfo(_mainMenuBoxerInfo);
		_shortSubDialog.BindMainMenuPropertyInfo(_mainMenuBoxerInfo);


		//按钮点击注册
		_btnAddEnergy.onClick.AddListener(() =>
			{
				// Each listener passes its own button, and OnBtnClick tells the sources apart by
				// reference comparison.
				OnBtnClick(_btnAddEnergy);
			});
		_btnAddMoney.onClick.AddListener(() =>
			{
				OnBtnClick(_btnAddMoney);
			});
		_freeGold.onClick.AddListener (() => {
			OnBtnClick (_freeGold);
		});
		_btnsign.onClick.AddListener (() => {
			OnBtnClick (_btnsign);
		});
		_btnBack.onClick.AddListener(() =>
			{
				OnBtnClick(_btnBack);
			});
		_btnBoxerMenu.onClick.AddListener(() =>
			{
				OnBtnClick(_btnBoxerMenu);
			});
		_btnGloveMenu.onClick.AddListener(() =>
			{
				OnBtnClick(_btnGloveMenu);
			});
		_btnSetting.onClick.AddListener(() =>
			{
				OnBtnClick(_btnSetting);
			});
		_btnShortMenu.onClick.AddListener(() =>
			{
				OnBtnClick(_btnShortMenu);
			});
		_btnOpenClubInfo.onClick.AddListener(() =>
			{
				OnBtnClick(_btnOpenClubInfo);
			});
		_btnFiveStarWind.onClick.AddListener(() =>
			{
				OnBtnClick(_btnFiveStarWind);
			});
		_btnCloseFiveStarWind.onClick.AddListener(() =>
			{
				OnBtnClick(_btnCloseFiveStarWind);
			});
		_btnNoAdv.onClick.AddListener(() =>
			{
				OnBtnClick(_btnNoAdv);
			});
		_BtnVipShow.onClick.AddListener(()=>{
			OnBtnClick(_BtnVipShow);
		});
		ZombieShow.onClick.AddListener(()=>{
			OnBtnClick(ZombieShow);
		});

		// The end callbacks registered on these clips are the only code here that clears the click
		// blocker raised by the play methods. Without them the panel would stay unclickable after
		// each animation.
		_animEventLoader = AnimationEventLoader.BuildBind(_anim);
		_animEventLoader.AddAnimationEvent(_anim.GetClip(ANIM_NAME_MAIN_IN), 1, OnPlayDialogInEnd);
		_animEventLoader.AddAnimationEvent(_anim.GetClip(ANIM_NAME_SHOP_IN), 1, OnPlayShopInEnd);
		_animEventLoader.AddAnimationEvent(_anim.GetClip(ANIM_NAME_SHOP_OUT), 1, OnPlayShopOutEnd);


		//-----------------------------------------------------------------
		//隐藏金额、精力 添加按钮
		_btnAddMoney.gameObject.SetActive(false);
		// The add-money and add-energy buttons are hidden, but their listeners registered above
		// stay in place.
		_btnAddEnergy.gameObject.SetActive(false);
	}

	/// <summary>
	/// The order matters: the cameras and texts are set first, then the play sub-dialog is shown,
	/// and only then does the intro animation start with the blocker raised.
	/// </summary>
	public override void AfterShow()
	{
		base.AfterShow();
		_txtSign.text = LanguageManager.Instance.GetValue (1026001);
			ShowVip();
			ShowZombie ();
        IsNeedCheckPayResult();
        // Energy recovery runs only while this menu is shown; AfterHide closes it again.
        PlayerDataManager.Instance.OpenEnergyRecoveryLogic();
		_animLoadingBoxerTips.gameObject.SetActive(false);
		ShowCameraMainMenu();

		//显示金额信息
		ShowMoney();
		ShowEnery();
		ShowClubInfo();

		// Showing the play sub-dialog first makes the top menu buttons see it as visible, so their
		// first click plays the shop-in transition.
		_playSubDialog.Show();//进入游戏时默认为主菜单

		PlayDialogIn(); //显示MainMenuDialog的动画入场动画

		//默认关闭
		_fiveStarWind.SetActive(false);
		// The no-adv entry is hidden here when a package is owned; nothing in this method turns it
		// back on.
		if (SaveDataManager.Instance.HasSuperPackageOrNoAdv)
		{
			_goNoAdv.SetActive(false);
		}
		_btnsign.gameObject.SetActive (true);
		// Each += in this method has a matching -= in AfterHide. Showing twice without hiding
		// would attach each handler twice.
		EvaluationDialog.Instance.OnGetEvaluationAwardEvent += CheckToShowFiveStarWind;

		SaveDataManager.Instance.OnMoneyRefreshEvent += ShowMoney;
		SaveDataManager.Instance.OnEneryRefreshEvent += ShowEnery;
		// This subscription makes the timer event call Update on every tick until AfterHide
		// removes it.
		UITimerManager.Instance.UpdateDelegateEvent += Update;
	}

	/// <summary>
	/// Hides all five sub-dialogs and removes the subscriptions that AfterShow made.
	/// </summary>
	public override void AfterHide()
	{
		base.AfterHide();
		_playSubDialog.Hide();
		_gloveSubDialog.Hide();
		_shortSubDialog.Hide();
		_boxerSubDialog.Hide();
		_optionSubDialog.Hide();

		SaveDataManager.Instance.OnMoneyRefreshEvent -= ShowMoney;
		SaveDataManager.Instance.OnEneryRefreshEvent -= ShowEnery;
		PlayerDataManager.Instance.CloseEnergyRecoveryLogic();
		UITimerManager.Instance.UpdateDelegateEvent -= Update;

		//移除监听事件
		EvaluationDialog.Instance.OnGetEvaluationAwardEvent -= CheckToShowFiveStarWind;
	}

	/// <summary>
	/// Escape quits only when pressed twice within five seconds. For example, a press at t=0 clears
	/// _isFirstExit and a second press at t=3 quits. With no second press, the flag resets once
	/// more than 5 seconds have passed, and the next press starts the window again.
	/// </summary>
	public override void Update()
	{
		base.Update();
		ShowRecoveryEnergyTime();
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if (_isFirstExit)
			{
				_isFirstExit = false;
			}
			else
			{
				Application.Quit();
			}
		}
		if (!_isFirstExit)
		{
			// The timer only adds up while a first press is pending, and it returns to zero when
			// the window expires.
			_intervalExitTime += Time.deltaTime;
			if (_intervalExitTime > 5)
			{
				_isFirstExit = true;
				_intervalExitTime = 0;
			}
		} 
		// The free-gold check runs on every tick, so the button appears as soon as the cooldown
		// runs out.
		IsShowFreeBtn ();
	}

	/// <summary>
	/// 是否显示免费金币按钮
	/// </summary>
	private void IsShowFreeBtn()
	{
		// The button shows only when all three checks pass: free gold is still available, a video
		// is ready for PAGE_DOUBLE, and no cooldown remains. The first check that fails hides it.
		if (!PlayerDataManager.Instance.CheckhaveFreeGold ()) {
			_freeGold.gameObject.SetActive (false);
		} else if(!AlneNorAdManager.Instance.HaveVideo (AlneNorSdk.PAGE_DOUBLE)) {
			_freeGold.gameObject.SetActive (false);
		}else if (CurCoolSecond > 0) {
			_freeGold.gameObject.SetActive (false);
		} else {
			_freeGold.gameObject.SetActive (true);
		}
	}


	/// <summary>
	/// 距上次领取免费金币经过的秒数
	/// </summary>
	public int CoolTime ()
	{
		// Gives the seconds between now and the stored claim stamp. If the key was never written,
		// GetInt returns 0, so the result is the whole current stamp and the cooldown reads as
		// zero.
		int curTime = GetTimeNowTimeStamp();
		return curTime - PlayerPrefs.GetInt (PlayerDataManager.LastFreeGoldRecordStamp);
	}

	/// <summary>
	/// 剩余冷却时间
	/// </summary>
	public int CurCoolSecond
	{
		get { 
			// Clamp keeps the value within 0 to the interval. With an interval of 600 seconds: 150
			// elapsed gives 450, 700 elapsed gives 0, and a negative elapsed (the clock moved
			// back) is capped at 600.
			return Mathf.Clamp (PlayerDataManager.FreeGoldTimeInterval - CoolTime (), 0, PlayerDataManager.FreeGoldTimeInterval);
		}
	}

	/// <summary>
	/// datetime 转化为时间戳
	/// </summary>
	/// <returns>The date time to time stamp.</returns>
	/// <param name="time">Time.</param>
	public static int ConvertDateTimeToTimeStamp (DateTime time)
	{
		// The epoch is converted to local time, so subtracting it from a local time such as
		// DateTime.Now gives seconds since 1970 UTC. The int cast drops any fractional seconds.
		DateTime UTCStartTime = new DateTime (1970, 1, 1,0,0,0);
		DateTime LocalStartTime = TimeZone.CurrentTimeZone.ToLocalTime (UTCStartTime);
		TimeSpan toNow = time.Subtract(LocalStartTime);
		return (int)toNow.TotalSeconds;

	}
	/// <summary>
	/// 当前时间的时间戳
	/// </summary>
	/// <returns>The time now time stamp.</returns>
	public static int GetTimeNowTimeStamp ()
	{
		// The same clock both stores the claim time and measures the cooldown, so the two always
		// agree on the time base.
		return ConvertDateTimeToTimeStamp (DateTime.Now);
	}
	public void ShowClubInfo()
	{
		// The rank label text comes from the language table by id; the level, score and both
		// sprites come from save data.
		_txtClubRank.text = LanguageManager.Instance.GetValue(1009014);//公会等级
		_txtClubLv.text = SaveDataManager.Instance.CurClubLv.ToString();
		_txtClubScore.text = SaveDataManager.Instance.CurClubScore.ToString();
		_imgClubIcon.sprite = UITools.LoadSprite(SaveDataManager.Instance.CurClubLogoIconPath);
		_imgClubColor.sprite = UITools.LoadSprite(SaveDataManager.Instance.CurClubColorPath);
		// At max level the bar is drawn full in the orange colour. Otherwise it is white and
		// filled by current exp over the exp needed for the next level, e.g. 30 of 120 gives 0.25.
		if (SaveDataManager.Instance.IsMaxClubLv)
		{
			_imgClubExpBar.color = _colorMaxClubLvBar;
			_imgClubExpBar.fillAmount = 1f;
		}
		else
		{
			_imgClubExpBar.color = _colorClubExpBar;
			var maxClubExp = SaveDataManager.Instance.CurUpClubExp;
			// The float cast avoids integer division, which would give 0 for any partial progress.
			_imgClubExpBar.fillAmount = (float)SaveDataManager.Instance.CurClubExp / maxClubExp;
		}
	}
	private void ShowMoney()
	{
		// N0 adds the current culture's group separators and no decimals, e.g. 1234567 becomes
		// "1,234,567" under a culture that uses commas.
		_txtMoney.text = FormatMoney(SaveDataManager.Instance.Money);
	}
	private void ShowEnery()
	{
		_txtEnergy.text = FormatEnery(SaveDataManager.Instance.Energy);
	}
	private string FormatMoney(int money)
	{
		return String.Format("{0:N0}", money);
	}
	private string FormatEnery(int enery)
	{
		// Shows energy against a fixed 10, e.g. 7 becomes "7/10".
		return enery + "/" + 10;
	}
	/// <summary>
	/// Must be called before PlayShopIn, PlayShopOut or the loading-tips methods, because they use
	/// _cameraMainMenu without a null check.
	/// </summary>
	public void BindCamera(MainMenuCamera cameraMainMenu, Camera cameraReady)
	{
		_cameraMainMenu = cameraMainMenu;
		_cameraReady = cameraReady;
	}
	/// <summary>
	/// Switches the active camera; each unbound camera is skipped, so this also works before
	/// BindCamera.
	/// </summary>
	public void ShowCameraMainMenu()
	{
		if (_cameraReady != null)
		{
			_cameraReady.gameObject.SetActive(false);
		}
		if (_cameraMainMenu != null)
		{
			_cameraMainMenu.gameObject.SetActive(true);
		}
	}
	public void ShowCameraReady()
	{
		if (_cameraMainMenu != null)
		{
			_cameraMainMenu.gameObject.SetActive(false);
		}
		if (_cameraReady != null)
		{
			_cameraReady.gameObject.SetActive(true);
		}
	}
	public void SetCameraMainMenuRoleCullingMaskVisible(bool isVisible)
	{
		_cameraMainMenu.SetRoleCullingVisible(isVisible);
	}
	public void BindMainMenuStartInComm(MainMenuStartIn mainMenuStartIn)
	{
		_mainMenuStartIn = mainMenuStartIn;
	}

	/// <summary>
	/// 播放主菜单UI动画
	/// </summary>
	private void PlayDialogIn()
	{
		// Raises the blocker; OnPlayDialogInEnd lowers it when the clip's event fires. The tips
		// are hidden and moved to the main anchor first.
		_anim.Play(ANIM_NAME_MAIN_IN);
		_animLoadingBoxerTips.gameObject.SetActive(false);
		SetLoadingBoxerTipsPos(_posLoadingBoxerTipsMain); //拳手加载动画设置在主菜单
		SetSubDialogBlockingVisble(true);//遮挡界面，播放动画期间不能点击
	}
	/// <summary>
	/// 显示动画结尾关键帧的时候回调
	/// </summary>
	private void OnPlayDialogInEnd()
	{
		SetSubDialogBlockingVisble(false);//动画播放完毕，恢复可点击
		// After the intro ends, the competition pulse starts, and the tips reappear only if
		// ShowLoadingBoxerTips was called and not yet undone.
		PlayCompetitionAnim();
		if (isShowLoadingBoxerTips) {
			_animLoadingBoxerTips.gameObject.SetActive (true);//显示拳手加载提示
		}
	}

	/// <summary>
	/// 比赛按钮脉动动画
	/// </summary>
	private void PlayCompetitionAnim()
	{
		_anim.Play(ANIM_NAME_COMPETITION);
	}

	/// <summary>
	/// 商城界面，图片下滑
	/// </summary>
	private void PlayShopIn()
	{
		// The tips are hidden and moved to the shop anchor while the view slides; OnPlayShopInEnd
		// shows them again if they are still wanted.
		SetSubDialogBlockingVisble(true);
		_anim.Play(ANIM_NAME_SHOP_IN);
		_animLoadingBoxerTips.gameObject.SetActive(false);//拳手加载提示期间不显示，动画播放完成之后显示
		SetLoadingBoxerTipsPos(_posLoadingBoxerTipsShop);
		_cameraMainMenu.PlayShowViewAnim();
	}
	void OnPlayShopInEnd()
	{
		SetSubDialogBlockingVisble(false);
		// The play sub-dialog stays visible during the slide and is hidden only after it finishes.
		_playSubDialog.Hide();//隐藏主菜单
		if (isShowLoadingBoxerTips) {
			_animLoadingBoxerTips.gameObject.SetActive (true);//显示拳手加载提示
		}
	}

	/// <summary>
	/// 商城界面，图片上滑
	/// </summary>
	private void PlayShopOut()
	{
		SetSubDialogBlockingVisble(true);
		_anim.Play(ANIM_NAME_SHOP_OUT);
		// The back handler has already shown the play sub-dialog; once this slide ends,
		// OnPlayShopOutEnd hides whichever shop tab is still open.
		_cameraMainMenu.PlayBackOriginalViewAnim();
	}
	private void OnPlayShopOutEnd()
	{
		SetSubDialogBlockingVisble(false);
		PlayCompetitionAnim();//比赛呼吸动画
		HideShopDialog();//隐藏商城界面
	}

	/// <summary>
	/// 当SubDialog 之间切换时刷新高亮BtnImg状态
	/// </summary>
	/// <param name="subDialogType"></param>
	public void ActiveSubDialogImg(SubDialogType subDialogType)
	{
		// All three buttons are reset to normal first, then the chosen one is lit. Play lights
		// none of them.
		_goBoxerMenuActive.SetActive(false);
		_goGloveMenuActive.SetActive(false);
		_goShortMenuActive.SetActive(false);
		_goBoxerMenuNormal.SetActive(true);
		_goGloveMenuNormal.SetActive(true);
		_goShortMenuNormal.SetActive(true);

		switch (subDialogType)
		{
			case SubDialogType.Play:
				break;
			case SubDialogType.Boxer:
				_goBoxerMenuActive.SetActive(true);
				_goBoxerMenuNormal.SetActive(false);
				break;
			case SubDialogType.Glove:
				_goGloveMenuActive.SetActive(true);
				_goGloveMenuNormal.SetActive(false);
				break;
			case SubDialogType.Short:
				_goShortMenuActive.SetActive(true);
				_goShortMenuNormal.SetActive(false);
				break;
		}
	}
	public void HideShopDialog()
	{
		// Only tabs that are currently visible are hidden.
		if (_boxerSubDialog.IsVisble)
			_boxerSubDialog.Hide();
		if (_gloveSubDialog.IsVisble)
			_gloveSubDialog.Hide();
		if (_shortSubDialog.IsVisble)
			_shortSubDialog.Hide();
	}

	/// <summary>
	/// 设置SubDiaolog遮挡CanvasGroup的状态
	/// </summary>
	/// <param name="isVisble"></param>
	private void SetSubDialogBlockingVisble(bool isVisble)
	{
		_canvasGroupSubDialogBlocking.blocksRaycasts = isVisble;
	}
	private void OnBtnClick(Button btn)
	{
		#region 顶部按钮
		// Top-bar buttons are matched in this first chain, and the remaining buttons in the second
		// chain. A top-bar button matches nothing in the second chain.
		if (btn == _btnBack)
		{
			UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
			// The play sub-dialog is shown before the shop-out slide starts, so it is in place
			// under the sliding panel.
			_playSubDialog.Show();
			PlayShopOut();
		}
		else if (btn == _btnAddEnergy)
		{
			UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
			TipsDialog.Instance.BuyEnergyTips();
		}
		else if (btn == _btnAddMoney)
		{
			UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
			TipsDialog.Instance.BuyMoneyTips();
		}
		else if (btn == _btnBoxerMenu)
		{
			UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
			// Visibility is read before the swap. The shop-in transition plays only when coming
			// from the play screen; switching between tabs just swaps the content.
			var lastPlaySubDialogIsVisble = _playSubDialog.IsVisble;
			_shortSubDialog.Hide();
			_gloveSubDialog.Hide();
			_boxerSubDialog.Show();
			if (lastPlaySubDialogIsVisble)
			{
				PlayShopIn();
			}
		}
		else if (btn == _btnGloveMenu)
		{
			UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
			var lastPlaySubDialogIsVisble = _playSubDialog.IsVisble;
			_boxerSubDialog.Hide();
			_shortSubDialog.Hide();
			_gloveSubDialog.Show();
			if (lastPlaySubDialogIsVisble)
			{
				PlayShopIn();
			}
		}
		else if (btn == _btnShortMenu)
		{
			UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
			var lastPlaySubDialogIsVisble = _playSubDialog.IsVisble;
			_boxerSubDialog.Hide();
			_gloveSubDialog.Hide();
			_shortSubDialog.Show();
			if (lastPlaySubDialogIsVisble)
			{
				PlayShopIn();
			}
		}
		else if (btn == _btnSetting)
		{
			UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
			_optionSubDialog.Show();
		}
		#endregion

		if (btn == _btnOpenClubInfo)
		{
			UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
			ClubInfoDialog.Instance.PlayAnimDialogIn();
			ClubInfoDialog.Instance.SetHierarchy(true, 0);
			// Sends a "RankNum" event through LorroFenAdManager each time the club info dialog is
			// opened.
			LorroFenAdManager.Instance.OnEvent("RankNum");
		}
		#region 有奖评价按钮
		else if (btn == _btnCloseFiveStarWind)
		{
			CloseFiveStarWind();
		}
		else if (btn == _btnFiveStarWind)
		{
			EvaluationDialog.Instance.PlayAnimIn();
		}
		#endregion
		#region 无广告按钮
		else if (btn == _btnNoAdv)
		{
			// SetSuperPackageOrNoAdv is set to false before PlayAnimIn, so the dialog opens in
			// that mode.
			SuperPackageOrAdvDialog.Instance.SetSuperPackageOrNoAdv = false;
			SuperPackageOrAdvDialog.Instance.PlayAnimIn();
		}
		#endregion
		#region vip
		else if (btn == _BtnVipShow)
		{
			VipDialog.Instance.PlayAnimIn();
			VipDialog.Instance.SetHierarchy(true,0);
			VipDialog.Instance.RefreshVipBtnState();
		}
		#endregion
		else if (btn == ZombieShow) {
			ZombieDialog.Instance.Show();
			ZombieDialog.Instance.SetHierarchy (true, 0);
		}
		#region 免费金币
			else if(btn == _freeGold){
			UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);

				// The click checks for a PAGE_MAIN video, while the visibility check uses
				// PAGE_DOUBLE. With no video ready, the click does nothing after the sound.
				if (!AlneNorAdManager.Instance.HaveVideo (AlneNorSdk.PAGE_MAIN))
					return;

				// The reward steps run only inside the video callback. Storing the timestamp
				// starts the cooldown read by CurCoolSecond. The button is hidden at once instead
				// of waiting for the next Update.
				AlneNorAdManager.Instance.PlayVideo(1, AlneNorSdk.PAGE_MAIN, (onFinish) =>
				{
					//发放奖励
					PlayerDataManager.Instance.GetVideoAwardMoney();
					SaveDataManager.Instance.AddFreeGoldTime();
					//记录当天领取时间
					SaveDataManager.Instance.RefreshVideoAdAwardMoneyRecordTime();
					//记录保存点击免费金币领取时间
					PlayerPrefs.SetInt (PlayerDataManager.LastFreeGoldRecordStamp, GetTimeNowTimeStamp());
						//隐藏免费金币按钮
						_freeGold.gameObject.SetActive(false);
				});
		}else if(btn == _btnsign)
		{
			UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
			ClockInDialog.Instance.Show();
			ClockInDialog.Instance.SetHierarchy(true,0);
		}
		#endregion
	}

	/// <summary>
	/// 设置拳手加载元素位置
	/// </summary>
	private void SetLoadingBoxerTipsPos(Transform parent)
	{
		// Reparenting and zeroing the local position puts the tips exactly on the given anchor.
		_animLoadingBoxerTips.transform.SetParent(parent);
		_animLoadingBoxerTips.transform.localPosition = Vector3.zero;
	}

	public void ShowLoadingBoxerTips()
	{
		// Unity treats a destroyed object as false here, so the method does nothing once the tips
		// are gone.
		if (!_animLoadingBoxerTips)
		{
			return;
		}
		isShowLoadingBoxerTips = true;
		_animLoadingBoxerTips.Play(ANIM_NAME_LOADING_BOXER);
		_animLoadingBoxerTips.gameObject.SetActive(true);
		// Hides the role through the main-menu camera's culling while loading. BindCamera must
		// have run first.
		SetCameraMainMenuRoleCullingMaskVisible(false);
	}
	public void HideLoadingBoxerTips()
	{
		if (!_animLoadingBoxerTips)
		{
			return;
		}
		isShowLoadingBoxerTips = false;
		_animLoadingBoxerTips.Stop();
		_animLoadingBoxerTips.gameObject.SetActive(false);
		// Restores the role's visibility in the main-menu camera and clears the flag, so the end
		// callbacks no longer show the tips.
		SetCameraMainMenuRoleCullingMaskVisible(true);
	}

	/// <summary>
	/// 更新显示能量恢复时间
	/// </summary>
	private void ShowRecoveryEnergyTime()
	{
		if (SaveDataManager.Instance.IsFullEnergy)
		{
			_txtEnergyRecoveryTime.text = LanguageManager.Instance.GetValue(1001036);
		}
		else
		{
			// Shows the remaining recovery time as mm:ss in a localized format string; a different
			// localized text is used when energy is full.
			_txtEnergyRecoveryTime.text = LanguageManager.Instance.GetValueToFormat(1001035, FormatSecondToMinSec(PlayerDataManager.Instance.RecoveryEnergySecond));//能量剩余恢复时间
		}
	}

	string FormatSecondToMinSec(int second)
	{
		// For example, 125 gives min 2 and sec 5, so "02:05". Minutes are not capped: 3725 gives
		// "62:05".
		var sec = second % 60;
		var min = second / 60;
		string str = string.Empty;
		//格式化分钟
		if (min < 10)
		{
			str += "0" + min;
		}
		else
		{
			str += min;
		}
		str += ":";
		//格式化秒
		if (sec < 10)
		{
			str += "0" + sec;
		}
		else
		{
			str += sec;
		}
		return str;
	}


	/// <summary>
	/// 可以播放主界面UI入场动画之后，再显示有奖评价
	/// </summary>
	public void CheckToShowFiveStarWind()
	{
		// The checks run in order: when the "showMarket" switch is off the window is hidden. If
		// the award was already taken, the window and EvaluationDialog are hidden. If the window
		// was never closed, it shows with a 1000 award. Otherwise it is hidden.
		if (!LorroFenAdManager.Instance.CanShowSwich("showMarket"))
		{
			_fiveStarWind.SetActive(false);
			return;
		}
		_fiveStarWind.SetActive(true);
		if (PlayerPrefsTools.HaveGetEvaluationAward)
		{
			_fiveStarWind.SetActive(false);
			EvaluationDialog.Instance.Hide();
		}
		else if (!PlayerDataManager.Instance.ClosedFiveStarWind)
		{
			_txtFiveStarAward.text = 1000.ToString();  //奖励一千游戏币
			_fiveStarWind.SetActive(true);
		}
		else
		{
			_fiveStarWind.SetActive(false);
			EvaluationDialog.Instance.Hide();
		}
	}

	private void CloseFiveStarWind()
	{
		_fiveStarWind.SetActive(false);
		// Records the close; while ClosedFiveStarWind is true, CheckToShowFiveStarWind keeps the
		// window hidden.
		PlayerDataManager.Instance.DoneCloseFiveStarWind();
	}

	/// <summary>
	/// 是否只显示MainMainDialog
	/// </summary>
	/// <returns></returns>
	private bool IsOnlyShowMainmenuDialog()
	{
		// Returns true only when no dialog other than the main menu is visible; an empty
		// collection also gives true.
		foreach (var item in UIManager.Instance.DicDialogs.Values)
		{
			if (item.IsVisble && item.DialogType != UIManager.UIDialogType.MainMenuDialog)  //判断集合中元素可见性
			{
				return false;
			}
		}
		return true;
	}


	/// <summary>
	/// 发起购买成功之后
	/// 当弹出超级大礼包之后，将大礼包角标移除
	/// </summary>
	public void HideNoAdvIcon()
	{
		_goNoAdv.SetActive(false);
	}

	public void ShowVip()
	{
		// Each call hides both the VIP button and the VIP icon; AfterShow calls it on every show.
		_VipShow.SetActive(false);
		_VIPIcon.SetActive(false);
	}

	public void ShowZombie()
	{
		// Hides the zombie button; AfterShow calls this on every show.
		ZombieShow.gameObject.SetActive(false);
	}

	private void IsNeedCheckPayResult()
	{
	}

    /// <summary>
    /// 侧边栏的种类
    /// </summary>
	public enum SubDialogType
	{
		/// <summary>
		/// Play is the value for which ActiveSubDialogImg lights none of the top buttons.
		/// </summary>
		Play,
		Glove,
		Short,
		Boxer
	}

}
