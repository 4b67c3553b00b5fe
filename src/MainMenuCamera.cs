using UnityEngine;

/// <summary>
/// The main menu camera: shows or hides the role layer, and plays its two view moves.
/// </summary>
public class MainMenuCamera : MonoBehaviour
{
    private const int LAYER_ROLE = 8;
    private const string ANIM_NAME_SHOW_VIEW = "Camera_ShowView";
    private const string ANIM_NAME_BACK_ORIGINAL_VIEW = "Camera_BackOriginalView";

    private Camera _camera;
    private Animation _anim;

    void Awake()
    {
        _camera = GetComponent<Camera>();
        _anim = GetComponent<Animation>();
    }

    public void SetRoleCullingVisible(bool isVisible)
    {
        if (isVisible)
        {
            _camera.cullingMask |= 1 << LAYER_ROLE;
        }
        else
        {
            _camera.cullingMask &= ~(1 << LAYER_ROLE);
        }
    }

    public void PlayShowViewAnim()
    {
        _anim.Play(ANIM_NAME_SHOW_VIEW);
    }

    public void PlayBackOriginalViewAnim()
    {
        _anim.Play(ANIM_NAME_BACK_ORIGINAL_VIEW);
    }
}
