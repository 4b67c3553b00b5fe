namespace SceneMoudle
{
    /// <summary>
    /// The scenes by build index.
    /// </summary>
    public enum SceneNum
    {
        MainMenu,
        GamePlay,
    }
}
