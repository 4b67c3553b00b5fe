namespace SceneMoudle
{
    /// <summary>
    /// Loads scenes, either in the background or behind the curtain.
    /// </summary>
    public class SceneManager
    {
        private static SceneManager _instance;

        public static SceneManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SceneManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Starts loading the scene in the background; the loader tells its progress.
        /// </summary>
        public SceneLoader LoadSceneWithOutLoadingScene(int index)
        {
            return new SceneLoader(UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(index));
        }

        /// <summary>
        /// Plays the curtain; at black every other dialog hides and the scene loads.
        /// </summary>
        public void LoadSceneByIndex(int index)
        {
            CurtainDialog.Instance.PlayCompleteInterlude(() =>
            {
                UIManager.Instance.HideAllDialogs(CurtainDialog.Instance);
                UnityEngine.SceneManagement.SceneManager.LoadScene(index);
            });
        }
    }
}
