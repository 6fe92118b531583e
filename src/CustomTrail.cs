/*
 * Draws a trail behind the object with a LineRenderer. Every m_fDeltaTime seconds it records the
 * position and keeps the last m_iNbPoint samples, newest first. Awake sizes the buffer; OnEnable
 * resets it and starts the sampling coroutine.
 */
using UnityEngine;
using System.Collections;

public class CustomTrail : MonoBehaviour
{
    public LineRenderer m_oLineRender;
    public float m_fDuration = 1f;
    public float m_fDeltaTime = .1f;

    private int m_iNbPoint;
    private int m_iNbLineRenderPoint;

    private Vector3[] m_oPositionList;

    void OnEnable()
    {
        m_oLineRender.enabled = false;
        Reset();
        StartCoroutine(UpdateTrail());
    }

    void Awake()
    {
        // A duration of 1 and a step of 0.1 give 10 points. The count is fixed here, so later
        // changes to these fields do not resize the buffer.
        m_iNbPoint = Mathf.RoundToInt(m_fDuration / m_fDeltaTime);
        m_oPositionList = new Vector3[m_iNbPoint];

        Reset();
    }

    IEnumerator UpdateTrail()
    {
        m_oLineRender.enabled = true;
        while (true)
        {
            // Shifts every sample one slot toward the tail and drops the oldest, which frees index
            // 0 for the current position.
            for (int i = m_iNbPoint - 1; i > 0; i--)
            {
                m_oPositionList[i] = m_oPositionList[i - 1];
            }

            // The line grows by one vertex per step until it reaches full length, so a fresh trail
            // never draws stale points.
            if (m_iNbLineRenderPoint != m_iNbPoint)
            {
                m_iNbLineRenderPoint++;
                m_oLineRender.SetVertexCount(m_iNbLineRenderPoint);
            }

            m_oPositionList[0] = transform.position;

            for (int i = 0; i < m_iNbLineRenderPoint; i++)
            {
                m_oLineRender.SetPosition(i, m_oPositionList[i]);
            }
            yield return new WaitForSeconds(m_fDeltaTime);
        }
    }

    /// <summary>
    /// Fills the buffer with the current position and empties the line, so a re-enabled trail
    /// starts where the object is.
    /// </summary>
    public void Reset()
    {
        for (int i = 0; i < m_iNbPoint; i++)
        {
            m_oPositionList[i] = transform.position;
        }
        m_oLineRender.SetVertexCount(0);
        m_iNbLineRenderPoint = 0;
    }
}
