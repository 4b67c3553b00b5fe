/*
 * Finds the four property rows by name under a root, Vitality, Strength, Stamina and Speed, each
 * bound as a UiboxerPropertyInfo of that type. RefreshInfo passes the same BoxerContent to all
 * four in that order. The shop panels call it with the star boxer's row each time one of them is
 * shown.
 */
using UnityEngine;

/// <summary>
/// The star boxer's four property bars in the shop panels.
/// </summary>
public class MainMenuBoxerInfo
{
    private UiboxerPropertyInfo[] _propertyInfos;

    public MainMenuBoxerInfo(GameObject root)
    {
        _propertyInfos = new UiboxerPropertyInfo[]
        {
            new UiboxerPropertyInfo(root.transform.Find("Vitality"), UiboxerPropertyInfo.PropertyType.Vitality),
            new UiboxerPropertyInfo(root.transform.Find("Strength"), UiboxerPropertyInfo.PropertyType.Strength),
            new UiboxerPropertyInfo(root.transform.Find("Stamina"), UiboxerPropertyInfo.PropertyType.Stamina),
            new UiboxerPropertyInfo(root.transform.Find("Speed"), UiboxerPropertyInfo.PropertyType.Speed),
        };
    }

    public void RefreshInfo(BoxerContent boxerContent)
    {
        foreach (UiboxerPropertyInfo propertyInfo in _propertyInfos)
        {
            propertyInfo.RefreshInfo(boxerContent);
        }
    }
}
