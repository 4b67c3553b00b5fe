using System;
using UnityEngine;

/// <summary>
/// A dialog: one view under the UI canvas, shown and hidden through its root CanvasGroup.
/// </summary>
public class BaseDialog
{
    public Transform PanelTran;
    protected CanvasGroup _canvasGroup;

    private bool _isVisble;

    public bool IsVisble
    {
        get { return _isVisble; }
    }

    public UIManager.UIDialogType DialogType
    {
        get { return (UIManager.UIDialogType)Enum.Parse(typeof(UIManager.UIDialogType), GetType().Name); }
    }

    public virtual void Init() { }
    public virtual void AfterShow() { }
    public virtual void AfterHide() { }
    public virtual void Update() { }
    public virtual void RecycleCom() { }

    public virtual void CanvasShowLogic()
    {
        _canvasGroup.alpha = 1;
        _canvasGroup.blocksRaycasts = true;
    }

    public virtual void CanvasHideLogic()
    {
        _canvasGroup.alpha = 0;
        _canvasGroup.blocksRaycasts = false;
    }

    public void Show()
    {
        _isVisble = true;
        CanvasShowLogic();
        AfterShow();
    }

    public void Show(bool isLast, int index)
    {
        Show();
        SetHierarchy(isLast, index);
    }

    public void Hide()
    {
        _isVisble = false;
        CanvasHideLogic();
        RecycleCom();
        AfterHide();
    }

    public virtual void SetHierarchy(bool isLast, int index = 0)
    {
        if (isLast)
        {
            PanelTran.SetAsLastSibling();
        }
        else
        {
            PanelTran.SetSiblingIndex(index);
        }
    }
}

/// <summary>
/// The dialog of class T, made on first use from the view UI/&lt;class name&gt; and hidden until shown.
/// </summary>
public class BaseDialog<T> : BaseDialog where T : BaseDialog<T>, new()
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            // A dialog whose view was destroyed with the canvas is made again.
            if (_instance == null || !_instance.PanelTran)
            {
                T dialog = new T();
                GameObject prefab = Resources.Load<GameObject>("UI/" + typeof(T).Name);
                dialog.PanelTran = UnityEngine.Object.Instantiate(prefab, UIManager.Instance.CanvasTran).transform;
                dialog._canvasGroup = dialog.PanelTran.GetComponent<CanvasGroup>();
                _instance = dialog;
                dialog.Init();
                dialog._canvasGroup.alpha = 0;
                dialog._canvasGroup.blocksRaycasts = false;
                UIManager.Instance.DicDialogs[dialog.DialogType] = dialog;
            }
            return _instance;
        }
    }
}
