/*
 * Drives all input zones once per frame. Each Update converts every finger's screen position into
 * world space for every input camera and stores it in a static table. It then calls UpdateInput on
 * the registered zones from last to first, and stops early when a zone that does not propagate
 * reports an intercept.
 */
using UnityEngine;
using System.Collections.Generic;

public class Object2DInputEventManager : Singleton<Object2DInputEventManager>
{
    
    /// <summary>
    /// NB_CAMERA is the count and sizes the arrays. m_oInputCamera must hold one camera per value
    /// in this order, which Awake asserts.
    /// </summary>
    public enum InputCamera
    {
        CAMERE_GUI,
        PLAYER_CAMERA,
        NB_CAMERA
    }

    [HideInInspector]
    public static List<Object2DInputEvent> m_oObject2DInputEventList = new List<Object2DInputEvent>();

    public Camera[]             m_oInputCamera = null;

    private List<Object2DInputEvent> m_oObject2DInputEventListCopy = new List<Object2DInputEvent>();

    [HideInInspector]
    public static Vector3[][] m_oInputWorldPos = new Vector3[(int)InputCamera.NB_CAMERA][];
    
    public override void Awake()
    {
        base.Awake();
        Error.Assert(m_oInputCamera.Length == (int)InputCamera.NB_CAMERA);
        
        for(int i = 0; i < (int)InputCamera.NB_CAMERA; ++i)
        {
            m_oInputWorldPos[i] = new Vector3[InputManager.I_MAX_SIMULTANIOUS_TOUCHE];
        }
    }
    
    public override void OnDestroy()
    {
        base.OnDestroy();
        m_oObject2DInputEventList.Clear();
    }

    public virtual void Update()
    {
        for (int i = 0; i < (int)InputCamera.NB_CAMERA; ++i )
        {
            for (int nIndex = 0; nIndex < InputManager.I_MAX_SIMULTANIOUS_TOUCHE; ++nIndex)
            {
                InputManager.FingerInput oFinger = InputManager.FingersList[nIndex];
                if (oFinger != null)
                {
                    m_oInputWorldPos[i][nIndex] = GetWorldPosFromFinger(oFinger.fPositionX, oFinger.fPositionY, m_oInputCamera[i]);

                }
                else
                {
                    m_oInputWorldPos[i][nIndex] = Vector3.zero;
                }
            }
        }

     

        bool bIntercept = false;
        // A copy is iterated so that zones enabled or disabled during callbacks leave this pass
        // intact. Going in reverse gives the most recently enabled zone the first chance to
        // intercept.
        m_oObject2DInputEventListCopy.Clear();
        m_oObject2DInputEventListCopy.AddRange(m_oObject2DInputEventList);
        int nNb = m_oObject2DInputEventListCopy.Count;

        for (int i = nNb - 1; i >= 0; --i)
        {          
            m_oObject2DInputEventListCopy[i].UpdateInput(out bIntercept);

            if (m_oObject2DInputEventListCopy[i].m_bPropagateInputAction == false)
            {
                if (bIntercept)
                {
                    break;
                }
            }

        }

    }

    /// <summary>
    /// A null camera falls back to Camera.main.
    /// </summary>
    static public Vector3 GetWorldPosFromFinger(float fPositionX, float fPositionY, Camera oCamera)
    {
        Vector3 vViewportPos = Managers.m_oScreenManager.GetViewportPos_From_ScreenPos(fPositionX,fPositionY);

        if (oCamera == null)
        {
            return Managers.m_oScreenManager.GetWorldPos_From_ViewportPos(vViewportPos, Camera.main);
        }
        else
        {
            return Managers.m_oScreenManager.GetWorldPos_From_ViewportPos(vViewportPos, oCamera);
        }
    }
}
