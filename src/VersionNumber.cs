using UnityEngine;

/// <summary>
/// The version shown on the menus and written to the log: the application's version.
/// </summary>
public static class VersionNumber
{
	public static string GetVersionNumber()
	{
		return Application.version;
	}
}
