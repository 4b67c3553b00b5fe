/*
 * Fills the ready screen with the rival of the coming fight. AfterShow reads the rival at the
 * saved CurEnemyIndex from SaveDataManager's rival array and shows its name, score, logo and
 * colour under a localized title.
 */
using SceneMoudle;
using UnityEngine.UI;

/// <summary>
/// Shown once the fight's scene has loaded: the rival club about to be fought.
/// </summary>
public class ReadyDialog : BaseDialog<ReadyDialog>
{
    private Text _txtTitle;
    private Text _txtEnemyName;
    private Text _txtEnemyScore;
    private Image _imgEnemyLogo;
    private Image _imgEnemyColor;

    private SceneLoader _loader;

    #region 公共方法
    /// <summary>
    /// The views are found once here, and AfterShow writes into them on each show.
    /// </summary>
    public override void Init()
    {
        base.Init();
        _txtTitle = PanelTran.Find("TxtTitle").GetComponent<Text>();
        _txtEnemyName = PanelTran.Find("Enemy/TxtName").GetComponent<Text>();
        _txtEnemyScore = PanelTran.Find("Enemy/TxtScore").GetComponent<Text>();
        _imgEnemyLogo = PanelTran.Find("Enemy/ImgLogo").GetComponent<Image>();
        _imgEnemyColor = PanelTran.Find("Enemy/ImgColor").GetComponent<Image>();
    }

    public void BindLoader(SceneLoader loader)
    {
        _loader = loader;
    }

    /// <summary>
    /// Shows the rival that SaveDataManager.RandomNewEnemy picked.
    /// </summary>
    public override void AfterShow()
    {
        base.AfterShow();
        SaveDataManager saveData = SaveDataManager.Instance;
        // CurEnemyIndex is the value RandomNewEnemy stored, an index from 0 up to the array length
        // minus one, so with the four starting rivals it is 0 to 3.
        JsonEnemyClubInfo enemy = saveData.EnemyClubInfos[saveData.JsonSaveData.CurEnemyIndex];
        _txtTitle.text = LanguageManager.Instance.GetValue(1021001);
        _txtEnemyName.text = enemy.Name;
        _txtEnemyScore.text = enemy.Score.ToString();
        _imgEnemyLogo.sprite = UITools.LoadSprite(enemy.LogoIconPath);
        _imgEnemyColor.sprite = UITools.LoadSprite(enemy.ColorPath);
    }
    #endregion
}
