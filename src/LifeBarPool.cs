/*
 * Pool manager for life bars that exposes its instance through a static field while alive.
 */
using UnityEngine;

public class LifeBarPool : PoolManager
{
	public static LifeBarPool	m_sLifeBarPool;

	public override void Awake()
	{
		base.Awake();

		m_sLifeBarPool = this;
	}

	public override void OnDestroy()
	{
		base.OnDestroy();

		m_sLifeBarPool = null;

	}

}
