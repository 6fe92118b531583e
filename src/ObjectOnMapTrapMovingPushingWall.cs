/*
 * Wall trap that pushes each character on its plate cell away from the wall. It sends each
 * character a two-point path, from its position to the push end point, through the MOVED_BY_TRAP
 * event.
 */
using UnityEngine;

public class ObjectOnMapTrapMovingPushingWall : ObjectOnMapTrapWall
{
    private int m_oPushPower = 2;

    public override void OnStartTrap()
    {   
        foreach (Character oCharacter in m_oObjectOnMapFuncSquareZoneTriggerTrap.m_oCharacterInTheZone)
        {
            ActionInfo oActionInfo = new ActionInfo();
            oActionInfo.m_vPosList.Add(oCharacter.transform.position);

            // The plate cell; the same decal also serves as the push direction.
            IntVector2 oCenterGrid = m_oGridPosition + m_oPlateDecalGridPosition;
            // Pushes up to m_oPushPower cells, ending at the cell the visibility ray returns.
            IntVector2 oStep2GridPos = VisibilityCalculator.m_sVisibilityCalculator.Ray(oCenterGrid, oCenterGrid + m_oPlateDecalGridPosition * m_oPushPower, false);
            Vector3 vStep2WorldPos = GridMap.m_sGridMap.GetCenterCell(oStep2GridPos);

            // Each component is reduced to -1, 0 or 1. For example, center (5,3) and ray result
            // (7,3) give (1,0), which moves the end point 0.4 cell width further; a ray that
            // returns the center gives no offset.
            IntVector2 oDecale = (oStep2GridPos - oCenterGrid);
            if (oDecale.x != 0)
            {
                oDecale.x /= Mathf.Abs(oDecale.x);
            }
            if (oDecale.y != 0)
            {
                oDecale.y /= Mathf.Abs(oDecale.y);
            }

            // The grid y offset is negated for world y.
            vStep2WorldPos = vStep2WorldPos + new Vector3(oDecale.x * .4f * GridMap.m_sGridMap.m_fCellWidth, -oDecale.y * .4f * GridMap.m_sGridMap.m_fCellHeight);
           
            oActionInfo.m_vPosList.Add(vStep2WorldPos);
            
            oCharacter.m_oCharaterAI.ActionOnEvent(CharacterEvent.MOVED_BY_TRAP, oActionInfo);

            SoundManager.m_sSoundManager.PlayGameSound(SoundName.ROTATING_WALL, GetCenterWorldPos());
        }

        GetComponentInChildren<AnimTrapPushing>().AnimTrapStart();
        
    }

    public override void OnStartCoolDown()
    {
        GetComponentInChildren<AnimTrapPushing>().AnimReload(m_oObjectOnMapFuncCoolDown.m_fDurationCoolDown);
    }
}
