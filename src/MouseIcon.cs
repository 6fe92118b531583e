/*
 * Scene-wide cursor decoration: one icon chosen from an enum-indexed list, plus an optional craft
 * cost list, text and task group image. Awake sets the static instance and OnDestroy clears it.
 */
using UnityEngine;
using TMPro;

public class MouseIcon : MonoBehaviour
{
    static public MouseIcon m_sMouseIcon;

    /// <summary>
    /// Each value is used as an index into m_oMouseIconList, so the list must follow this order;
    /// EVIL_FINGER is index 12.
    /// </summary>
    public enum MouseIconType
    {
        AXE,
        ROCK_PICK,
        CANCEL_ACTION,
        CHARACTER_ACTION,
        PICKED_MUSHROOM,
        CLEAN_BLOOD,
        EXTINGUISH_FIRE,
        CANCEL_BUILD,
        CANCEL_ROCK,
        CANCEL_TREE,
        CANCEL_HARVEST_PLANT,
        DEMOLISH,
        EVIL_FINGER,
    }

    public GameObject[] m_oMouseIconList;
    public TextMeshProUGUI m_oMouseText;
    public CraftListGUI m_oCraftListGUI;

    public UnityEngine.UI.Image m_oTaskGroupType;

    private void Awake()
    {
        m_sMouseIcon = this;
    }

    private void OnDestroy()
    {
        m_sMouseIcon = null;
    }

	void Start ()
    {
        HideAll();
	}
	
    public void ShowIcon(MouseIconType eMouseIcon)
    {
        // HideAll also hides the craft list and text, so these must be shown after the icon.
        HideAll();
        m_oMouseIconList[(int)eMouseIcon].SetActive(true);
    }

    public void ShowIconWithSpriteID(MouseIconType eMouseIcon,int iSpriteID)
    {
        HideAll();
        m_oMouseIconList[(int)eMouseIcon].SetActive(true);

        m_oMouseIconList[(int)eMouseIcon].GetComponent<tk2dSprite>().SetSprite(iSpriteID);
    }

    public void ShowIconWithSprite(MouseIconType eMouseIcon, Sprite oSpriteID)
    {
        HideAll();
        m_oMouseIconList[(int)eMouseIcon].SetActive(true);

        m_oMouseIconList[(int)eMouseIcon].GetComponent<UnityEngine.UI.Image>().sprite = oSpriteID;
    }

    /// <summary>
    /// The task group image is not hidden here; it has its own hide method.
    /// </summary>
    public void HideAll()
    {
        foreach(GameObject oGoMouseIcon in m_oMouseIconList)
        {
            oGoMouseIcon.SetActive(false);
        }

        m_oCraftListGUI.gameObject.SetActive(false);

        m_oMouseText.gameObject.SetActive(false);
    }

    public void SetTaskGtoupType(TaskManager.TaskGroupType oTaskGroupType)
    {
        m_oTaskGroupType.gameObject.SetActive(true);
        m_oTaskGroupType.sprite = TaskManager.m_sTaskManager.GetTaskGroupImage(oTaskGroupType);
    }

    public void HideTaskGtoupType()
    {
        m_oTaskGroupType.gameObject.SetActive(false);
    }

    public void ShowCraftList(CraftList oCraftList,bool bCheckAfford,bool bDisplayResourceName)
    {
        m_oCraftListGUI.gameObject.SetActive(true);

        // Amount and icon are always shown; the resource name is added only on request.
        CraftListGUI.DisplayType eDisplayFlag = CraftListGUI.DisplayType.DISPLAY_TYPE_INT | CraftListGUI.DisplayType.DISPLAY_TYPE_ICON;
        if(bDisplayResourceName)
        {
            eDisplayFlag |= CraftListGUI.DisplayType.DISPLAY_TYPE_NAME;
        }

        m_oCraftListGUI.SetList(oCraftList, bCheckAfford, eDisplayFlag);
    }

    public void HideCraftList()
    {
        m_oCraftListGUI.gameObject.SetActive(false);
    }

    public void ShowText(string sText)
    {
        m_oMouseText.gameObject.SetActive(true);
        m_oMouseText.text = sText;
    }
}
