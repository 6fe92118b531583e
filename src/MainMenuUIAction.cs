/// <summary>
/// Main menu actions: play loads the InGame level in InGameState; options first disables active
/// buttons through the option menu's activator, then shows the menu.
/// </summary>
public class MainMenuUIAction : UnityEngine.MonoBehaviour
{

	public UnityEngine.GameObject m_oOption;
	private void OnPlayClick()
    {
		GlobalTools.m_oLoadLevel.LoadLevelAndSwitchState("InGame", typeof(InGameState));
    }

	public void OnOption()
	{
		m_oOption.GetComponent<OptionMenu>().m_oButtonActivate.DeactivateAllCurrentActiveButtons();

		m_oOption.SetActive(true);
	}

}
