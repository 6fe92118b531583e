/*
 * Starts a mood event on the character while attached and forces it to stop when detached. GetInfo
 * shows the loyalty label followed by the first mood effect value from the event's database row.
 */
using System.Text;
using Newtonsoft.Json.Linq;

public class CharacterModifierMoodPermanent : CharacterModifierPermanent
{
	public override void AddModifier()
	{
		base.AddModifier();
		this.m_oCharacter.m_oCharacterMoodManager.OnEvent(this.m_eMoodEvent);
	}

	public override void RemoveModifier()
	{
		base.RemoveModifier();
		this.m_oCharacter.m_oCharacterMoodManager.ForceStopEvent(this.m_eMoodEvent);
	}

	public override string GetInfo()
	{
		StringBuilder stringBuilder = new StringBuilder();
		// Reads element 0 of _MoodEffect for this event and gives it a sign, so 5 becomes "+5".
		// Unlike the other modifiers, no newline is added.
		stringBuilder.AppendFormat("{0} {1}", ScriptLocalization.GUI_LOYALTY, MoodDataBaseBase.Instance.Rows[this.m_eMoodEvent]._MoodEffect[0].ToString("+0;-#"));
		return stringBuilder.ToString();
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["m_eMoodEvent"] = JToken.FromObject(this.m_eMoodEvent);
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif("m_eMoodEvent", ref this.m_eMoodEvent);
	}

	public MoodEventType m_eMoodEvent;
}
