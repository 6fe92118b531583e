using UnityEngine;

/// <summary>
/// A component of player's character. This scripts give a visual sensation 
/// of motion by giving some randomness to the motion of the character. 
/// </summary>
public class CharacterBalancing : MonoBehaviour
{
    private SimpleTween<float> m_oBalancingMove;//Tween for move
    private SimpleTween<float> m_oBalancingRotate;//Tween for rotation
    private Vector3 m_vStartPos;//Initial position of the GameObject
    private Vector3 m_vOldParentPos;//Position of the character
    private float m_fMoveSpeed; //Compute a smooth movement from the character movement
    

    private const float F_SMOOTH_POS = 10;//Smoothing on position
    private const float F_SMOOTH_ROT = 30;//Smoothing on rotation
    private const float F_RANDOM_SPEED_DELTA = 0.2f;//Randomness for the animation speed

    public float m_fBalancingDuration = 0.2f;//Time for the full tween
    private float m_fBaseBalancingDuration;//Duration before the random factor is applied
    private float m_fHeightMove = 3;//Height of the tween

    private float m_fRotateMove = 10;

    public CharacterMove m_oCharacterMove;
    private const float F_DEFAULT_SPEED = 50;//Default character speed

    private float m_fSmoothChangeSpeed = 5;//Smoothing on the change of move speed
    private float m_fThreshold = 0.5f;//Threshold on the speed change that triggers an animation

    private Vector3 m_fTargetPos;//Target position after the lerp
    private float m_fTargetRotation; //Target rotation after the lerp
    private float m_fCurrentRotation; //Current value of the rotation

    private Quaternion m_oStart; //Quaternion composed of the start rotation
    private Quaternion m_oEnd; //Quaternion composed of the end rotation

    public bool m_bForceBalancing;

    private void Awake()
    {
        m_vStartPos = transform.localPosition;
        m_fBaseBalancingDuration = m_fBalancingDuration;
        m_vOldParentPos = m_vStartPos;
        m_fTargetPos = m_vStartPos;
        m_fTargetRotation = 0;
        m_fCurrentRotation = 0;

        m_oStart = Quaternion.Euler(0, 0, -m_fRotateMove);
        m_oEnd = Quaternion.Euler(0, 0, m_fRotateMove);
    }

    private void OnEnable()
    {
        m_vOldParentPos =  transform.parent.position;
        // The factor is never below 1; a speed of 100 gives 100 / 50 = 2.
        float fAnimationSpeed = Mathf.Max(1, m_oCharacterMove.GetSpeed() / F_DEFAULT_SPEED);

        // The duration is scaled by a random factor between 1 and 1.2 so characters don't bob in
        // sync.
        m_fBalancingDuration = m_fBaseBalancingDuration * UnityEngine.Random.Range( 1, 1 + F_RANDOM_SPEED_DELTA);

        m_oBalancingMove = new SimpleTween<float>(this,
        UpdatePostion,
		SimpleTweenType.EASE_OUT_CUBIC, 0, 1, m_fBalancingDuration * fAnimationSpeed);
        m_oBalancingMove.SetLoop(LoopType.PING_PONG, -1);
        m_oBalancingMove.StartTween();

        m_oBalancingRotate = new SimpleTween<float>(this,
        UpdateRotation,
		SimpleTweenType.EASE_INOUT_QUAD, 0, 1, m_fBalancingDuration * 2 * fAnimationSpeed);
        m_oBalancingRotate.SetLoop(LoopType.PING_PONG, -1);
        m_oBalancingRotate.StartTween();
        m_bForceBalancing = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Skipping frames with zero deltaTime (paused game) avoids dividing by zero in the speed
        // test below.
        if (Time.deltaTime > 0)
        {
            // m_fMoveSpeed is a smoothed squared distance the parent moved per frame, not a true
            // speed. The blend factor is capped at 1 so a long frame can't overshoot; at deltaTime
            // 0.02 it is 5 * 0.02 = 0.1.
            m_fMoveSpeed += (Vector3.SqrMagnitude(transform.parent.position - m_vOldParentPos) - m_fMoveSpeed) * Mathf.Min(1, m_fSmoothChangeSpeed * Time.deltaTime);
            m_vOldParentPos = transform.parent.position;
            // The squared distance is divided by deltaTime before it is compared with
            // m_fThreshold, so the test depends on frame rate.
            if (m_fMoveSpeed / Time.deltaTime > m_fThreshold || m_bForceBalancing)
            {
                // Restarting only when the move tween has stopped keeps a running cycle from being
                // reset every frame.
                if (m_oBalancingMove.IsStoped())
                {
                    RestartAnim();
                }
            }
            else
            {
                m_oBalancingRotate.StopTween();
                m_oBalancingMove.StopTween();
                m_fTargetPos = m_vStartPos;
                // 0.5 is halfway between m_oStart (-m_fRotateMove) and m_oEnd (+m_fRotateMove), so
                // the character eases back to 0 degrees, upright.
                m_fTargetRotation = 0.5f;
            }
            
            Smooth();
        }

    }

    /// <summary>
    /// Update the position during the tween
    /// </summary>
    /// <param name="fValue">Value of the tween</param>
    private void UpdatePostion(float fValue)
    {
        // The height grows with the square of the tween value (0..1), so the peak offset is
        // m_fHeightMove (3) and a value of 0.5 gives 0.75. z keeps its current value.
        m_fTargetPos = new Vector3(m_vStartPos.x,
            m_vStartPos.y + fValue * m_fHeightMove * fValue, transform.localPosition.z);
    }

    private void UpdateRotation(float fValue)
    {
        m_fTargetRotation = fValue;
    }

    /// <summary>
    /// Reset the tweens
    /// </summary>
    private void RestartAnim()
    {
        m_oBalancingRotate.StopTween();
        m_oBalancingMove.StopTween();
        float fAnimationSpeed = Mathf.Max(1, m_oCharacterMove.GetSpeed() / F_DEFAULT_SPEED);
        m_oBalancingMove.SetDuration(m_fBalancingDuration / fAnimationSpeed);
        m_oBalancingRotate.SetDuration((2 * m_fBalancingDuration) / fAnimationSpeed);
        m_oBalancingRotate.StartTween();
        m_oBalancingMove.StartTween();
    }



    /// <summary>
    /// A lerp allow to have a smooth motion at the end of an animation
    /// </summary>
    private void Smooth()
    {
        // The blend factor is capped at 1 so a long frame lands on the target instead of
        // overshooting it.
        Vector3 vPos = transform.localPosition + (m_fTargetPos - transform.localPosition) * Mathf.Min(1, F_SMOOTH_POS * Time.deltaTime);
        vPos.z = transform.localPosition.z;
        transform.localPosition = vPos;
        m_fCurrentRotation += (m_fTargetRotation - m_fCurrentRotation) * Mathf.Min(1, F_SMOOTH_ROT * Time.deltaTime);
        transform.transform.rotation = Quaternion.Lerp(m_oStart, m_oEnd, m_fCurrentRotation);
    }

    /// <summary>
    /// Clean the position of the GameObject
    /// </summary>
    public void ResetStand()
    {
        transform.localPosition = m_vStartPos;
        transform.localRotation = Quaternion.identity;
    }

    /// <summary>
    /// Call this after teleporting the parent, so the jump isn't counted as movement and the
    /// current pose becomes the target.
    /// </summary>
    public void ResetOldPos()
    {
        m_vOldParentPos = transform.parent.position;
        m_fTargetPos = transform.localPosition;
    }


}
