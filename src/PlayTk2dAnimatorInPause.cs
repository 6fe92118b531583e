/*
 * Advances tk2d sprite animators by real elapsed time each frame, so they keep animating
 * regardless of the game's time scale.
 */
using UnityEngine;

public class PlayTk2dAnimatorInPause : MonoBehaviour
{
	private float m_fOldTime;
	
	public tk2dSpriteAnimator[] m_AnimList;
	
	private void OnEnable()
	{
		// Reset on enable so that time spent disabled is not applied as one large step.
		m_fOldTime = Time.realtimeSinceStartup;
	}
	
	private void Update()
	{
		foreach (tk2dSpriteAnimator a in m_AnimList)
		{
			a.UpdateAnimation(Time.realtimeSinceStartup-m_fOldTime);
		}
		m_fOldTime = Time.realtimeSinceStartup;
	}
}
