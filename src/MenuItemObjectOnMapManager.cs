/*
 * Pool manager for menu items that publishes itself as a static instance after the base Awake and
 * clears it on destroy. It holds the UI camera, items per row and X/Y offsets for placing items.
 */
using UnityEngine;

public class MenuItemObjectOnMapManager : PoolManager 
{
    static public MenuItemObjectOnMapManager m_sMenuItemObjectOnMapManager;

	public Camera					m_oCameraUI;
    public int                      m_iNbItemPerRow;
    public int                      m_iItemDecalX                   = 30;
    public int                      m_iItemDecalY                   = -30;


    override public void    Awake()
    {
        base.Awake();
        m_sMenuItemObjectOnMapManager  = this;
    }
	
    public void Start ()
    {

	}

	override public void	OnDestroy()
	{
        base.OnDestroy();
        m_sMenuItemObjectOnMapManager = null;
	}

}
