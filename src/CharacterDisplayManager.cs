/*
 * Singleton that keeps one integer per character type, saves it as a single JSON entry and empties
 * it when destroyed.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

public class CharacterDisplayManager : Singleton<CharacterDisplayManager>
{
	public override void Awake()
	{
		base.Awake();
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		// Clears the dictionary in place, so any other holder of this reference also sees it
		// empty.
		this.m_oCharacterBodyHeadIndex.Clear();
	}

	public void AddData(JObject oData)
	{
		oData["m_oCharacterBodyHeadIndex"] = JToken.FromObject(this.m_oCharacterBodyHeadIndex);
	}

	public void GetData(JObject oData)
	{
		oData.GetDataVerif("m_oCharacterBodyHeadIndex", ref this.m_oCharacterBodyHeadIndex);
	}

	public Dictionary<CharacterType, int> m_oCharacterBodyHeadIndex = new Dictionary<CharacterType, int>();
}
