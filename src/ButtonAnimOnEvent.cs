/*
 * Animates a button's visuals from the pointer events of an input component. Hovering scales them
 * up to m_fScaleOver, leaving scales them back to 1, and a tap plays a short push pulse; hover and
 * tap each play a sound. Awake records each target's base scale, or size for RectTransforms, once,
 * and every tween step multiplies those bases by the tweened factor, so scales never accumulate.
 * Only one tween runs at a time, because each new one stops the previous one.
 */
using UnityEngine;

public class ButtonAnimOnEvent : MonoBehaviour
{

    public Object2DInputEvent m_oButtonInput;
    public tk2dBaseSprite[] m_oBaseSpriteListAnimate;
    public tk2dTextMesh[] m_oTextListAnimate;
    public GameObject[] m_oGameObjectListAnimate;
    public RectTransform[] m_oRectTransformListAnimate;
    /// <summary>
    /// Base values captured in Awake, index-aligned with the matching public arrays.
    /// </summary>
    private Vector3[] m_oSpriteDefaultScale;
    private Vector3[] m_oTextDefaultScale;
    private Vector3[] m_oGameObjectDefaultScale;
    private Vector2[] m_oRectDefaultScale;

    public float m_fScaleOver = 1.1f;
    public float m_fScalePush = 1.2f;

    /// <summary>
    /// The current tween, kept so that a new animation can stop it first.
    /// </summary>
    private SimpleTween<float> m_oScaleAnimate;
    private const float F_ANIM_DURATION = 0.2f;
    private const float F_ANIM_PUSH_DURATION = 0.1f;

    public SoundName m_oSoundNameOnTap = SoundName.MOUSE_CLICK;
    public SoundName m_oSoundNameOnOver = SoundName.MOUSE_OVER_BUTTON;

    public void Awake()
    {
        if (m_oButtonInput == null)
        {
            // Falls back to an input component on the same object.
            m_oButtonInput = GetComponent<Object2DInputEvent>();
        }
        m_oSpriteDefaultScale = new Vector3[m_oBaseSpriteListAnimate.Length];
        for (int i = 0; i < m_oBaseSpriteListAnimate.Length; i++)
        {
            m_oSpriteDefaultScale[i] = m_oBaseSpriteListAnimate[i].scale;
        }
        m_oTextDefaultScale = new Vector3[m_oTextListAnimate.Length];
        for (int i = 0; i < m_oTextListAnimate.Length; i++)
        {
            m_oTextDefaultScale[i] = m_oTextListAnimate[i].scale;
        }
        m_oGameObjectDefaultScale = new Vector3[m_oGameObjectListAnimate.Length];
        for (int i = 0; i < m_oGameObjectListAnimate.Length; i++)
        {
            m_oGameObjectDefaultScale[i] = m_oGameObjectListAnimate[i].transform.localScale;
        }
        m_oRectDefaultScale = new Vector2[m_oRectTransformListAnimate.Length];
        // Rect targets store sizeDelta, so they grow in size rather than in scale.
        for (int i = 0; i < m_oRectDefaultScale.Length; i++)
        {
            m_oRectDefaultScale[i] = m_oRectTransformListAnimate[i].sizeDelta;
        }
    }

    private void OnEnable()
    {
        // Both press-leave and hover-leave shrink the button back, so dragging off a pressed
        // button also restores it.
        m_oButtonInput.CallbackEnterOnOver += OnMouseEnter;
        m_oButtonInput.CallbackPressLeave += OnMouseLeave;
        m_oButtonInput.CallbackLeaveOnOver += OnMouseLeave;
        m_oButtonInput.CallbackTap += OnMouseTap;
    }

    private void OnDisable()
    {
        if (m_oButtonInput != null)
        {
            m_oButtonInput.CallbackEnterOnOver -= OnMouseEnter;
            m_oButtonInput.CallbackPressLeave -= OnMouseLeave;
            m_oButtonInput.CallbackLeaveOnOver -= OnMouseLeave;
            m_oButtonInput.CallbackTap -= OnMouseTap;
        }
    }

    public void OnMouseEnter(Object2DInputEvent oButtonInput)
    {
        // Events that arrive while the hierarchy is inactive start no tween and play no sound.
        if (gameObject.activeInHierarchy)
        {
            if (m_oScaleAnimate != null)
            {
                m_oScaleAnimate.StopTween();
            }

            // Tweens from 1 to the hover factor, e.g. from 1.0 to 1.1 over 0.2 s with a cubic
            // ease-out.
            m_oScaleAnimate = new SimpleTween<float>(this, UpdateScale,
                                                        SimpleTweenType.EASE_OUT_CUBIC, 1, m_fScaleOver, F_ANIM_DURATION);

            m_oScaleAnimate.StartTimeScaleIndependant();

            SoundManager.m_sSoundManager.PlayGameSound(m_oSoundNameOnOver, Camera.main.transform.position);
        }
    }

    public void OnMouseLeave(Object2DInputEvent oButtonInput)
    {
        if (gameObject.activeInHierarchy)
        {
            if (m_oScaleAnimate != null)
            {
                m_oScaleAnimate.StopTween();
            }

            // Starts from the hover factor, not the current scale, so a leave during the enter
            // tween jumps to m_fScaleOver first.
            m_oScaleAnimate = new SimpleTween<float>(this, UpdateScale,
                                                            SimpleTweenType.EASE_OUT_CUBIC, m_fScaleOver, 1, F_ANIM_DURATION);

            m_oScaleAnimate.StartTimeScaleIndependant();
        }
    }

    public void OnMouseTap(Object2DInputEvent oButtonInput)
    {
        if (gameObject.activeInHierarchy)
        {
            Wiggle();
            SoundManager.m_sSoundManager.PlayGameSound(m_oSoundNameOnTap, Camera.main.transform.position);
        }
    }

    public void Wiggle()
    {
        if (m_oScaleAnimate != null)
        {
            m_oScaleAnimate.StopTween();
        }

        // The push runs linearly from the hover factor to the push factor, 1.1 to 1.2 with the
        // defaults, in 0.1 s, using ping-pong looping with a count of 2.
        m_oScaleAnimate = new SimpleTween<float>(this, UpdateScale,
                                                            SimpleTweenType.EASE_LINEAR, m_fScaleOver, m_fScalePush, F_ANIM_PUSH_DURATION);
        m_oScaleAnimate.SetLoop(LoopType.PING_PONG, 2);
        m_oScaleAnimate.StartTimeScaleIndependant();
    }

    private void UpdateScale(float fScale)
    {
        for (int i = 0; i < m_oBaseSpriteListAnimate.Length; i++)
        {
            // Multiplying the stored base means a factor of 1 restores the original exactly.
            m_oBaseSpriteListAnimate[i].scale = m_oSpriteDefaultScale[i] * fScale;
        }
        for (int i = 0; i < m_oTextListAnimate.Length; i++)
        {
            m_oTextListAnimate[i].scale = m_oTextDefaultScale[i] * fScale;
        }
        for (int i = 0; i < m_oGameObjectListAnimate.Length; i++)
        {
            m_oGameObjectListAnimate[i].transform.localScale = m_oGameObjectDefaultScale[i] * fScale;
        }
        for (int i = 0; i < m_oRectTransformListAnimate.Length; i++)
        {
            m_oRectTransformListAnimate[i].sizeDelta = m_oRectDefaultScale[i] * fScale;
        }
    }
}
