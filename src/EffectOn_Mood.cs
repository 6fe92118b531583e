/*
 * Raises a mood event on a successfully hit character and leaves the mood manager to apply it. The
 * description reads the first loyalty change and day duration from the mood database row for that
 * event.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public class EffectOn_Mood : EffectOn 
{
    public MoodEventType m_eMoodEventType;
    
    public EffectOn_Mood()
    {

    }
    
    public override void EffectOnCharacter(GameObject oEffectSource, Character oCharacter)
    {
        if (SuccessfulOnCharacter(oCharacter))
        {
            oCharacter.m_oCharacterMoodManager.OnEvent(m_eMoodEventType);
        }
    }

    public override string GetDescription(int iIdentation)
    {
        // Looks up the database row keyed by this effect's event type.
        MoodDataBaseRow oMoodData = MoodDataBaseBase.Instance.Rows[m_eMoodEventType];

        // Only the first entry of each row array is shown; the value is signed, so 5 reads "+5"
        // and -3 reads "-3".
        return string.Format("{0}{1}{2} {3} {4} {5} {6}\n", base.GetDescription(iIdentation),
            new string(' ', iIdentation), ScriptLocalization.GUI_LOYALTY, ((int)oMoodData._MoodEffect[0]).ToString("+##.##;-##.##;##.##"), ScriptLocalization.EFFECT_DURING, (int)oMoodData._DurationDay[0], ScriptLocalization.GUI_DAY);

    }
    
    public override EffectType GetEffectType()
    {
        return EffectType.BUFF;
    }

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["m_eMoodEventType"] = JToken.FromObject(m_eMoodEventType);
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif("m_eMoodEventType", ref m_eMoodEventType);
	}
}
