/*
 * Base class for panel sub-menus. The panel asks IsActiveObjectOnMap, which returns true by
 * default, and then hands over the object; the refresh callback is dropped on disable.
 */
using UnityEngine;

public class ObjectOnMapPanelSubMenu : MonoBehaviour
{
  protected ObjectOnMap m_oObjectOnMap;
  public ToolExt.SimpleCallBack m_oCallBackNeedRefreshParent;

  public virtual void OnDisable()
  {
    m_oCallBackNeedRefreshParent = null;
  }

  public virtual void SetObjectOnMap(ObjectOnMap oObjectOnMap)
  {
    m_oObjectOnMap = oObjectOnMap;
  }

  public virtual bool IsActiveObjectOnMap(ObjectOnMap oObjectOnMap)
  {
    return true;
  }

  public void AddCallBackOnActive(ToolExt.SimpleCallBack oCallBackNeedRefreshParent)
  {
    // Removing before adding leaves a single registration of the same delegate.
    m_oCallBackNeedRefreshParent -= oCallBackNeedRefreshParent;
    m_oCallBackNeedRefreshParent += oCallBackNeedRefreshParent;
  }
}
