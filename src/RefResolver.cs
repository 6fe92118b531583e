using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;

/// <summary>
/// Turns the ids written in a save back into references once every object is loaded.
/// A save writes a reference as the id of the object it points to (a Character's sUniqueID, an
/// ObjectOnMap's m_sUniqueID), or "_null_" for no object. Loading then goes in three steps
/// (MapSaveLoad.EndLoad):
/// 1. GetData: ReadRefTokenTemp(owner, data, key) notes the id found under key, for this owner and
///    key. Called once per entry for a list, the ids queue up in save order.
/// 2. InitAllRef(list of all loaded objects) maps each id to its object, then ResolveAllRef calls
///    each object's resolve action, where the owners call ResolveOnObject / ResolveList /
///    ResolveBidimensionalArray. Each of these takes the ids it resolves out of the owner's queue
///    for that key, in save order: ResolveOnObject the first one, ResolveList all that are left.
///    So a single reference and a list saved under the same key (ActionInfo's "oObjectOnMap")
///    come back apart, when the single one is resolved first as it was read first.
/// 3. CleanRefSave forgets the ids and the noted tokens (AfterLoad steps in between may still
///    resolve).
/// An id with no loaded object, "_null_" included, resolves to null for a single reference and
/// is left out of a list.
/// </summary>
public class RefResolver<T> where T : class
{
	// -------------------------------------
	// Member data
	// -------------------------------------
	private Func<T, string> m_oGetId;
	private Action<T> m_oResolve;

	/// <summary>
	/// Id to loaded object, built by InitAllRef.
	/// </summary>
	private Dictionary<string, T> m_oObjectById = new Dictionary<string, T>();

	/// <summary>
	/// For each owner (by reference) and key, the ids read by ReadRefTokenTemp not yet resolved.
	/// </summary>
	private Dictionary<object, Dictionary<string, Queue<string>>> m_oRefTokenTemp = new Dictionary<object, Dictionary<string, Queue<string>>>(new OwnerComparer());


	// -------------------------------------
	// Constructors
	// -------------------------------------
	public RefResolver(Func<T, string> oGetId, Action<T> oResolve)
	{
		m_oGetId = oGetId;
		m_oResolve = oResolve;
	}


	// -------------------------------------
	// Load: read the ids
	// -------------------------------------
	/// <summary>
	/// Notes the id saved under sKey in oData for oOwner. Nothing is noted when oData is null or
	/// has no such key.
	/// </summary>
	public void ReadRefTokenTemp(object oOwner, JObject oData, string sKey)
	{
		JToken oToken;
		if (oData == null || !oData.TryGetValue(sKey, out oToken) || oToken == null)
		{
			return;
		}
		string sId = oToken.Type == JTokenType.Null ? null : oToken.ToString();
		GetQueue(oOwner, sKey, true).Enqueue(sId);
	}


	// -------------------------------------
	// Load: all objects are there
	// -------------------------------------
	/// <summary>
	/// Maps the id of every loaded object to it (the map of a previous load is dropped).
	/// </summary>
	public void InitAllRef(List<T> oList)
	{
		m_oObjectById.Clear();
		foreach (T oObject in oList)
		{
			if (oObject == null)
			{
				continue;
			}
			string sId = m_oGetId(oObject);
			if (sId != null)
			{
				m_oObjectById[sId] = oObject;
			}
		}
	}

	/// <summary>
	/// Calls the resolve action of each object (on a copy of the list, as resolving may add or
	/// remove objects).
	/// </summary>
	public void ResolveAllRef(List<T> oList)
	{
		foreach (T oObject in new List<T>(oList))
		{
			if (oObject != null)
			{
				m_oResolve(oObject);
			}
		}
	}

	public void CleanRefSave()
	{
		m_oObjectById.Clear();
		m_oRefTokenTemp.Clear();
	}


	// -------------------------------------
	// Resolve
	// -------------------------------------
	/// <summary>
	/// Sets oValue to the object of the first id noted for oOwner and sKey, or to null when that id
	/// has no object of type U. With no id noted, oValue is left as it is.
	/// </summary>
	public void ResolveOnObject<U>(object oOwner, string sKey, ref U oValue) where U : class
	{
		Queue<string> oQueue = GetQueue(oOwner, sKey, false);
		if (oQueue == null || oQueue.Count == 0)
		{
			return;
		}
		oValue = (object)Find(oQueue.Dequeue()) as U;
	}

	/// <summary>
	/// Adds to oList, in save order, the objects of all the ids still noted for oOwner and sKey;
	/// ids with no object of type U are left out. The list is created when null, never cleared.
	/// </summary>
	public void ResolveList<U>(object oOwner, string sKey, ref List<U> oList) where U : class
	{
		if (oList == null)
		{
			oList = new List<U>();
		}
		Queue<string> oQueue = GetQueue(oOwner, sKey, false);
		if (oQueue == null)
		{
			return;
		}
		while (oQueue.Count > 0)
		{
			U oObject = (object)Find(oQueue.Dequeue()) as U;
			if (oObject != null)
			{
				oList.Add(oObject);
			}
		}
	}

	/// <summary>
	/// Fills the array row by row (first index outer) from the ids noted for oOwner and sKey, one
	/// cell per id: sEmptyToken gives null, as does an id with no object. Cells past the last
	/// noted id are left as they are.
	/// </summary>
	public void ResolveBidimensionalArray<U>(object oOwner, string sKey, string sEmptyToken, ref U[,] oArray) where U : class
	{
		Queue<string> oQueue = GetQueue(oOwner, sKey, false);
		if (oQueue == null || oArray == null)
		{
			return;
		}
		for (int i = 0; i < oArray.GetLength(0); i++)
		{
			for (int j = 0; j < oArray.GetLength(1); j++)
			{
				if (oQueue.Count == 0)
				{
					return;
				}
				string sId = oQueue.Dequeue();
				oArray[i, j] = sId == sEmptyToken ? null : (object)Find(sId) as U;
			}
		}
	}


	// -------------------------------------
	// Internal
	// -------------------------------------
	private T Find(string sId)
	{
		T oObject;
		if (sId != null && m_oObjectById.TryGetValue(sId, out oObject))
		{
			return oObject;
		}
		return null;
	}

	private Queue<string> GetQueue(object oOwner, string sKey, bool bCreate)
	{
		Dictionary<string, Queue<string>> oOwnerTokens;
		if (!m_oRefTokenTemp.TryGetValue(oOwner, out oOwnerTokens))
		{
			if (!bCreate)
			{
				return null;
			}
			oOwnerTokens = new Dictionary<string, Queue<string>>();
			m_oRefTokenTemp.Add(oOwner, oOwnerTokens);
		}
		Queue<string> oQueue;
		if (!oOwnerTokens.TryGetValue(sKey, out oQueue) && bCreate)
		{
			oQueue = new Queue<string>();
			oOwnerTokens.Add(sKey, oQueue);
		}
		return oQueue;
	}

	/// <summary>
	/// Owners are told apart by reference, whatever their Equals says.
	/// </summary>
	private class OwnerComparer : IEqualityComparer<object>
	{
		public new bool Equals(object oA, object oB)
		{
			return ReferenceEquals(oA, oB);
		}

		public int GetHashCode(object oObject)
		{
			return RuntimeHelpers.GetHashCode(oObject);
		}
	}
}
