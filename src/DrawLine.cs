/*
 * Base for components that turn a polyline into a flat ribbon mesh in the XY plane. A subclass
 * fills m_oLinePoint in UpdateLinePoint. OnEnable creates the mesh components once and then builds
 * the mesh, and Refresh rebuilds it later. Each point becomes two vertices pushed apart along the
 * line's perpendicular, and each pair of consecutive points is joined by two triangles. Show and
 * Hide only toggle the renderer.
 */
using UnityEngine;

public abstract class DrawLine : MonoBehaviour
{
	public Material m_oMaterial;
	private MeshFilter oMeshFilter;
	private MeshRenderer m_oMeshRenderer;
	private Mesh oMeshFromMeshFilter;
	[HideInInspector]
	private int m_iNbVertexNeeded;
	private int m_iNbTriangleNeeded;
	private Vector3[] vertices;
	private Color[] colors;
	private Vector2[] uv;
	private int[] oTriangles;
	[HideInInspector]
	public Vector3[] m_oLinePoint;
	/// <summary>
	/// Offset applied to each side of the line, so the ribbon is twice this wide.
	/// </summary>
	public float m_fThickness = 0.5f;
	public Color m_oColor = Color.white;
	public float fLightIntensity = 1.0f;
	public float m_fUVMultiplier = 1;
	/// <summary>
	/// When set, the first and last points share one averaged normal so the two ends of a loop meet
	/// cleanly.
	/// </summary>
	public bool m_bClosed = false;
	private bool m_bInit = false;
	private bool m_bShown = true;

	public abstract void UpdateLinePoint();
	

	void OnDestroy()
	{
		// Accessing MeshFilter.mesh creates a mesh instance, so it is destroyed explicitly
		// alongside the filter.
		Destroy(oMeshFilter);
		Destroy(oMeshFromMeshFilter);
	}

	public virtual void OnEnable() 
	{
		// Components are added only on the first enable; later enables reuse them and just rebuild
		// the points and the mesh.
		if (oMeshFilter == null)
		{
			oMeshFilter = gameObject.AddComponent<MeshFilter>();
			oMeshFromMeshFilter = oMeshFilter.mesh;
		}
		
		if (m_oMeshRenderer == null)
		{
			m_oMeshRenderer = gameObject.AddComponent<MeshRenderer>();
			m_oMeshRenderer.material = m_oMaterial;
		}

		UpdateLinePoint();
		UpdateAllMeshArray();
		UpdateShown();
		m_bInit = true;
	}
	
	public void Refresh()
	{
		// Ignored until OnEnable has run once, because the mesh and renderer do not exist before
		// that.
		if (m_bInit)
		{
			UpdateLinePoint();
			UpdateAllMeshArray();
		}
	}

	private void UpdateAllMeshArray()
	{
		if(m_oLinePoint.Length > 1)
		{
			m_iNbVertexNeeded = 2 * 2 * m_oLinePoint.Length;
			// Two triangles per segment with three indices each, so three points give 2 segments
			// and 12 indices.
			m_iNbTriangleNeeded = (m_oLinePoint.Length - 1) * 2 * 3;

			vertices = new Vector3[m_iNbVertexNeeded];
			colors = new Color[m_iNbVertexNeeded];
			uv = new Vector2[m_iNbVertexNeeded];
			oTriangles = new int[m_iNbTriangleNeeded];
			
			// Clearing first lets the new vertices be assigned before the triangles without
			// clashing with the previous triangle list.
			oMeshFromMeshFilter.Clear();
			UpdateTriangles();
			UpdateVertices();
            UpdateColor();
			UpdateUV();
			oMeshFromMeshFilter.vertices = vertices;
            oMeshFromMeshFilter.colors = colors;
            oMeshFromMeshFilter.uv = uv;
            oMeshFromMeshFilter.triangles = oTriangles;
		}

	}

