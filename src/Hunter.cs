/*
 * Hunter character kept in a static list of its enabled instances. On death it spawns body parts,
 * deactivates itself and plays a kill sound. It also sends mood events to its last attacker and to
 * characters nearby.
 */
using System.Collections.Generic;
using UnityEngine;

public class Hunter : Character
{
	public class HunterCarac
	{
	}
	public HunterCarac			m_oHunterCarac = new HunterCarac();

	public static List<Hunter> m_sHunter = new List<Hunter>();


	public override void OnEnable()
	{
		base.OnEnable();

		m_sHunter.Add(this);
	}

	public override void OnDisable()
	{
		base.OnDisable();

		m_sHunter.Remove(this);
	}

	public override void OnDie()
	{
		base.OnDie();

		BodyPartManager.m_sBodyPartManager.CreateBodyPart(this);

		gameObject.SetActive(false);

		SoundManager.m_sSoundManager.PlayGameSound(SoundName.FIGHT_KILL, transform.position);

		//Notify the deth
		if (m_oCharaterAI.m_oLastCharacterAttacker != null)
			m_oCharaterAI.m_oLastCharacterAttacker.m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_KILL_HUNTER);

		//Notify each character in proximity
		foreach (Character oCharacter in m_oCharaterAI.m_oCharacterInProximity)
		{
			// The last attacker receives only the kill event and not also the witness event.
			if (oCharacter != m_oCharaterAI.m_oLastCharacterAttacker)
				oCharacter.m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_SAW_HUNTER_DIE);
		}
	}

	public override void AddData(Newtonsoft.Json.Linq.JObject oData)
	{
		base.AddData(oData);
	}

	public override void GetData(Newtonsoft.Json.Linq.JObject oData)
	{
		base.GetData(oData);
	}
}
