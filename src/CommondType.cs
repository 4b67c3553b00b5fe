/// <summary>
/// The fight's input commands.
/// </summary>
public enum CommondType
{
    CrossLeft,
    CrossRight,
    MoveBehind,
    MoveLeft,
    MoveRight,
    HookLeft,
    HookRight,
    UpHookLeft,
    UpHookRight,
    Dodge,
    GuardOpen,
    GuardClose,
}
