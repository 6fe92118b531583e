/*
 * Edible mushrooms. Each food type builds its own combined set of eating effects, FoodEffect
 * applies that set to the character who eats, and GetExtraInfoDesc lists the same effects in the
 * info text. Other types get null, and nothing is applied.
 */
using System.Text;

public class ObjectOnMapMushroomFood : ObjectOnMapFood
{
    public EffectOn GetEffectOnEat()
    {
        // A new effect set is built on every call, so eating and describing never share instances.
        switch (m_eObjectType)
        {
            //Half raw and a lot of hit
            case ObjectOnMapType.MUSH_ROOM_VIOLET_FOOD:
                {
                    EffectOn_Multi oEffectOnMulti = new EffectOn_Multi();

                    EffectOn_Food oEffectOnFood = new EffectOn_Food();
                    oEffectOnFood.m_fFoodAdded = 0.3f;
                    oEffectOnMulti.m_oEffectOn_List.Add(oEffectOnFood);

                    EffectOn_Hit oEffectOnHit = new EffectOn_Hit(10.0f, 0, SoundName.FIGHT_HIT);
                    // Only a 30% chance of the hit, while the food part always applies.
                    oEffectOnHit.m_fChanceSuccess = 0.3f;
                    oEffectOnMulti.m_oEffectOn_List.Add(oEffectOnHit);

                    return oEffectOnMulti;
                }
            //Healing leaves
            case ObjectOnMapType.MUSH_ROOM_DOTTIE_FOOD:
                {
                    // Heals every time, and has a 60% chance of slowing the eater.
                    EffectOn_Multi oEffectOnMulti = new EffectOn_Multi();

                    EffectOn_Heal oEffectOnHeal = new EffectOn_Heal(10);
                    oEffectOnMulti.m_oEffectOn_List.Add(oEffectOnHeal);

                    EffectOn_Speed oEffectOnSpeed = new EffectOn_Speed();
                    // The slow lasts two in-game hours, converted to game seconds.
                    oEffectOnSpeed.m_fDuration = DayNight.HourToInGameSecond(2);
                    oEffectOnSpeed.m_fChanceSuccess = 0.6f;
                    oEffectOnSpeed.m_fSpeedPercentage = -0.5f;
                    oEffectOnMulti.m_oEffectOn_List.Add(oEffectOnSpeed);

                    return oEffectOnMulti;
                }
            case ObjectOnMapType.MUSH_ROOM_TESTIBOULE_FOOD:
                {
                    EffectOn_Multi oEffectOnMulti = new EffectOn_Multi();

                    EffectOn_Mood oEffectOnMood = new EffectOn_Mood();
                    oEffectOnMood.m_eMoodEventType = MoodEventType.MOOD_FOOD_EAT_FUNNY_MUSHROOM;
                    oEffectOnMulti.m_oEffectOn_List.Add(oEffectOnMood);

                    // Always changes mood, and has a 50% chance of making the eater throw up,
                    // taking away 30% of food.
                    EffectOn_ThrowUp oEffectOnFood = new EffectOn_ThrowUp();
                    oEffectOnFood.m_fChanceSuccess = 0.5f;
                    oEffectOnFood.m_fFoodPercentageReduce = 0.30f;
                    oEffectOnMulti.m_oEffectOn_List.Add(oEffectOnFood);
                    return oEffectOnMulti;
                }

            default:
                return null;
        }
    }

    public override void FoodEffect(Character oCharacter)
    {
        EffectOn oEffectOn = GetEffectOnEat();
        if (oEffectOn != null)
        {
            oEffectOn.EffectOnCharacter(gameObject, oCharacter);
        }
    }

    public override string GetExtraInfoDesc()
    {
        StringBuilder sbExtra = new StringBuilder();
        sbExtra.AppendLine(base.GetExtraInfoDesc());

        sbExtra.AppendLine(ScriptLocalization.FOOD_EFFECTS);

        // The info text uses the same effect set that FoodEffect applies.
        sbExtra.AppendLine(GetEffectOnEat().GetDescription());

        return sbExtra.ToString();
    }
}
