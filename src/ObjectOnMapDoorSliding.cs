/*
 * Door that slides one child object sideways instead of swapping objects: opening sets a target 30
 * units off the recorded closed position, closing sets it back, and a single coroutine eases the
 * visible object toward whichever target is current. The closed positions are taken in Awake, and
 * RefreshDisplay keeps their depth in step with the sprites.
 */
using UnityEngine;
using System.Collections;

public class ObjectOnMapDoorSliding : ObjectOnMapDoor
{
    public override void Awake()
    {
        base.Awake();
        // Local positions at wake are taken as the closed positions that every slide target is
        // measured from.
        m_oVerticalStartPos = m_oDoorVertical.transform.localPosition ;
        m_oHorizontalStartPos = m_oDoorHorizontal.transform.localPosition;
    }
    public override void OnEnable()
    {
        base.OnEnable();
        m_oDoorVertical.SetActive(false);
        m_oDoorHorizontal.SetActive(true);

        m_oFuncSpritee = GetComponent<ObjectOnMapFuncSpriteBuild>();
        m_oFuncSpritee.m_oCurrentSpriteList = new tk2dSprite[] { m_oDoorHorizontal.GetComponent<tk2dSprite>() };

        // Deactivation kills a running animation coroutine, so its running flag is cleared here
        // and the next open or close starts a new one.
        m_bUpdateAnimStart = false;
    }
    public override void RefreshDisplay()
    {
        UpdateIsHorizontal();
        if (m_bDoorHorizontal)
        {
            m_oDoorVertical.SetActive(false);
            m_oDoorHorizontal.SetActive(true);

            m_oFuncSpritee.m_oCurrentSpriteList = new tk2dSprite[] { m_oDoorHorizontal.GetComponent<tk2dSprite>() };
        }
        else
        {
            m_oDoorVertical.SetActive(true);
            m_oDoorHorizontal.SetActive(false);

            m_oFuncSpritee.m_oCurrentSpriteList = new tk2dSprite[] { m_oDoorVertical.GetComponent<tk2dSprite>() };
        }

        m_oFuncSpritee.m_oCurrentSpriteList[0].GetComponent<SpriteDepth>().UpdateDepthDefault();

        // Only z is copied back, so targets built from the start positions keep the depth just set
        // while x and y stay at the closed values.
        m_oVerticalStartPos.z = m_oDoorVertical.transform.localPosition.z;
        m_oHorizontalStartPos.z = m_oDoorHorizontal.transform.localPosition.z;
    }

    public override void SetPosition(Vector3 vPosition)
    {
        base.SetPosition(vPosition);
    }

    #region door event
    /// <summary>
    /// What happen when door are opening 
    /// </summary>
    public override void OnOpening()
    {
        base.OnOpening();
        if (m_bDoorHorizontal)
        {
            // Horizontal doors slide along local x, vertical ones along local y.
            m_oTargetPos = m_oHorizontalStartPos + new Vector3(F_DECTAL_DOOR, 0, 0);
        }
        else
        {
            m_oTargetPos = m_oVerticalStartPos + new Vector3(0, F_DECTAL_DOOR, 0);
        }

        StartAnim();
    }

    /// <summary>
    /// What happen when door are closing
    /// </summary>
    public override void OnClosing()
    {
        base.OnClosing();
        if (m_bDoorHorizontal)
        {
            m_oTargetPos = m_oHorizontalStartPos;
        }
        else
        {
            m_oTargetPos = m_oVerticalStartPos;
        }

        StartAnim();
    }

    #endregion

    #region animation
    private void StartAnim()
    {
        // If the coroutine is already running, only its timer is reset to 1.5 s; it reads
        // m_oTargetPos each frame, so a reversed target mid-slide is followed without a second
        // coroutine.
        if (m_bUpdateAnimStart)
        {
            m_fUpdateAnimTimeLeft = 1.5f;
        }
        else
        {
            m_fUpdateAnimTimeLeft = 1.5f;
            StartCoroutine(Animate());
        }
    }

    private System.Collections.IEnumerator Animate()
    {
        m_bUpdateAnimStart = true;
        while (m_fUpdateAnimTimeLeft > 0)
        {
            if (m_bDoorHorizontal)
            {
                // Each frame closes a fraction deltaTime × 3 of the remaining gap, an ease-out: at
                // 60 frames per second the first frame of an opening moves 30 × 0.05 = 1.5 units.
                m_oDoorHorizontal.transform.localPosition += (m_oTargetPos - m_oDoorHorizontal.transform.localPosition) * Time.deltaTime * F_MOVE_DOOR_SPEED;
            }
            else
            {
                m_oDoorVertical.transform.localPosition += (m_oTargetPos - m_oDoorVertical.transform.localPosition) * Time.deltaTime * F_MOVE_DOOR_SPEED;
            }

            m_fUpdateAnimTimeLeft -= Time.deltaTime;

            yield return null;
        }

        // After the timer runs out the object is snapped onto the target so no residual gap
        // remains.
        if (m_bDoorHorizontal)
        {
            m_oDoorHorizontal.transform.localPosition = m_oTargetPos;
        }
        else
        {
            m_oDoorVertical.transform.localPosition = m_oTargetPos;
        }

        m_bUpdateAnimStart = false;
    }
    #endregion


    /// <summary>
    /// References to meshes that should be used for vertical door Open close
    /// </summary>
    public GameObject m_oDoorVertical;
    public GameObject m_oDoorHorizontal;

    public float m_fDoorAnimPosition;

    // dectrial position of the door
    private Vector3 m_oVerticalStartPos;
    private Vector3 m_oHorizontalStartPos;

    /// <summary>
    /// Slide distance in local units applied by OnOpening.
    /// </summary>
    private const float F_DECTAL_DOOR = 30;
    private const float F_MOVE_DOOR_SPEED = 3f;

    #region Animation managment
    // param for door closing and opening Coroutine
    private bool m_bUpdateAnimStart = false;
    private Vector3 m_oTargetPos;
    private float m_fUpdateAnimTimeLeft = 1.5f;
    #endregion
}
