using SceneMoudle;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// First entry into the game: the main menu scene's object. It makes the menu's cameras, shows the
/// main menu at launch and on every later load of the main menu scene, each time with its five-star
/// window, and opens the day's check-in.
/// </summary>
public class MainMenuStartIn : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        GameObject cameraPrefab = Resources.Load<GameObject>("Camera/MainMenuCamera");
        MainMenuCamera cameraMainMenu = Instantiate(cameraPrefab, null).GetComponent<MainMenuCamera>();
        Camera cameraReady = new GameObject("CameraReady").AddComponent<Camera>();
        MainMenuDialog.Instance.BindCamera(cameraMainMenu, cameraReady);
        MainMenuDialog.Instance.BindMainMenuStartInComm(this);
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += OnSceneLoaded;
    }

    void Start()
    {
        SoundManager.Instance.RefreshMusic();
        MainMenuDialog.Instance.Show();
        MainMenuDialog.Instance.CheckToShowFiveStarWind();
        PlayerDataManager.Instance.RestartSignNum();
        if (PlayerDataManager.Instance.HaveDayAward)
        {
            PlayerDataManager.Instance.DoneDayAward();
        }
    }

    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        if (scene.buildIndex == (int)SceneNum.MainMenu)
        {
            MainMenuDialog.Instance.Show();
            MainMenuDialog.Instance.CheckToShowFiveStarWind();
        }
    }
}
