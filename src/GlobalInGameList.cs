/*
 * Keeps one static list of scene objects per ObjectInGameType and notifies subscribers when
 * objects join or leave. AddGameObject creates a type's list on first use, appends the object,
 * then fires that type's add callback; RemoveGameObject removes it and then fires the remove
 * callback. Callbacks are multicast delegates kept per type in two public dictionaries and managed
 * through the Add_/Remove_ methods.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GlobalInGameList : MonoBehaviour
{
	public delegate void OnListChange(GameObject oGameObject);

	private static Dictionary<ObjectInGameType, List<GameObject>> m_sObjectList = new Dictionary<ObjectInGameType, List<GameObject>>();

	public static Dictionary<ObjectInGameType, GlobalInGameList.OnListChange> m_oAddElementCallBack = new Dictionary<ObjectInGameType, GlobalInGameList.OnListChange>();

	public static Dictionary<ObjectInGameType, GlobalInGameList.OnListChange> m_oRemoveElementCallBack = new Dictionary<ObjectInGameType, GlobalInGameList.OnListChange>();

	public static void AddGameObject(GameObject oGameObject, ObjectInGameType eObjectInGameType)
	{
		List<GameObject> list = null;
		if (!GlobalInGameList.m_sObjectList.TryGetValue(eObjectInGameType, out list))
		{
			list = new List<GameObject>();
			GlobalInGameList.m_sObjectList[eObjectInGameType] = list;
		}
		list.Add(oGameObject);
		// The null check matters because Remove_AddCallback can strip every handler, leaving a
		// null delegate under an existing key. The callback runs after the append, so handlers
		// already see the object in the list.
		if (GlobalInGameList.m_oAddElementCallBack.ContainsKey(eObjectInGameType) && GlobalInGameList.m_oAddElementCallBack[eObjectInGameType] != null)
		{
			GlobalInGameList.m_oAddElementCallBack[eObjectInGameType](oGameObject);
		}
	}

	public static void RemoveGameObject(GameObject oGameObject, ObjectInGameType eObjectInGameType)
	{
		// The type must have had at least one AddGameObject call first, or this indexer throws
		// KeyNotFoundException. List.Remove drops only the first match, so an object added twice
		// stays listed once.
		GlobalInGameList.m_sObjectList[eObjectInGameType].Remove(oGameObject);
		if (GlobalInGameList.m_oRemoveElementCallBack.ContainsKey(eObjectInGameType) && GlobalInGameList.m_oRemoveElementCallBack[eObjectInGameType] != null)
		{
			GlobalInGameList.m_oRemoveElementCallBack[eObjectInGameType](oGameObject);
		}
	}

	/// <summary>
	/// Returns the stored list itself, so callers see later changes and can alter it. For a type
	/// never added it returns null, not an empty list.
	/// </summary>
	public static List<GameObject> GetGameObjectList(ObjectInGameType eObjectInGameType)
	{
		List<GameObject> result = null;
		GlobalInGameList.m_sObjectList.TryGetValue(eObjectInGameType, out result);
		return result;
	}

	/// <summary>
	/// Combines handlers, so one type can have several subscribers, all called in order.
	/// </summary>
	public static void Add_AddCallback(GlobalInGameList.OnListChange oOnListChangeCallback, ObjectInGameType eObjectInGameType)
	{
		if (!GlobalInGameList.m_oAddElementCallBack.ContainsKey(eObjectInGameType))
		{
			GlobalInGameList.m_oAddElementCallBack[eObjectInGameType] = oOnListChangeCallback;
		}
		else
		{
			GlobalInGameList.m_oAddElementCallBack[eObjectInGameType] += oOnListChangeCallback;
		}
	}

	public static void Add_RemoveCallback(GlobalInGameList.OnListChange oOnListChangeCallback, ObjectInGameType eObjectInGameType)
	{
		if (!GlobalInGameList.m_oRemoveElementCallBack.ContainsKey(eObjectInGameType))
		{
			GlobalInGameList.m_oRemoveElementCallBack[eObjectInGameType] = oOnListChangeCallback;
		}
		else
		{
			GlobalInGameList.m_oRemoveElementCallBack[eObjectInGameType] += oOnListChangeCallback;
		}
	}

	public static void Remove_AddCallback(GlobalInGameList.OnListChange oOnListChangeCallback, ObjectInGameType eObjectInGameType)
	{
		// The type must already have a key, because -= reads the indexer first. Removing the last
		// handler stores null rather than removing the key.
		GlobalInGameList.m_oAddElementCallBack[eObjectInGameType] -= oOnListChangeCallback;
	}

	public static void Remove_RemoveCallback(GlobalInGameList.OnListChange oOnListChangeCallback, ObjectInGameType eObjectInGameType)
	{
		GlobalInGameList.m_oRemoveElementCallBack[eObjectInGameType] -= oOnListChangeCallback;
	}
}
