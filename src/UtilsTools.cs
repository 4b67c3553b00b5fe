/*
 * Shared icon paths, localized item names, the current timestamp and the unpausing of game time.
 */
using UnityEngine;

public static class UtilsTools
{
    public static string MoneyIconPath
    {
        get { return "Art/Icon/Money"; }
    }

    public static string EnergyIconPath
    {
        get { return "Art/Icon/Energy"; }
    }

    public static string ItemMoneyName
    {
        get { return LanguageManager.Instance.GetValue(1022001); }
    }

    public static string ItemEnergyName
    {
        get { return LanguageManager.Instance.GetValue(1022002); }
    }

    public static int GetTimeNowTimeStamp()
    {
        return MainMenuDialog.GetTimeNowTimeStamp();
    }

    public static void ResumeGame()
    {
        // A timeScale of 1 restores normal speed for scaled time after a pause.
        Time.timeScale = 1;
    }
}
