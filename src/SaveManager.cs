using System.IO;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// The player's settings. Each value is kept twice: in PlayerPrefs, and in a copy file beside the
/// saves (S_COPY_FILE_NAME in Application.dataPath), which is written with it.
/// A getter reads PlayerPrefs, then the copy when PlayerPrefs lacks the key, then gives the default.
/// GetMaxSavedInt reads both and gives the larger, so a counter (ConfigManager's number of games
/// played) does not go down when one copy is lost or older.
/// </summary>
public static class SaveManager
{
	// -------------------------------------
	// Member data
	// -------------------------------------
	public const string S_COPY_FILE_NAME = "Settings.json";


	// -------------------------------------
	// Get
	// -------------------------------------
	public static int GetInt(string sKey, int iDefault)
	{
		if (PlayerPrefs.HasKey(sKey))
		{
			return PlayerPrefs.GetInt(sKey, iDefault);
		}
		int iValue = iDefault;
		ReadCopy().GetDataVerif(sKey, ref iValue);
		return iValue;
	}

	public static float GetFloat(string sKey, float fDefault)
	{
		if (PlayerPrefs.HasKey(sKey))
		{
			return PlayerPrefs.GetFloat(sKey, fDefault);
		}
		float fValue = fDefault;
		ReadCopy().GetDataVerif(sKey, ref fValue);
		return fValue;
	}

	public static string Getstring(string sKey, string sDefault)
	{
		if (PlayerPrefs.HasKey(sKey))
		{
			return PlayerPrefs.GetString(sKey, sDefault);
		}
		string sValue = sDefault;
		ReadCopy().GetDataVerif(sKey, ref sValue);
		return sValue;
	}

	/// <summary>
	/// The larger of the two saved copies; the default when neither has the key.
	/// </summary>
	public static int GetMaxSavedInt(string sKey, int iDefault)
	{
		JObject oCopy = ReadCopy();
		bool bInPrefs = PlayerPrefs.HasKey(sKey);
		bool bInCopy = oCopy[sKey] != null;
		if (!bInPrefs && !bInCopy)
		{
			return iDefault;
		}
		int iPrefsValue = bInPrefs ? PlayerPrefs.GetInt(sKey, iDefault) : int.MinValue;
		int iCopyValue = int.MinValue;
		oCopy.GetDataVerif(sKey, ref iCopyValue);
		return Mathf.Max(iPrefsValue, iCopyValue);
	}


	// -------------------------------------
	// Set
	// -------------------------------------
	public static void SetInt(string sKey, int iValue)
	{
		PlayerPrefs.SetInt(sKey, iValue);
		WriteCopy(sKey, iValue);
	}

	public static void SetFloat(string sKey, float fValue)
	{
		PlayerPrefs.SetFloat(sKey, fValue);
		WriteCopy(sKey, fValue);
	}

	public static void Setstring(string sKey, string sValue)
	{
		if (sValue == null)
		{
			sValue = string.Empty;
		}
		PlayerPrefs.SetString(sKey, sValue);
		WriteCopy(sKey, sValue);
	}


	// -------------------------------------
	// Copy file
	// -------------------------------------
	private static string GetCopyPath()
	{
		return Application.dataPath + "/" + S_COPY_FILE_NAME;
	}

	/// <summary>
	/// The copy as it is on disk; empty when the file is missing or unreadable.
	/// </summary>
	private static JObject ReadCopy()
	{
		string sPath = GetCopyPath();
		if (!File.Exists(sPath))
		{
			return new JObject();
		}
		try
		{
			return JObject.Parse(File.ReadAllText(sPath));
		}
		catch (System.Exception oException)
		{
			Debug.LogWarning("SaveManager: cannot read " + sPath + ": " + oException.Message);
			return new JObject();
		}
	}

	private static void WriteCopy(string sKey, JToken oValue)
	{
		JObject oCopy = ReadCopy();
		oCopy[sKey] = oValue;
		try
		{
			Directory.CreateDirectory(Path.GetDirectoryName(GetCopyPath()));
			File.WriteAllText(GetCopyPath(), oCopy.ToString());
		}
		catch (System.Exception oException)
		{
			Debug.LogWarning("SaveManager: cannot write " + GetCopyPath() + ": " + oException.Message);
		}
	}
}
