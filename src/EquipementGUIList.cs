using UnityEngine;
using System.Collections.Generic;

public class EquipementGUIList : CharacterInfo
{
    public PoolManager m_oPool = null;

    public GameObject m_oAnchor;

    public float m_fDecalX=20;
    public float m_fItemLocalScale =3;

    
    public bool m_bEquipementActive = true;

    private List<EquipementGUIItem> m_oEquipementItemList = new List<EquipementGUIItem>();

    private void OnDisable()
    {
        ClearSlot();
    }

    private void ClearSlot()
    {
        foreach (EquipementGUIItem oItem in m_oEquipementItemList)
        {
            oItem.gameObject.SetActive(false);
        }
        m_oEquipementItemList.Clear();
    }

    public override void SetCharacter(Character oCharacter)
    {
        base.SetCharacter(oCharacter);
        UpdateEquipementList();
    }

    private void UpdateEquipementList()
    {
        ClearSlot();

        foreach (KeyValuePair<EquipementSlotType, List<EquipementSlot>> entry in m_oCharacter.m_oCharacterEquipementSlots.m_oEquipementSlotsList)
        {
                foreach (EquipementSlot oSlot in entry.Value)
                {
                    GameObject oGO = m_oPool.GetFreeGameObject(0);
                    EquipementGUIItem oEquipementGUIItem = oGO.GetComponent<EquipementGUIItem>();
                    oEquipementGUIItem.SetEquipementslot(entry.Key, oSlot, m_bEquipementActive);
                    m_oEquipementItemList.Add(oEquipementGUIItem);
                }
        }

        Vector3 oDecal = Vector3.zero;
        foreach (EquipementGUIItem oItem in m_oEquipementItemList)
        {
            oItem.transform.SetParent(m_oAnchor.transform);
            oItem.transform.localPosition = oDecal;
            oItem.transform.localScale = new Vector3(m_fItemLocalScale, m_fItemLocalScale, 1);
            oDecal.x += m_fDecalX;
        }
    }
}
