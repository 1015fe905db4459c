/// <summary>
/// Rich-text helpers for UI texts.
/// </summary>
public class HtmlText
{
	public static string Format(string text, string color, int size)
	{
		return "<color=#" + color + "><size=" + size + ">" + text + "</size></color>";
	}

	/// <summary>
	/// Puts arg where the format has %s.
	/// </summary>
	public static string sprintf(string format, string arg)
	{
		return format.Replace("%s", arg);
	}
}
