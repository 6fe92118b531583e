/*
 * Builds one mesh holding a quad for each grid cell, with per-vertex colors and UVs that pick a
 * tile from a texture atlas. Init stores the grid and cell sizes, adds a MeshFilter and
 * MeshRenderer once, then builds the vertex, color, UV and triangle arrays and uploads them. After
 * that, SetColor and the tile setters edit the arrays and raise dirty flags, and Update uploads
 * each changed array at most once per frame. Every method shares one layout: four vertices per
 * cell starting at (x + y * width) * 4.
 */
using UnityEngine;

public class DrawGridMesh : MonoBehaviour
{

    public Material m_oMaterial;

    /// <summary>
    /// Every vertex gets this color whenever the arrays are rebuilt, which wipes out colors set
    /// earlier.
    /// </summary>
    public Color m_oDefaultColor = Color.white;

    //actor Size
    int m_iNbGridWidth;// in cell
    int m_iNbGridHeight;// in cell
    /// <summary>
    /// Cell size in local units: cell (w, h) spans from (w * width, h * height) to ((w + 1) *
    /// width, (h + 1) * height).
    /// </summary>
    float m_fCellWidth;
    float m_fCellHeight;

    //number of tile on the map in the texture
    public int m_iTileMapNbTileWidth = 1;
    /// <summary>
    /// Together with the column count, splits the texture into equal tiles. Both must be at least
    /// 1, since SetTileIndexUV divides by them. Tile indices run left to right, starting from the
    /// top row.
    /// </summary>
    public int m_iTileMapNbTileHeight = 1;

    //Mesh for display
    MeshFilter oMeshFilter;
    MeshRenderer m_oMeshRenderer;
    /// <summary>
    /// This is the mesh taken from the filter in Init. All uploads go to it, and Update does
    /// nothing while it is null.
    /// </summary>
    Mesh oMeshFromMeshFilter;

    [HideInInspector]
    int m_iNbVertexNeeded = 0;
    int m_iNbTriangleNeeded = 0;

    Vector3[] vertices;
    Color[] colors;
    Vector2[] uv;
    int[] oTriangles;
    bool m_bInit = false;
    /// <summary>
    /// Dirty flags are set when an array changes and cleared by Update after uploading it, so
    /// several edits in one frame cost one upload.
    /// </summary>
    bool m_bUpdateColor = false;
    bool m_bUpdateTile = false;
    bool m_bShown = true;

    /// <summary>
    /// Pending uploads are dropped here. The arrays keep the edits, and they reach the mesh with
    /// the next edit that raises the flag again.
    /// </summary>
    private void OnDisable()
    {
        m_bUpdateColor = false;
        m_bUpdateTile = false;
    }

    /// <summary>
    /// Init created both of these, so they are destroyed along with this component.
    /// </summary>
    private void OnDestroy()
    {
        Destroy(oMeshFromMeshFilter);
        Destroy(oMeshFilter);
    }

    /// <summary>
    /// Init may be called again to resize the grid: the components are added only once, while the
    /// arrays and mesh are rebuilt with the new sizes.
    /// </summary>
    public virtual void Init(int iNbGridWidth, int iNbGridHeight, float fCellWidth, float fCellHeight)
    {
        m_iNbGridWidth = iNbGridWidth;
        m_iNbGridHeight = iNbGridHeight;
        m_fCellWidth = fCellWidth;
        m_fCellHeight = fCellHeight;

        //init objects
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
        UpdateGrid();
        // This step is skipped when either count is zero or less, which leaves the previous arrays
        // and mesh in place.
        UpdateAllMeshArray();

        UpdateShown();

        m_bInit = true;
    }

    public void UpdateGrid()
    {

    }

