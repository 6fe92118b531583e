/*
 * Maintains a rectangular hit zone on a GameObject and turns finger input over it into press, tap,
 * click, release and hover callbacks. The zone is an axis-aligned world box, centred on the
 * transform position plus an anchor offset, that can scale with lossyScale. While enabled it sits
 * in the manager's static list, and each frame the manager calls UpdateInput. UpdateInput tests
 * the finger world positions the manager has already computed for this zone's camera against the
 * box minus any mask zones. Each event calls an inspector-set MonoBehaviour method by name through
 * Invoke and also calls a delegate. Right clicks arrive separately through the input manager's
 * event, which Start subscribes to.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[System.Serializable]
public class Object2DInputEvent : MonoBehaviour
{
    /// <summary>
    /// Receives the zone that fired, so one handler can serve several zones.
    /// </summary>
    public delegate void InputDelegate(Object2DInputEvent oObject2DInputEvent);

    /// <summary>
    /// Each value, cast to int, is the inspector tab index that a field's Tab attribute places it
    /// in.
    /// </summary>
    [AdvancedInspector.Descriptor("GetDescriptor")]
    public enum TabsCallback
    {
        TabGeneral,
        TabPress,
        TabRelease
    }

    /// <summary>
    /// Offset of the box centre from the transform position in x and y. With m_bBindToScale it is
    /// in local units and is multiplied by lossyScale in UpdateBoundingBox.
    /// </summary>
    [AdvancedInspector.Inspect]
    [AdvancedInspector.Tab((int)TabsCallback.TabGeneral)]
    public Vector2 m_vAnchorPosition = Vector2.zero;

    /// <summary>
    /// Cached box edges in world units, written only by UpdateBoundingBox. m_fZ copies the
    /// transform z, and no test here reads it.
    /// </summary>
    [HideInInspector]
    public float m_fTopY, m_fBottomY, m_fLeftX, m_fRightX, m_fZ;

    /// <summary>
    /// Transform x and y stored by UpdateInput. RefreshBoundingBox rebuilds the box only when the
    /// current position differs from them.
    /// </summary>
    private float m_fOldX = 0f;
    private float m_fOldY = 0f;

    /// <summary>
    /// World width, or local width multiplied by lossyScale.x when m_bBindToScale is set.
    /// </summary>
    [AdvancedInspector.Inspect]
    [AdvancedInspector.Tab((int)TabsCallback.TabGeneral)]
    public float m_fWidth = 20;
    [AdvancedInspector.Inspect]
    [AdvancedInspector.Tab((int)TabsCallback.TabGeneral)]
    public float m_fHeight = 20;

    /// <summary>
    /// True while a finger that pressed inside is tracked. It is cleared on release, on leaving the
    /// zone, and in OnEnable.
    /// </summary>
    [HideInInspector]
    public bool m_bPressedInside = false;
    [HideInInspector]
    public InputManager.FingerInput m_oCurrentFingerInput = null;
    /// <summary>
    /// Index of the tracked finger in FingersList and in the manager's position rows, or -1 when
    /// there is none.
    /// </summary>
    [HideInInspector]
    int m_iCurrentIndexFingerInput = -1;

    /// <summary>
    /// When set, OnEnable schedules a FitRect for the first UpdateInput after enabling, through
    /// m_bShouldFitNextUpdate.
    /// </summary>
    [AdvancedInspector.Inspect]
    [AdvancedInspector.Tab((int)TabsCallback.TabGeneral)]
    public bool m_bFitAfterEnbale = false;
    private bool m_bShouldFitNextUpdate = false;

    /// <summary>
    /// When false, UpdateInput skips press tracking and hover enter, but the hover leave check at
    /// its end still runs.
    /// </summary>
    [AdvancedInspector.Inspect]
    [AdvancedInspector.Tab((int)TabsCallback.TabGeneral)]
    public bool m_nInputActivate = true;

    /// <summary>
    /// Taken from realtimeSinceStartup on FIRST_PRESS. A release less than m_fClickDeltaTime (0.6
    /// s) later may count as a click.
    /// </summary>
    float m_fClickStartTime = 0f;
    float m_fClickDeltaTime = 0.6f;

    private Vector3 vClicPressViewportPos;
    /// <summary>
    /// Maximum distance between the press and release viewport positions for a click.
    /// </summary>
    private float vClicMaxRadius = 0.05f;
    /// <summary>
    /// A click less than this many seconds after m_fLastClickTime also fires CallbackOnDoubleClick.
    /// </summary>
    float m_fDoubleClickDeltaTime = 0.7f;
    [HideInInspector]
    public int iNbPReviousFrameForSlice = 2;
    float m_fLastClickTime = 0.3f;

    /// <summary>
    /// True while some finger is in the active zone. It is tracked only when a hover callback is
    /// set.
    /// </summary>
    private bool m_bOver;

    /// <summary>
    /// Frame this zone was last enabled in; a right click of that very frame (e.g. the one that
    /// opened the menu holding it) is not taken as a click on it.
    /// </summary>
    private int m_iEnableFrame = -1;

    [AdvancedInspector.Inspect]
    [AdvancedInspector.Tab((int)TabsCallback.TabGeneral)]
    public bool m_bBindToScale = false;

    /// <summary>
    /// Selects both the manager camera and the row of precomputed finger world positions that this
    /// zone tests against.
    /// </summary>
    [AdvancedInspector.Inspect]
    [AdvancedInspector.Tab((int)TabsCallback.TabGeneral)]
    public Object2DInputEventManager.InputCamera m_eInputCamera;

    /// <summary>
    /// When false and this zone reports bIntercept, the manager stops updating the remaining zones
    /// for that frame.
    /// </summary>
    [AdvancedInspector.Inspect]
    [AdvancedInspector.Tab((int)TabsCallback.TabGeneral)]
    public bool m_bPropagateInputAction = true;

    /// <summary>
    /// Zones that cut holes in this one: a point inside any active mask is rejected.
    /// </summary>
    [AdvancedInspector.Inspect]
    [AdvancedInspector.Tab((int)TabsCallback.TabGeneral)]
    public List<Object2DInputEvent> m_oMaskList = null;

    /// <summary>
    /// A point outside any active inverse mask is rejected, so it must lie inside all of them.
    /// </summary>
    [AdvancedInspector.Inspect]
    [AdvancedInspector.Tab((int)TabsCallback.TabGeneral)]
    public List<Object2DInputEvent> m_oMaskInverseList = null;

    /// <summary>
    /// Each script and method-name pair is called through MonoBehaviour.Invoke with no delay. A
    /// non-null script also sets bIntercept.
    /// </summary>
    [AdvancedInspector.Inspect]
    [AdvancedInspector.Tab((int)TabsCallback.TabGeneral)]
    public MonoBehaviour scriptWithMethodToInvokeOnTap;
    [AdvancedInspector.Inspect]
    [AdvancedInspector.Tab((int)TabsCallback.TabGeneral)]
    public string methodToInvokeOnTap;

    [AdvancedInspector.Inspect]
    [AdvancedInspector.Tab((int)TabsCallback.TabPress)]
    public MonoBehaviour scriptWithMethodToInvokeOnPressed;
    [AdvancedInspector.Inspect]
    [AdvancedInspector.Tab((int)TabsCallback.TabPress)]
    public string methodToInvokeOnPressed;

    [AdvancedInspector.Inspect]
    [AdvancedInspector.Tab((int)TabsCallback.TabRelease)]
    public MonoBehaviour scriptWithMethodToInvokeOnRelease;
    [AdvancedInspector.Inspect]
    [AdvancedInspector.Tab((int)TabsCallback.TabRelease)]
    public string methodToInvokeOnRelease;

    [AdvancedInspector.Inspect]
    [AdvancedInspector.Tab((int)TabsCallback.TabPress)]
    public MonoBehaviour scriptWithMethodToInvokeOnPressLeave;
    [AdvancedInspector.Inspect]
    [AdvancedInspector.Tab((int)TabsCallback.TabPress)]
    public string methodToInvokeOnPressLeave;

    [AdvancedInspector.Inspect]
    [AdvancedInspector.Tab((int)TabsCallback.TabPress)]
    public MonoBehaviour scriptWithMethodToInvokeOnPressEnter;
    [AdvancedInspector.Inspect]
    [AdvancedInspector.Tab((int)TabsCallback.TabPress)]
    public string methodToInvokeOnPressEnter;

    [AdvancedInspector.Inspect]
    [AdvancedInspector.Tab((int)TabsCallback.TabGeneral)]
    public MonoBehaviour scriptWithMethodToInvokeOnClick;
    [AdvancedInspector.Inspect]
    [AdvancedInspector.Tab((int)TabsCallback.TabGeneral)]
    public string methodToInvokeOnClick;

    /// <summary>
    /// Delegates that are called with this zone after the matching Invoke. Unlike the scripts, they
    /// never set bIntercept.
    /// </summary>
    [HideInInspector]
    public InputDelegate CallbackTap;
    [HideInInspector]
    public InputDelegate CallbackPressed;
    [HideInInspector]
    public InputDelegate CallbackRelease;
    [HideInInspector]
    public InputDelegate CallbackPressLeave;
    [HideInInspector]
    public InputDelegate CallbackPressEnter;
    [HideInInspector]
    public InputDelegate CallbackOnSlice;
    [HideInInspector]
    public InputDelegate CallbackOnClick;
    [HideInInspector]
    public InputDelegate CallbackOnDoubleClick;
    [HideInInspector]
    public InputDelegate CallbackEnterOnOver;
    [HideInInspector]
    public InputDelegate CallbackLeaveOnOver;

    /// <summary>
    /// Fired only from OnRightClick, never from UpdateInput.
    /// </summary>
    [AdvancedInspector.Inspect]
    [AdvancedInspector.Tab((int)TabsCallback.TabGeneral)]
    public InputDelegate CallbackOnRightClick;

    [AdvancedInspector.Inspect]
    [AdvancedInspector.Tab((int)TabsCallback.TabGeneral)]
    public void FitRect()
    {
        // World bounds are shifted by the transform position so that the centre becomes an offset
        // from the transform, which is what the anchor expects.
        Bounds oBounds = transform.GetWorldBound();
        oBounds.center -= transform.position;

        FitRect(oBounds);
    }

    /// <summary>
    /// Size and centre are taken in world units relative to the transform. The Set methods divide
    /// by lossyScale when the zone is bound to scale.
    /// </summary>
    public void FitRect(Bounds oBounds)
    {
        SetScaledWidth(oBounds.size.x);
        SetScaledHeight(oBounds.size.y);
        SetScaledAnchorPos(oBounds.center);

        UpdateBoundingBox();

        OnDrawGizmosSelected();
    }

    [AdvancedInspector.Inspect]
    [AdvancedInspector.Tab((int)TabsCallback.TabGeneral)]
    public void ActivateBindScaleKeepSize()
    {
        m_bBindToScale = true;

        SetScaledWidth(m_fWidth);
        SetScaledHeight(m_fHeight);

        SetScaledAnchorPos(m_vAnchorPosition);

        UpdateBoundingBox();
        OnDrawGizmosSelected();
    }

    [AdvancedInspector.Inspect]
    [AdvancedInspector.Tab((int)TabsCallback.TabGeneral)]
    public void FitRectWithChild()
    {
        // The local bounds are passed as they are, without the position subtraction that FitRect()
        // applies.
        FitRect(transform.GetLocalBoundsWithChilds());
    }

    public void Start()
    {
        // Managers must be initialised before the input manager event is subscribed below.
        Managers.InitRef();
        
        UpdateBoundingBox();

        // This subscription is removed only in OnDestroy, so it stays in place while the zone is
        // disabled.
        Managers.m_oInputManager.m_oOnMouseRightClickDownCallBack += OnRightClick;

    }

    public void OnEnable()
    {
        // Resets press tracking, so a finger held while the zone was disabled is not carried over.
        m_bShouldFitNextUpdate = m_bFitAfterEnbale;
        m_iCurrentIndexFingerInput = -1;
        m_oCurrentFingerInput = null;
        m_bPressedInside = false;
        // OnRightClick compares against this frame number.
        m_iEnableFrame = Time.frameCount;

        Object2DInputEventManager.m_oObject2DInputEventList.Add(this);
    }

    public void OnDisable()
    {
        // The manager iterates a copy of the list, so a zone disabling itself inside a callback
        // does not disturb the current loop.
        Object2DInputEventManager.m_oObject2DInputEventList.Remove(this);
    }

    public void OnDestroy()
    {
        if (Managers.m_oInputManager != null)
        {
            Managers.m_oInputManager.m_oOnMouseRightClickDownCallBack -= OnRightClick;
        }
    }

      
    /// <summary>
    /// Unity calls this in the editor for selected objects. Here it only recomputes the box and
    /// draws nothing.
    /// </summary>
    public void OnDrawGizmosSelected()
    {
        UpdateBoundingBox();
    }

    /// <summary>
    /// Example: position (100, 50), anchor (10, 0), size 20×20, unbound gives left 100, right 120,
    /// bottom 40, top 60. Bound with lossyScale.x 2, the centre x becomes 120 and the edges become
    /// 100 and 140.
    /// </summary>
    public void UpdateBoundingBox()
    {
        float fHalfWidth = m_fWidth * 0.5f;
        float fHalfHeight = m_fHeight * 0.5f;

        Vector3 vActualPosition = transform.position;
        if (m_bBindToScale)
        {
            Vector3 vLossyScale = transform.lossyScale;
            fHalfWidth *= vLossyScale.x;
            fHalfHeight *= vLossyScale.y;

            vActualPosition.x += (m_vAnchorPosition.x * vLossyScale.x);
            vActualPosition.y += (m_vAnchorPosition.y * vLossyScale.y);
        }
        else
        {
            vActualPosition.x += m_vAnchorPosition.x;
            vActualPosition.y += m_vAnchorPosition.y;
        }
        m_fTopY = vActualPosition.y + fHalfHeight;
        m_fBottomY = vActualPosition.y - fHalfHeight;
        m_fLeftX = vActualPosition.x - fHalfWidth;
        m_fRightX = vActualPosition.x + fHalfWidth;
        m_fZ = vActualPosition.z;
    }

    /// <summary>
    /// Inverse of GetScaledWidth: it stores local units when bound to scale.
    /// </summary>
    public void SetScaledWidth(float fWidth)
    {
        if (m_bBindToScale)
        {
            Vector3 vLossyScale = transform.lossyScale;
            m_fWidth = fWidth / vLossyScale.x;
        }
        else
        {
            m_fWidth = fWidth;
        }
    }

    public void SetScaledHeight(float fHeight)
    {
        if (m_bBindToScale)
        {
            Vector3 vLossyScale = transform.lossyScale;
            m_fHeight = fHeight / vLossyScale.y;
        }
        else
        {
            m_fHeight = fHeight;
        }
    }

    public void SetScaledAnchorPos(Vector2 vAnchor)
    {
        if (m_bBindToScale)
        {
            Vector3 vLossyScale = transform.lossyScale;
            m_vAnchorPosition = new Vector2(vAnchor.x / vLossyScale.x, vAnchor.y / vLossyScale.y);
        }
        else
        {
            m_vAnchorPosition = vAnchor;
        }
    }

    /// <summary>
    /// Returns the width in world units.
    /// </summary>
    public float GetScaledWidth()
    {
        if (m_bBindToScale)
        {
            Vector3 vLossyScale = transform.lossyScale;
            return (m_fWidth * vLossyScale.x);
        }
        else
        {
            return m_fWidth;
        }
    }

    public float GetScaledHeight()
    {
        if (m_bBindToScale)
        {
            Vector3 vLossyScale = transform.lossyScale;
            return (m_fHeight * vLossyScale.y);
        }
        else
        {
            return m_fHeight;
        }
    }

    public Vector2 GetScaledAnchorPos()
    {
        if (m_bBindToScale)
        {
            Vector3 vLossyScale = transform.lossyScale;
            return new Vector2(m_vAnchorPosition.x * vLossyScale.x, m_vAnchorPosition.y * vLossyScale.y);
        }
        else
        {
            return m_vAnchorPosition;
        }
    }

    /// <summary>
    /// Edges are inclusive. The box is rebuilt first only if x or y moved since the last
    /// UpdateInput.
    /// </summary>
    public bool isInsideBoundingBox(float fPositionX, float fpositionY)
    {
        RefreshBoundingBox();
        return fPositionX <= m_fRightX && fPositionX >= m_fLeftX && fpositionY <= m_fTopY && fpositionY >= m_fBottomY;
    }

    /// <summary>
    /// Both mask lists are read with foreach, so they must be non-null whenever the point falls
    /// inside the box.
    /// </summary>
    public bool isInActiveZone(float fPositionX, float fPositionY)
    {
        bool bInsideBBox = isInsideBoundingBox(fPositionX, fPositionY);
        if (bInsideBBox)
        {
            foreach (Object2DInputEvent oInputEventMask in m_oMaskList)
            {
                if (InsideMask(oInputEventMask, fPositionX, fPositionY, false))
                {
                    return false;
                }
            }
            foreach (Object2DInputEvent oInputEventMask in m_oMaskInverseList)
            {
                if (InsideMask(oInputEventMask, fPositionX, fPositionY, true))
                {
                    return false;
                }
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// When the cameras differ, the point is first mapped into the mask's camera space. That means
    /// taking the offset from this zone's camera (oHisCamera), scaling it by the ratio of
    /// orthographic sizes, and adding the mask camera (oCamera) position. Example: this camera size
    /// 5 at x 0, mask camera size 10 at x 100, point x 2 gives 2×2+100 = 104. Masks whose
    /// GameObject is inactive in the hierarchy never count.
    /// </summary>
    private bool InsideMask(Object2DInputEvent oInputEventMask, float fPositionX, float fPositionY, bool bInverse)
    {
        if (oInputEventMask.m_eInputCamera != m_eInputCamera)
        {
            Camera oCamera = Object2DInputEventManager.m_sInstance.m_oInputCamera[(int)oInputEventMask.m_eInputCamera];
            Camera oHisCamera = Object2DInputEventManager.m_sInstance.m_oInputCamera[(int)m_eInputCamera];

            float fZoom = oCamera.orthographicSize / oHisCamera.orthographicSize;
            float fNewPositionX = (fPositionX - oHisCamera.transform.position.x) * fZoom + oCamera.transform.position.x;
            float fNewPositionY = (fPositionY - oHisCamera.transform.position.y) * fZoom + oCamera.transform.position.y;

            if (bInverse)
            {
                if (oInputEventMask.gameObject.activeInHierarchy && !oInputEventMask.isInsideBoundingBox(fNewPositionX, fNewPositionY))
                {
                    return true;
                }
            }
            else
            {
                if (oInputEventMask.gameObject.activeInHierarchy && oInputEventMask.isInsideBoundingBox(fNewPositionX, fNewPositionY))
                {
                    return true;
                }
            }

        }
        else
        {
            if (bInverse)
            {
                if (oInputEventMask.gameObject.activeInHierarchy && !oInputEventMask.isInsideBoundingBox(fPositionX, fPositionY))
                {
                    return true;
                }
            }
            else
            {
                if (oInputEventMask.gameObject.activeInHierarchy && oInputEventMask.isInsideBoundingBox(fPositionX, fPositionY))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// True if any non-null finger, in any state including released, lies in the active zone, using
    /// positions from the manager's last Update.
    /// </summary>
    public bool isFingersInsideBoundingBox()
    {
        for (int i = 0; i < InputManager.I_MAX_SIMULTANIOUS_TOUCHE; ++i)
        {
            if (InputManager.FingersList[i] != null)
            {
                if (isInActiveZone(Object2DInputEventManager.m_oInputWorldPos[(int)m_eInputCamera][i].x, Object2DInputEventManager.m_oInputWorldPos[(int)m_eInputCamera][i].y))
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Overlap is inclusive, so rectangles that only touch at an edge count as overlapping.
    /// </summary>
    public bool IsOverlaped(float fLeftX, float fTopY, float fRightX, float fBottomY)
    {
        RefreshBoundingBox();
        return (fRightX >= m_fLeftX &&
                fLeftX <= m_fRightX &&
                fTopY >= m_fBottomY &&
                fBottomY <= m_fTopY);
    }

    /// <summary>
    /// Only x and y are compared. A change to z, scale, width or anchor alone does not trigger a
    /// rebuild here.
    /// </summary>
    public void RefreshBoundingBox()
    {
        if (transform.position.x != m_fOldX ||
            transform.position.y != m_fOldY)
        {
            UpdateBoundingBox();
        }
    }

    /// <summary>
    /// bIntercept ends true only when an inspector script was invoked during this call.
    /// </summary>
    public void UpdateInput(out bool bIntercept)
    {
        Vector3[] oInputWorldPos = Object2DInputEventManager.m_oInputWorldPos[(int)m_eInputCamera];
        bIntercept = false;

        if (m_nInputActivate)
        {
            if (m_bShouldFitNextUpdate)
            {
                FitRect();
                m_bShouldFitNextUpdate = false;
            }
            // The position is stored after the refresh, so later box tests in this frame skip the
            // rebuild.
            RefreshBoundingBox();
            m_fOldX = transform.position.x;
            m_fOldY = transform.position.y;

            Vector3 vInputWorldPos = Vector3.zero;

            // Reuses the tracked finger's position. With no tracked finger it stays zero until the
            // search below finds one.
            if (m_iCurrentIndexFingerInput >= 0)
            {
                vInputWorldPos = oInputWorldPos[m_iCurrentIndexFingerInput];
            }

            if (m_bPressedInside == false)
            {
                // Every finger is scanned and a later match overwrites an earlier one, so the
                // highest matching index is latched. Released fingers are skipped, so a release
                // cannot start a press.
                for (int nIndex = 0; nIndex < InputManager.I_MAX_SIMULTANIOUS_TOUCHE; ++nIndex)
                {
                    InputManager.FingerInput oFinger = InputManager.FingersList[nIndex];
                    if (oFinger != null && oFinger.eCurrentFingerState != InputManager.FingerState.RELEASED)
                    {

                        if (isInActiveZone(oInputWorldPos[nIndex].x, oInputWorldPos[nIndex].y))
                        {
                            vInputWorldPos = oInputWorldPos[nIndex];
                            if (oFinger.eCurrentFingerState == InputManager.FingerState.FIRST_PRESS ||
                                oFinger.eCurrentFingerState == InputManager.FingerState.PRESSED)
                            {
                                m_oCurrentFingerInput = oFinger;
                                m_iCurrentIndexFingerInput = nIndex;
                                m_bPressedInside = true;
                            }
                        }
                    }
                }
            }

            // A finger latched just above is processed in the same frame, so a FIRST_PRESS fires
            // the tap immediately.
            if (m_bPressedInside)
            {
                // Dragging out of the zone while held fires PressLeave and drops tracking, so the
                // later release fires nothing here.
                if (isInActiveZone(vInputWorldPos.x, vInputWorldPos.y) == false)
                {
                    if (scriptWithMethodToInvokeOnPressLeave != null)
                    {
                        bIntercept = true;
                        scriptWithMethodToInvokeOnPressLeave.Invoke(methodToInvokeOnPressLeave, 0f);
                    }
                    CallCallbackList(CallbackPressLeave);

                    m_iCurrentIndexFingerInput = -1;
                    m_bPressedInside = false;
                }
                else
                {
                    if (m_oCurrentFingerInput.eCurrentFingerState == InputManager.FingerState.FIRST_PRESS)
                    {
                        m_fClickStartTime = Time.realtimeSinceStartup;
                        vClicPressViewportPos = Managers.m_oScreenManager.GetViewportPos_From_ScreenPos(m_oCurrentFingerInput.fPositionX, m_oCurrentFingerInput.fPositionY);
                        if (scriptWithMethodToInvokeOnTap != null)
                        {
                            bIntercept = true;
                            scriptWithMethodToInvokeOnTap.Invoke(methodToInvokeOnTap, 0f);
                        }
                        CallCallbackList(CallbackTap);
                    }
                    else if (m_oCurrentFingerInput.eCurrentFingerState == InputManager.FingerState.PRESSED)
                    {
                        if (scriptWithMethodToInvokeOnPressed != null)
                        {
                            bIntercept = true;
                            scriptWithMethodToInvokeOnPressed.Invoke(methodToInvokeOnPressed, 0.0f);
                        }
                        CallCallbackList(CallbackPressed);
                    }
                    else if (m_oCurrentFingerInput.eCurrentFingerState == default(InputManager.FingerState) ||
                             m_oCurrentFingerInput.eCurrentFingerState == InputManager.FingerState.RELEASED)
                    {
                        // Example: press at viewport (0.50, 0.50) and release at (0.53, 0.52)
                        // after 0.4 s gives a distance of about 0.036. That is below 0.05, and 0.4
                        // s is below 0.6 s, so it counts as a click.
                        if (Time.realtimeSinceStartup - m_fClickStartTime < m_fClickDeltaTime)
                        {
                            Vector3 vViewportPos = Managers.m_oScreenManager.GetViewportPos_From_ScreenPos(m_oCurrentFingerInput.fPositionX, m_oCurrentFingerInput.fPositionY);
                            if (Vector3.Distance(vClicPressViewportPos, vViewportPos) < vClicMaxRadius)
                            {
                                if (scriptWithMethodToInvokeOnClick != null)
                                {
                                    bIntercept = true;
                                    scriptWithMethodToInvokeOnClick.Invoke(methodToInvokeOnClick, 0.0f);
                                }
                                CallCallbackList(CallbackOnClick);

                                // Compared with the previous click time before it is overwritten
                                // on the next line.
                                if (Time.realtimeSinceStartup - m_fLastClickTime < m_fDoubleClickDeltaTime)
                                {
                                    CallCallbackList(CallbackOnDoubleClick);
                                }
                                m_fLastClickTime = Time.realtimeSinceStartup;
                            }

                        }

                        // Release fires whether or not the press qualified as a click.
                        if (scriptWithMethodToInvokeOnRelease != null)
                        {
                            bIntercept = true;
                            scriptWithMethodToInvokeOnRelease.Invoke(methodToInvokeOnRelease, 0.0f);
                        }
                        CallCallbackList(CallbackRelease);
                        m_bPressedInside = false;
                    }
                }
            }

            // Hover enter fires once, for the first non-null finger in any state found inside the
            // zone.
            if (CallbackEnterOnOver != null || CallbackLeaveOnOver != null)
            {
                if (m_bOver == false)
                {
                    for (int nIndex = 0; nIndex < InputManager.I_MAX_SIMULTANIOUS_TOUCHE; ++nIndex)
                    {
                        if (InputManager.FingersList[nIndex] != null)
                        {
                            if (isInActiveZone(oInputWorldPos[nIndex].x, oInputWorldPos[nIndex].y))
                            {
                                CallCallbackList(CallbackEnterOnOver);
                                m_bOver = true;
                                break;
                            }
                        }
                    }
                }
            }
        }

        if (m_bOver) //On est sorti de la zone sans lifter le doigt...
        {
            // The scan repeats every frame while hovering, and leave fires only once no finger
            // remains inside.
            if (CallbackEnterOnOver != null || CallbackLeaveOnOver != null)
            {
                m_bOver = false;
                for (int nIndex = 0; nIndex < InputManager.I_MAX_SIMULTANIOUS_TOUCHE; ++nIndex)
                {
                    if (InputManager.FingersList[nIndex] != null)
                    {
                        if (isInActiveZone(oInputWorldPos[nIndex].x, oInputWorldPos[nIndex].y))
                        {
                            m_bOver = true;
                            break;
                        }
                    }
                }

                if (m_bOver == false)
                {
                    CallCallbackList(CallbackLeaveOnOver);
                }
            }
        }
    }

    private void OnRightClick()
    {
        // Right clicks in the frame the zone was enabled are ignored. The test below uses the box
        // only, and masks are not applied.
        if (CallbackOnRightClick != null && m_iEnableFrame != Time.frameCount)
        {
            // The mouse position is converted to world space with this zone's camera before the box test.
            Camera oCamera = Object2DInputEventManager.m_sInstance.m_oInputCamera[(int)m_eInputCamera];
            Vector3 vMouseWorldPos = Object2DInputEventManager.GetWorldPosFromFinger(Input.mousePosition.x, Input.mousePosition.y, oCamera);
            if (isInsideBoundingBox(vMouseWorldPos.x, vMouseWorldPos.y))
            {
                CallbackOnRightClick(this);
            }
        }
    }

    /// <summary>
    /// A null delegate is skipped. A multicast delegate calls every subscriber with this zone.
    /// </summary>
    private void CallCallbackList(InputDelegate oCallback)
    {
        if (oCallback != null)
        {
            oCallback(this);
        }
    }
}