	private void UpdateTriangles()
	{
		int iVertexIndex = 0;
		int iTriangleIndex = 0;
		// Vertices 2i and 2i+1 are the two sides of point i, so each segment's quad uses indices
		// 2i to 2i+3, split into two triangles.
		for(int i = 0; i < m_oLinePoint.Length - 1; i++)
		{
			oTriangles[iTriangleIndex++] = iVertexIndex; 
			oTriangles[iTriangleIndex++] = iVertexIndex + 2;
			oTriangles[iTriangleIndex++] = iVertexIndex + 1; 

			oTriangles[iTriangleIndex++] = iVertexIndex + 1; 
			oTriangles[iTriangleIndex++] = iVertexIndex + 2;
			oTriangles[iTriangleIndex++] = iVertexIndex + 3;

            iVertexIndex += 2;
    	}
	}

	private void UpdateVertices()
	{
		Vector3 oNormal;

		Vector3 oNormalClose = Vector3.zero;
		if (m_bClosed)
		{
			// Average of the perpendiculars of the first and last segments, used at both end
			// points.
			oNormalClose = Vector3.Lerp (Vector3.Cross (Vector3.forward, (m_oLinePoint [1] - m_oLinePoint [0])),
				Vector3.Cross (Vector3.forward, (m_oLinePoint [m_oLinePoint.Length - 1] - m_oLinePoint [m_oLinePoint.Length - 2])), 0.5f);
		}
		for(int i = 0; i < m_oLinePoint.Length; i++)
		{
			// The last point has no following point, so it uses its incoming segment unless the
			// line is closed.
			if (i + 1 == m_oLinePoint.Length) {
				if (m_bClosed)
					oNormal = oNormalClose;
				else
					oNormal = Vector3.Cross (Vector3.forward,
						(m_oLinePoint [i] - m_oLinePoint [i - 1]));
			} else if(i == 0 && m_bClosed)
				oNormal = oNormalClose;
			else
				oNormal = Vector3.Cross (Vector3.forward,
										(m_oLinePoint[i + 1] - m_oLinePoint[i]));
			// Cross(forward, d) for d = (dx, dy, 0) gives (-dy, dx, 0). A segment along +x
			// therefore yields (0, 1, 0), which places the two vertices below and above the point.
			oNormal.Normalize();
			vertices[i * 2] = m_oLinePoint[i] - oNormal * m_fThickness;
			vertices[i * 2 + 1] = m_oLinePoint[i] + oNormal * m_fThickness;

            
		}
	}


    private void UpdateUV()
    {
		for(int i = 0; i < m_oLinePoint.Length; i++)
		{
			int iIndex = i * 2;
			// U runs from 0 to m_fUVMultiplier along the line: five points with multiplier 1 give
			// 0, 0.25, 0.5, 0.75 and 1. V is 1 on the minus-normal side and 0 on the other.
			uv[iIndex].x = i / ((float)m_oLinePoint.Length - 1) * m_fUVMultiplier;
			uv[iIndex].y = 1f;
			uv[iIndex + 1].x = i / ((float)m_oLinePoint.Length - 1) * m_fUVMultiplier;
			uv[iIndex + 1].y = 0f;

		}
	}

    private void UpdateColor()
    {
		for(int i = 0; i < m_oLinePoint.Length; i++)
		{
			int iIndex = i * 2;
			colors[iIndex] = m_oColor;
            colors[iIndex + 1] = m_oColor;

		}
    }

	public void Show()
	{
		m_bShown = true;
		UpdateShown();
	}

	public void Hide()
	{
		m_bShown = false;
		UpdateShown();
	}

	private void UpdateShown()
	{
		// Before the first OnEnable there is no renderer, so the flag is only stored; OnEnable
		// applies it.
		if(m_oMeshRenderer != null)
		{
			if (m_bShown)
				m_oMeshRenderer.enabled = true;
			else
				m_oMeshRenderer.enabled = false;
		}
	}

	private void Update()
	{

    }

}
