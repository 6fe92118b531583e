/// <summary>
/// A page-navigation button bound to a CinematicClick. On enable it syncs its sprite's visibility
/// and subscribes to page changes, and it unsubscribes on disable. The button type decides what
/// OnClick does. Next and previous are blocked at the ends, and their sprites are hidden there.
/// NEXT_PAGE_AND_END and SKIP always stay visible and can end the cinematic.
/// </summary>
public class CinematicButton : UnityEngine.MonoBehaviour
{
	public CinematicClick m_oCinematicClick;
	public UnityEngine.GameObject m_oButtonSprite;
	public enum CinematicButtonType
	{
		NEXT_PAGE,
		NEXT_PAGE_AND_END,
		PREVIOUS_PAGE,
		SKIP,
	}
	public CinematicButtonType m_eCinematicButtonType = CinematicButtonType.NEXT_PAGE;


	private void OnEnable()
	{
		RefreshVisibility();
		// Refreshing before subscribing sets the right state at once; after that, ActiveStage in
		// CinematicClick re-runs this check on every stage change.
		m_oCinematicClick.m_oOnPageChangeCallBack += RefreshVisibility;
	}
	
	private void OnDisable()
	{
		m_oCinematicClick.m_oOnPageChangeCallBack -= RefreshVisibility;
	}

	private void RefreshVisibility()
	{
		switch(m_eCinematicButtonType)
		{
			case CinematicButtonType.NEXT_PAGE:
			{
				if(m_oCinematicClick.IsLastPage())
				{
					m_oButtonSprite.gameObject.SetActive(false);
				}
				else
				{
					m_oButtonSprite.gameObject.SetActive(true);
				}
			}break;

			case CinematicButtonType.NEXT_PAGE_AND_END:
				//Always visible;
			break;

			case CinematicButtonType.PREVIOUS_PAGE:
			{
				if(m_oCinematicClick.IsFirstPage())
				{
					m_oButtonSprite.gameObject.SetActive(false);
				}
				else
				{
					m_oButtonSprite.gameObject.SetActive(true);
				}
			}break;
			
			case CinematicButtonType.SKIP:
				//Always visible;
			break;

		}
	}

	private void OnClick()
	{
		switch(m_eCinematicButtonType)
		{
			case(CinematicButtonType.NEXT_PAGE):
			{
				if(!m_oCinematicClick.IsLastPage())
				{
					m_oCinematicClick.OnNextPage();
				}
			}break;

			case(CinematicButtonType.NEXT_PAGE_AND_END):
			{
				// No last-page guard here: on the last page, once all text is fully shown,
				// OnNextPage fires the cinematic's end callback.
				m_oCinematicClick.OnNextPage();
			}break;

			case(CinematicButtonType.PREVIOUS_PAGE):
			{
				if(!m_oCinematicClick.IsFirstPage())
				{
					m_oCinematicClick.OnPrevPage();
				}
			}break;

			case(CinematicButtonType.SKIP):
			{
				m_oCinematicClick.Skip();
			}break;
		}

	}

}
