using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// Helpers shared by the scripts: rich-text tags for TextMeshPro, a coroutine wait that ignores the
/// time scale, creation of classes by reflection and the save helpers for lists of ISaveLoad
/// objects. Each is called both as MonoExt.X(a, b) and as a.X(b).
/// </summary>
public static class MonoExt
{
	// -------------------------------------
	// Save keys
	// -------------------------------------
	/// <summary>
	/// Each list entry is saved as { "TypeName": full type name, "Data": the entry's own AddData },
	/// so an entry of a derived class is created again with its own class on load.
	/// </summary>
	private const string S_LIST_ENTRY_TYPE = "TypeName";
	private const string S_LIST_ENTRY_DATA = "Data";


	// -------------------------------------
	// Rich text
	// -------------------------------------
	/// <summary>
	/// "ICON_Prestige" gives &lt;sprite name="ICON_Prestige"&gt;, the TextMeshPro tag that shows that
	/// sprite of the sprite asset inside the text.
	/// </summary>
	public static string GetSpriteRichText(this string sSpriteName)
	{
		return "<sprite name=\"" + sSpriteName + "\">";
	}

	public static string GetSpriteRichText(this MonoBehaviour oMono, string sSpriteName)
	{
		return GetSpriteRichText(sSpriteName);
	}

	/// <summary>
	/// Six hexadecimal digits RRGGBB, without '#' and without alpha (callers write "&lt;color=#{0}&gt;").
	/// CharacterDisplay saves colours this way and reads them back with HexToColor.
	/// </summary>
	public static string ColorToHex(this Color32 oColor)
	{
		return oColor.r.ToString("X2") + oColor.g.ToString("X2") + oColor.b.ToString("X2");
	}

	public static string ColorToHex(this MonoBehaviour oMono, Color32 oColor)
	{
		return ColorToHex(oColor);
	}

	/// <summary>
	/// Reads the first six digits as RRGGBB; alpha is always 1. Longer strings keep only those six
	/// ("759756F" is the infection green 75 97 56).
	/// </summary>
	public static Color HexToColor(this MonoBehaviour oMono, string sHex)
	{
		byte r = byte.Parse(sHex.Substring(0, 2), NumberStyles.HexNumber);
		byte g = byte.Parse(sHex.Substring(2, 2), NumberStyles.HexNumber);
		byte b = byte.Parse(sHex.Substring(4, 2), NumberStyles.HexNumber);
		return new Color32(r, g, b, 255);
	}

	/// <summary>
	/// Wraps the text in a colour tag: &lt;color=#RRGGBB&gt;text&lt;/color&gt;.
	/// </summary>
	public static string GetRichTextColor(this Color oColor, string sText)
	{
		return "<color=#" + ColorToHex(oColor) + ">" + sText + "</color>";
	}

	/// <summary>
	/// Same as GetRichTextColor(Color, string), written from the text side:
	/// "{0} {1}\n".GetRichTextColor(oColor) colours a format string before AppendFormat.
	/// </summary>
	public static string GetRichTextColor(this string sText, Color oColor)
	{
		return GetRichTextColor(oColor, sText);
	}

	public static string GetRichTextColor(this MonoBehaviour oMono, Color oColor, string sText)
	{
		return GetRichTextColor(oColor, sText);
	}

	/// <summary>
	/// The size is a percentage of the text's own size: 80 gives &lt;size=80%&gt;text&lt;/size&gt;.
	/// </summary>
	public static string GetRichTextSize(this int iSizePercentage, string sText)
	{
		return "<size=" + iSizePercentage + "%>" + sText + "</size>";
	}

	public static string GetRichTextSize(this MonoBehaviour oMono, int iSizePercentage, string sText)
	{
		return GetRichTextSize(iSizePercentage, sText);
	}

	/// <summary>
	/// The localized text marks a coloured part as [TOKEN]...[/TOKEN]; both marks become the colour
	/// tag of the given colour.
	/// </summary>
	public static string ReplaceColorTokenRichText(Color oColor, string sText, string sToken)
	{
		return sText.Replace("[" + sToken + "]", "<color=#" + ColorToHex(oColor) + ">").Replace("[/" + sToken + "]", "</color>");
	}

	/// <summary>
	/// A fraction shown as a signed whole percentage: -0.2 gives "-20%", 0.155 "+16%", 0 "0%".
	/// </summary>
	public static string GetTextPercentage(float fFraction)
	{
		return Mathf.RoundToInt(fFraction * 100f).ToString("+#;-#;0") + "%";
	}

	/// <summary>
	/// A thin empty line between two entries of a list: the line break, a blank at the given size
	/// percentage, and the line break that starts the next entry.
	/// </summary>
	public static string GetRichTextSmallLine(int iSizePercentage)
	{
		return "\n" + GetRichTextSize(iSizePercentage, " ") + "\n";
	}


