/*
 * A plain helper class bound to one property row under a given transform. The constructor caches
 * the row's bar, value text and title text. RefreshInfo uses the PropertyType fixed at
 * construction to choose the localized name and which BoxerContent stat to show. SetInfo fills the
 * bar against a maximum of 500 and writes the value, colored orange, alongside 500 into a
 * localized format.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Uiboxer界面属性信息组件类
/// </summary>
public class UiboxerPropertyInfo
{
    private const string COLOR_PROPERTY = "#DE542AFF"; //数值颜色

    public enum PropertyType
    {
        Vitality,
        Strength,
        Stamina,
        Speed,
    }

    private Text _txtPropertyName; //属性名字
    private Image _imgValueBar; //数值进度条
    private Text txtPropertyValue; //数值text
    private PropertyType _propertyType;

    public UiboxerPropertyInfo(Transform root, PropertyType propertyType)
    {
        _propertyType = propertyType;
        _imgValueBar = root.Find("Img_ValueBar").GetComponent<Image>();
        txtPropertyValue = root.Find("Txt_Value").GetComponent<Text>();
        _txtPropertyName = root.Find("Txt_Title").GetComponent<Text>();
    }

    /// <summary>
    /// 刷新属性信息
    /// </summary>
    /// <param name="boxerContent"></param>
    public void RefreshInfo(BoxerContent boxerContent)
    {
        // An enum value outside the four cases leaves the row unchanged.
        switch (_propertyType)
        {
            case PropertyType.Vitality:
                _txtPropertyName.text = LanguageManager.Instance.GetValue(1001002);
                SetInfo(boxerContent.Vitality);
                break;
            case PropertyType.Strength:
                _txtPropertyName.text = LanguageManager.Instance.GetValue(1001001);
                SetInfo(boxerContent.Strength);
                break;
            case PropertyType.Stamina:
                _txtPropertyName.text = LanguageManager.Instance.GetValue(1001003);
                SetInfo(boxerContent.Stamina);
                break;
            case PropertyType.Speed:
                _txtPropertyName.text = LanguageManager.Instance.GetValue(1001004);
                SetInfo(boxerContent.Speed);
                break;
        }
    }

    private void SetInfo(float propertyValue)
    {
        // A value of 250 gives a fill of 0.5; Unity clamps fillAmount to 0–1, so 600 shows a full
        // bar.
        _imgValueBar.fillAmount = propertyValue / 500;
        string strValue = UITools.SetTxtContentColor(COLOR_PROPERTY, propertyValue.ToString());
        // The format receives the colored value and the fixed maximum, e.g. 250 and 500.
        txtPropertyValue.text = LanguageManager.Instance.GetValueToFormat(3001005, strValue, 500.ToString());
    }
}
