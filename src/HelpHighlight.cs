/*
 * Shows a tutorial highlight, made of a click catcher and a highlight visual, whose visibility
 * depends on a static set of requested highlight types shared by all instances. Each enabled
 * instance registers itself one frame after enabling. Whenever AddActivate adds a type, or a click
 * removes one, every registered instance re-runs IsActive and switches its visuals. An instance
 * can be tied to a task priority button, to a craft recipe row, or to a map object through
 * SetObjectOnMap. Clicking it removes the matching type from the set, so every highlight waiting
 * on that type turns off together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HelpHighlight : MonoBehaviour
{
    /// <summary>
    /// Instances that are enabled and past their first frame. Both refresh loops iterate this set
    /// to update all highlights together.
    /// </summary>
    public static HashSet<HelpHighlight> m_oHelpHighlightList = new HashSet<HelpHighlight>();

    /// <summary>
    /// Requested highlight types. Adding a type twice keeps one entry, so a single click clears it.
    /// </summary>
    public static HashSet<HelpHighlightType> m_oHelpHightlightActive = new HashSet<HelpHighlightType>();


    public Object2DInputEvent m_oInput;
    public GameObject m_oIcon;
    public HelpHighlightType m_eHelpHighlight;
    public CraftReceipeGUI m_oReceipe;

    public TaskPriorityItem m_oTaskItem;



    /// <summary>
    /// Map object bound through SetObjectOnMap. While it is set, Activate keeps m_oInput off, and
    /// clicks arrive through the object's m_oOnSelect event instead.
    /// </summary>
    private ObjectOnMap m_oObjectOnMap;
    public GameObject m_oHighlight;

    public bool m_bFx = true;
    public void OnEnable()
    {                        
        StartCoroutine(FirstUpdate());
    }


    /// <summary>
    /// Evaluation and registration wait one frame. If the object is disabled before then, the
    /// coroutine stops and the instance is never added to the list.
    /// </summary>
    IEnumerator FirstUpdate()
    {
        yield return null;
        Activate(IsActive());
        m_oHelpHighlightList.Add(this);
    }

    public void OnDisable()
    {
        m_oHelpHighlightList.Remove(this);
        if (m_oObjectOnMap != null)
        {
            m_oObjectOnMap.m_oOnSelect -= OnClickHightlight;
            m_oObjectOnMap = null;
        }
    }

    /// <summary>
    /// The type is added first, so the refresh loop below already sees it when each instance
    /// re-runs IsActive.
    /// </summary>
    public static void AddActivate(HelpHighlightType eHelpHighlightType)
    {
        m_oHelpHightlightActive.Add(eHelpHighlightType);
        foreach (HelpHighlight oHelpHightlight in m_oHelpHighlightList)
        {
            oHelpHightlight.Activate(oHelpHightlight.IsActive());
        }
    }


    /// <summary>
    /// Task items show only when the set holds the type that matches their current group, for
    /// example group BUILD with TASK_ITEM_GROUP_BUILD. Recipe rows show when the set holds
    /// CRAFT_LETTER and the recipe produces LETTER, or CRAFT_LETTER_DESK and it produces
    /// PRESS_DESK. Any other instance needs its own m_eHelpHighlight in the set. It then returns
    /// true, except for the two craft types, which return false without a recipe.
    /// </summary>
    bool IsActive()
    {
        if (m_oHelpHightlightActive.Contains(m_eHelpHighlight) || m_oTaskItem != null || m_oReceipe != null)
        {
            if (m_oTaskItem != null)
            {
                if(m_oHelpHightlightActive.Contains(HelpHighlightType.TASK_ITEM_GROUP_CHOP_WOOD_ITEM_BUTTON) && m_oTaskItem.m_oCurrentGroup == TaskManager.TaskGroupType.CUTTING_WOOD)
                    return true;
                if (m_oHelpHightlightActive.Contains(HelpHighlightType.TASK_ITEM_GROUP_BUILD) && m_oTaskItem.m_oCurrentGroup == TaskManager.TaskGroupType.BUILD)
                    return true;
                if (m_oHelpHightlightActive.Contains(HelpHighlightType.TASK_ITEM_GROUP_FACTORY) && m_oTaskItem.m_oCurrentGroup == TaskManager.TaskGroupType.FACTORY)
                    return true;
                if (m_oHelpHightlightActive.Contains(HelpHighlightType.TASK_ITEM_GROUP_COMMUNICATION) && m_oTaskItem.m_oCurrentGroup == TaskManager.TaskGroupType.COMMUNICATION)
                    return true;
                return false;
            }
            else if (m_oReceipe != null)
            {
                if(m_oHelpHightlightActive.Contains(HelpHighlightType.CRAFT_LETTER) && m_oReceipe.m_oCraftReceipe.m_fCraftProduce.GetOneType() == ObjectOnMapType.LETTER)
                    return true;
                else if (m_oHelpHightlightActive.Contains(HelpHighlightType.CRAFT_LETTER_DESK) && m_oReceipe.m_oCraftReceipe.m_fCraftProduce.GetOneType() == ObjectOnMapType.PRESS_DESK)
                    return true;

                return false;
            }
            else
            {
                if (m_eHelpHighlight == HelpHighlightType.CRAFT_LETTER)
                {
                    if (m_oReceipe != null && m_oReceipe.m_oCraftReceipe.m_fCraftProduce.GetOneType() == ObjectOnMapType.LETTER)
                        return true;
                }
                else if (m_eHelpHighlight == HelpHighlightType.CRAFT_LETTER_DESK)
                {
                    if (m_oReceipe != null && m_oReceipe.m_oCraftReceipe.m_fCraftProduce.GetOneType() == ObjectOnMapType.PRESS_DESK)
                        return true;
                }
                else
                {
                    return true;
                }
            }
        }
       
        return false;
    }


    /// <summary>
    /// When the instance is bound to a map object, the input object is forced off after the toggle.
    /// </summary>
    public void Activate(bool bActive)
    {
        m_oInput.gameObject.SetActive(bActive);
        m_oHighlight.gameObject.SetActive(bActive);

        if(m_oObjectOnMap != null)
        {
            m_oInput.gameObject.SetActive(false);                
        }
    }


    /// <summary>
    /// Unsubscribes from any earlier map object before binding. Needs an ObjectOnMapFuncSpriteBuild
    /// with at least one current sprite, because it parents to sprite 0, centres on that sprite's
    /// bounds and sizes the highlight rect to them.
    /// </summary>
    public void SetObjectOnMap(ObjectOnMap oObjectOnMap)
    {
        if(m_oObjectOnMap != null)
            m_oObjectOnMap.m_oOnSelect -= OnClickHightlight;

        m_oObjectOnMap = oObjectOnMap;

        var oMapFunc = m_oObjectOnMap.GetComponent<ObjectOnMapFuncSpriteBuild>();
        // With worldPositionStays false, the localPosition set next is relative to the sprite.
        transform.SetParent(oMapFunc.m_oCurrentSpriteList[0].transform, false);
        transform.localPosition = oMapFunc.m_oCurrentSpriteList[0].GetBounds().center;
        m_oHighlight.GetComponent<RectTransform>().sizeDelta = oMapFunc.m_oCurrentSpriteList[0].GetBounds().size;
        m_oObjectOnMap.m_oOnSelect += OnClickHightlight;        
        Activate(IsActive());
    }


    /// <summary>
    /// For a map-object binding, selections made while the highlight is inactive are ignored, so a
    /// normal selection does not consume a hint. The type removed here uses the same group and
    /// recipe mapping that IsActive uses.
    /// </summary>
    void OnClickHightlight()
    {   
        if (m_oObjectOnMap != null && !IsActive())
            return;

        Activate(false);

        if (m_oTaskItem != null)
        {
            if (m_oTaskItem.m_oCurrentGroup == TaskManager.TaskGroupType.CUTTING_WOOD)
            {
                m_oHelpHightlightActive.Remove(HelpHighlightType.TASK_ITEM_GROUP_CHOP_WOOD_ITEM_BUTTON);
            }
            else if (m_oTaskItem.m_oCurrentGroup == TaskManager.TaskGroupType.BUILD)
            {
                m_oHelpHightlightActive.Remove(HelpHighlightType.TASK_ITEM_GROUP_BUILD);
            }
            else if (m_oTaskItem.m_oCurrentGroup == TaskManager.TaskGroupType.FACTORY)
            {
                m_oHelpHightlightActive.Remove(HelpHighlightType.TASK_ITEM_GROUP_FACTORY);
            }
            else if (m_oTaskItem.m_oCurrentGroup == TaskManager.TaskGroupType.COMMUNICATION)
            {
                m_oHelpHightlightActive.Remove(HelpHighlightType.TASK_ITEM_GROUP_COMMUNICATION);
            }           
        }
        else if (m_oReceipe != null)
        {
            if (m_oReceipe.m_oCraftReceipe.m_fCraftProduce.GetOneType() == ObjectOnMapType.LETTER)
            {
                m_oHelpHightlightActive.Remove(HelpHighlightType.CRAFT_LETTER);
            }
            else if (m_oReceipe.m_oCraftReceipe.m_fCraftProduce.GetOneType() == ObjectOnMapType.PRESS_DESK)
            {
                m_oHelpHightlightActive.Remove(HelpHighlightType.CRAFT_LETTER_DESK);
            }
        }
        else
        {
            // Other instances that share this type also turn off in the refresh below.
            m_oHelpHightlightActive.Remove(m_eHelpHighlight);
        }


        foreach (HelpHighlight oHelpHighlight in m_oHelpHighlightList)
        {
            oHelpHighlight.Activate(oHelpHighlight.IsActive());
        }

        // The binding is dropped after the hint is consumed, so later selections of the map object
        // no longer reach this highlight.
        if(m_oObjectOnMap != null)
        {
            m_oObjectOnMap.m_oOnSelect -= OnClickHightlight;
            m_oObjectOnMap = null;
        }
    }
}
