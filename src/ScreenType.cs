/// <summary>
/// Menu screens; the value indexes MenuManager's screen list.
/// </summary>
public enum ScreenType
{
    Home,
    SinglePlayer,
    Multiplayer,
    Customize,
    Loading
}
