using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pool of GameObjects, one list per type index. Type i is made from m_oPrefabList[i] (set in the
/// scene). An object is free while it is inactive: GetFreeGameObject activates the next free one,
/// or a new copy of the prefab when none is free, and the user hands it back by deactivating it.
/// Objects taken with bRecycle false stay taken while inactive, until
/// FreeNotRecycleByDisableGameObject gives them back.
/// </summary>
public class PoolManager : MonoBehaviour
{
	/// <summary>
	/// One prefab per type index. Prefabs are kept inactive, outside play.
	/// </summary>
	public GameObject[] m_oPrefabList;

	/// <summary>
	/// Parent of the pooled objects; this object when left empty.
	/// </summary>
	public GameObject m_oGameObjectParent;

	/// <summary>
	/// When set, each new copy is activated once and deactivated as it is made, so its Awake and
	/// OnEnable have run before anyone reads it (AccessNextFreeGameObject hands out objects that
	/// were never activated otherwise).
	/// </summary>
	[HideInInspector]
	public bool m_bCallOnEnableOnfirstInstance = false;

	[HideInInspector]
	public bool m_bInit = false;

	private List<GameObject>[] m_oPoolList;

	/// <summary>
	/// Objects taken with bRecycle false: not free even when inactive.
	/// </summary>
	private HashSet<GameObject> m_oNotRecycleList = new HashSet<GameObject>();

	// ---------------------------------------------------------------------------------------------
	public virtual void Awake()
	{
		InitPool();
	}

	// ---------------------------------------------------------------------------------------------
	public virtual void OnDestroy()
	{
		m_oNotRecycleList.Clear();
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// Builds the type lists once; callers that may run before this object's Awake call it first.
	/// </summary>
	public void InitPool()
	{
		if (m_bInit)
		{
			return;
		}

		if (m_oGameObjectParent == null)
		{
			m_oGameObjectParent = gameObject;
		}

		int iNbType = (m_oPrefabList != null) ? m_oPrefabList.Length : 0;
		m_oPoolList = new List<GameObject>[iNbType];
		for (int i = 0; i < iNbType; ++i)
		{
			m_oPoolList[i] = new List<GameObject>();
		}

		m_bInit = true;
	}

	// ---------------------------------------------------------------------------------------------
	public GameObject GetFreeGameObject()
	{
		return GetFreeGameObject(0);
	}

	// ---------------------------------------------------------------------------------------------
	public virtual GameObject GetFreeGameObject(int iObjectTypeIndex)
	{
		return GetFreeGameObject(iObjectTypeIndex, true);
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// Takes the next free object of the type and activates it. With bRecycle false it stays taken
	/// when deactivated, until FreeNotRecycleByDisableGameObject.
	/// </summary>
	public GameObject GetFreeGameObject(int iObjectTypeIndex, bool bRecycle)
	{
		GameObject oObject = AccessNextFreeGameObject(iObjectTypeIndex, bRecycle);

		if (!bRecycle)
		{
			m_oNotRecycleList.Add(oObject);
		}

		oObject.SetActive(true);

		return oObject;
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// Returns the object the next GetFreeGameObject of this type would hand out, without taking
	/// it: it stays inactive and free.
	/// </summary>
	public virtual GameObject AccessNextFreeGameObject(int iObjectTypeIndex)
	{
		return AccessNextFreeGameObject(iObjectTypeIndex, true);
	}

	// ---------------------------------------------------------------------------------------------
	protected virtual GameObject AccessNextFreeGameObject(int iObjectTypeIndex, bool bRecycle)
	{
		InitPool();

		List<GameObject> oList = m_oPoolList[iObjectTypeIndex];

		// Copies destroyed with a parent they were moved under leave the pool.
		oList.RemoveAll(oObject => oObject == null);

		foreach (GameObject oObject in oList)
		{
			if (!oObject.activeSelf && !m_oNotRecycleList.Contains(oObject))
			{
				return oObject;
			}
		}

		GameObject oNewObject = Instantiate(m_oPrefabList[iObjectTypeIndex], m_oGameObjectParent.transform, false);

		if (m_bCallOnEnableOnfirstInstance && !oNewObject.activeSelf)
		{
			oNewObject.SetActive(true);
		}
		oNewObject.SetActive(false);

		oList.Add(oNewObject);

		return oNewObject;
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// Gives back an object taken with bRecycle false, deactivating it.
	/// </summary>
	public void FreeNotRecycleByDisableGameObject(GameObject oObject)
	{
		if (oObject == null)
		{
			return;
		}

		m_oNotRecycleList.Remove(oObject);
		oObject.SetActive(false);
	}

	// ---------------------------------------------------------------------------------------------
	public void FreeObjectType(int iObjectTypeIndex)
	{
		InitPool();

		foreach (GameObject oObject in m_oPoolList[iObjectTypeIndex])
		{
			if (oObject != null)
			{
				m_oNotRecycleList.Remove(oObject);
				oObject.SetActive(false);
			}
		}
	}

	// ---------------------------------------------------------------------------------------------
	public void FreeAll()
	{
		InitPool();

		for (int i = 0; i < m_oPoolList.Length; ++i)
		{
			FreeObjectType(i);
		}
	}
}
