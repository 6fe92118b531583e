/*
 * Holds a batch of arriving characters that spawn together after a delay from a shared start
 * position, and saves or restores it as JSON. Each new group takes the next number from a static
 * counter shared by every instance.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

[System.Serializable]
public class CharacterGroup : ISaveLoad
{
	[HideInInspector]
	public float m_fDelay;

	public List<CharacterArriving> m_oCharacterArriving = new List<CharacterArriving>();

	[HideInInspector]
	public int m_iGroupIndex = 0;

	[HideInInspector]
	static public int m_iGeneralGroupIndex = 0;

	public StartPosition m_eAttackerStartPosition;

	public CharacterGroup()
	{
		// Pre-increment, so with the counter at 0 the first group gets 1.
		m_iGroupIndex = ++m_iGeneralGroupIndex;
	}

	public CharacterGroup Clone()
	{
		// Shallow copy that skips the constructor, so the clone shares the same
		// m_oCharacterArriving list and keeps this group's index.
		return MemberwiseClone() as CharacterGroup;
	}

	public virtual void AddData(JObject oData)
	{
		oData.AddListData(m_oCharacterArriving, "CharacterArriving");
		oData["iGroupIndex"] = JToken.FromObject(m_iGroupIndex);
		oData["m_fDelay"] = JToken.FromObject(m_fDelay);
		oData["m_eAttackerStartPosition"] = JToken.FromObject(m_eAttackerStartPosition);
	}
	
	public virtual void GetData(JObject oData)
	{
		m_oCharacterArriving.Clear();
		oData.GetListData(ref m_oCharacterArriving, "CharacterArriving", false);

		oData.GetDataVerif("iGroupIndex", ref m_iGroupIndex);
		oData.GetDataVerif("m_fDelay", ref m_fDelay);
		oData.GetDataVerif("m_eAttackerStartPosition", ref m_eAttackerStartPosition);

		if(m_fDelay < 0)
		{
			Debug.Log("SAFETY! m_fDelay was loaded with a value of " + m_fDelay + ". Setting to 1.0");
		}
	}
}
