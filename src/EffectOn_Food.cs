/*
 * Adds food to a character's remaining daily food total and shows a green percent message.
 * OnAttack runs on every call. Usefullness ranks a very hungry target at 1, a hungry one at 0.5
 * and anyone else at 0.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;


public class EffectOn_Food : EffectOn
{
    public float m_fFoodAdded = 0.2f;

    //----------------------------------------------------------------------------------

    public EffectOn_Food()
    { }

    //----------------------------------------------------------------------------------

    public override void EffectOnCharacter(GameObject oEffectSource, Character oCharacter)
    {
        if (SuccessfulOnCharacter(oCharacter) == true)
        {
            // With the default 0.2, the target receives 0.1.
            oCharacter.m_oCharacterVital.m_fTotalFoodDayLeft += (m_fFoodAdded * 0.5f); //On recoi de la nourriture que pour la journée en cours, la moitié reçu maximum
            // The message shows the full m_fFoodAdded, not the halved amount. For example, 0.2
            // becomes (int)20, shown as "+20". An amount that truncates to 0 formats as an empty
            // string through the third format section.
            DisplayMessage(oCharacter, ScriptLocalization.EFFECT_FOOD_LEVEL_CHANGED + " " + ((int)(m_fFoodAdded * 100.0f)).ToString("+##.##;-##.##;##.##") + "% " + ScriptLocalization.EFFECT_FOOD_DAILY, ColorManager.Green);

            GameSpriteColor oSpriteColor = oCharacter.GetComponent<GameSpriteColor>();

            if (oSpriteColor != null && oCharacter.gameObject.activeInHierarchy == true)
                oSpriteColor.ColorAnimHit(Color.grey, 0.3f);
        }

        // OnAttack is called here even though the effect type is HEAL.
        OnAttack(oEffectSource, oCharacter);
    }

    //----------------------------------------------------------------------------------

    public override string GetDescription(int iIdentation)
    {
        return base.GetDescription(iIdentation) + new string(' ', iIdentation) + ScriptLocalization.EFFECT_FOOD_LEVEL_CHANGED + " " + ((int)(m_fFoodAdded * 100.0f)).ToString("+##.##;-##.##;##.##") + "% " + ScriptLocalization.EFFECT_FOOD_DAILY + "\n";
    }

    //----------------------------------------------------------------------------------

    public override EffectType GetEffectType()
    {
        return EffectType.HEAL;
    }

    //----------------------------------------------------------------------------------

    public override float Usefullness(Character oCharacter)
    {
        // The very hungry check runs first, so a character that is both very hungry and hungry
        // scores 1.
        if (oCharacter.IsVeryHungry() == true)
            return 1.0f;

        if (oCharacter.IsHungry() == true)
            return 0.5f;

        return 0.0f;
    }

    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        oData["FoodAdded"] = JToken.FromObject(m_fFoodAdded);
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        oData.GetDataVerif("FoodAdded", ref m_fFoodAdded);
    }

}
