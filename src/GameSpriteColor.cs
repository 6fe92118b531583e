/*
 * Gives each sprite its own copy of its material only while a non-default look is shown, so tint,
 * hit colour, stone and preview effects leave the shared materials alone. RefreshMaterial makes
 * the copies when NeedInstance sees any non-default state. When everything is default again, it
 * destroys the copies and puts the recorded shared materials back. Each colour setter and tween
 * ends in UpdateMultColor or UpdateAddColor, which store the shown colour, refresh and then write
 * into the copies.
 */
using UnityEngine;
using System.Collections.Generic;


public class GameSpriteColor : SpriteEnvColor
{
	[HideInInspector] public static Color C_COLOR_ADD_DEFAULT = new Color(0.1f,0.1f,0.1f,1f);
	[HideInInspector] public static Color C_COLOR_MULT_DEFAULT = Color.white;

	private SimpleTween<float> m_ColorAnimateMult;
	private SimpleTween<float> m_ColorAnimateAdd;
	
	/// <summary>
	/// These are the resting colours that the pulse and to animations blend from and back to. The
	/// m_oColorShown fields hold the last value pushed, so mid-animation they differ from the base
	/// and keep the copies alive.
	/// </summary>
	[HideInInspector] public Color m_oColorMultBase = C_COLOR_MULT_DEFAULT;
	[HideInInspector] public Color m_oColorAddBase = C_COLOR_ADD_DEFAULT;

	private Color m_oColorAnimMult = C_COLOR_MULT_DEFAULT;
	private Color m_oColorAnimAdd = C_COLOR_ADD_DEFAULT;
	private Color m_oColorShownMult = C_COLOR_MULT_DEFAULT;
	private Color m_oColorShownAdd = C_COLOR_ADD_DEFAULT;

	protected Color m_oDefaultMultColor = C_COLOR_MULT_DEFAULT;
	protected Color m_oDefaultAddColor = C_COLOR_ADD_DEFAULT;

	public bool m_bPreview;
	public bool m_bStone;

	/// <summary>
	/// The shared dictionaries hold the material each renderer had when it was first recorded. The
	/// instanced dictionaries hold the copies made by RefreshMaterial, keyed by the same sprites.
	/// </summary>
	[HideInInspector] public Dictionary<SpriteRenderer, Material> m_oMaterial_Instanciated_SpriteRendererList;
	[HideInInspector] public Dictionary<tk2dSprite, Material> m_oMaterial_Instanciated_tk2dSpriteList;
	[HideInInspector] public Dictionary<SpriteRenderer, Material> m_oMaterial_Shared_SpriteRendererList;
	[HideInInspector] public Dictionary<tk2dSprite, Material> m_oMaterial_Shared_tk2dSpriteList;
	
	/// <summary>
	/// True while the renderers carry the copies made here; DestroyInstantiateMaterial and
	/// RestorShared rely on it.
	/// </summary>
	private bool m_bMaterialInstanciate = false;
	private bool m_bcolorInit = false;
	public bool m_bTimeColor = true;
	
	public override void OnEnable()
	{
		base.OnEnable();
		
		// The base colours return to their defaults on each enable, so colours set before a
		// disable are lost. No copies are made here unless m_bPreview or m_bStone is set.
		m_oColorMultBase = m_oDefaultMultColor;
		m_oColorAddBase = m_oDefaultAddColor;
		
		m_oColorAnimAdd = C_COLOR_ADD_DEFAULT;
		InitMaterial();
		UpdateMultColor(m_oColorMultBase);
		UpdateAddColor(m_oColorAddBase);
		if( DayNightLight.m_sDayNightLight != null )
		{
			DayNight.m_sDayNight.m_oTimeChangedCallBack += TimeChanged;
		}

		foreach (tk2dSprite sprite in m_otk2dSpriteList)
		{
			// When the sprite changes its material, SpriteUpdateMateriel puts back the copy or the
			// recorded shared material.
			sprite.m_SpriteUpdateMaterielCallback += SpriteUpdateMateriel;
		}
	}

