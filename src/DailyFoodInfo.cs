/*
 * Lists the foods the displayed character prefers, each with the character's daily ration, showing
 * only the objects.
 */
using UnityEngine;

[AddComponentMenu("KOTH/Crypt/MonsterPanel/DailyFoodInfo")]
public class DailyFoodInfo : CharacterInfo
{
    public TMPro.TextMeshProUGUI m_oFoodTitle;
    public CraftListGUI m_oFoodGUIList;

    public void OnEnable()
    {
        if (m_oCharacter != null)
        {
            UpdateFood();
        }
    }

    public void OnDisable()
    {

    }

    public void UpdateFood()
    {
        m_oFoodTitle.text = ScriptLocalization.MONSTER_PANEL_DAILY_FOOD;

        CraftList oCraftList = new CraftList();
        
        foreach (ObjectOnMapType eFoodType in m_oCharacter.m_oCharacterCarac.m_oFoodEatPrefer)
        {
            // Each preferred food gets the same ration: two preferred foods with a ration of 3
            // show as 3 of each.
            oCraftList.Add(eFoodType, m_oCharacter.m_oCharacterCarac.m_iFoodRationEatPerDay.GetIntValue());
        }
        m_oFoodGUIList.SetList(oCraftList, false, CraftListGUI.DisplayType.OnlyObject);
    }

    public override void SetCharacter(Character oCharacter)
    {
        base.SetCharacter(oCharacter);
        UpdateFood();
    }
}
