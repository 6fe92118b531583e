/*
 * Filter button for one character family. It shows the family name, is highlighted when the
 * selection mask contains its family, and asks the sub-menu to toggle that family when clicked.
 */
using UnityEngine;
using TMPro;

public class ButtonSelectFamilly : MonoBehaviour
{

    public TextMeshProUGUI m_oLabel;
    public GameObject m_oSelectedUI;

    CharacterFamily m_oCharacterFamilly;
    ObjectOnMapPanelSubMenuTargetType m_oObjectOnMapPanelSubMenuTargetType;

    public void SetFamilly(CharacterFamily oCharacterFamilly, ObjectOnMapPanelSubMenuTargetType oObjectOnMapPanelSubMenuTargetType)
    {
        m_oCharacterFamilly = oCharacterFamilly;
        m_oLabel.text = Character.GetFamillyName(oCharacterFamilly);
        m_oObjectOnMapPanelSubMenuTargetType = oObjectOnMapPanelSubMenuTargetType;
    }

    public void Refresh(CharacterFamily oCharacterFamilly)
    {
        // Families are combined as bit flags: a mask of 0b0101 and this family's 0b0100 give a
        // nonzero AND, so the highlight shows.
        m_oSelectedUI.gameObject.SetActive((oCharacterFamilly & m_oCharacterFamilly) != 0x0);
    }

    public void OnClick()
    {

        m_oObjectOnMapPanelSubMenuTargetType.Switch(m_oCharacterFamilly);
    }
}
