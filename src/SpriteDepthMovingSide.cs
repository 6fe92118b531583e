/*
 * Adds a second coroutine that watches horizontal movement and mirrors the object when its
 * direction changes. On the listed objects it toggles tk2d FlipX, negates the local x scale and
 * negates the local x position.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpriteDepthMovingSide : SpriteDepthMoving
{
    private const float F_CHANGE_SIDE_MARGIN = 1f;
    
    public tk2dSprite[] m_oSprites;
    public GameObject[] m_oGameObjectToFlip;
    public GameObject[] m_oGameObjectToMirror;

    public const float F_REFRESH_SIDE_DELTA_TIME = 0.05f;
    public bool m_bSpriteDefaultSideRight = true;
    private bool m_bOldSpriteSideRight = true;
    
    void Awake()
    {
        // This is set once in Awake, not on enable, so the current side and the flips already
        // applied carry over a disable.
        m_bOldSpriteSideRight = m_bSpriteDefaultSideRight;
    }

	public override void OnEnable()
	{
		base.OnEnable();
		StartCoroutine(UpdateSide());
	}
    
    protected IEnumerator UpdateSide()
    {
        float fOldx = transform.position.x;
        bool bCurrentSideLeft = m_bSpriteDefaultSideRight;
        while (true)
        {
            // fOldx is resampled every 0.05 s, so a flip needs more than 1 unit of x travel in one
            // interval, which is above 20 units per second.
            if(Mathf.Abs(transform.position.x - fOldx) > F_CHANGE_SIDE_MARGIN )
            {
                // True when moving toward larger x. It is compared with the stored side, so a flip
                // happens once per change of direction.
                bCurrentSideLeft = transform.position.x > fOldx;
                if (bCurrentSideLeft != m_bOldSpriteSideRight)
                {
                    m_bOldSpriteSideRight = bCurrentSideLeft;
                    FlipSprite();
                }
            }
            fOldx = transform.position.x;

            yield return new WaitForSeconds(F_REFRESH_SIDE_DELTA_TIME);
        }
    }
    
    private void FlipSprite()
    {
        if (m_oSprites != null)
        {
            foreach (tk2dSprite sprite in m_oSprites)
            {
                sprite.FlipX = !sprite.FlipX;
            }
        }

        if (m_oGameObjectToFlip != null)
        {
            foreach (GameObject gameob in m_oGameObjectToFlip)
            {
                Vector3 localScale = new Vector3();
                localScale = gameob.transform.localScale;
                localScale.x = -localScale.x;
                gameob.transform.localScale = localScale;
            }
        }

        if (m_oGameObjectToMirror != null)
        {
            foreach (GameObject gameob in m_oGameObjectToMirror)
            {
				gameob.transform.localPosition = new Vector3(-gameob.transform.localPosition.x, gameob.transform.localPosition.y, gameob.transform.localPosition.z);
            }
        }
    }
}
