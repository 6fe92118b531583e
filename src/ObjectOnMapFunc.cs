/*
 * Base for behaviour components that sit on the same GameObject as an ObjectOnMap and extend it
 * through virtual hooks. Awake caches the sibling ObjectOnMap and asserts that it exists. OnEnable
 * fetches it again if the cache is empty. The other members are empty or default hooks that
 * derived components override: placement and position, JObject save and load, reference
 * resolution, post-load restore, selection, placement helpers, grabbing, display and build
 * completion.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public class ObjectOnMapFunc : MonoBehaviour
{
    /// <summary>
    /// Derived classes cast this to ObjectOnMapGrid or ObjectOnMapBuild when they need those
    /// members, so the cast result depends on what the sibling component actually is.
    /// </summary>
    protected ObjectOnMap m_oObjectOnMapLinked;
    public virtual void Awake()
    {
        m_oObjectOnMapLinked = GetComponent<ObjectOnMap>();
        Error.Assert(m_oObjectOnMapLinked != null);
    }
    public ObjectOnMap GetObjectOnMapAttach()
    {
        return m_oObjectOnMapLinked;
    }

    public virtual void OnEnable()
    {
        // Refills a null link when the component is enabled, so derived OnEnable overrides that
        // run after base.OnEnable can use it.
        if (m_oObjectOnMapLinked == null)
        {
            m_oObjectOnMapLinked = GetComponent<ObjectOnMap>();
        }
    }
    public virtual void OnDisable()
    {

    }

    #region Events

    /// <summary>
    /// Called after the ObjectOnMapType is set or after loading the type from file.
    /// </summary>
    public virtual void AfterOnMapAttachedTypeSet()
    {

    }

    public virtual void SetOnMap(Vector3 vPosition)
    {

    }
    public virtual void AddData(JObject oData)
    {

    }
    public virtual void GetData(JObject oData)
    {
  
    }
    public virtual void ResolveRef()
    {

    }
    /// <summary>
    /// Call once after all object on are loaded.
    /// </summary>
    public virtual void AfterAllObjectOnMapLoad()
    {
      
    }
    /// <summary>
    /// Called on init and restore state
    /// </summary>
    public virtual void RestoreStateOnMapLoad()
    {

    }
    /// <summary>
    /// Empty by default; overrides append their own lines to the base text.
    /// </summary>
    public virtual string GetExtraInfo()
    {
        return string.Empty;
    }

    #endregion GUI
    #region selection
    public virtual void OnSelected()
    {

    }
    public virtual void OnUnselected()
    {

    } 
    #endregion
    #region building setting
    public virtual void ShowGUIHelperOnSetting()
    {

    }
    public virtual void HideGUIHelperOnSetting()
    {

    }
    #endregion
    #region Character grabbing
    public virtual void CharacterGrabbed(Character oCharacterGrabbing)
    {

    }
    public virtual void CharacterRelease()
    {

    }
    #endregion
    public virtual void SetDisplay(ObjectOnMapDisplayType eObjectOnMapDisplayType)
    {
    }
    public virtual void RemoveDisplay(ObjectOnMapDisplayType eObjectOnMapDisplayType)
    {

    }
    public virtual void OnBuildFinished()
    {
    }
    public virtual void UpdateSprite()
    {

    }
    public virtual void SpriteMoving()
    {

    }
    public virtual void SetPosition(Vector3 vposition)
    {

    }
}
