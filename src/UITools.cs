using UnityEngine;

public static class UITools
{
    /// <summary>
    /// Wraps the text in a rich text colour tag, e.g. &lt;color=#DE542AFF&gt;250&lt;/color&gt;.
    /// </summary>
    public static string SetTxtContentColor(string color, string text)
    {
        return "<color=" + color + ">" + text + "</color>";
    }

    public static Sprite LoadSprite(string path)
    {
        return Resources.Load<Sprite>(path);
    }
}
