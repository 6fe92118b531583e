// Stand-in of 2D Toolkit's sprite animation (tk2dSpriteAnimator, tk2dSpriteAnimation, tk2dSpriteAnimationClip, tk2dSpriteAnimationFrame): clips played frame by frame on the sprite beside the animator.
using UnityEngine;

[System.Serializable]
public class tk2dSpriteAnimationFrame
{
	public tk2dSpriteCollectionData spriteCollection;
	public int spriteId;
}

[System.Serializable]
public class tk2dSpriteAnimationClip
{
	public enum WrapMode
	{
		Loop,
		Once,
		Single,
	}

	public tk2dSpriteAnimationFrame[] frames = new tk2dSpriteAnimationFrame[0];
	public float fps = 30f;
	public WrapMode wrapMode = WrapMode.Loop;
}

// A library of clips.
public class tk2dSpriteAnimation : MonoBehaviour
{
	public tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];

	public tk2dSpriteAnimationClip GetClipById(int id)
	{
		return id >= 0 && id < clips.Length ? clips[id] : null;
	}
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	// The fps of the blank clip an animator without a library plays.
	public const float F_BLANK_CLIP_FPS = 30f;

	[SerializeField] private tk2dSpriteAnimation library;
	[SerializeField] private int defaultClipId;

	// Raised when a clip that does not loop has played its last frame.
	public System.Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;

	private tk2dSpriteAnimationClip m_oCurrentClip;
	private float m_fClipTime;
	private float m_fClipFps;
	private bool m_bPlaying;
	private tk2dSpriteAnimationClip m_oBlankClip;

	// The library's default clip; without one, art being blank, a clip of one frame that shows
	// the sprite as it is and plays once.
	public tk2dSpriteAnimationClip DefaultClip
	{
		get
		{
			tk2dSpriteAnimationClip oClip = library != null ? library.GetClipById(defaultClipId) : null;
			if (oClip != null)
			{
				return oClip;
			}
			if (m_oBlankClip == null)
			{
				m_oBlankClip = new tk2dSpriteAnimationClip();
				m_oBlankClip.frames = new tk2dSpriteAnimationFrame[] { new tk2dSpriteAnimationFrame() };
				m_oBlankClip.fps = F_BLANK_CLIP_FPS;
				m_oBlankClip.wrapMode = tk2dSpriteAnimationClip.WrapMode.Once;
			}
			return m_oBlankClip;
		}
	}

	// The frame rate of the clip playing; a new clip starts at its own fps.
	public float ClipFps
	{
		get { return m_fClipFps; }
		set { m_fClipFps = value; }
	}

	// Plays the clip last played, or the default clip.
	public void Play()
	{
		Play(m_oCurrentClip != null ? m_oCurrentClip : DefaultClip);
	}

	// A clip already playing goes on; any other starts at its first frame.
	public void Play(tk2dSpriteAnimationClip clip)
	{
		if (clip == null)
		{
			return;
		}
		if (m_bPlaying && clip == m_oCurrentClip)
		{
			return;
		}
		m_oCurrentClip = clip;
		m_fClipFps = clip.fps;
		m_fClipTime = 0f;
		m_bPlaying = true;
		ShowFrame(0);
	}

	public void Stop()
	{
		m_bPlaying = false;
	}

	public void StopAndResetFrame()
	{
		if (m_oCurrentClip != null)
		{
			SetFrame(0);
		}
		Stop();
	}

	// Shows a frame of the current clip (the default clip if none has played); play goes on
	// from there.
	public void SetFrame(int currFrame)
	{
		if (m_oCurrentClip == null)
		{
			m_oCurrentClip = DefaultClip;
			m_fClipFps = m_oCurrentClip.fps;
		}
		int iNbFrame = m_oCurrentClip.frames.Length;
		if (iNbFrame == 0)
		{
			return;
		}
		int iFrame = Mathf.Clamp(currFrame, 0, iNbFrame - 1);
		m_fClipTime = iFrame;
		ShowFrame(iFrame);
	}

	// Moves the clip on by deltaTime seconds at its fps.
	public void UpdateAnimation(float deltaTime)
	{
		if (!m_bPlaying || m_oCurrentClip == null)
		{
			return;
		}
		int iNbFrame = m_oCurrentClip.frames.Length;
		if (iNbFrame == 0)
		{
			return;
		}
		m_fClipTime += deltaTime * m_fClipFps;
		switch (m_oCurrentClip.wrapMode)
		{
			case tk2dSpriteAnimationClip.WrapMode.Loop:
				ShowFrame(Mathf.FloorToInt(m_fClipTime) % iNbFrame);
				break;
			case tk2dSpriteAnimationClip.WrapMode.Once:
				if (m_fClipTime >= iNbFrame)
				{
					ShowFrame(iNbFrame - 1);
					m_bPlaying = false;
					if (AnimationCompleted != null)
					{
						AnimationCompleted(this, m_oCurrentClip);
					}
				}
				else
				{
					ShowFrame(Mathf.FloorToInt(m_fClipTime));
				}
				break;
			case tk2dSpriteAnimationClip.WrapMode.Single:
				ShowFrame(0);
				break;
		}
	}

	// A copy made by Instantiate keeps its library and default clip, but plays nothing yet and has
	// no handlers.
	internal override void ResetForCopy()
	{
		base.ResetForCopy();
		AnimationCompleted = null;
		m_oCurrentClip = null;
		m_fClipTime = 0f;
		m_fClipFps = 0f;
		m_bPlaying = false;
		m_oBlankClip = null;
	}

	private void Update()
	{
		UpdateAnimation(Time.deltaTime);
	}

	// The sprite beside the animator shows the frame's sprite (from its own collection when the
	// frame names none); the blank clip leaves the sprite as it is.
	private void ShowFrame(int iFrame)
	{
		if (m_oCurrentClip == m_oBlankClip)
		{
			return;
		}
		tk2dSpriteAnimationFrame oFrame = m_oCurrentClip.frames[iFrame];
		tk2dBaseSprite oSprite = GetComponent<tk2dBaseSprite>();
		if (oFrame != null && oSprite != null)
		{
			oSprite.SetSprite(oFrame.spriteCollection != null ? oFrame.spriteCollection : oSprite.Collection, oFrame.spriteId);
		}
	}
}
