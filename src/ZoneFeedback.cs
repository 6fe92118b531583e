/*
 * Draws zone feedback from pooled objects. Pool 0 supplies circles whose DrawCircle gets the range
 * and colour, and pools from 1 upward supply square zones chosen by the caller's index. The static
 * field exposes the instance between Awake and OnDestroy. One square overload places by world
 * corner and hands parenting to ChangeHierarchi; the other parents to a trigger and places by cell
 * offset.
 */
using UnityEngine;

public class ZoneFeedback : PoolManager
{     
    public static ZoneFeedback m_sZoneFeedback = null;

    public override void Awake()
    {
        base.Awake();
        m_sZoneFeedback = this;
    }
    public override void OnDestroy()
    {
        base.OnDestroy();
        m_sZoneFeedback = null; 

    }


    public GameObject DisplayCircleZone(GameObject oGameOBject, float fRange, Color oColor)
    {        
        GameObject oSquareZone = GetFreeGameObject(0);        
        oSquareZone.transform.SetParent(oGameOBject.transform);
        DrawCircle oCircle = oSquareZone.GetComponent<DrawCircle>();
        oCircle.m_fRange = fRange;
        oCircle.m_oColor = oColor;
        oCircle.Refresh();
        return oSquareZone;
    }



    public GameObject DisplaySquareZone(int iSquarZoneIndex, GameObject oGameOBject, IntVector2 oVectorGridPosTopLeft, IntVector2 oVectorGridPosBottomRight, Color oColor)
    {
        GameObject oSquareZone = GetFreeGameObject(1 + iSquarZoneIndex);
        // Parenting goes through ChangeHierarchi here, instead of SetParent as in the other two
        // methods.
        Singleton<ChangeHierarchi>.m_sInstance.AddHierarchieUpdate(oSquareZone, oGameOBject);


     

        tk2dSprite oSprite = oSquareZone.GetComponent<tk2dSprite>();

        if(oSprite != null)
            oSprite.color = oColor;


        TMPro.TextMeshProUGUI oTMPTextGroup = oSquareZone.GetComponentInChildren<TMPro.TextMeshProUGUI>();

        if (oTMPTextGroup != null)
        {
            oTMPTextGroup.color = oColor;
        }


        // Scale is the grid span divided by 3: corners (2,10) and (8,4) give scale (2, 2); the
        // top-left corner has the larger y.
        oSquareZone.transform.localScale = new Vector3((float)(oVectorGridPosBottomRight.x - oVectorGridPosTopLeft.x) / 3, (float)(oVectorGridPosTopLeft.y - oVectorGridPosBottomRight.y) / 3);
        oSquareZone.transform.position = GridMap.m_sGridMap.GetWorldPosUperLeftFromGridPosition(oVectorGridPosTopLeft);
        return oSquareZone;
    }



    public GameObject DisplaySquareZone(int iSquarZoneIndex, ObjectOnMapFuncSquareZoneTrigger oObjectOnMapFuncSquareZoneTrigger, IntVector2 vDecalPosition, IntVector2 vSize, Color oColor)
    {
        GameObject oSquareZone = GetFreeGameObject(1 + iSquarZoneIndex);
        oSquareZone.transform.SetParent(oObjectOnMapFuncSquareZoneTrigger.gameObject.transform);
        tk2dSprite oSprite = oSquareZone.GetComponent<tk2dSprite>();
        if (oSprite != null)
            oSprite.color = oColor;
        // Offsets the zone from the trigger in whole cells, e.g. (2,1) sits two cell widths right
        // and one cell height up.
        oSquareZone.transform.localPosition = new Vector3(vDecalPosition.x * GridMap.m_sGridMap.m_fCellWidth, vDecalPosition.y * GridMap.m_sGridMap.m_fCellHeight);
        oSquareZone.transform.localScale = new Vector3((float)(vSize.x) / 3, (float)(vSize.y) / 3);
        return oSquareZone;
    }
}