	public void OnDisable()
	{
		// The copies must be gone before RestorShared runs, because it asserts that none are in
		// use.
		DestroyInstantiateMaterial();
		RestorShared();
		if( DayNightLight.m_sDayNightLight != null )
		{
			DayNight.m_sDayNight.m_oTimeChangedCallBack -= TimeChanged;
		}
		
		m_oMaterial_Instanciated_SpriteRendererList.Clear();
		m_oMaterial_Instanciated_tk2dSpriteList.Clear();

		foreach (tk2dSprite sprite in m_otk2dSpriteList)
		{
			sprite.m_SpriteUpdateMaterielCallback -= SpriteUpdateMateriel;
		}

		m_bPreview = false;
		m_bStone = false;
	}
	
	/// <summary>
	/// The body runs only while the instanced tk2d dictionary is null, so shared materials are
	/// recorded once, at the first enable. A sprite listed twice makes Dictionary.Add throw.
	/// </summary>
	void InitMaterial()
	{
		if( m_oMaterial_Instanciated_tk2dSpriteList == null )
		{
			if( m_oMaterial_Instanciated_tk2dSpriteList == null )
			{	m_oMaterial_Instanciated_tk2dSpriteList = new Dictionary<tk2dSprite, Material>(); }
			if( m_oMaterial_Instanciated_SpriteRendererList == null )
			{ m_oMaterial_Instanciated_SpriteRendererList = new Dictionary<SpriteRenderer, Material>(); }
			if( m_oMaterial_Shared_tk2dSpriteList == null )
			{ m_oMaterial_Shared_tk2dSpriteList = new Dictionary<tk2dSprite, Material>(); }
			if( m_oMaterial_Shared_SpriteRendererList == null )
			{ m_oMaterial_Shared_SpriteRendererList = new Dictionary<SpriteRenderer, Material>(); }
			
			foreach( tk2dSprite sprite in m_otk2dSpriteList )
			{
				m_oMaterial_Shared_tk2dSpriteList.Add(sprite, sprite.GetComponent<Renderer>().sharedMaterial);
			}
			
			foreach( SpriteRenderer sprite in m_oSprite )
			{
				m_oMaterial_Shared_SpriteRendererList.Add(sprite, sprite.GetComponent<Renderer>().sharedMaterial);
			}
		}
	}
	
	/// <summary>
	/// Switches between the two states. Example: SetStoneLook(true) with default colours makes the
	/// copies, and SetStoneLook(false) then removes them.
	/// </summary>
	void RefreshMaterial()
	{
		InitMaterial();
		if( NeedInstance() &&
		    !m_bMaterialInstanciate)
		{
			m_oMaterial_Instanciated_SpriteRendererList.Clear();
			m_oMaterial_Instanciated_tk2dSpriteList.Clear();
			
			foreach( tk2dSprite sprite in m_otk2dSpriteList )
			{
				Renderer oMeshRenderer = sprite.GetComponent<Renderer>();
				// The copy is taken from the shared material before it is assigned, so later
				// property writes affect this renderer only.
				Material oMaterialInstantiated = Object.Instantiate( oMeshRenderer.sharedMaterial );
				sprite.GetComponent<Renderer>().material = oMaterialInstantiated;
				m_oMaterial_Instanciated_tk2dSpriteList.Add( sprite, oMaterialInstantiated );
			}
			
			foreach( SpriteRenderer sprite in m_oSprite )
			{
				Material oMaterialI = Object.Instantiate(sprite.GetComponent<Renderer>().sharedMaterial);
				m_oMaterial_Instanciated_SpriteRendererList.Add(sprite, oMaterialI);
				sprite.GetComponent<Renderer>().material = oMaterialI;
			}
			
			m_bMaterialInstanciate = true;
		}

		if( !NeedInstance() &&
		    m_bMaterialInstanciate )
		{
			DestroyInstantiateMaterial();
			RestorShared();
		}
	}

