/*
 * Runs the grid heat simulation in a coroutine that ticks every F_REFRESH_HEAT_DELTA_TIME seconds.
 * Each tick merges queued cell changes into the set of nonzero-heat cells, lets those cells ignite
 * pooled fires, has each fire spread heat to its neighbours and update itself, then merges again
 * and decays every tracked cell toward zero. UpdateHeat feeds the queues when a cell's heat
 * crosses zero. The burn methods apply or extend a timed burning modifier on characters.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HeatManager : Singleton<HeatManager>
{

    public float F_TEMPERATURE_TRANSFER_NEAR_PER_SECOND = 0.8f;
    public float F_HEAT_LOOSE_PER_SECOND = 0.1f;
    public float F_HEAT_LOOSE_PER_SECOND_RAINING = 0.2f;
    public float F_HEAT_PRODUCE_BY_FIRE_PER_SECOND = 0.33f;
    /// <summary>
    /// Recomputed in OnEnable as three times the fire production rate, e.g. 0.33 * 3 = 0.99, so a
    /// serialized value is overwritten.
    /// </summary>
    [HideInInspector]
    public float F_TEMPERATURE_DECREASE_PER_SECOND_EXTINGUISH = 0.0f;
    
    /// <summary>
    /// Cells processed each tick; changed only in UpdateCoordinateList, so no foreach over it is
    /// disturbed by a modification, which HashSet would reject with an exception.
    /// </summary>
    private HashSet<IntVector2> m_oCoordinateList = new HashSet<IntVector2>();
    /// <summary>
    /// Pending adds and removals from UpdateHeat; a cell sits in at most one of the two queues
    /// because each queue insert removes it from the other.
    /// </summary>
    private HashSet<IntVector2> m_oCoordinateListDelete = new HashSet<IntVector2>();
    private HashSet<IntVector2> m_oCoordinateListAdded = new HashSet<IntVector2>();

    public const float F_BURN_CHARACTER_HEAT = 0.5f;
    public const float F_HEAT_TO_DURATION = 50.0f;

    public const float F_BURN_CHARACTER_DURATION_BY_ENVIRONNEMENT = 5f;
    public const int F_BURN_CHARACTER_HIT_BY_ENVIRONNEMENT = 2;

    public const float F_BURN_CHARACTER_DURATION_BY_WEAPON = 5f;

    public const float F_REFRESH_HEAT_DELTA_TIME = 1.0f;

    public const float F_TREE_TAKING_FIRE_TEMPERATURE = 0.5f;
    public const float F_LIGHTNING_TEMPERATURE = 5f;

	void OnEnable()
	{
		F_TEMPERATURE_DECREASE_PER_SECOND_EXTINGUISH = F_HEAT_PRODUCE_BY_FIRE_PER_SECOND * 3;
		
		StartCoroutine(UpdateHeatTransfert());
	}

    public override void OnDestroy()
    {
        base.OnDestroy();
        m_oCoordinateList.Clear();
    }

    /// <summary>
    /// Acts only on a cell without fire. The first active destructible whose start threshold is
    /// below fNewHeatLevel gets one fire at the cell centre. Separately, if the cell holds any tree
    /// and heat reaches F_TREE_TAKING_FIRE_TEMPERATURE, a fire goes at the first tree's position.
    /// </summary>
    public void HeatToFire(int iX, int iY, float fNewHeatLevel)
    {       
        IntVector2 oPos = new IntVector2(iX, iY);
        ObjectOnMapFire oFire = GridMap.m_sGridMap.GetObjectOnMap<ObjectOnMapFire>(oPos);
        if (oFire == null )
        {
            foreach (ObjectOnMapGrid oObjectOnMapGrid in GridMap.m_sGridMap.m_oObjectOnMapGrid[iX, iY])
            {
        
                ObjectOnMapFuncDestructible oObjectOnMapFuncDestructible = oObjectOnMapGrid.GetComponent<ObjectOnMapFuncDestructible>();
            
                if (oObjectOnMapFuncDestructible != null
                    && oObjectOnMapFuncDestructible.m_bActive
                    && fNewHeatLevel > oObjectOnMapFuncDestructible.m_fHeatWhenStartFire)
                {
                    ObjectOnMap oObjectOnMap = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject((int)ObjectOnMapType.FIRE).GetComponent<ObjectOnMap>();
                    oObjectOnMap.SetOnMap(GridMap.m_sGridMap.GetCenterCell(oPos));
                    break;
                }										
            }

            List<ObjectOnMapTree> oObjectOnMapTreeList = GridMap.m_sGridMap.GetObjectOnMapList<ObjectOnMapTree>(oPos);
			
            foreach (ObjectOnMapTree oObjectOnMapTree in oObjectOnMapTreeList)
            {
				if ( fNewHeatLevel  >= F_TREE_TAKING_FIRE_TEMPERATURE)
				{
					ObjectOnMap oObjectOnMap = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject((int)ObjectOnMapType.FIRE).GetComponent<ObjectOnMap>();					
					oObjectOnMap.SetOnMap(oObjectOnMapTree.transform.position);
					break;
				}
            }
        }        
    }

    public void UpdateHeat(int iX, int iY, float fOldHeat, float fNewHeatLevel)
    {
        // Only zero crossings matter: 0 to 0.4 queues an add, 0.4 to 0 queues a removal, and 0.4
        // to 0.7 or a negative value staying nonzero changes nothing.
        if (fOldHeat == 0f && fNewHeatLevel != 0f)
        {
            m_oCoordinateListAdded.Add(new IntVector2(iX, iY));
            m_oCoordinateListDelete.Remove(new IntVector2(iX, iY));

        }
        else if (fOldHeat != 0f && fNewHeatLevel == 0f)
        {
            m_oCoordinateListDelete.Add(new IntVector2(iX, iY));
            m_oCoordinateListAdded.Remove(new IntVector2(iX, iY));
        }
    }

    IEnumerator UpdateHeatTransfert()
    {
        while (true)
        {
            UpdateCoordinateList();

            foreach (IntVector2 oCoordinate in m_oCoordinateList)
            {
                HeatToFire(oCoordinate.x, oCoordinate.y, GridMap.m_sGridMap.m_fHeat[oCoordinate.x, oCoordinate.y]);
            }

            if (ObjectOnMap.m_oObjectOnMapListByType.ContainsKey(ObjectOnMapType.FIRE))
            {
                List<ObjectOnMap> oObjectOnMapList = ObjectOnMap.m_oObjectOnMapListByType[ObjectOnMapType.FIRE];
                for (int i = 0; i < oObjectOnMapList.Count; i++)
                {
                    int iSize = oObjectOnMapList.Count;
                    ObjectOnMapFire oObjectONMapFire = oObjectOnMapList[i] as ObjectOnMapFire;
                    // Fires surrounded by fire or on a wall cell do not spread heat but still run
                    // UpdateFire.
                    if (!oObjectONMapFire.m_bIsSurroundedByfire && GridMap.m_sGridMap.m_oWallTypeGrid[oObjectONMapFire.m_oGridPosition.x, oObjectONMapFire.m_oGridPosition.y] == WallType.NO_WALL)
                    {
                        TransfertHeat(oObjectONMapFire.m_oGridPosition);
                    }

                    (oObjectOnMapList[i] as ObjectOnMapFire).UpdateFire(1.0f);

                    // UpdateFire can change the list; when the count changes the index steps back
                    // one, so if the current fire removed itself the element shifted into slot i
                    // is not skipped.
                    if (iSize != oObjectOnMapList.Count)
                    {
                        i--;
                    }
                }
            }

            UpdateCoordinateList();

            foreach (IntVector2 oCoordinate in m_oCoordinateList)
            {

                float fHeatRemoveConst = 0;
                float fHeat = GridMap.m_sGridMap.m_fHeat[oCoordinate.x, oCoordinate.y];
                float fHeatRemove = F_HEAT_LOOSE_PER_SECOND;

                if (Singleton<WeatherManager>.m_sInstance.m_bInStorm)
                {
                    ObjectOnMapFloor oObjectOnMapFloor = GridMap.m_sGridMap.GetObjectOnMap<ObjectOnMapFloor>(oCoordinate);

                    // During a storm, cells with no floor, or whose floor is in a room that is not
                    // closed, lose heat at the rain rate.
                    if(oObjectOnMapFloor == null || (oObjectOnMapFloor.m_oRoom != null &&!oObjectOnMapFloor.m_oRoom.m_bIsClosed))
                        fHeatRemove = F_HEAT_LOOSE_PER_SECOND_RAINING;
                }
                // Moves heat toward zero without crossing it: 0.05 with loss 0.1 drops to 0, -0.3
                // rises to -0.2, and exactly 0 stays 0.
                if (fHeat > 0.0f)
                {
                    fHeatRemoveConst = Mathf.Min(fHeat, 1.0f * fHeatRemove);                    
                }
                else
                {
                    fHeatRemoveConst = Mathf.Max(fHeat, -1.0f * fHeatRemove);                 
                }
                GridMap.m_sGridMap.SetHeat(oCoordinate.x, oCoordinate.y, fHeat - fHeatRemoveConst);
            }

            yield return new WaitForSeconds(F_REFRESH_HEAT_DELTA_TIME);
        }        
    }


    private void TransfertHeat(IntVector2 oCoordinateT)
    {      

        float fMyHeat = GridMap.m_sGridMap.m_fHeat[oCoordinateT.x, oCoordinateT.y];

        // Each neighbour gets a quarter of the capped amount: heat 2 sends min(2, 0.8)/4 = 0.2
        // each, heat 0.4 sends 0.1 each.
        float fSend = Mathf.Min(fMyHeat, F_TEMPERATURE_TRANSFER_NEAR_PER_SECOND * F_REFRESH_HEAT_DELTA_TIME) / 4;

        for (int iy = -1; iy < 2; ++iy)
        {
            for (int ix = -1; ix < 2; ++ix)
            {
                // True only for the four orthogonal offsets; the centre and diagonals have equal
                // absolute components.
                if ((ToolExt.AbsInt(ix) != ToolExt.AbsInt(iy)))
                {
                    int x = oCoordinateT.x + ix;
                    int y = oCoordinateT.y + iy;
                    if (GridMap.m_sGridMap.IsValidGridCoordinate(x, y))
                    {
                        GridMap.m_sGridMap.SetHeat(x, y, GridMap.m_sGridMap.m_fHeat[x, y] + fSend);

						fMyHeat -= fSend;

                        GridMap.m_sGridMap.SetHeat(oCoordinateT.x, oCoordinateT.y, fMyHeat);                        



                    }
                }
            }
        }
    }

    private void UpdateCoordinateList()
    {
        foreach (IntVector2 oCoordinate in m_oCoordinateListAdded)
        {
            m_oCoordinateList.Add(oCoordinate);

        }
        foreach (IntVector2 oCoordinate in m_oCoordinateListDelete)
        {
            m_oCoordinateList.Remove(oCoordinate);
        }

        m_oCoordinateListAdded.Clear();
        m_oCoordinateListDelete.Clear();
    }





    public void BurnCharacterByHeat(Character oCharacter, float fHeat)
    {
        

		// Ignites when the character's cell heat exceeds F_BURN_CHARACTER_HEAT and a random roll
		// beats fire immunity: immunity 0.3 gives about a 70% chance, 1 or more never burns.
		if (GridMap.m_sGridMap.m_fHeat[oCharacter.m_oCharacterMove.m_oGridPos.x, oCharacter.m_oCharacterMove.m_oGridPos.y] > F_BURN_CHARACTER_HEAT
            && oCharacter.m_oCharacterCarac.m_oImmunToFire.GetFloatValue() < 1
            && Random.value > oCharacter.m_oCharacterCarac.m_oImmunToFire.GetFloatValue())
		{
			CharacterOnFire(oCharacter, F_BURN_CHARACTER_DURATION_BY_ENVIRONNEMENT, F_BURN_CHARACTER_HIT_BY_ENVIRONNEMENT);
		}
    }

    public void CharacterOnFire(Character oCharacter,float fDuration, int iHit)
    {
		// An existing burning modifier is extended to the longer duration and the larger hit count
		// rather than stacked: 3 s/1 hit plus 5 s/2 hits gives 5 s/2 hits.
		CharacterModifierBurningTemporary oCharacterModifierBurningTemporary = CharacterModifierManager.FindModifierOfTypeInList<CharacterModifierBurningTemporary, CharacterModifierAutoAdd>(oCharacter.m_oCharacterTempModifierList);
		if (oCharacterModifierBurningTemporary == null)
		{                
			oCharacterModifierBurningTemporary = new CharacterModifierBurningTemporary(fDuration, iHit);
			oCharacterModifierBurningTemporary.AddToCharacter(oCharacter);        
		}
		else
		{
			oCharacterModifierBurningTemporary.m_fDuration = Mathf.Max(fDuration, oCharacterModifierBurningTemporary.m_fDuration);
			oCharacterModifierBurningTemporary.m_iHit = Mathf.Max(iHit, oCharacterModifierBurningTemporary.m_iHit);
		}
	}

}
