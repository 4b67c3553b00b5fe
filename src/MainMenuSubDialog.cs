using UnityEngine;

/// <summary>
/// A panel of the main menu. Its visibility is its own flag, since the three shop panels share one root.
/// </summary>
public class MainMenuSubDialog
{
    protected GameObject _root;

    public bool IsVisble { get; private set; }

    public virtual void BindSubDialog(GameObject root)
    {
        _root = root;
    }

    public virtual void Show()
    {
        IsVisble = true;
        _root.SetActive(true);
    }

    public void Hide()
    {
        IsVisble = false;
        _root.SetActive(false);
    }
}
