/*
 * Moves this object each frame to follow the first finger or pointer tracked by InputManager. The
 * pointer's screen position is converted to viewport space, shifted by an offset that depends on
 * whether it is pressed, and converted back to world space using the z of this object's own
 * viewport position. While pressed, the clicked visual is shown and the unclicked one hidden, and
 * the reverse when released. The system cursor is hidden on Start and restored on disable when
 * bHideMouseCursor is set.
 */
using UnityEngine;

public class FollowMouseCursor : MonoBehaviour
{
    public GameObject           m_oMouseNotClicked;
    public GameObject           m_oMouseClicked;
    private bool                m_bOldPosInit;
    private Vector3             m_vOldPosition = new Vector2(0, 0);

    public bool         bHideMouseCursor;

    public Camera       m_oCamera;
    public Vector2      m_vDecalClicked = new Vector2(0, 0);
    public Vector2      m_vDecalNotClicked = new Vector2(0, 0);

    void Start()
    {
        if (bHideMouseCursor)
        {
            Cursor.visible = false;
        }

        if (m_oCamera == null)
        {
            m_oCamera = Camera.main;
        }
    }

    void OnDisable()
    {
        if (bHideMouseCursor)
        {
            Cursor.visible = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        InputManager.FingerInput oFinger = InputManager.FingersList[0];

        if (oFinger != null)
        {
            Vector3 oMousePos = Managers.m_oScreenManager.GetViewportPos_From_ScreenPos(oFinger.fPositionX, oFinger.fPositionY);
            Vector3 oHandlerPos = Managers.m_oScreenManager.GetViewportPos_From_WorldPos(transform.position);
            // The offset is added in viewport units, before converting back to world space.
            Vector2 oDecal;
            // Any state other than RELEASED counts as pressed.
            if (oFinger.eCurrentFingerState != InputManager.FingerState.RELEASED)
            {
                if (m_oMouseNotClicked != null)
                {
                    m_oMouseNotClicked.SetActive(false);
                }
                if (m_oMouseClicked != null)
                {
                    m_oMouseClicked.SetActive(true);
                }
                oDecal = m_vDecalClicked;
            }
            else
            {
                if (m_oMouseClicked != null)
                {
                    m_oMouseClicked.SetActive(false);
                }
                if (m_oMouseNotClicked != null)
                {
                    m_oMouseNotClicked.SetActive(true);
                }
                oDecal = m_vDecalNotClicked;
            }

            // On the first frame with a finger there is no previous target yet. The current
            // position seeds the average, so the object does not drift halfway toward the zero
            // vector.
            if (!m_bOldPosInit)
            {
                m_vOldPosition = transform.position;
                m_bOldPosInit = true;
            }

            Vector3 oNewPos = Managers.m_oScreenManager.GetWorldPos_From_ViewportPos(new Vector3(oMousePos.x + oDecal.x, oMousePos.y + oDecal.y, oHandlerPos.z), m_oCamera);
            // Averages this frame's target with the previous frame's target, not with the current
            // position. For example, targets at x=0 and then x=10 place the object at x=5. A
            // pointer that stops is reached exactly one frame later.
            transform.position = (oNewPos + m_vOldPosition) / 2;
            m_vOldPosition = oNewPos;
        }
    }
}
