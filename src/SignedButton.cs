using UnityEngine;

/// <summary>
/// One day of the check-in dialog. Every frame it shows its check-in, disabled or signed button from
/// the saved sign count: days up to the count are signed, the next day is today until it is signed,
/// later days are disabled. Today's day hands its coins and buttons to the check-in flow.
/// </summary>
public class SignedButton : MonoBehaviour
{
    public static int NowDayCoin;

    public int Day;
    public int Coin;

    private GameObject _btnClockIn;
    private GameObject _btnDisableSign;
    private GameObject _btnHaveSign;

    void Start()
    {
        _btnClockIn = transform.Find("BtnClockIn").gameObject;
        _btnDisableSign = transform.Find("BtnDisableSign").gameObject;
        _btnHaveSign = transform.Find("BtnHaveSign").gameObject;
    }

    void Update()
    {
        int signedNum = PlayerPrefs.GetInt(PlayerDataManager.SignedNum, 0);
        bool isToday = Day == signedNum + 1 && PlayerPrefs.GetInt(PlayerDataManager.Signed, 0) == 0;
        _btnHaveSign.SetActive(Day <= signedNum);
        _btnClockIn.SetActive(isToday);
        _btnDisableSign.SetActive(Day > signedNum && !isToday);
        if (isToday)
        {
            NowDayCoin = Coin;
            MainMenuDialog.Instance.Current_signedButton = _btnClockIn;
            MainMenuDialog.Instance.Current_objHaveSigned = _btnHaveSign;
        }
    }
}