    /// <summary>
    /// A cell's four vertices are ordered bottom-left, bottom-right, top-left, top-right. Example:
    /// with width 3, cell (1, 1) starts at vertex 16. The coordinates must lie inside the grid,
    /// since they go straight into the index. Before the arrays exist, only the flag is set.
    /// </summary>
    public void SetColor(int iCellX, int iCellY, Color oNewcolor, bool bSmooth)
    {
        //setup color of tile in the tablic
        if (colors != null)
        {
            int iPos = (iCellX + iCellY * m_iNbGridWidth) * 4;

            colors[iPos++] = oNewcolor;
            colors[iPos++] = oNewcolor;
            colors[iPos++] = oNewcolor;
            colors[iPos] = oNewcolor;

            // Neighbouring cells keep separate vertices, so for a smooth blend the corners they
            // share with this cell are recolored too. Left neighbour: its right edge (1, 3).
            // Below: top edge (2, 3). Right: left edge (0, 2). Above: bottom edge (0, 1). Each
            // diagonal neighbour gets its single touching corner.
            if (bSmooth)
            {
                if (iCellX > 0)
                {
                    int iPosLeft = (iCellX - 1 + iCellY * m_iNbGridWidth) * 4;

                    colors[iPosLeft + 1] = oNewcolor;
                    colors[iPosLeft + 3] = oNewcolor;
                }

                if (iCellY > 0)
                {
                    int iPosDown = (iCellX + (iCellY - 1) * m_iNbGridWidth) * 4;

                    colors[iPosDown + 2] = oNewcolor;
                    colors[iPosDown + 3] = oNewcolor;
                }

                if (iCellX > 0 && iCellY > 0)
                {
                    int iPosDown = (iCellX - 1 + (iCellY - 1) * m_iNbGridWidth) * 4;

                    colors[iPosDown + 3] = oNewcolor;
                }

                if (iCellX < m_iNbGridWidth - 1)
                {
                    int iPosRight = (iCellX + 1 + iCellY * m_iNbGridWidth) * 4;

                    colors[iPosRight] = oNewcolor;
                    colors[iPosRight + 2] = oNewcolor;
                }

                if (iCellY < m_iNbGridHeight - 1)
                {
                    int iPosUp = (iCellX + (iCellY + 1) * m_iNbGridWidth) * 4;

                    colors[iPosUp] = oNewcolor;
                    colors[iPosUp + 1] = oNewcolor;
                }

                if (iCellX < m_iNbGridWidth - 1 && iCellY < m_iNbGridHeight - 1)
                {
                    int iPosUpRight = (iCellX + 1 + (iCellY + 1) * m_iNbGridWidth) * 4;

                    colors[iPosUpRight] = oNewcolor;
                }

                if (iCellX > 0 && iCellY < m_iNbGridHeight - 1)
                {
                    int iPosUpLeft = (iCellX - 1 + (iCellY + 1) * m_iNbGridWidth) * 4;

                    colors[iPosUpLeft + 1] = oNewcolor;
                }

                if (iCellX < m_iNbGridWidth - 1 && iCellY > 0)
                {
                    int iPosUpRight = (iCellX + 1 + (iCellY - 1) * m_iNbGridWidth) * 4;

                    colors[iPosUpRight + 2] = oNewcolor;
                }
            }

        }

        // The mesh itself is updated later, in Update.
        m_bUpdateColor = true;


    }

    /// <summary>
    /// Each cell needs 4 vertices and 6 triangle indices, so a 10 x 5 grid needs 200 vertices and
    /// 300 indices.
    /// </summary>
    private void UpdateAllMeshArray()
    {
        if (m_iNbGridWidth > 0 && m_iNbGridHeight > 0)
        {
            m_iNbVertexNeeded = m_iNbGridWidth * m_iNbGridHeight * 4;
            m_iNbTriangleNeeded = 3 * 2 * (m_iNbGridWidth * m_iNbGridHeight);


            // mesh creation
            vertices = new Vector3[m_iNbVertexNeeded];
            colors = new Color[m_iNbVertexNeeded];
            uv = new Vector2[m_iNbVertexNeeded];
            oTriangles = new int[m_iNbTriangleNeeded];

            // Clearing first keeps the old triangle list from pointing past a new, smaller vertex
            // array.
            oMeshFromMeshFilter.Clear();

            UpdateTriangles();
            UpdateVertices();
            UpdateColor();
            UpdateUV();

            // Vertices are assigned before triangles, since Unity checks triangle indices against
            // the current vertex count.
            oMeshFromMeshFilter.vertices = vertices;
            oMeshFromMeshFilter.colors = colors;
            oMeshFromMeshFilter.uv = uv;
            oMeshFromMeshFilter.triangles = oTriangles;

        }
    }

    /// <summary>
    /// Create one quad by cell, made of 4 vertex making 2 triangle
    /// </summary>
    private void UpdateTriangles()
    {
        int iVertexNumber = 0;

        for (int h = 0; h < m_iNbGridHeight; h++)
        {
            for (int w = 0; w < m_iNbGridWidth; w++)
            {
                int iSquareVertexId = (w + h * m_iNbGridWidth) * 4;
                // The triangles (0, 1, 2) and (2, 1, 3) share the diagonal between the
                // bottom-right and top-left vertices.
                oTriangles[iVertexNumber++] = iSquareVertexId;
                oTriangles[iVertexNumber++] = iSquareVertexId + 1;
                oTriangles[iVertexNumber++] = iSquareVertexId + 2;

                oTriangles[iVertexNumber++] = iSquareVertexId + 2;
                oTriangles[iVertexNumber++] = iSquareVertexId + 1;
                oTriangles[iVertexNumber++] = iSquareVertexId + 3;
            }
        }
    }

