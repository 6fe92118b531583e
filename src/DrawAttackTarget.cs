/*
 * Line drawn from this object's position to a target point, with its UV multiplier scaled by the
 * line's length. It hides itself on enable and is shown by DrawAction through SetTarget, Show and
 * Refresh.
 */
using UnityEngine;

public class DrawAttackTarget : DrawLine
{
    #region Fields
    Character m_oSource;
    Vector3 m_oTarget;
    public float m_fDistanceToTileFactor = 1.0f;
    #endregion

    #region Unity Callbacks
    public override void OnEnable()
    {
        base.OnEnable();
        Hide();
    }

    public void OnDisable()
    {

    }
    #endregion

    #region Functions
    public void SetCharacter(Character oCharacterSource)
    {
        m_oSource = oCharacterSource;
        
    }

    public void SetTarget(Vector3 vTarget)
    {
        m_oTarget = vTarget;
        Refresh();
    }

    public override void UpdateLinePoint()
    {
        // Point 0 is this object's origin and point 1 is the target's offset from this object; z
        // is forced to 0, so the line lies in the XY plane.
        m_oLinePoint = new Vector3[2];
        m_oLinePoint[0].x = 0;
        m_oLinePoint[0].y = 0;
        m_oLinePoint[0].z = 0;

        m_oLinePoint[1].x = m_oTarget.x - transform.position.x;
        m_oLinePoint[1].y = m_oTarget.y - transform.position.y;
        m_oLinePoint[1].z = 0;

        // Grows with the 3D distance, e.g. a factor of 1 and a distance of 8 give 8.
        m_fUVMultiplier = m_fDistanceToTileFactor * Vector3.Distance(transform.position, m_oTarget);
    }

    public void OnSelect()
    {
        gameObject.SetActive(true);
    }

    public void OnUnSelect()
    {
        gameObject.SetActive(false);
    }
    #endregion
}
