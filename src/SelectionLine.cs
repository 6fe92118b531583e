/*
 * Draws the outline of an axis-aligned rectangle between two opposite corners with a five-point
 * LineRenderer; the fifth point closes the loop at the first corner.
 */
using UnityEngine;

public class SelectionLine : MonoBehaviour
{
    private LineRenderer m_oLineRender;

    void Awake()
    {
        m_oLineRender = GetComponent<LineRenderer>();
        m_oLineRender.SetVertexCount(5);
    }

    public void UpdateLine(Vector3 vPoint1, Vector3 vPoint2)
    {
        // Both corners get z = -1 regardless of input.
        vPoint1.z = -1;
        vPoint2.z = -1;

        m_oLineRender.SetPosition(0, vPoint1);
        m_oLineRender.SetPosition(1, new Vector3(vPoint2.x, vPoint1.y, vPoint1.z));
        m_oLineRender.SetPosition(2, vPoint2);
        m_oLineRender.SetPosition(3, new Vector3(vPoint1.x, vPoint2.y, vPoint2.z));
        m_oLineRender.SetPosition(4, vPoint1);
    }

	
}