    private void UpdateVertices()
    {
        int iVertexNumber = 0;

        for (int h = 0; h < m_iNbGridHeight; h++)
        {
            for (int w = 0; w < m_iNbGridWidth; w++)
            {
                // This order sets the per-cell layout that SetColor and SetTileIndexUV rely on.
                vertices[iVertexNumber++] = new Vector3((w) * m_fCellWidth, (h) * m_fCellHeight, 0); 
                vertices[iVertexNumber++] = new Vector3((w + 1) * m_fCellWidth, (h) * m_fCellHeight, 0);
                vertices[iVertexNumber++] = new Vector3((w) * m_fCellWidth, (h + 1) * m_fCellHeight, 0);
                vertices[iVertexNumber++] = new Vector3((w + 1) * m_fCellWidth, (h + 1) * m_fCellHeight, 0);
            }
        }
    }

    private void UpdateUV()
    {
        for (int h = 0; h < m_iNbGridHeight; h++)
        {
            for (int w = 0; w < m_iNbGridWidth; w++)
            {
                // Every cell starts on tile 0, the top-left tile of the texture.
                SetTileIndexUV(w, h, 0);
            }
        }
    }

    /// <summary>
    /// Random.Range with ints excludes its maximum, so each cell gets a tile from 0 to columns *
    /// rows - 1. The uv array must already have been built by Init.
    /// </summary>
    public void UpdateUVRandomTile()
    {
        int iNbTileOnTileMap = m_iTileMapNbTileWidth * m_iTileMapNbTileHeight;

        for (int h = 0; h < m_iNbGridHeight; h++)
        {
            for (int w = 0; w < m_iNbGridWidth; w++)
            {
                SetTileIndexUV(w, h, Random.Range(0, iNbTileOnTileMap) ); 
            }
        }
    }

    private void SetTileIndexUV(int iCellX, int iCellY, int iIndex)
    {
        // Tile size in UV units. Example: a 2 x 2 atlas gives 0.5, and tile 3 is column 3 % 2 = 1
        // and row 3 / 2 = 1 from the top, so oTopLeft holds its lowest UV corner (0.5, 0).
        float fBitWidth = 1f / m_iTileMapNbTileWidth;
        float fBitHeight = 1f / m_iTileMapNbTileHeight;

        //*3 if bitwidth = 1/3
        Vector2 oTopLeft = new Vector2(iIndex % m_iTileMapNbTileWidth * fBitWidth, (m_iTileMapNbTileHeight - 1 - iIndex / m_iTileMapNbTileWidth) * fBitHeight);

        int iPos = (iCellX + iCellY * m_iNbGridWidth) * 4;

        // The quad's lower vertices take the tile's upper v value and its upper vertices take the
        // lower one, so v runs opposite to local y.
        uv[iPos++] = new Vector2(oTopLeft.x, oTopLeft.y + fBitHeight);
        uv[iPos++] = new Vector2(oTopLeft.x + fBitWidth, oTopLeft.y + fBitHeight);
        uv[iPos++] = new Vector2(oTopLeft.x, oTopLeft.y);
        uv[iPos] = new Vector2(oTopLeft.x + fBitWidth, oTopLeft.y);

        m_bUpdateTile = true;
    }

    private void UpdateColor()
    {
        for (int iColorNumber = 0; iColorNumber < colors.Length; iColorNumber++)
        {
            colors[iColorNumber] = m_oDefaultColor;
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

    /// <summary>
    /// This is the only place the edited colors and UVs reach the mesh.
    /// </summary>
    void Update()
    {
        if (oMeshFromMeshFilter != null)
        {
            if (m_bUpdateColor)
            {
                m_bUpdateColor = false;
                oMeshFromMeshFilter.colors = colors;
            }
            if (m_bUpdateTile)
            {
                oMeshFromMeshFilter.uv = uv;
                m_bUpdateTile = false;
            }
        }
    }

    /// <summary>
    /// This only acts once Init has created the renderer. Before that, Show and Hide just record
    /// the state, and Init applies it.
    /// </summary>
    private void UpdateShown()
    {
        if (m_oMeshRenderer != null)
        {
            if (m_bShown)
            {
                m_oMeshRenderer.enabled = true;
            }
            else
            {
                m_oMeshRenderer.enabled = false;
            }
        }
    }
}
