using UnityEngine.UI;

/// <summary>
/// A button drawn with several images; it clicks like any Button.
/// </summary>
public class MultiImageButton : Button
{
}
