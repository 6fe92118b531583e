/*
 * Shows how many days the inventory can feed the active monsters, and colors the text when that
 * number falls to m_iNotEnougDayLimit or below. It waits for the map to load, then recomputes on
 * each monster death, situation change, control change and inventory change. OnDisable drops those
 * callbacks and restores the color captured in OnEnable, so the next enable captures the right
 * default.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class FoodDisplay : MonoBehaviour
{
    public TextMeshProUGUI m_oTextNbDayFood;
    private Color m_oTextDefaultColor;
    public Color m_oNotEnoughFoodcolor = Color.red;
    public int m_iNotEnougDayLimit = 2;

    public void OnEnable()
    {
        m_oTextDefaultColor = m_oTextNbDayFood.color;
        if (MapManager.m_bIsMapLoaded)
        {
            Init();
        }
        else
            MapManager.m_sOnMapLoaded += Init;
    }

    public void Init()
    {
        UpdateFoodAvailable();
        // Init runs once per enable, whether it is called directly or from the map-loaded event;
        // removing a handler that was never added does nothing.
        MapManager.m_sOnMapLoaded -= Init;

        Monster.m_oMonsterDied += OnCharacterDie;
        Character.m_oOnChangeSituationCallback += OnCharacterChangeSituation;
        CharacterAI.m_oOnGlobalControlChangeCallback += OnControChange;
        Inventory.m_sInventory.m_oInventoryAnyChange += OnInventoryChange;
    }

    public void OnDisable()
    {
        Monster.m_oMonsterDied -= OnCharacterDie;
        Character.m_oOnChangeSituationCallback -= OnCharacterChangeSituation;
        CharacterAI.m_oOnGlobalControlChangeCallback -= OnControChange;
        if (Inventory.m_sInventory != null)
            Inventory.m_sInventory.m_oInventoryAnyChange -= OnInventoryChange;
        if (MapManager.m_sOnMapLoaded != null)
            MapManager.m_sOnMapLoaded -= Init;
        m_oTextNbDayFood.color = m_oTextDefaultColor;
    }

    public void OnCharacterChangeSituation(Character oCharacter)
    {
        UpdateFoodAvailable();
    }

    public void OnControChange(Character oCharacter)
    {
        UpdateFoodAvailable();
    }
    public void OnCharacterDie(Monster oMonster)
    {
        UpdateFoodAvailable();
    }

    public void OnInventoryChange()
    {
        UpdateFoodAvailable();
    }

    public void UpdateFoodAvailable()
    {
        if (Inventory.m_sInventory != null)
        {
            // Calcul de ce que l'inventaire peut nourrir
            CraftList oFoodAlreadyEvaluated = new CraftList();

            // Builds the stock of every food type that any active monster can eat, read from the
            // inventory.
            foreach (Monster oMonster in Monster.m_sMonsterActiveList)
            {
                System.Collections.Generic.List<ObjectOnMapType> oListFood = oMonster.GetFoodAlternativeType_PriorityDecreaseOrder();

                foreach (ObjectOnMapType eFoodType in oListFood)
                {
                    // A type is filled only while its count is zero, so monsters that share a food
                    // type do not count it twice.
                    if (oFoodAlreadyEvaluated.GetNbOnjectOnMap(eFoodType) == 0)
                        oFoodAlreadyEvaluated.Add(eFoodType, Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(eFoodType));
                }
            }

            int iNbDay = -1;
            bool bCanEatAll = true;
            // Each pass is one day: every monster eats its daily ration from its food types in
            // priority order, and the stock goes down. The first monster that cannot be fully fed
            // ends the loop. iNbDay starts at -1 and is also raised on the failing pass, so it
            // ends as the number of full days. For example, one monster eating 2 per day from a
            // stock of 5 gets 2 days (3 left, then 1 left, then short).
            while (bCanEatAll && Monster.m_sMonsterActiveList.Count > 0)
            {
                // On teste avec quel type de nourriture il faut être satisfait
                foreach (Monster oMonster in Monster.m_sMonsterActiveList)
                {
                    System.Collections.Generic.List<ObjectOnMapType> oListFood = oMonster.GetFoodAlternativeType_PriorityDecreaseOrder();
                    int iNbFoodToEat = oMonster.m_oCharacterCarac.m_iFoodRationEatPerDay.GetIntValue();

                    foreach (ObjectOnMapType eFoodType in oListFood)
                    {
                        int iNbEaten = ToolExt.MinInt(iNbFoodToEat, oFoodAlreadyEvaluated.GetNbOnjectOnMap(eFoodType));
                        iNbFoodToEat -= iNbEaten;
                        // Une fois utilisé le stock est updaté
                        oFoodAlreadyEvaluated.Remove(new CraftList(eFoodType, iNbEaten));
                        if (iNbFoodToEat == 0)
                            break;
                    }
                    bCanEatAll = iNbFoodToEat == 0;
                    if (!bCanEatAll)
                        break;
                }
                iNbDay++;
            }
            m_oTextNbDayFood.text = iNbDay.ToString() + ScriptLocalization.GUI_DAYS_SHORT;

            // The limit is inclusive: with a limit of 2, a two-day stock is already shown in the
            // warning color.
            if (iNbDay <= m_iNotEnougDayLimit)
                m_oTextNbDayFood.color = m_oNotEnoughFoodcolor;
            else
                m_oTextNbDayFood.color = m_oTextDefaultColor;
        }
    }
}
