using UnityEngine;

/// <summary>
/// A panel of the main menu. Its visibility is its own flag, since the three shop panels share one root.
/// </summary>
public class MainMenuSubDialog
{
    private GameObject _root;
    private bool _isVisble;

    public bool IsVisble
    {
        get { return _isVisble; }
    }

    public virtual void BindSubDialog(GameObject root)
    {
        _root = root;
    }

    public virtual void Show()
    {
        _isVisble = true;
        _root.SetActive(true);
    }

    public void Hide()
    {
        _isVisble = false;
        _root.SetActive(false);
    }
}
