/*
 * Pooled icon provider, reachable through a static field between Awake and OnDestroy.
 */
using UnityEngine;


public class IconOnObjectManager : PoolManager
{
	public static IconOnObjectManager m_sIconManage = null;


	public enum IconType
	{
		CHOP_TREE,
        PICK_STONE,
		REPAIR,
		PICK_MUSHROOM,
        FIRE
	}
	
	public override void Awake()
	{
		base.Awake();
		m_sIconManage = this;
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		m_sIconManage = null;
	}

	public GameObject GetIcon(IconType eIconType)
	{
		// Each enum value's position is used as its pool index, e.g. REPAIR is pool 2.
		return GetFreeGameObject((int)eIconType);
	}


}
