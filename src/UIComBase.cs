using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A list item on its view UI/Item/&lt;type&gt;. A recycled item's view is kept, deactivated, and
/// taken by the next item of that type.
/// </summary>
public class UIComBase
{
    private static readonly Dictionary<UIComType, Stack<GameObject>> _dicRecycled = new Dictionary<UIComType, Stack<GameObject>>();

    private readonly UIComType _type;
    protected Transform _comTran;

    public UIComBase(UIComType type, Transform parent)
    {
        _type = type;
        GameObject go = TakeRecycled(type);
        if (go)
        {
            go.transform.SetParent(parent);
        }
        else
        {
            go = Object.Instantiate(Resources.Load<GameObject>("UI/Item/" + type), parent);
        }
        _comTran = go.transform;
    }

    public void SetVisble(bool isVisble)
    {
        _comTran.gameObject.SetActive(isVisble);
    }

    public virtual void Recycle()
    {
        _comTran.gameObject.SetActive(false);
        _dicRecycled[_type].Push(_comTran.gameObject);
    }

    /// <summary>
    /// A recycled view of that type, or null; views destroyed meanwhile (with the canvas) are dropped.
    /// </summary>
    private static GameObject TakeRecycled(UIComType type)
    {
        Stack<GameObject> recycled;
        if (!_dicRecycled.TryGetValue(type, out recycled))
        {
            recycled = new Stack<GameObject>();
            _dicRecycled[type] = recycled;
        }
        while (recycled.Count > 0)
        {
            GameObject go = recycled.Pop();
            if (go)
            {
                return go;
            }
        }
        return null;
    }
}