	private bool NeedInstance()
	{
		// True when any base or shown colour differs from the defaults, or when the stone or
		// preview flag is set.
		return !m_oColorAddBase.Equals(m_oDefaultAddColor) || !m_oColorMultBase.Equals(m_oDefaultMultColor) || !m_oColorShownAdd.Equals(m_oDefaultAddColor) || !m_oColorShownMult.Equals(m_oDefaultMultColor) || m_bPreview || m_bStone;
	}
	
	void DestroyInstantiateMaterial()
	{
		if( m_bMaterialInstanciate )
		{
			foreach( KeyValuePair<SpriteRenderer, Material> entry in m_oMaterial_Instanciated_SpriteRendererList )
			{
				// Only materials that differ from the recorded shared one are destroyed, so a
				// shared material is never destroyed here.
				if( m_oMaterial_Shared_SpriteRendererList[entry.Key] != entry.Value )
				{
					Object.Destroy( entry.Value );
				}
			}
			
			
			foreach( KeyValuePair<tk2dSprite, Material> entry in m_oMaterial_Instanciated_tk2dSpriteList )
			{
				if( m_oMaterial_Shared_tk2dSpriteList[entry.Key] != entry.Value )
				{
					Object.Destroy( entry.Value );
				}
			}
			
			m_oMaterial_Instanciated_SpriteRendererList.Clear();
			m_oMaterial_Instanciated_tk2dSpriteList.Clear();
			
			m_bMaterialInstanciate = false;
		}
	}

	void RestorShared()
	{
		// Precondition: the copies are already destroyed. Each renderer gets its shared material
		// back and its sprite colour reset; null tk2d entries are skipped with a warning.
		Error.Assert(!m_bMaterialInstanciate);
		
		foreach( tk2dSprite sprite in m_otk2dSpriteList )
		{
			if( sprite != null)
			{
				sprite.GetComponent<Renderer>().material = m_oMaterial_Shared_tk2dSpriteList[sprite];
				sprite.color = m_oDefaultMultColor;
			}
			else
			{
				Debug.LogWarning("RestorShared() otk2dSprite null");
			}
		}
		
		foreach( SpriteRenderer sprite in m_oSprite )
		{
			sprite.GetComponent<Renderer>().material = m_oMaterial_Shared_SpriteRendererList[sprite];
			sprite.color = m_oDefaultMultColor;
		}
	}

	void SpriteUpdateMateriel(tk2dBaseSprite oSprite, Material oMaterial)
	{
		if( m_bMaterialInstanciate )
		{
			// The cast sprite is the dictionary key, so a sprite that is not a recorded tk2dSprite
			// has no entry and the lookup fails.
			oSprite.GetComponent<Renderer>().material = m_oMaterial_Instanciated_tk2dSpriteList[oSprite as tk2dSprite];
		}
		else
		{
			oSprite.GetComponent<Renderer>().material = m_oMaterial_Shared_tk2dSpriteList[oSprite as tk2dSprite];
		}
	}
	
	void TimeChanged()
	{
		if( DayNightLight.m_sDayNightLight != null && m_bTimeColor)
		{
			if( m_bMaterialInstanciate)
			{
				foreach( KeyValuePair<SpriteRenderer, Material> entry in m_oMaterial_Instanciated_SpriteRendererList )
				{
					entry.Value.SetColor("_SunColor", DayNightLight.m_sDayNightLight.m_oLightColor);
				}
				
				foreach( KeyValuePair<tk2dSprite, Material> entry in m_oMaterial_Instanciated_tk2dSpriteList )
				{
					entry.Value.SetColor("_SunColor", DayNightLight.m_sDayNightLight.m_oLightColor);
				}
			}
		}
	}
	