	// -------------------------------------
	// Coroutines
	// -------------------------------------
	/// <summary>
	/// Waits the given seconds of real time, so it keeps running while the game is paused
	/// (timeScale 0). Used as yield return StartCoroutine(this.WaitTimeScaleIndependant(1)).
	/// </summary>
	public static IEnumerator WaitTimeScaleIndependant(this MonoBehaviour oMono, float fSeconds)
	{
		float fEndTime = Time.realtimeSinceStartup + fSeconds;
		while (Time.realtimeSinceStartup < fEndTime)
		{
			yield return null;
		}
	}


	// -------------------------------------
	// Reflection
	// -------------------------------------
	/// <summary>
	/// A new instance of the given class through its parameterless constructor, as T; null when
	/// there is no type or it is not a T (the callers assert on null).
	/// </summary>
	public static T GetInstanceFromType<T>(Type oType) where T : class
	{
		if (oType == null)
		{
			return null;
		}
		return Activator.CreateInstance(oType, true) as T;
	}

	/// <summary>
	/// Same with the type's full name as saved by GetType().FullName ("EffectOn_Hit",
	/// "DynamicHelp+HelpRedDoor" for a nested class).
	/// </summary>
	public static T GetInstanceFromTypeName<T>(string sTypeName) where T : class
	{
		if (string.IsNullOrEmpty(sTypeName))
		{
			return null;
		}
		Type oType = Type.GetType(sTypeName);
		if (oType == null)
		{
			oType = typeof(T).Assembly.GetType(sTypeName);
		}
		return GetInstanceFromType<T>(oType);
	}

	public static T GetInstance<T>() where T : class, new()
	{
		return new T();
	}


	// -------------------------------------
	// Save / Load of lists
	// -------------------------------------
	/// <summary>
	/// Writes the list under sKey as an array, one { "TypeName", "Data" } object per entry in list
	/// order.
	/// </summary>
	public static void AddListData<T>(this JObject oData, List<T> oList, string sKey) where T : ISaveLoad
	{
		JArray oArray = new JArray();
		foreach (T oItem in oList)
		{
			JObject oEntry = new JObject();
			oEntry[S_LIST_ENTRY_TYPE] = oItem.GetType().FullName;
			JObject oItemData = new JObject();
			oEntry.Add(S_LIST_ENTRY_DATA, oItemData);
			oItem.AddData(oItemData);
			oArray.Add(oEntry);
		}
		oData[sKey] = oArray;
	}

	/// <summary>
	/// Reads a list written by AddListData. Without the key the list is left as it is.
	/// bLoadInExistingItems false: each saved entry is created again from its type name and added
	/// at the end of the list (callers empty the list first).
	/// bLoadInExistingItems true: the saved entries are read, in order, into the entries already in
	/// the list (DynamicHelp keeps the delays its Awake set and loads only the saved state); saved
	/// entries past the end of the list are created and added.
	/// An entry whose saved class is not a T is skipped.
	/// </summary>
	public static void GetListData<T>(this JObject oData, ref List<T> oList, string sKey, bool bLoadInExistingItems = false) where T : ISaveLoad
	{
		JToken oToken;
		if (!oData.TryGetValue(sKey, out oToken) || !(oToken is JArray))
		{
			return;
		}
		if (oList == null)
		{
			oList = new List<T>();
		}

		JArray oArray = oToken as JArray;
		for (int i = 0; i < oArray.Count; i++)
		{
			JObject oEntry = oArray[i] as JObject;
			if (oEntry == null)
			{
				continue;
			}
			JObject oItemData = oEntry[S_LIST_ENTRY_DATA] as JObject;
			if (oItemData == null)
			{
				oItemData = new JObject();
			}

			if (bLoadInExistingItems && i < oList.Count && oList[i] != null)
			{
				oList[i].GetData(oItemData);
				continue;
			}

			string sTypeName = null;
			oEntry.GetDataVerif(S_LIST_ENTRY_TYPE, ref sTypeName);
			object oNewItem = GetInstanceFromTypeName<object>(sTypeName);
			if (!(oNewItem is T))
			{
				continue;
			}
			T oItem = (T)oNewItem;
			oItem.GetData(oItemData);
			oList.Add(oItem);
		}
	}

	/// <summary>
	/// The key-first form used by UserAlertManager: the same as GetListData(ref list, key).
	/// </summary>
	public static void GetListData<T>(this JObject oData, string sKey, ref List<T> oList) where T : ISaveLoad
	{
		GetListData<T>(oData, ref oList, sKey, false);
	}

	public static void AddArrayData(this JObject oData, int[] iArray, string sKey)
	{
		oData[sKey] = JArray.FromObject(iArray);
	}
}
