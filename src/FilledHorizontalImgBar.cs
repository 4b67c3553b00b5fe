using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A horizontal bar filled by the image's width: a fill of 0.5 gives half the full width.
/// </summary>
public class FilledHorizontalImgBar
{
    private Image _image;
    private float _fullWidth;

    public FilledHorizontalImgBar(Image image, float fullWidth)
    {
        _image = image;
        _fullWidth = fullWidth;
    }

    public void SetFillAmount(float fillAmount)
    {
        RectTransform rect = _image.rectTransform;
        rect.sizeDelta = new Vector2(fillAmount * _fullWidth, rect.sizeDelta.y);
    }
}