	public void SetStoneLook(bool bStone)
	{
		m_bStone = bStone;
		// Refreshing first makes sure the copies exist before the shader properties are written.
		// Clearing the flag sets nothing back.
		RefreshMaterial();
		
		if( m_bStone )
		{
			foreach( KeyValuePair<SpriteRenderer, Material> entry in m_oMaterial_Instanciated_SpriteRendererList )
			{
				entry.Value.SetFloat("_BlackAndWhite", 1f);
				entry.Value.SetFloat("_BlackAndWhiteAlphaFactor", 0f);
				entry.Value.SetColor("_HitColor", new Color(0.03f, 0.03f,0.03f,1.0f));
			}
			
			
			foreach( KeyValuePair<tk2dSprite, Material> entry in m_oMaterial_Instanciated_tk2dSpriteList )
			{
				entry.Value.SetFloat("_BlackAndWhite", 1f);
				entry.Value.SetFloat("_BlackAndWhiteAlphaFactor", 0f);
				entry.Value.SetColor("_HitColor", new Color(0.03f, 0.03f,0.03f,1.0f));
			}
		}
	}
	
	public void SetPreviewLook(bool bPreview, bool bWrong = false)
	{
		m_bPreview = bPreview;
		RefreshMaterial();
		float faplha = 0f;
		if( m_bPreview )
		{
			faplha = 1f;
			foreach( KeyValuePair<SpriteRenderer, Material> entry in m_oMaterial_Instanciated_SpriteRendererList )
			{
				entry.Value.SetFloat("_BlackAndWhite", faplha);
				entry.Value.SetFloat("_BlackAndWhiteAlphaFactor", faplha);
			}
			
			
			foreach( KeyValuePair<tk2dSprite, Material> entry in m_oMaterial_Instanciated_tk2dSpriteList )
			{
				entry.Value.SetFloat("_BlackAndWhite", faplha);
				entry.Value.SetFloat("_BlackAndWhiteAlphaFactor", faplha);
			}
		}
		
		// Only sprites that have copies are tinted, red for bWrong and white otherwise; with no
		// copies nothing changes.
		foreach( KeyValuePair<SpriteRenderer, Material> entry in m_oMaterial_Instanciated_SpriteRendererList )
		{
			if( bWrong )
			{
				entry.Key.color = Color.red;
			}
			else
			{
				entry.Key.color = Color.white;
			}
		}
		
		
		foreach( KeyValuePair<tk2dSprite, Material> entry in m_oMaterial_Instanciated_tk2dSpriteList )
		{
			if( bWrong )
			{
				entry.Key.color = Color.red;
			}
			else
			{
				entry.Key.color = Color.white;
			}	
		}
	}
	
	public void SetMultColor(Color oColorBase)
	{
		m_oColorMultBase = oColorBase;
		UpdateMultColor(m_oColorMultBase);
	}
	
	public void SetAddColor(Color oColorBase)
	{
		m_oColorAddBase = oColorBase;
		UpdateAddColor(m_oColorAddBase);
	}
	
	/// <summary>
	/// Method called by Unity Event
	/// </summary>
	public void UpdateMultColor(Color oColorMult)
	{
		// The colour is stored before RefreshMaterial so NeedInstance sees it. SpriteRenderers
		// take it as the material colour and tk2d sprites as the sprite colour.
		m_oColorShownMult = oColorMult;
		RefreshMaterial();
		foreach( KeyValuePair<SpriteRenderer, Material> entry in m_oMaterial_Instanciated_SpriteRendererList )
		{
			entry.Value.color = new Color(oColorMult.r, oColorMult.g, oColorMult.b, oColorMult.a);
		}
		
		foreach( KeyValuePair<tk2dSprite, Material> entry in m_oMaterial_Instanciated_tk2dSpriteList )
		{
			entry.Key.color = new Color(oColorMult.r, oColorMult.g, oColorMult.b, oColorMult.a);
		}
	}
	
	/// <summary>
	/// Method called by Unity Event
	/// </summary>
	public void UpdateAddColor(Color oColorAdd)
	{
		m_oColorShownAdd = oColorAdd;
		RefreshMaterial();
		foreach( KeyValuePair<SpriteRenderer, Material> entry in m_oMaterial_Instanciated_SpriteRendererList )
		{
			entry.Value.SetColor("_HitColor", oColorAdd);
		}
		
		
		foreach( KeyValuePair<tk2dSprite, Material> entry in m_oMaterial_Instanciated_tk2dSpriteList )
		{
			entry.Value.SetColor("_HitColor", oColorAdd);
		}
	}
	
