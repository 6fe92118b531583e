/*
 * Represents one wire cell in the energy network. It links to any energy function on its own cell
 * and to wires on the four orthogonal neighbours, stores how much energy passes through it, and
 * draws itself on two tile maps: a base wire map and a highlight map. Built wires draw on layer 1
 * with an electrified or unelectrified highlight, while placement previews draw on the PREVIEW
 * layer. Once built, it subscribes to the add and remove callbacks of its four neighbour cells to
 * refresh its own tile. On disable it unsubscribes, erases its tiles and refreshes the eight
 * surrounding cells.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

public class ObjectOnMapFuncEnergyWire : ObjectOnMapFuncEnergy
{
    /// <summary>
    /// Values serve as tile indices, and PREVIEW also serves as the tile-map layer that holds
    /// placement previews.
    /// </summary>
    public enum WireDisplayType : int
    {
        NO_WALL         = -1,
        
        PREVIEW                 = 0,
        PREVIEW_CAN_T_BUILD     = 1,
        WIRE                    = 2,
        
        WIRE_ELECTRIFY          = 3,
        WIRE_NOT_ELECTRIFY      = 4,
    }

    bool                    m_bPreviewDisplay     = false;
    /// <summary>
    /// Set once tiles have been drawn and cleared on enable; SetPosition erases old-position tiles
    /// only after a draw has happened.
    /// </summary>
    private bool            m_bDisplayDone        = false;
    
    /// <summary>
    /// Production and consumption passing through this wire, set by SetEnergyPassingThrough, shown
    /// by GetEnergyText, and cleared on enable.
    /// </summary>
    public float            m_fElectricityProduce = 0;	
    public float            m_fElectricityConsume = 0;
    public float            m_fElectricityMaxPower = 0;
    /// <summary>
    /// Optional listener invoked every time SetEnergyPassingThrough stores new values.
    /// </summary>
    public ToolExt.SimpleCallBack      m_oElectricityPassingThrouhChangeCallback;

    //*********************//
    // Unity3D Fonctions
    // *********************//

    public override void OnEnable()
    {
        base.OnEnable();

        m_bDisplayDone = false;
        m_fElectricityProduce = 0;
        m_fElectricityConsume = 0;
    }
	
	public override void OnDisable()
	{
		base.OnDisable ();

        // Mirrors OnBuildFinished: removes the same handler from the add and remove callbacks of
        // the four orthogonal neighbours, and is skipped when the object has no cell or the map is
        // gone.
        if (GridMap.m_sGridMap != null && !m_oObjectOnMapBuild.m_oGridPosition.Equals(IntVector2.NegativeOne))
        {
            GridMap.m_sGridMap.m_oObjectOnMapGridCallbackAddOnMap[m_oObjectOnMapBuild.m_oGridPosition.x + 1, m_oObjectOnMapBuild.m_oGridPosition.y] -= BuildObjectCallBack;
            GridMap.m_sGridMap.m_oObjectOnMapGridCallbackAddOnMap[m_oObjectOnMapBuild.m_oGridPosition.x - 1, m_oObjectOnMapBuild.m_oGridPosition.y] -= BuildObjectCallBack;
            GridMap.m_sGridMap.m_oObjectOnMapGridCallbackAddOnMap[m_oObjectOnMapBuild.m_oGridPosition.x, m_oObjectOnMapBuild.m_oGridPosition.y - 1] -= BuildObjectCallBack;
            GridMap.m_sGridMap.m_oObjectOnMapGridCallbackAddOnMap[m_oObjectOnMapBuild.m_oGridPosition.x, m_oObjectOnMapBuild.m_oGridPosition.y + 1] -= BuildObjectCallBack;

            GridMap.m_sGridMap.m_oObjectOnMapGridCallbackRemoveFromMap[m_oObjectOnMapBuild.m_oGridPosition.x + 1, m_oObjectOnMapBuild.m_oGridPosition.y] -= BuildObjectCallBack;
            GridMap.m_sGridMap.m_oObjectOnMapGridCallbackRemoveFromMap[m_oObjectOnMapBuild.m_oGridPosition.x - 1, m_oObjectOnMapBuild.m_oGridPosition.y] -= BuildObjectCallBack;
            GridMap.m_sGridMap.m_oObjectOnMapGridCallbackRemoveFromMap[m_oObjectOnMapBuild.m_oGridPosition.x, m_oObjectOnMapBuild.m_oGridPosition.y - 1] -= BuildObjectCallBack;
            GridMap.m_sGridMap.m_oObjectOnMapGridCallbackRemoveFromMap[m_oObjectOnMapBuild.m_oGridPosition.x, m_oObjectOnMapBuild.m_oGridPosition.y + 1] -= BuildObjectCallBack; 												   																			
        }

        // Erases own tiles first, then re-evaluates the surrounding tiles so the neighbours redraw
        // without this wire.
        RemoveWireDisplay();
        RefreshWireDisplayNeighboor();
	}

    public override void Configure()
    {
        base.Configure();
        base.Configure();
        if (ElectricityDataBase.Instance.Rows.ContainsKey(GetObjectOnMapAttach().GetObjectOnMapType()))
        {
            // Without a database row for this object type, the serialized max power stays as it
            // is.
            m_fElectricityMaxPower = ElectricityDataBase.Instance.Rows[GetObjectOnMapAttach().GetObjectOnMapType()]._WireMaxyPower;
        }
    }

    public void SetEnergyPassingThrough(float fEnergyProduce, float fEnergyConsume)
    {
        m_fElectricityProduce = fEnergyProduce;
        m_fElectricityConsume = fEnergyConsume;

        if (m_oElectricityPassingThrouhChangeCallback != null)
        {
            m_oElectricityPassingThrouhChangeCallback();
        }
    }

    /// <summary>
    /// The own connection cell accepts any energy function, so a wire links to the machine it sits
    /// on. The four orthogonal cells link only other wires, so diagonal wires are not connected.
    /// The HashSet drops grids reached through more than one cell.
    /// </summary>
    public override HashSet<EnergyGrid> GetEnergyAttachedToGridAround()
    {
        HashSet<EnergyGrid> oGridList = new HashSet<EnergyGrid>();
        IntVector2 oConnectPos = GetEnergyConnectionPos();

        AddEnergyFunc<ObjectOnMapFuncEnergy>(new IntVector2(oConnectPos.x    , oConnectPos.y), ref oGridList);
        AddEnergyFunc<ObjectOnMapFuncEnergyWire>(new IntVector2(oConnectPos.x + 1, oConnectPos.y), ref oGridList);
        AddEnergyFunc<ObjectOnMapFuncEnergyWire>(new IntVector2(oConnectPos.x - 1, oConnectPos.y), ref oGridList);
        AddEnergyFunc<ObjectOnMapFuncEnergyWire>(new IntVector2(oConnectPos.x, oConnectPos.y + 1), ref oGridList);
        AddEnergyFunc<ObjectOnMapFuncEnergyWire>(new IntVector2(oConnectPos.x, oConnectPos.y - 1), ref oGridList);

        return oGridList;
    }

    /// <summary>
    /// Erases this wire's tiles at its current cell.
    /// </summary>
    public virtual void RemoveWireDisplay()
    {
        RemoveWireDisplay(m_oObjectOnMapBuild.m_oGridPosition.x, m_oObjectOnMapBuild.m_oGridPosition.y);
    }

    /// <summary>
    /// Takes explicit coordinates so SetPosition can erase tiles at the previous cell. On-map wires
    /// live on layer 1 and previews of either kind on the PREVIEW layer; both tile maps are
    /// cleared.
    /// </summary>
    public virtual void RemoveWireDisplay(int iCoordX, int iCoordY)
    {
        if (m_oObjectOnMapBuild.m_oTypeDisplay == ObjectOnMapDisplayType.ON_MAP && GridMap.m_sGridMap != null)
        {
            GridMap.m_sGridMap.m_oTileMapWire.Remove(1, iCoordX, iCoordY);
            GridMap.m_sGridMap.m_oTileMapWireHighlight.Remove(1, iCoordX, iCoordY);
        }

        if (m_oObjectOnMapBuild.m_oTypeDisplay == ObjectOnMapDisplayType.PREVIEW || m_oObjectOnMapBuild.m_oTypeDisplay == ObjectOnMapDisplayType.PREVIEW_CAN_T_ON_POSITION)
        {
            if (GridMap.m_sGridMap != null)
            {
                GridMap.m_sGridMap.m_oTileMapWire.Remove((int)WireDisplayType.PREVIEW, iCoordX, iCoordY);
                GridMap.m_sGridMap.m_oTileMapWireHighlight.Remove((int)WireDisplayType.PREVIEW, iCoordX, iCoordY);
            }
        } 
    }
        
    public virtual void AddWireDisplay()
    {
        if (m_oObjectOnMapBuild.m_oTypeDisplay == ObjectOnMapDisplayType.ON_MAP && GridMap.m_sGridMap != null)
        {
            // Built wire: a base WIRE tile plus a highlight chosen by m_bHaveEnergy. On the map
            // but still under construction: PREVIEW tiles on layer 1.
            if (m_oObjectOnMapBuild.IsBuildFinish())
            {
                m_bPreviewDisplay = false;
                GridMap.m_sGridMap.m_oTileMapWire.Add(1, m_oObjectOnMapBuild.m_oGridPosition.x, m_oObjectOnMapBuild.m_oGridPosition.y, (int)WireDisplayType.WIRE);

                if (m_bHaveEnergy == true)
                {
                    GridMap.m_sGridMap.m_oTileMapWireHighlight.Add(1, m_oObjectOnMapBuild.m_oGridPosition.x, m_oObjectOnMapBuild.m_oGridPosition.y, (int)WireDisplayType.WIRE_ELECTRIFY);
                }
                else
                {
                    GridMap.m_sGridMap.m_oTileMapWireHighlight.Add(1, m_oObjectOnMapBuild.m_oGridPosition.x, m_oObjectOnMapBuild.m_oGridPosition.y, (int)WireDisplayType.WIRE_NOT_ELECTRIFY);
                }
            }
            else
            {
                m_bPreviewDisplay = false;
                GridMap.m_sGridMap.m_oTileMapWire.Add(1, m_oObjectOnMapBuild.m_oGridPosition.x, m_oObjectOnMapBuild.m_oGridPosition.y, (int)WireDisplayType.PREVIEW);
                GridMap.m_sGridMap.m_oTileMapWireHighlight.Add(1, m_oObjectOnMapBuild.m_oGridPosition.x, m_oObjectOnMapBuild.m_oGridPosition.y, (int)WireDisplayType.PREVIEW);
            }

        }

        // A placement preview draws on the PREVIEW layer; a blocked position uses
        // PREVIEW_CAN_T_BUILD tiles on that same layer instead.
        if (m_oObjectOnMapBuild.m_oTypeDisplay == ObjectOnMapDisplayType.PREVIEW && GridMap.m_sGridMap != null)
        {
            m_bPreviewDisplay = true;
            GridMap.m_sGridMap.m_oTileMapWire.Add((int)WireDisplayType.PREVIEW, m_oObjectOnMapBuild.m_oGridPosition.x, m_oObjectOnMapBuild.m_oGridPosition.y, (int)WireDisplayType.PREVIEW);
            GridMap.m_sGridMap.m_oTileMapWireHighlight.Add((int)WireDisplayType.PREVIEW, m_oObjectOnMapBuild.m_oGridPosition.x, m_oObjectOnMapBuild.m_oGridPosition.y, (int)WireDisplayType.PREVIEW);
        }

        if (m_oObjectOnMapBuild.m_oTypeDisplay == ObjectOnMapDisplayType.PREVIEW_CAN_T_ON_POSITION && GridMap.m_sGridMap != null)
        {
            m_bPreviewDisplay = true;
            GridMap.m_sGridMap.m_oTileMapWire.Add((int)WireDisplayType.PREVIEW, m_oObjectOnMapBuild.m_oGridPosition.x, m_oObjectOnMapBuild.m_oGridPosition.y, (int)WireDisplayType.PREVIEW_CAN_T_BUILD);
            GridMap.m_sGridMap.m_oTileMapWireHighlight.Add((int)WireDisplayType.PREVIEW, m_oObjectOnMapBuild.m_oGridPosition.x, m_oObjectOnMapBuild.m_oGridPosition.y, (int)WireDisplayType.PREVIEW_CAN_T_BUILD);
        }

        m_bDisplayDone = true;
    }
		
	/// <summary>
	/// Redraws this wire's own tile on the layer matching its display mode; any other mode does
	/// nothing.
	/// </summary>
	public void RefreshWireDisplay()
	{
		if (m_oObjectOnMapBuild.m_oTypeDisplay == ObjectOnMapDisplayType.PREVIEW && GridMap.m_sGridMap != null )
        {
			GridMap.m_sGridMap.m_oTileMapWire.UpdateTile ((int)WireDisplayType.PREVIEW, m_oObjectOnMapBuild.m_oGridPosition.x, m_oObjectOnMapBuild.m_oGridPosition.y);
            GridMap.m_sGridMap.m_oTileMapWireHighlight.UpdateTile ((int)WireDisplayType.PREVIEW, m_oObjectOnMapBuild.m_oGridPosition.x, m_oObjectOnMapBuild.m_oGridPosition.y);
        }
		else if (m_oObjectOnMapBuild.m_oTypeDisplay == ObjectOnMapDisplayType.ON_MAP && GridMap.m_sGridMap != null )
        {
			GridMap.m_sGridMap.m_oTileMapWire.UpdateTile (1, m_oObjectOnMapBuild.m_oGridPosition.x, m_oObjectOnMapBuild.m_oGridPosition.y);
            GridMap.m_sGridMap.m_oTileMapWireHighlight.UpdateTile (1, m_oObjectOnMapBuild.m_oGridPosition.x, m_oObjectOnMapBuild.m_oGridPosition.y);
        }
	}

    public void RefreshWireDisplayNeighboor()
    {
        if (GridMap.m_sGridMap != null )
        {
            // Offsets -1..1 on both axes, minus the centre, give the 8 surrounding cells. Each is
            // updated on both layers of both tile maps, for 32 UpdateTile calls in all.
            for (int x = -1; x < 2; x++)
            {
                for (int y = -1; y < 2; y++)
                {
                    if (x != 0 || y != 0)
                    {
                        GridMap.m_sGridMap.m_oTileMapWire.UpdateTile ((int)WireDisplayType.PREVIEW, m_oObjectOnMapBuild.m_oGridPosition.x + x, m_oObjectOnMapBuild.m_oGridPosition.y + y);
                        GridMap.m_sGridMap.m_oTileMapWireHighlight.UpdateTile ((int)WireDisplayType.PREVIEW, m_oObjectOnMapBuild.m_oGridPosition.x + x, m_oObjectOnMapBuild.m_oGridPosition.y + y);
                        GridMap.m_sGridMap.m_oTileMapWire.UpdateTile (1, m_oObjectOnMapBuild.m_oGridPosition.x + x, m_oObjectOnMapBuild.m_oGridPosition.y + y);
                        GridMap.m_sGridMap.m_oTileMapWireHighlight.UpdateTile (1, m_oObjectOnMapBuild.m_oGridPosition.x + x, m_oObjectOnMapBuild.m_oGridPosition.y + y);
                    }
                }
            }
        }
    }

    public override void OnBuildFinished()
    {
        base.OnBuildFinished();

        // Only orthogonal neighbours are watched, matching the cells GetEnergyAttachedToGridAround
        // links to.
        GridMap.m_sGridMap.m_oObjectOnMapGridCallbackAddOnMap[m_oObjectOnMapBuild.m_oGridPosition.x + 1, m_oObjectOnMapBuild.m_oGridPosition.y] += BuildObjectCallBack;
        GridMap.m_sGridMap.m_oObjectOnMapGridCallbackAddOnMap[m_oObjectOnMapBuild.m_oGridPosition.x - 1, m_oObjectOnMapBuild.m_oGridPosition.y] += BuildObjectCallBack;
        GridMap.m_sGridMap.m_oObjectOnMapGridCallbackAddOnMap[m_oObjectOnMapBuild.m_oGridPosition.x, m_oObjectOnMapBuild.m_oGridPosition.y - 1] += BuildObjectCallBack;
        GridMap.m_sGridMap.m_oObjectOnMapGridCallbackAddOnMap[m_oObjectOnMapBuild.m_oGridPosition.x, m_oObjectOnMapBuild.m_oGridPosition.y + 1] += BuildObjectCallBack;

        GridMap.m_sGridMap.m_oObjectOnMapGridCallbackRemoveFromMap[m_oObjectOnMapBuild.m_oGridPosition.x + 1, m_oObjectOnMapBuild.m_oGridPosition.y] += BuildObjectCallBack;
        GridMap.m_sGridMap.m_oObjectOnMapGridCallbackRemoveFromMap[m_oObjectOnMapBuild.m_oGridPosition.x - 1, m_oObjectOnMapBuild.m_oGridPosition.y] += BuildObjectCallBack;
        GridMap.m_sGridMap.m_oObjectOnMapGridCallbackRemoveFromMap[m_oObjectOnMapBuild.m_oGridPosition.x, m_oObjectOnMapBuild.m_oGridPosition.y - 1] += BuildObjectCallBack;
        GridMap.m_sGridMap.m_oObjectOnMapGridCallbackRemoveFromMap[m_oObjectOnMapBuild.m_oGridPosition.x, m_oObjectOnMapBuild.m_oGridPosition.y + 1] += BuildObjectCallBack; 
    }

    public override void SetPosition (Vector3 vPosition)
    {
        base.SetPosition (vPosition);

        // Erases old tiles only when the cell actually changed, the old cell is real and tiles
        // were already drawn. For example, a preview moved from (3,4) to (4,4) clears (3,4) before
        // drawing at (4,4); the first placement skips the erase.
        if (m_oObjectOnMapBuild.m_oOldGridPos.Equals(m_oObjectOnMapBuild.m_oGridPosition) == false &&
            m_oObjectOnMapBuild.m_oOldGridPos.Equals(IntVector2.NegativeOne) == false       &&
            m_bDisplayDone == true)
        {
            RemoveWireDisplay(m_oObjectOnMapBuild.m_oOldGridPos.x, m_oObjectOnMapBuild.m_oOldGridPos.y);
        }
        AddWireDisplay();
    }

	public void BuildObjectCallBack (ObjectOnMapGrid oObjectOnMapGrid, int iX, int iy)
	{
		// Only objects with an energy function change this wire's tile, so other builds beside it
		// are ignored.
		if (oObjectOnMapGrid.GetComponent<ObjectOnMapFuncEnergy>() != null)
		{
			RefreshWireDisplay();
		}
	}
		
	/// <summary>
	/// Redraws so the highlight follows the new m_bHaveEnergy value.
	/// </summary>
	public override void ElectricityChange ()
	{
		AddWireDisplay();
	}

    public override string GetEnergyText ()
    {
        // The "0" format rounds to whole numbers; 12.6 produced and 3.2 consumed give +13 and -3,
        // each followed by the localized unit.
        return "+" + m_fElectricityProduce.ToString("0") + ScriptLocalization.ELECTRICITY_WAT + "/-" + m_fElectricityConsume.ToString("0")  + ScriptLocalization.ELECTRICITY_WAT;
    }

    public override void SetDisplay(ObjectOnMapDisplayType eObjectOnMapDisplayType)
    {
        base.SetDisplay(eObjectOnMapDisplayType);

        // Draws own tiles, then refreshes the eight neighbours so their tiles take this wire into
        // account.
        AddWireDisplay();
        RefreshWireDisplayNeighboor();
    }

    public override void RemoveDisplay(ObjectOnMapDisplayType eObjectOnMapDisplayType)
    {
        base.RemoveDisplay(eObjectOnMapDisplayType);
        // Removes only this wire's own tiles; the neighbours are not refreshed here.
        RemoveWireDisplay();
    }
}
