/*
 * Hover target for plain text tooltips. It builds its string from a localized term, an additional
 * term and optional dynamic text, then shows it in a custom text box or the manager's shared one.
 * The string is cached and rebuilt only after a setter, Awake or OnDisable clears the built flag.
 */
using UnityEngine;

public class OverlayTargetInfo : OverlayTarget
{
	public LocalizeEnum m_oEnumLocalize;
	[HideInInspector]
	private string m_oDynamicText;
	[HideInInspector]
	private LocalizeEnum m_oEnumLocalizeAdditional;
	[HideInInspector]
	public bool m_bTextConstruct = false;
	private string m_sText;

	public static class RichTextSize
	{
		public const int Title = 160;
	}

	public OverlayBoxSimpleText m_oOverlayBoxCustom;//Si null alors :m_oOverlayManager.m_oOverlayBoxSimpleText

	public override void Awake()
	{
		base.Awake();
		m_bTextConstruct = false;
	}

	public override void OnDisable()
	{
		base.OnDisable();
		// Clearing the flag makes the next display read the localized terms again.
		m_bTextConstruct = false;
	}

	public void SetDynamicText(string sText)
	{
		m_oDynamicText = sText;
		m_bTextConstruct  = false;
		RefreshText();
	}

	public string GetDynamicText()
	{
		return m_oDynamicText;
	}
	
	public void SetAdditionalText(LocalizeEnum oEnumLocalizeAdditional)
	{
		m_oEnumLocalizeAdditional = oEnumLocalizeAdditional;	
		m_bTextConstruct  = false;
		RefreshText();
	}
	
	/// <summary>
	/// Joins the parts in a fixed order: main term, additional term, then dynamic text. NO_TEXT
	/// terms and null dynamic text are skipped.
	/// </summary>
	private void RefreshText()
	{
		if (!m_bTextConstruct)
		{
			m_sText = string.Empty;

			if (m_oEnumLocalize!=LocalizeEnum.NO_TEXT)
			{
				 m_sText = ScriptLocalization.GeTerm(m_oEnumLocalize);
			}
			if (m_oEnumLocalizeAdditional!=LocalizeEnum.NO_TEXT)
			{
				m_sText+=ScriptLocalization.GeTerm(m_oEnumLocalizeAdditional);
			}
			if (m_oDynamicText!=null)
			{
				m_sText+=m_oDynamicText;
			}
			
			m_bTextConstruct =true;
		}
	}

	public override OverlayBox GetOverLayBox()
	{
		// A custom box takes precedence over the shared one.
		if (m_oOverlayBoxCustom != null)
		{
			return m_oOverlayBoxCustom;
		}

		if (Singleton<OverlayManager>.m_sInstance!=null)
		{
			return Singleton<OverlayManager>.m_sInstance.m_oOverlayBoxSimpleText;
		}

		return null;
	}

	public override void RefreshDataBeforeActivate()
	{
		RefreshText();

		if (m_oOverlayBoxCustom != null)
		{
			m_oOverlayBoxCustom.SetText(m_sText);
		}
		else
		{
			Singleton<OverlayManager>.m_sInstance.m_oOverlayBoxSimpleText.SetText(m_sText);
		}
	}

	public override void RefreshDataAfterActivate()
	{

	}
}
