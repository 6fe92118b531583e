/*
 * Shows how many days of food a character has left on a gauge whose full value is 4, with marker
 * lines at 1.9 and 0.6 days. The gauge follows the character's food-change event until it is
 * rebound to another character or disabled.
 */
#region

using UnityEngine;

#endregion

public class GaugeFood : GaugeCharacter {
    public override void SetCharacter(Character oCharacter) {
        // Drop the old character's handler before rebinding, so only the current character drives
        // the gauge.
        if (m_oCharacter != null) {
            m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oFoodLevelChanged -= FoodLevelChanged;
        }

        base.SetCharacter(oCharacter);
        SetInitValue(m_oCharacter.m_oCharacterVital.m_fTotalFoodDayLeft, 4f);
        if (ColorManager.m_sInstance != null) {
            AddLine(1.9f, ColorManager.m_sInstance.GAUGE_LINE_NEUTRAL);
            AddLine(0.6f, ColorManager.m_sInstance.GAUGE_LINE_WORST);
        }

        m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oFoodLevelChanged += FoodLevelChanged;
    }

    private void FoodLevelChanged() {
        SetValue(m_oCharacter.m_oCharacterVital.m_fTotalFoodDayLeft);
    }

    public override void OnDisable() {
        base.OnDisable();
        if (m_oCharacter != null) {
            m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oFoodLevelChanged -= FoodLevelChanged;
        }
    }
}
