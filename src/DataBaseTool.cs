using System.IO;
using UnityEngine;

/// <summary>
/// Text files in the app's persistent data folder.
/// </summary>
public class DataBaseTool
{
	public static void WriteTXT(string text, string fileName)
	{
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(Path.Combine(Application.persistentDataPath, fileName), text);
	}

	/// <summary>
	/// Null when the file is not there yet.
	/// </summary>
	public static string ReadTXT(string fileName)
	{
		string path = Path.Combine(Application.persistentDataPath, fileName);
		return File.Exists(path) ? File.ReadAllText(path) : null;
	}
}
