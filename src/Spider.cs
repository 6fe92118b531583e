/*
 * Spider is a ForestCreature that adds SpiderCarac, an inspector-serializable pair of web-throwing
 * tuning values used around its nest.
 */
using UnityEngine;
using UnityEngine.Serialization;
using Newtonsoft.Json.Linq;

public class Spider : ForestCreature
{
	public SpiderCarac m_oSpiderCarac;

	public Spider()
	{
	}

	public override void OnEnable()
	{
		base.OnEnable();
	}

	[System.Serializable]
	public class SpiderCarac
	{
		public float m_fThrowingWebAroundNestWide  = 50.0f;
		public float m_fThrowingWebAroundNestProba = 0.3f;
	}
}
