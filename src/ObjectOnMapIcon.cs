/*
 * Drives one map icon's look. Awake records the starting scale and the image to colour. OnEnable
 * resets scale, colour, crate frame, overlay flag, the _2dxFX_Color effects and every text, so an
 * icon that is re-enabled starts from a neutral state. SetObjectOnMapType then stores the type,
 * builds the overlay text from the info, map-object and research singletons, and greys the icon
 * when the type is research-locked and the caller asks to show locking. The effect array is filled
 * in OnEnable, so SetObjectOnMapType relies on the icon having been enabled before it is called.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ObjectOnMapIcon : MonoBehaviour
{
  /// <summary>
  /// Unit scale used inside a crate; it replaces the scale recorded in Awake until OnEnable
  /// restores it.
  /// </summary>
  private static Vector3 V_SCALE_IN_CRATE = new Vector3(1f,1f,1f);
  public TextMeshProUGUI m_oTextBottom;
  public TextMeshProUGUI m_oTextRight;
  public TextMeshProUGUI m_oTextCenter;
  public TextMeshProUGUI m_oTextResourceTitle;

  /// <summary>
  /// Scale recorded once in Awake; OnEnable puts it back after SetInCrate has changed it.
  /// </summary>
  private Vector3 vDefaultScale;
  public GameObject      m_oCrate;
  public UnityEngine.UI.Image   m_oImageCrate;
  /// <summary>
  /// Every colour, material and sprite change in this class goes through this one image.
  /// </summary>
  private UnityEngine.UI.Image        m_oImage;
  private ObjectOnMapType m_oObjectOnMapType;
  public OverlayTargetInfo m_oOverlayInfo;

  #region _2dxFX_Additive
  /// <summary>
  /// Grey tint for locked icons; the locked grey look also comes from the enabled _2dxFX_Color
  /// components, not from this value alone.
  /// </summary>
  static private Color m_oColorLocked = Color.grey;
  /// <summary>
  /// Refilled on each OnEnable, so effects added to children while the icon was disabled are also
  /// picked up.
  /// </summary>
  _2dxFX_Color[] m_o2dxFX_Color;
  #endregion


  public enum TextPosition
  {
    BOTTOM,
    RIGHT,
    CENTER,
  }
  
  void Awake()
  {
    vDefaultScale = transform.localScale;
    // Searches this object first and then its children, inactive ones included, so the image is
    // found even under a hidden child.
    m_oImage = GetComponentInChildren<UnityEngine.UI.Image>(true);
  }

  void OnEnable()
  {
    transform.localScale = vDefaultScale;
    
    m_oImage.color = Color.white;
    if (m_oCrate != null)
    {
      m_oCrate.gameObject.SetActive(false);
    }

    if (m_oOverlayInfo != null)
    {
      m_oOverlayInfo.m_bOverlayActive = false;
    }

    #region _2dxFX_Additive
    // All effects start disabled so a previous locked look does not carry over to the next use of
    // this icon.
    m_o2dxFX_Color = GetComponentsInChildren<_2dxFX_Color>(true);
    foreach (_2dxFX_Color ShaderFX_param in m_o2dxFX_Color)
    { ShaderFX_param.enabled = false; }

	SetOpaque();
    #endregion
    HideAllText();
  }

  public void HideAllText()
  {
    HideQuantityText();
    if(m_oTextResourceTitle != null)
      m_oTextResourceTitle.gameObject.SetActive(false);
  }
  /// <summary>
  /// Hides only the three position texts; the resource title keeps its current state.
  /// </summary>
  public void HideQuantityText()
  {
    m_oTextBottom.gameObject.SetActive(false);
    m_oTextRight.gameObject.SetActive(false);
    m_oTextCenter.gameObject.SetActive(false);
  }

  /// <summary>
  /// Any value outside the three cases, such as a cast integer, returns null.
  /// </summary>
  public TextMeshProUGUI GetText(TextPosition eTextPosition)
  {
    switch(eTextPosition)
    {
      case TextPosition.BOTTOM:
        return m_oTextBottom;
      case TextPosition.RIGHT:
        return m_oTextRight;
      case TextPosition.CENTER:
        return m_oTextCenter;
    }
    return null;
  }

  public void DisplayText(TextPosition eTextPosition)
  {
    // Hiding all three first keeps at most one quantity text visible; an unknown position leaves
    // all three hidden.
    HideQuantityText();

    switch(eTextPosition)
    {
      case TextPosition.BOTTOM:
        m_oTextBottom.gameObject.SetActive(true);
        break;
      case TextPosition.RIGHT:
        m_oTextRight.gameObject.SetActive(true);
        break;
      case TextPosition.CENTER:
        m_oTextCenter.gameObject.SetActive(true);
        break;
    }
  }
  public void SetInGame()
  {
    // Material and layer both come from the ObjectOnMapIcons singleton; SetGUI reverts to the
    // image's default material.
    m_oImage.material = ObjectOnMapIcons.m_sObjectOnMapIcons.m_oInGameMaterial;  
    this.gameObject.layer = ObjectOnMapIcons.m_sObjectOnMapIcons.InGameLayer.LayerIndex;
  }

  public void SetGUI()
  {
    m_oImage.material = m_oImage.defaultMaterial;
    this.gameObject.layer = ObjectOnMapIcons.m_sObjectOnMapIcons.GUILayer.LayerIndex;
  }

  public void SetInCrate()
  {
    // The scale changes even when no crate is assigned.
    transform.localScale = V_SCALE_IN_CRATE;
    if(m_oCrate != null)
      {
      m_oCrate.gameObject.SetActive(true);
      // Copies the icon's current sprite, so the sprite must already be set when this runs.
      m_oImageCrate.sprite = m_oImage.sprite;
      }
    else
    {
      Error.Assert(false);
    }
  }
  public void SetTransparent()
  {
    // White at 20% alpha; SetOpaque restores full white.
    m_oImage.color = new Color(1, 1, 1, 0.2f);
  }

  public void SetOpaque()
  {
    m_oImage.color = Color.white;
  }

  public void SetObjectOnMapType(ObjectOnMapType oObjectOnMapType, bool bOverlay, bool bDisplayLocked)
  {    
    m_oObjectOnMapType = oObjectOnMapType;
    // Reset to white first, so when no research manager exists the icon stays white and the
    // effects keep their current state.
    m_oImage.color = Color.white;

    if (bOverlay)
    {
      if (m_oOverlayInfo != null && InfoManager.m_sInfoManager != null)
      {
        // The overlay text is built as the title, then the description of a pooled object of this
        // type, then the lock reason in red.
        string sInfoText = InfoManager.m_sInfoManager.GetTitle(m_oObjectOnMapType);
        if (ObjectOnMapManager.m_sObjectOnMapManager != null && ObjectOnMapManager.m_sObjectOnMapManager.m_bInit)
        {
          // The description is read from the next free pooled object for this type's index, and
          // only once the map-object manager is initialised.
          sInfoText += '\n' + InfoManager.m_sInfoManager.GetDescription(ObjectOnMapManager.m_sObjectOnMapManager.AccessNextFreeGameObject((int)m_oObjectOnMapType).GetComponent<ObjectOnMap>());
        }

        // Like the check below, this one tests the research manager for null.
        if (ResearchManager.m_sResearchManager != null && ResearchManager.m_sResearchManager.IsLock(m_oObjectOnMapType))
        {
          // Red is converted to hex for a TextMeshPro rich-text color tag.
          sInfoText += string.Format("\n<color=#{0}>{1}</color>\n", ((Color32)Color.red).ColorToHex(), ResearchManager.m_sResearchManager.LockReason(m_oObjectOnMapType));
        }

        // The overlay is turned on only when some text was produced; with an empty title and
        // nothing added it stays off.
        if (sInfoText != string.Empty)
        {
          m_oOverlayInfo.SetDynamicText(sInfoText);
          m_oOverlayInfo.m_bOverlayActive = true;
        }
        else
        {
          m_oOverlayInfo.m_bOverlayActive = false;
        }
      }
    }
    else if (m_oOverlayInfo != null)
    {
      m_oOverlayInfo.m_bOverlayActive = false;
    }

    if (ResearchManager.m_sResearchManager != null)
    {
      // A locked type is shown normally when bDisplayLocked is false.
      if (ResearchManager.m_sResearchManager.IsLock(m_oObjectOnMapType) && bDisplayLocked)
      {
        m_oImage.color = m_oColorLocked;

        #region _2dxFX_Additive
        foreach (_2dxFX_Color ShaderFX_param in m_o2dxFX_Color)
        {
          ShaderFX_param.enabled = true;
          ShaderFX_param._Color = Color.grey;
        }
        #endregion
      }
      else
      {
        m_oImage.color = Color.white;

        #region _2dxFX_Additive
        foreach (_2dxFX_Color ShaderFX_param in m_o2dxFX_Color)
        { ShaderFX_param.enabled = false; }
        #endregion
      }
    }
  }

  public void AddTypeName()
  {
    m_oTextResourceTitle.gameObject.SetActive(true);
    // The title comes from the type stored by SetObjectOnMapType, so that call must come first.
    m_oTextResourceTitle.text = InfoManager.m_sInfoManager.GetTitle(m_oObjectOnMapType);
  }
}
