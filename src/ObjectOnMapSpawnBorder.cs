/*
 * Spawns creatures on a random cell along the grid's outer edge instead of at the spawner. Each
 * creature is given the spawner's position as its nest and is scaled in.
 */
using UnityEngine;

public class ObjectOnMapSpawnBorder : ObjectOnMapSpawnCreature
{
    public override Character SpawnCreature(CharacterType oCharacterType)
    {
        IntVector2 oBorder = GetFreeBorder();
        GameObject oBonsai = CharacterSpawn.m_sCharacterSpawn.SpawnForestCreature(oCharacterType, GridMap.m_sGridMap.GetCenterCell(oBorder), false);

        ForestCreature oCharacter = oBonsai.GetComponent<ForestCreature>();
        // The creature's home stays at the spawner, even though it first appears on the border.
        oCharacter.m_vNestPosition = transform.position;
        oCharacter.GetComponent<AnimateScale>().AppearAnim();
        return oCharacter;
    }

    private IntVector2 GetFreeBorder()
    {
        IntVector2 oFreeBorder = IntVector2.Zero;

        // The integer Random.Range excludes its upper bound, so this picks one of the four sides,
        // 0 to 3.
        switch (Random.Range(0, 4))
        {
            case 0: // left
                oFreeBorder = new IntVector2(0, Random.Range(0, GridMap.m_sGridMap.m_iNBHeightSubdiv));
                break;
            case 1: // right
                // Last column. On a grid 40 wide and 30 high this gives (39, 0..29).
                oFreeBorder = new IntVector2(GridMap.m_sGridMap.m_iNbWidthSubdiv - 1, Random.Range(0, GridMap.m_sGridMap.m_iNBHeightSubdiv));
                break;
            case 2:
                // Bottom row, y = 0, at a random column.
                oFreeBorder = new IntVector2(Random.Range(0, GridMap.m_sGridMap.m_iNbWidthSubdiv), 0);
                break;
            case 3:
                // Top row, the last row index, at a random column.
                oFreeBorder = new IntVector2(Random.Range(0, GridMap.m_sGridMap.m_iNbWidthSubdiv), GridMap.m_sGridMap.m_iNBHeightSubdiv - 1);
                break;
            default:
                break;
        }

        return oFreeBorder;
    }
}
