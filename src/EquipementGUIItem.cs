using UnityEngine;
using System.Collections.Generic;
using TMPro;

public class EquipementGUIItem : MonoBehaviour
{
    private EquipementSlotType m_oEquipementSlotType;
    private EquipementSlot m_oEquipementSlot;
    public UnityEngine.UI.Image m_oEquipementSprite;

    private Object2DInputEvent[] m_oInputList;

    public GameObject[] m_oBackSlotType;
    public GameObject[] m_oButtons;

    public TextMeshProUGUI m_oNbUse;

    private ObjectOnMapFuncEquipementWeapon m_oWeapon = null;
    private ObjectOnMapFuncEquipementWearable m_oShield = null;

    public virtual void OnEnable()
    {
        m_oInputList = GetComponentsInChildren<Object2DInputEvent>();
        if (MapBuilderInteraction.m_sMapEditorInteraction != null)
        {
            foreach (Object2DInputEvent oInput in m_oInputList)
            {
                MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreen.m_oMaskList.Add(oInput);
            }
        }
    }

    void OnDisable()
    {
        if (m_oEquipementSlot != null)
        {
            m_oEquipementSlot.m_oSlotEquipementChange -= OnEquipementChange;
            m_oEquipementSlot = null;
        }

        if (m_oWeapon != null)
        {
            m_oWeapon.m_oNBUseChangeCallback -= RefreshNbUse;
            m_oWeapon = null;
        }

        if (m_oShield != null)
        {
            m_oShield.m_oShieldCallback -= RefreshNbUse;
            m_oShield = null;
        }

        if (MapBuilderInteraction.m_sMapEditorInteraction != null)
        {
            foreach (Object2DInputEvent oInput in m_oInputList)
            {
                MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreen.m_oMaskList.Remove(oInput);
            }
        }
    }

    /************************************************************/
    /*					PUBLIC	METHODS							*/
    /************************************************************/
    public bool IsEmpty()
    {
        return m_oEquipementSlot.IsEmpty();
    }

    public ObjectOnMapType GetEquipementObjectType()
    {
        if (!m_oEquipementSlot.IsEmpty())
        {
            return m_oEquipementSlot.m_oObjectOnMapFuncEquipement.GetObjectOnMapAttach().GetObjectOnMapType();
        }
        return ObjectOnMapType.NO_OBJECT;
    }

    public string GetSlotTypeName()
    {
        return EquipementSlot.GetSlotTypeName(m_oEquipementSlotType);
    }

    public ObjectOnMapFuncEquipement GetSlotEquipement()
    {
        return m_oEquipementSlot.GetEquipement();
    }

    //SetEquipementslot is recalled at every update of Ui in EquipementGUI
    public void SetEquipementslot(EquipementSlotType oEquipementSlotType, EquipementSlot oEquipementSlot, bool bActive)
    {
        m_oEquipementSlotType = oEquipementSlotType;
        
        //delete old slot callback
        if (m_oEquipementSlot!=null)
        {
            m_oEquipementSlot.m_oSlotEquipementChange -= OnEquipementChange;
        }

        //update slot
        m_oEquipementSlot = oEquipementSlot;

        //new slot callback
        m_oEquipementSlot.m_oSlotEquipementChange -= OnEquipementChange;
        m_oEquipementSlot.m_oSlotEquipementChange += OnEquipementChange;

        //activate object for type 
        for (int i =0; i < 3; ++i)
        {
            if (i == (int)m_oEquipementSlotType)
            {
                m_oBackSlotType[i].gameObject.SetActive(true);
            }
            else
            {
                m_oBackSlotType[i].gameObject.SetActive(false);
            }
        }

        foreach (GameObject oButton in m_oButtons)
        {
            oButton.SetActive(bActive);
        }

        RefreshUseCallBackAndRef();
        RefreshNbUse();
        OnEquipementChange();
    }

    /************************************************************/
    /*					PRIVATE	METHODS							*/
    /************************************************************/
    private void OnEquipementChange()
    {
        if (m_oEquipementSlot != null && !m_oEquipementSlot.IsEmpty())
        {
            m_oEquipementSprite.gameObject.SetActive(true);
            m_oEquipementSprite.sprite = ObjectOnMapIcons.m_sObjectOnMapIcons.AccessNextFreeGameObject((int)m_oEquipementSlot.m_oObjectOnMapFuncEquipement.GetObjectOnMapAttach().GetObjectOnMapType()).GetComponent<UnityEngine.UI.Image>().sprite;
        }
        else
        {
            m_oEquipementSprite.gameObject.SetActive(false);
        }

        RefreshUseCallBackAndRef();
        RefreshNbUse();
    }

    private void RefreshUseCallBackAndRef()
    {
        //remove callback
        if (m_oWeapon != null)
        {
            m_oWeapon.m_oNBUseChangeCallback -= RefreshNbUse;
            m_oWeapon = null;
        }

        if (m_oShield != null)
        {
            m_oShield.m_oShieldCallback -= RefreshNbUse;
            m_oShield = null;
        }

        if (m_oEquipementSlot != null && !m_oEquipementSlot.IsEmpty())
        {
            //add callback
            if (m_oEquipementSlot.m_oObjectOnMapFuncEquipement is ObjectOnMapFuncEquipementWeapon)
            {
                m_oWeapon = m_oEquipementSlot.m_oObjectOnMapFuncEquipement as ObjectOnMapFuncEquipementWeapon;
                m_oWeapon.m_oNBUseChangeCallback -= RefreshNbUse;
                m_oWeapon.m_oNBUseChangeCallback += RefreshNbUse;
            }
            else if(m_oEquipementSlot.m_oObjectOnMapFuncEquipement is ObjectOnMapFuncEquipementWearable)
            {
                m_oShield = m_oEquipementSlot.m_oObjectOnMapFuncEquipement as ObjectOnMapFuncEquipementWearable;
                if (m_oShield.GetShield() <= 0)
                {
                    m_oShield = null;
                }
                else
                {
                    m_oShield.m_oShieldCallback -= RefreshNbUse;
                    m_oShield.m_oShieldCallback += RefreshNbUse;
                }
            }
        }
    }

    private void RefreshNbUse()
    {
        if (m_oEquipementSlot != null && !m_oEquipementSlot.IsEmpty())
        {
            if (m_oWeapon != null)
            {
                m_oNbUse.gameObject.SetActive(true);
                m_oNbUse.text = m_oWeapon.m_fCurrentNbUse.ToString();
            }
            else if(m_oShield != null)
            {
                m_oNbUse.gameObject.SetActive(true);
                m_oNbUse.text = m_oShield.GetShield().ToString();
            }
            else if (m_oEquipementSlot.m_oObjectOnMapFuncEquipement is ObjectOnMapFuncEquipementConsumable)
            {
                m_oNbUse.gameObject.SetActive(true);
                m_oNbUse.text = "1";
            }
            else
            {
                m_oNbUse.gameObject.SetActive(false);
            }
        }
        else
        {
            m_oNbUse.gameObject.SetActive(false);
        }
    }

    private void OnDrop()
    {
        m_oEquipementSlot.RemoveDropEquipe();
    }

    private void OnUse()
    {
        if (!m_oEquipementSlot.IsEmpty())
        {
            m_oEquipementSlot.UseEquipement();
        }
    }
}
