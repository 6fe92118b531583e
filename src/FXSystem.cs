using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Starts the visual effects by id. An id is the index of a prefab in m_oFXPrefabList (set in the
/// scene); its instances are pooled and an instance is free again once it is inactive, so a
/// caller stops an effect with SetActive(false).
/// </summary>
public class FXSystem : MonoBehaviour
{
	public static FXSystem m_sFXSystem = null;

	/// <summary>
	/// The named ids. The code also passes raw ids and the data tables give ids from 0 to 57, so the
	/// named ones come after them and no two effects share a prefab slot.
	/// </summary>
	public enum FX_TYPE
	{
		BONUS_IMPROVE_FX_TASK = 58,
		BONUS_IMPROVE_FX_FIGHT,
		SLEEPING,
		ST_STAR,
		PERICHED_FOOD,
		FIRE_OFF,
		SSSSSAWWW,
		DIG,
		DIG_END,
		EXTINGUISH_FIRE,
		INVOCATION_START,
		INVOCATION,
		THUNDER_STRIKE,
		EQUIPEMENT_BREAKED,
		HAULT_MONSTER_DUST,
		e_FX_ATTACK_JUMP_TAKE_OFF
	}

	public GameObject[] m_oFXPrefabList;

	private Dictionary<int, List<GameObject>> m_oFXPool = new Dictionary<int, List<GameObject>>();

	// ----------------------------------------
	// UNITY
	// ----------------------------------------
	void Awake()
	{
		m_sFXSystem = this;
	}

	void OnDestroy()
	{
		m_sFXSystem = null;
	}

	// ----------------------------------------
	// START
	// ----------------------------------------
	/// <summary>
	/// The effect follows oParent, placed at vOffset from it. A negative id is no effect: null.
	/// </summary>
	public GameObject StartFX(int iFXid, GameObject oParent, Vector3 vOffset)
	{
		GameObject oFX = GetFreeFX(iFXid);
		if (oFX != null)
		{
			oFX.transform.SetParent(oParent.transform, false);
			oFX.transform.localPosition = vOffset;
			oFX.SetActive(true);
		}
		return oFX;
	}

	public GameObject StartFX(int iFXid, GameObject oParent)
	{
		return StartFX(iFXid, oParent, Vector3.zero);
	}

	/// <summary>
	/// The effect stays at vPosition, under this system.
	/// </summary>
	public GameObject StartFX(int iFXid, Vector3 vPosition, Quaternion oRotation)
	{
		GameObject oFX = GetFreeFX(iFXid);
		if (oFX != null)
		{
			oFX.transform.SetParent(transform, false);
			oFX.transform.position = vPosition;
			oFX.transform.rotation = oRotation;
			oFX.SetActive(true);
		}
		return oFX;
	}

	public GameObject StartFX(int iFXid, Vector3 vPosition)
	{
		return StartFX(iFXid, vPosition, Quaternion.identity);
	}

	public GameObject StartFX(FX_TYPE eFX, GameObject oParent)
	{
		return StartFX((int)eFX, oParent, Vector3.zero);
	}

	public GameObject StartFX(FX_TYPE eFX, Vector3 vPosition)
	{
		return StartFX((int)eFX, vPosition, Quaternion.identity);
	}

	// ----------------------------------------
	// POOL
	// ----------------------------------------
	/// <summary>
	/// Reuses an inactive instance of the id, or makes one (inactive until placed).
	/// </summary>
	private GameObject GetFreeFX(int iFXid)
	{
		if (iFXid < 0)
		{
			return null;
		}

		List<GameObject> oInstances;
		if (!m_oFXPool.TryGetValue(iFXid, out oInstances))
		{
			oInstances = new List<GameObject>();
			m_oFXPool[iFXid] = oInstances;
		}

		// An instance left under a destroyed parent is destroyed with it.
		oInstances.RemoveAll(oInstance => oInstance == null);

		GameObject oFX = oInstances.Find(oInstance => !oInstance.activeSelf);
		if (oFX == null)
		{
			oFX = Instantiate(m_oFXPrefabList[iFXid]);
			oFX.SetActive(false);
			oInstances.Add(oFX);
		}
		return oFX;
	}
}

