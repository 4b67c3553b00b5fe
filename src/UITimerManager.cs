/// <summary>
/// Raises UpdateDelegateEvent every frame, for the dialogs, which are not MonoBehaviours.
/// </summary>
public class UITimerManager : MonoSingleton<UITimerManager>
{
    public delegate void UpdateDelegate();
    public event UpdateDelegate UpdateDelegateEvent;

    void Update()
    {
        if (UpdateDelegateEvent != null)
        {
            UpdateDelegateEvent();
        }
    }
}
