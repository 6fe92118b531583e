using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A first-in first-out queue that holds each item once: enqueuing an item already queued leaves
/// it at its place. Any item can be removed, wherever it stands. Used for the objects waiting to
/// be carried to a storage, in the order they were dropped.
/// </summary>
public class UniqueQueue<T> : IEnumerable<T>
{
	// -------------------------------------
	// Member data
	// -------------------------------------
	private LinkedList<T> m_oOrder = new LinkedList<T>();
	private Dictionary<T, LinkedListNode<T>> m_oNodes = new Dictionary<T, LinkedListNode<T>>();


	// -------------------------------------
	// Queue
	// -------------------------------------
	public int Length
	{
		get { return m_oOrder.Count; }
	}

	public void Enqueue(T oItem)
	{
		if (m_oNodes.ContainsKey(oItem))
		{
			return;
		}
		m_oNodes.Add(oItem, m_oOrder.AddLast(oItem));
	}

	public bool Remove(T oItem)
	{
		LinkedListNode<T> oNode;
		if (!m_oNodes.TryGetValue(oItem, out oNode))
		{
			return false;
		}
		m_oOrder.Remove(oNode);
		m_oNodes.Remove(oItem);
		return true;
	}

	public bool Contains(T oItem)
	{
		return m_oNodes.ContainsKey(oItem);
	}


	// -------------------------------------
	// IEnumerable
	// -------------------------------------
	public IEnumerator<T> GetEnumerator()
	{
		return m_oOrder.GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
}
