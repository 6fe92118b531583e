/// <summary>
/// Exposes the menu switcher through a static reference that is set in Awake and cleared on
/// destroy. ShowOnlyScreen deactivates every menu with a different name, activates the first menu
/// whose name matches and records it as current, and asserts when none matches. Later menus with
/// the same name keep their state.
/// </summary>
public class MenuScreenManager : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject[] m_oMenuList;
	public static MenuScreenManager m_sMenuScreenManager = null;
	[UnityEngine.HideInInspector]
	public UnityEngine.GameObject m_oCurrentMenuShown = null;
	public void Awake()
	{
		m_sMenuScreenManager = this;
	}
	public void OnDestroy()
	{
		m_sMenuScreenManager = null;
	}

	public void ShowOnlyScreen(string MenuName)
	{
		foreach(UnityEngine.GameObject oMenu in m_oMenuList)
		{
			if(oMenu.name != MenuName)
			{
				oMenu.SetActive(false);
			}
		}
		bool bFound = false;
		foreach(UnityEngine.GameObject oMenu in m_oMenuList)
		{
			if(!bFound && oMenu.name == MenuName)
			{
				m_oCurrentMenuShown = oMenu;
				oMenu.SetActive(true);
				bFound = true;
				break;
			}
		}
		Error.AssertText(bFound, "Screen Not found "+MenuName);
	}
}
