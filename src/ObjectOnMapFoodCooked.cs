/*
 * Cooked food: eating it fires the cooked-meal mood event on the eater. Its info text appends that
 * event's loyalty effect and duration, read from the mood database, after the base food
 * description.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public class ObjectOnMapFoodCooked : ObjectOnMapFood
{
    public override void FoodEffect(Character oCharacter)
    {
        oCharacter.m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_FOOD_COOKED_MEAL);
    }
    #region GUI
    public override string GetExtraInfoDesc()
    {
        System.Text.StringBuilder stb = new System.Text.StringBuilder();
        stb.AppendLine(base.GetExtraInfoDesc());
        stb.AppendLine(ScriptLocalization.FOOD_EFFECTS);
        // Only the first entry of the effect and duration arrays is shown, cast to int, which
        // truncates toward zero: an effect of 2.7 shows as 2.
        stb.AppendFormat("{0} {1} {2} {3} {4}\n",
        ScriptLocalization.GUI_LOYALTY, ((int)MoodDataBaseBase.Instance.Rows[MoodEventType.MOOD_FOOD_COOKED_MEAL]._MoodEffect[0]).ToString(),
        ScriptLocalization.EFFECT_DURING, (int)MoodDataBaseBase.Instance.Rows[MoodEventType.MOOD_FOOD_COOKED_MEAL]._DurationDay[0],
        ScriptLocalization.GUI_DAY);
        return stb.ToString();
    }
    #endregion
}
