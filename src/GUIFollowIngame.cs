/*
 * Moves this GUI element every frame so that it tracks either a game object or a fixed world
 * point, converting the point from the player camera's view into the GUI camera's space. Either
 * setter switches the target and repositions at once.
 */
using UnityEngine;

public class GUIFollowIngame : MonoBehaviour
{
    private GameObject m_oInGameGameObjectToFollow;
    private Vector3 m_oFollowPosition = Vector3.zero;

    public Vector3 m_vDecalUI;
    public Vector3 m_vDecalInGame;

    void Update()
    {
        RefreshPosition();
    }

    public void SetObjectToFollow(GameObject oInGameGameObjectToFollow)
    {
        m_oInGameGameObjectToFollow = oInGameGameObjectToFollow;
        // The follow position is cleared here; RefreshPosition refills it from the object.
        m_oFollowPosition = Vector3.zero;

        RefreshPosition();
    }

    public void SetVector3ToFollow(Vector3 oPositionToFollow)
    {
        m_oInGameGameObjectToFollow = null;
        m_oFollowPosition = oPositionToFollow;

        RefreshPosition();
    }

    public virtual void RefreshPosition()
    {
        if (m_oInGameGameObjectToFollow)
        {
            m_oFollowPosition = m_oInGameGameObjectToFollow.transform.position;
        }

        // Vector3.zero means there is nothing to follow, so a target lying exactly at the world
        // origin is not tracked.
        if (m_oFollowPosition != Vector3.zero)
        {
            Vector3 vPosition = m_oFollowPosition + m_vDecalInGame - MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position;
            // The offset from the player camera is scaled by the ratio of orthographic sizes. For
            // example, a GUI size of 5 and a player size of 10 halve the offset.
            vPosition *= MapBuilderInteraction.m_sMapEditorInteraction.m_oGUICamera.orthographicSize / MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.orthographicSize;

            transform.position = vPosition + MapBuilderInteraction.m_sMapEditorInteraction.m_oGUICamera.transform.position + m_vDecalUI;
        }
    }
}
