using UnityEngine;

/// <summary>
/// The screen fader of GlobalTools.m_oFadeAnim, kept from the boot scene. Two black overlays: one
/// over the whole screen, one behind the menus. Fading in covers (alpha up to its target), fading
/// out uncovers (alpha down to 0). The alpha moves in real time, so fades run while the game is
/// paused (timeScale 0). An overlay is active only while it shows.
/// </summary>
public class FadeAnim : MonoBehaviour
{
	/// <summary>
	/// Seconds of a fade; waits on the fade (LoadingLevelState, LogoIntroState) use it too.
	/// </summary>
	public float fFadeDuration = 0.5f;

	public UnityEngine.UI.Image m_oFullScreenImage;
	public UnityEngine.UI.Image m_oBehindMenuImage;

	/// <summary>
	/// Alpha of the overlay behind the menus once faded in: the game stays visible behind them.
	/// </summary>
	public float m_fBehindMenuAlphaMax = 0.5f;

	[HideInInspector]
	public float m_fFullScreenAlpha = 0f;
	[HideInInspector]
	public float m_fBehindMenuAlpha = 0f;

	private float m_fFullScreenAlphaTarget = 0f;
	private float m_fBehindMenuAlphaTarget = 0f;
	private float m_fFullScreenSpeed = 0f;
	private float m_fBehindMenuSpeed = 0f;

	// ---------------------------------------------------------------------------------------------
	void Awake()
	{
		// keep alive across scene changes
		if (!DontDestroyOnLoadMono.IsFirstInstance(this)) return;

		GlobalTools.m_oFadeAnim = this;
		ApplyAlpha();
	}

	// ---------------------------------------------------------------------------------------------
	void OnDestroy()
	{
		if (GlobalTools.m_oFadeAnim == this)
		{
			GlobalTools.m_oFadeAnim = null;
		}
	}

	// ---------------------------------------------------------------------------------------------
	public void FadeInFullScreen()
	{
		FadeInFullScreen(fFadeDuration);
	}

	// ---------------------------------------------------------------------------------------------
	public void FadeInFullScreen(float fDuration)
	{
		m_fFullScreenAlphaTarget = 1f;
		m_fFullScreenSpeed = GetSpeed(1f, fDuration);
	}

	// ---------------------------------------------------------------------------------------------
	public void FadeOutFullScreen()
	{
		FadeOutFullScreen(fFadeDuration);
	}

	// ---------------------------------------------------------------------------------------------
	public void FadeOutFullScreen(float fDuration)
	{
		m_fFullScreenAlphaTarget = 0f;
		m_fFullScreenSpeed = GetSpeed(1f, fDuration);
	}

	// ---------------------------------------------------------------------------------------------
	public void FadeInBehindMenu()
	{
		m_fBehindMenuAlphaTarget = m_fBehindMenuAlphaMax;
		m_fBehindMenuSpeed = GetSpeed(m_fBehindMenuAlphaMax, fFadeDuration);
	}

	// ---------------------------------------------------------------------------------------------
	public void FadeOutBehindMenu()
	{
		m_fBehindMenuAlphaTarget = 0f;
		m_fBehindMenuSpeed = GetSpeed(m_fBehindMenuAlphaMax, fFadeDuration);
	}

	// ---------------------------------------------------------------------------------------------
	void Update()
	{
		float fDeltaTime = Time.unscaledDeltaTime;

		m_fFullScreenAlpha = Mathf.MoveTowards(m_fFullScreenAlpha, m_fFullScreenAlphaTarget, m_fFullScreenSpeed * fDeltaTime);
		m_fBehindMenuAlpha = Mathf.MoveTowards(m_fBehindMenuAlpha, m_fBehindMenuAlphaTarget, m_fBehindMenuSpeed * fDeltaTime);

		ApplyAlpha();
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// Alpha per second to cover fAlphaRange in fDuration; a duration of 0 or less jumps at once.
	/// </summary>
	float GetSpeed(float fAlphaRange, float fDuration)
	{
		if (fDuration <= 0f)
		{
			return float.MaxValue;
		}
		return fAlphaRange / fDuration;
	}

	// ---------------------------------------------------------------------------------------------
	void ApplyAlpha()
	{
		SetImageAlpha(m_oFullScreenImage, m_fFullScreenAlpha);
		SetImageAlpha(m_oBehindMenuImage, m_fBehindMenuAlpha);
	}

	// ---------------------------------------------------------------------------------------------
	void SetImageAlpha(UnityEngine.UI.Image oImage, float fAlpha)
	{
		if (oImage == null)
		{
			return;
		}

		Color oColor = oImage.color;
		oColor.a = fAlpha;
		oImage.color = oColor;

		// The overlays sit on children: the fader's own object must keep updating.
		bool bShow = fAlpha > 0f;
		if (oImage.gameObject != gameObject && oImage.gameObject.activeSelf != bShow)
		{
			oImage.gameObject.SetActive(bShow);
		}
	}
}
