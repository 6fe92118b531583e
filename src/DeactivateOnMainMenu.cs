/*
 * On enable, checks whether the game state manager's current state is MainMenuState. If it is,
 * GREY lowers the listed images and texts to alpha 0.3, while DEACTIVATE disables them. DEACTIVATE
 * re-enables them elsewhere. Input on the listed objects is turned off on the main menu and on
 * otherwise.
 */
using UnityEngine.UI;


public class DeactivateOnMainMenu : UnityEngine.MonoBehaviour
{
	public Image[] m_oImageList;
	public TMPro.TextMeshProUGUI[] m_oTextList;
	public Object2DInputEvent[] m_oInputList;
	
	public enum DeactivetType
	{
		GREY,
		DEACTIVATE,
	}
	public DeactivetType m_oDeactivetType = DeactivetType.GREY;
	
	private void OnEnable()
	{
		bool bOnMainMenu = (Managers.m_oGameStateManager.CurrentState as MainMenuState) != null;

		if(m_oDeactivetType == DeactivetType.GREY)
		{
			foreach(Image oImage in m_oImageList)
			{
				if(bOnMainMenu)
				{
					// Only alpha changes; GREY leaves colors untouched outside the main menu.
					oImage.color = new UnityEngine.Color(oImage.color.r, oImage.color.g, oImage.color.b, 0.3f);
				}
			}
		
		
			foreach(TMPro.TextMeshProUGUI oGraphic in m_oTextList)
			{
				if(bOnMainMenu)
				{
					oGraphic.color = new UnityEngine.Color(oGraphic.color.r, oGraphic.color.g, oGraphic.color.b, 0.3f);
				}
			}
		}
		else
		{
			foreach(Image oImage in m_oImageList)
			{
				oImage.enabled = !bOnMainMenu;
			}
		
		
			foreach(TMPro.TextMeshProUGUI oGraphic in m_oTextList)
			{
				oGraphic.enabled = !bOnMainMenu;
			}
		}

		foreach(Object2DInputEvent oInput in m_oInputList)
		{
			oInput.m_nInputActivate = !bOnMainMenu;
		}
		
	}
}
