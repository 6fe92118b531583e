/*
 * Build-menu button for one map object type. On each enable it borrows a pooled icon and checks a
 * pooled instance of the object to see whether the map limit is reached; if so it shows a MAX
 * label and a half-transparent icon. It also shows the inventory count when the type comes in
 * crates and is unlocked. OnDisable returns the icon to the pool, and OnClick closes the parent
 * fold screen and starts placement unless the limit or the research lock blocks it.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ButtonBuild : MonoBehaviour
{
    public ObjectOnMapType m_eObjectOnMapType;

    public static ButtonBuild m_sButtonGotOverlay;

    private Object2DInputEvent m_oInput;
    private bool m_bMouseOver;
    public TextMeshProUGUI m_oStatusMaxInstance;
    private bool m_bMaxInstance;
    public GameObject m_oNbInstanceDisplay;
    private ObjectOnMapIcon m_oIcon;

    public GameObject m_oIconPos;
    public GameObject m_oInifinite;
    public TextMeshProUGUI m_oNbCraftAvailable;
    public Image m_oNbCraftBackGround;

    public Object2DInputEvent m_oFullScreenMask;

    private void Awake()
    {
        m_oInput = GetComponent<Object2DInputEvent>();
    }

    public void OnEnable()
    {
        // The guard stops repeated enables from adding the same mask entry twice.
        if (!m_oFullScreenMask.m_oMaskList.Contains(m_oInput))
        {
            m_oFullScreenMask.m_oMaskList.Add(m_oInput);
        }

        // An icon is taken from the pool only when none is held; OnDisable releases it and clears
        // the field, so each enable gets a fresh one.
        if (m_oIcon == null)
        {
            m_oIcon = ObjectOnMapIcons.m_sObjectOnMapIcons.GetFreeGameObject((int)m_eObjectOnMapType, false).GetComponent<ObjectOnMapIcon>();
            m_oIcon.HideAllText();
            m_oIcon.SetGUI();
            m_oIcon.SetObjectOnMapType(m_eObjectOnMapType, false, true);
            m_oIcon.transform.SetParent(m_oIconPos.transform, false);
            m_oIcon.transform.localPosition = Vector3.zero;
            m_oIcon.transform.localScale = Vector3.one;

        }

        ObjectOnMapBuild oObject = ObjectOnMapManager.m_sObjectOnMapManager.AccessNextFreeGameObject((int)m_eObjectOnMapType).GetComponent<ObjectOnMapBuild>();

        oObject.gameObject.SetActive(true);
        oObject.gameObject.SetActive(false);

        Image oImage = m_oIcon.GetComponent<Image>();
        // The instance limit is read from the pooled build object fetched above.
        m_bMaxInstance = oObject.MaxOnMapInstance();
        if (m_bMaxInstance)
        {
            // Only alpha changes; the icon's RGB is kept.
            oImage.color = new Color(oImage.color.r, oImage.color.g, oImage.color.b, 0.5f);
            m_oStatusMaxInstance.gameObject.SetActive(true);
            m_oStatusMaxInstance.text = "MAX";
        }
        else
        {
            oImage.color = new Color(oImage.color.r, oImage.color.g, oImage.color.b, 1f);
            m_oStatusMaxInstance.gameObject.SetActive(false);
        }

        if (ItemsDataBase.Instance.Rows[m_eObjectOnMapType]._InCrate && !ResearchManager.m_sResearchManager.IsLock( m_eObjectOnMapType))
        {
            m_oNbInstanceDisplay.gameObject.SetActive(true);
            int i_nb_available = Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(m_eObjectOnMapType);

            m_oNbCraftAvailable.text = i_nb_available.ToString();
            // The count text and its background show only when at least one is available; both
            // branches make the icon opaque.
            if (i_nb_available > 0)
            {
                m_oNbCraftAvailable.gameObject.SetActive(true);
                m_oNbCraftBackGround.gameObject.SetActive(true);
                m_oNbCraftAvailable.color = Color.black;
                m_oNbCraftBackGround.color = Color.white;
                m_oIcon.SetOpaque();
            }
            else
            {
                m_oNbCraftAvailable.gameObject.SetActive(false);
                m_oNbCraftBackGround.gameObject.SetActive(false);
                m_oIcon.SetOpaque();
            }
        }
        else
        {
            m_oNbInstanceDisplay.gameObject.SetActive(false);
        }
    }

    public void OnDisable()
    {
        if (m_oIcon != null)
        {
            ObjectOnMapIcons.m_sObjectOnMapIcons.FreeNotRecycleByDisableGameObject(m_oIcon.gameObject);
            m_oIcon = null;
        }
    }

    public void OnClick()
    {
        // The debug instant-build flag bypasses both the limit and the research lock.
        if ((!m_bMaxInstance && !ResearchManager.m_sResearchManager.IsLock(m_eObjectOnMapType)) || DebugManager.m_sDebugManager.m_sDebugInstantBuild )
        {
            FoldScreen oFoldScreen = GetComponentInParent<FoldScreen>();
            if (oFoldScreen != null)
            {
                oFoldScreen.SwitchVisible(false, true);
            }
            // The enum value is passed as an int to start placing that object type.
            MapBuilderInteraction.m_sMapEditorInteraction.OnMenuItemObjectOnMapTap((int)m_eObjectOnMapType);
        }
    }
}
