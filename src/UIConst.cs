/// <summary>
/// Names of the UI screens, as the UI manager knows their prefabs.
/// </summary>
public class UIConst
{
    public const string Home = "Home";
    public const string End = "End";
    public const string Toolbar = "Toolbar";
    public const string Check = "Check";
    public const string Achievement = "Achievement";
    public const string Treasure = "Treasure";
    public const string Alert = "Alert";
    public const string Loading = "Loading";
}
