/*
 * Lists a character's resistance attributes as rich text, with one line for each attribute whose
 * value is above zero. SetCharacter rebuilds the attribute list and subscribes UpdateAttribute to
 * each attribute's change event, so the text refreshes whenever any of those values changes.
 * OnEnable and OnDisable attach and detach the same handlers over the current list. Handlers must
 * be detached before the list is rebuilt, because RemoveCallback only walks the list as it
 * currently stands.
 */
using UnityEngine;
using System.Collections.Generic;
using TMPro;

/// <summary>
/// Affects the characteristic display of character.
/// 影响角色特征展示
/// </summary>
public class ResistanceInfo : CharacterInfo
{
    #region Public variables

    /// <summary>
    /// The characteristic display of character.
    /// 角色特征展示
    /// </summary>
    public TextMeshProUGUI m_oResistance;

    /// <summary>
    /// Sets an array holder for character sprites.
    /// 设置角色精灵的数组持有者。
    /// </summary>
    public Sprite[] m_oDisplaResistanceSprite;
    #endregion

    #region Private variables

    /// <summary>
    /// The character attribute settings.
    /// 角色属性设置
    /// </summary>
    private List<SimpleAttribut> m_oCharacterAttribut = new List<SimpleAttribut>();
    #endregion

    #region Unity API
    public void OnEnable()
    {
        // Removing before adding leaves one handler per attribute, so a repeated enable does not
        // double the refreshes.
        RemoveCallback();
        AddCallback();
    }

    /// <summary>
    /// Called when the window is deactivated (or is self destroyed in hierarchy and is not self reactivated).
    /// 当窗口停用（或在层次结构中自毁不重启本身）时调用。
    /// </summary>
    public void OnDisable()
    {
        RemoveCallback();
    }
    #endregion

    /// <summary>
    /// Sets a character.
    /// <summary>
    public override void SetCharacter(Character oCharacter)
    {
        // This runs before the character and list change, so it detaches from the previous
        // character's attributes while they are still reachable.
        RemoveCallback();
        base.SetCharacter(oCharacter);
        m_oCharacterAttribut.Clear();
        // Monsters skip trap immunity, so they list four attributes while other families list
        // five.
        if (oCharacter.m_eCharacterFamily != CharacterFamily.MONSTER)
        {
            m_oCharacterAttribut.Add(m_oCharacter.m_oCharacterCarac.m_oImmunToTrap);
        }
        m_oCharacterAttribut.Add(m_oCharacter.m_oCharacterCarac.m_oImmunToFire);
        m_oCharacterAttribut.Add(m_oCharacter.m_oCharacterCarac.m_oImmunToPoison);
        m_oCharacterAttribut.Add(m_oCharacter.m_oCharacterCarac.m_oImmunToBleed);
        m_oCharacterAttribut.Add(m_oCharacter.m_oCharacterCarac.m_oImmunToCurseBless);

        AddCallback();
        UpdateAttribute();
    }

    private void AddCallback()
    {
        // Nothing is hooked while no character is set.
        if (m_oCharacter != null)
        {
            foreach (SimpleAttribut oAtt in m_oCharacterAttribut)
            {
                oAtt.m_oOnAttributChange += UpdateAttribute;
            }
        }
    }

    private void RemoveCallback()
    {
        if (m_oCharacter != null)
        {
            foreach (SimpleAttribut oAtt in m_oCharacterAttribut)
            {
                oAtt.m_oOnAttributChange -= UpdateAttribute;
            }
        }
    }

    /// <summary>
    /// Updates the display attribute information.
    /// 刷新显示属性信息
    /// </summary>
    public void UpdateAttribute()
    {
        // Without a ColorManager the text is left unchanged.
        if (Singleton<ColorManager>.m_sInstance != null)
        {
            int i = 0;

            string sResistance = string.Format(string.Empty);
            foreach (SimpleAttribut oAtt in m_oCharacterAttribut)
            {
                // Values of zero or below are left out, so the text is empty when no attribute is
                // positive.
                if (oAtt.GetFloatValue() > 0)
                {
                    Color oColor = Singleton<ColorManager>.m_sInstance.ATTRIBUT_COLOR;
                    // Lerp clamps its factor, so opacity runs from 0.6 to 1. For example, a value
                    // of 0.5 gives alpha 0.8 and shows as 50%.
                    oColor.a = Mathf.Lerp(0.6f, 1f, oAtt.GetFloatValue());
                    sResistance += string.Format("{0}{1}: <color=#{2}>{3}%</color>\n", MonoExt.GetSpriteRichText(oAtt.GetIconFilename()), oAtt.GetName(), MonoExt.ColorToHex(oColor), Mathf.RoundToInt(oAtt.GetFloatValue() * 100));
                }
                i++;
            }


            if (m_oResistance != null)
            {
                m_oResistance.text = sResistance;
            }
        }
    }

    

    /// <summary>
    /// Formats a single attribute into a ParameterDisplay in the same form as one UpdateAttribute
    /// line, but with no trailing newline. It also truncates the percentage instead of rounding it,
    /// so 0.457 shows as 45%.
    /// </summary>
    private void UpdateAttribut(ParameterDisplay oAttribut, SimpleAttribut oCharacterAttribut, Sprite oSprite)
    {
        Color oColor = Singleton<ColorManager>.m_sInstance.ATTRIBUT_COLOR;
        oColor.a = Mathf.Lerp(0.6f, 1f, oCharacterAttribut.GetFloatValue());
        oAttribut.m_oText.text = string.Format("{0}{1}: <color=#{2}>{3}%</color>", MonoExt.GetSpriteRichText(oCharacterAttribut.GetIconFilename()), oCharacterAttribut.GetName(), MonoExt.ColorToHex(oColor), (int)(oCharacterAttribut.GetFloatValue() * 100));
    }
}
