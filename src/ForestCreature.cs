/*
 * Forest creature that keeps a static list of its enabled instances and saves its nest position
 * along with its base data. On death it plays a configurable sound, spawns body parts and
 * deactivates itself.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json.Linq;

public class ForestCreature : Character
{
	public class ForestCreatureCarac
	{
	}

	public ForestCreatureCarac		m_oForestCreatureCarac = new ForestCreatureCarac();

	[HideInInspector]
	public Vector3					m_vNestPosition;

	public SoundName				m_oSoundNameOnDeath = SoundName.NO_SOUND;

	[HideInInspector]
	public int						m_iNestSpreadGridCell = 9;

	/// <summary>
	/// Filled on enable and emptied on disable, so it holds only active creatures.
	/// </summary>
	[HideInInspector]
	public static List<ForestCreature> m_sForestCreatureList = new List<ForestCreature>();

	public override void OnEnable()
	{
		base.OnEnable();
		m_sForestCreatureList.Add(this);
	}

	public override void OnDisable()
	{
		base.OnDisable();
		m_sForestCreatureList.Remove(this);
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["CreatureNest"] = JToken.FromObject(m_vNestPosition);
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		JObjectExt.GetDataVerif(oData, "CreatureNest", ref m_vNestPosition);
	}

	public override void OnDie()
	{
		base.OnDie();

		SoundManager.m_sSoundManager.PlayGameSound(m_oSoundNameOnDeath, transform.position);

		BodyPartManager.m_sBodyPartManager.CreateBodyPart(this);

		// Deactivating runs OnDisable, which removes the creature from the static list.
		gameObject.SetActive(false);
	}
}
