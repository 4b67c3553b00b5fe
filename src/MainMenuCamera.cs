using UnityEngine;

/// <summary>
/// The main menu camera: shows or hides the role layer, and plays its two view moves.
/// </summary>
public class MainMenuCamera : MonoBehaviour
{
    private const int LAYER_ROLE = 8;
    private const string ANIM_NAME_SHOW_VIEW = "Camera_ShowView";
    private const string ANIM_NAME_BACK_ORIGINAL_VIEW = "Camera_BackOriginalView";

    public void SetRoleCullingVisible(bool isVisible)
    {
        Camera camera = GetComponent<Camera>();
        if (isVisible)
        {
            camera.cullingMask |= 1 << LAYER_ROLE;
        }
        else
        {
            camera.cullingMask &= ~(1 << LAYER_ROLE);
        }
    }

    public void PlayShowViewAnim()
    {
        GetComponent<Animation>().Play(ANIM_NAME_SHOW_VIEW);
    }

    public void PlayBackOriginalViewAnim()
    {
        GetComponent<Animation>().Play(ANIM_NAME_BACK_ORIGINAL_VIEW);
    }
}