	public void ColorAnimPulse( Color oColor, float fDuration)
	{
		// The previous multiply tween is stopped so only one tween drives UpdateColorMix. Mix runs
		// from 0 to 1, so the colour starts at oColor and eases back to the base.
		m_oColorAnimMult = oColor;
		if( m_ColorAnimateMult != null )
		{
			m_ColorAnimateMult.StopTween();
		}
		m_ColorAnimateMult = new SimpleTween<float>(this,
		                                            UpdateColorMix,
		                                            SimpleTweenType.EASE_IN_QUAD,
		                                            0f,
		                                            1f,
		                                            fDuration);
		m_ColorAnimateMult.StartTween();
	}
	
	public void ColorAnimTo( Color oColor, float fDuration)
	{
		// Mix runs from 1 to 0, so the colour leaves the base and ends on oColor. Example: at mix
		// 0.25 the blend is 75% of the way to oColor.
		m_oColorAnimMult = oColor;
		if( m_ColorAnimateMult != null )
		{
			m_ColorAnimateMult.StopTween();
		}
		m_ColorAnimateMult = new SimpleTween<float>(this,
		                                            UpdateColorMix,
		                                            SimpleTweenType.EASE_IN_QUAD,
		                                            1f,
		                                            0f,
		                                            fDuration);
		m_ColorAnimateMult.StartTween();
	}
	
	public void UpdateColorMix(float fMix)
	{
		// Color.Lerp clamps its factor to 0..1. The factor 1 - fMix gives the anim colour at fMix
		// 0 and the base at fMix 1.
		Color oColorNew = Color.Lerp(m_oColorMultBase, m_oColorAnimMult,(1f-fMix));
		UpdateMultColor(oColorNew);
	}
	
	public void ColorAnimHit( Color oColor, float fDuration)
	{
		 // Flashes oColor as the add colour, then fades linearly to C_COLOR_ADD_DEFAULT rather
		 // than to m_oColorAddBase. Example: at mix 0.5 the colour is halfway between the two.
		 m_oColorAnimAdd = oColor;
		if( m_ColorAnimateAdd != null )
		{
			m_ColorAnimateAdd.StopTween();
		}
		m_ColorAnimateAdd = new SimpleTween<float>(this,
		                                           UpdateColorHitMix,
		                                           SimpleTweenType.EASE_LINEAR,
		                                           1f,
		                                           0f,
		                                           fDuration);
		m_ColorAnimateAdd.StartTween();
	}
	
	public void UpdateColorHitMix(float fMix)
	{
		Color oColorNew = Color.Lerp(C_COLOR_ADD_DEFAULT, m_oColorAnimAdd,fMix);
		UpdateAddColor(oColorNew);
	}

	public void ColorStartGlow( Color oColor, float fDuration)
	{
		m_oColorAnimAdd = oColor;
		if( m_ColorAnimateAdd != null )
		{
			m_ColorAnimateAdd.StopTween();
		}
		m_ColorAnimateAdd = new SimpleTween<float>(this,
		                                           UpdateColorHitMix,
		                                           SimpleTweenType.EASE_LINEAR,
		                                           1f,
		                                           0f,
		                                           fDuration);
		// A loop count of -1 is passed with ping-pong; ColorStopGlow later sets the count to 0.
		m_ColorAnimateAdd.SetLoop(LoopType.PING_PONG, -1);
		m_ColorAnimateAdd.StartTween();
	}
	
	public void ColorStopGlow()
	{
		// Needs an add tween to have been started, or m_ColorAnimateAdd is null. ColorAnimHit then
		// stops the tween and fades from the glow colour to the default over one second.
		m_ColorAnimateAdd.SetLoop(LoopType.PING_PONG, 0);
		ColorAnimHit(m_oColorAnimAdd, 1f);
	}
}
