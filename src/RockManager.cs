/*
 * Tracks which rock cells the player has marked for digging, shows an in-progress marker on each
 * marked cell, and turns marked cells into dig tasks once they border open ground. Rock state
 * lives in GridMap's per-cell type flags and remaining-hit counts, which this class reads and
 * writes. Marking, unmarking, area cancelling and extraction each update the flag, the marker and
 * the task list together. Removing a rock refreshes its four orthogonal neighbours, so rocks it
 * exposed get tasks.
 */
using UnityEngine;
using System.Collections.Generic;

public class RockManager : MonoBehaviour
{
  public static RockManager m_sRockManager;

  // Nombre de matage necessaire pour casser une roche
  public const int I_FULL_QUANTITY_ROCK = 5;
  // Quantite de ressource produitent pour un coups de jackhammer 
  const int I_QUANTITY_STONE_PICKED = 10;
  const int I_QUANTITY_GOLD_PICKED = 16;
  const int I_QUANTITY_METAL_PICKED = 10;

  /// <summary>
  /// Marker objects keyed by column then row, filled by AddInProgresswGUI and emptied by
  /// RemoveInProgressGUI, which logs an error for a cell without an entry.
  /// </summary>
  private Dictionary < int, Dictionary <int, GameObject > > m_oPickedUp = new Dictionary<int, Dictionary<int, GameObject>>();
  /// <summary>
  /// Bit flags stored in GridMap's rock type array: kind bits and NEED_TO_BE_PICKED combine, so a
  /// marked gold cell holds 4 | 1024 = 1028, and GROUND (0) means no rock and no mark.
  /// </summary>
  public enum RockType
  {
    GROUND            = 0,
    ROCK_STONE        = 1 << 1,
    ROCK_GOLD         = 1 << 2,
    ROCK_METAL        = 1 << 3,
    ALL_ROCK          = ROCK_STONE | ROCK_GOLD | ROCK_METAL,
    ALL_MINERAL       = ROCK_GOLD | ROCK_METAL,
    NEED_TO_BE_PICKED = 1 << 10,
    
    FIRST_PRECIOUS = ROCK_GOLD
  }
  void Awake ()
  {
    m_sRockManager = this;
  }
  
  void OnDestroy ()
  {
    m_sRockManager = null;
  }

  /// <summary>
  /// Only a cell with some flag set and no mark yet is changed, so marking twice adds no second
  /// marker.
  /// </summary>
  public void MarkRockToPickUp ( int iX, int iY )
  {
    if ( GridMap.m_sGridMap.m_iRockType[iX, iY] > 0 &&
         ( GridMap.m_sGridMap.m_iRockType[iX, iY] & ( int )RockType.NEED_TO_BE_PICKED ) == 0 )
    {
      GridMap.m_sGridMap.m_iRockType[iX, iY] |= ( int )RockType.NEED_TO_BE_PICKED;

      AddInProgresswGUI( iX, iY );

      RefreshRockTask( iX, iY );
    }
  }

  /// <summary>
  /// Clears the mark and drops the marker, then re-runs the task check on the four orthogonal
  /// neighbours.
  /// </summary>
  public void RemoveRockToPickUp ( int iX, int iY )
  {
    if ( GridMap.m_sGridMap.m_iRockType[iX, iY] > 0 &&
         ( GridMap.m_sGridMap.m_iRockType[iX, iY] & ( int )RockType.NEED_TO_BE_PICKED ) != 0 )
    {
      GridMap.m_sGridMap.m_iRockType[iX, iY] &= ~( int )( RockType.NEED_TO_BE_PICKED );
      RemoveInProgressGUI( iX, iY );
      RefreshNeighbor( iX, iY );
    }
  }

  public void AddInProgresswGUI ( int iX, int iY )
  {
    GameObject oFeedback = GUIProvider.m_sGUIProvider.GetGUIIngame( GUIProvider.GUIType.DIG_CELL_ZONE_IN_PROGRESS );
    oFeedback.transform.position = GridMap.m_sGridMap.GetCenterCell( new IntVector2( iX, iY ) );

    if ( !m_oPickedUp.ContainsKey( iX ) )
    {
      m_oPickedUp.Add( iX, new Dictionary< int, GameObject >() );
    }

    if ( !m_oPickedUp[iX].ContainsKey( iY ) )
    {
      m_oPickedUp[iX].Add( iY, oFeedback );
    }
  }

  public void RemoveInProgressGUI ( int iX, int iY )
  {
    if ( m_oPickedUp.ContainsKey( iX ) )
    {
      if ( m_oPickedUp[iX].ContainsKey( iY ) )
      {
        m_oPickedUp[iX][iY].SetActive( false );
        m_oPickedUp[iX].Remove( iY );
      }
      else
      {
        Debug.LogError( "RemoveInProgressGUI: m_oPickedUp [" + iX + "] doesn't ContainsKey: iY=" + iY );
      }
    }
    else
    {
      Debug.LogError( "RemoveInProgressGUI: m_oPickedUp doesn't ContainsKey: iX=" + iX );
    }
  }

  public bool IsRockNeedPicked ( IntVector2 oPos )
  {
    return ( GridMap.m_sGridMap.m_iRockType[oPos.x, oPos.y] & ( int ) RockType.NEED_TO_BE_PICKED ) != 0;
  }

  /// <summary>
  /// The test on absolute offsets keeps only the four orthogonal neighbours, skipping the centre
  /// and diagonals; any in-grid one reachable by path finding from the given position makes this
  /// true.
  /// </summary>
  public bool IsAccessiblePositionToPickStone ( IntVector2 oStonePos, Vector3 vCharacterPickingStonePost )
  {
    for ( int iNextX = -1; iNextX < 2; ++iNextX )
    {
      for ( int iNextY = -1; iNextY < 2; ++iNextY )
      {
        if ( Mathf.Abs( iNextX ) != Mathf.Abs( iNextY ) )
        {
          IntVector2 oStoneNeightborPosition = new IntVector2( oStonePos.x + iNextX, oStonePos.y + iNextY );
          if ( GridMap.m_sGridMap.IsValidGridCoordinate( oStoneNeightborPosition.x, oStoneNeightborPosition.y ) )
          {
            Vector3 vStoneNeighborPos = GridMap.m_sGridMap.GetCenterCell( oStoneNeightborPosition );

            if ( PathFindManager.m_sPathFind.IsAccessibleFrom( vStoneNeighborPos, vCharacterPickingStonePost ) )
            {
              return true;
            }
          }
        }
      }
    }
    return false;
  }

  /// <summary>
  /// Scans neighbours in the same order, (-1,0), (0,-1), (0,1), (1,0), and returns the first
  /// reachable cell centre, so callers should check IsAccessiblePositionToPickStone first;
  /// otherwise it asserts and returns Vector3.zero.
  /// </summary>
  public Vector3 GetAccessiblePositionToPickStone ( IntVector2 oStonePos, Vector3 vCharacterPickingStonePost )
  {
    for ( int iNextX = -1; iNextX < 2; ++iNextX )
    {
      for ( int iNextY = -1; iNextY < 2; ++iNextY )
      {
        if ( Mathf.Abs( iNextX ) != Mathf.Abs( iNextY ) )
        {
          IntVector2 oStoneNeightborPosition = new IntVector2( oStonePos.x + iNextX, oStonePos.y + iNextY );
          if ( GridMap.m_sGridMap.IsValidGridCoordinate( oStoneNeightborPosition.x, oStoneNeightborPosition.y ) )
          {
            Vector3 vStoneNeighborPos = GridMap.m_sGridMap.GetCenterCell( oStoneNeightborPosition );

            if ( PathFindManager.m_sPathFind.IsAccessibleFrom( vStoneNeighborPos, vCharacterPickingStonePost ) )
            {
              return vStoneNeighborPos;
            }
          }
        }
      }
    }

    Error.Assert( false );
    return Vector3.zero;
  }

  public void RefreshNeighbor ( int iX, int iY )
  {
    for ( int iNextX = -1; iNextX < 2; ++iNextX )
    {
      for ( int iNextY = -1; iNextY < 2; ++iNextY )
      {
        if ( Mathf.Abs( iNextX ) != Mathf.Abs( iNextY ) &&
             GridMap.m_sGridMap.IsValidGridCoordinate( iX + iNextX, iY + iNextY ) )
        {
          RefreshRockTask( iX + iNextX, iY + iNextY );
        }
      }
    }
  }

  /// <summary>
  /// A marked rock gets a task only if an orthogonal neighbour is exactly GROUND; a neighbour
  /// holding rock or a mark does not count. Several ground neighbours each call AddTaskPickStone,
  /// which keeps it to one task.
  /// </summary>
  private void RefreshRockTask( int iX, int iY )
  {
    IntVector2 oRockPos = new IntVector2( iX, iY );
    if ( ( GridMap.m_sGridMap.m_iRockType[iX, iY] & ( int )RockManager.RockType.NEED_TO_BE_PICKED ) != 0 )
    {
      for ( int iNextX = -1; iNextX < 2; ++iNextX )
      {
        for ( int iNextY = -1; iNextY < 2; ++iNextY )
        {
          if ( Mathf.Abs( iNextX ) != Mathf.Abs( iNextY ) )
          {
            IntVector2 oStoneNeightborPosition = new IntVector2( iX + iNextX, iY + iNextY );
            if ( GridMap.m_sGridMap.IsValidGridCoordinate( oStoneNeightborPosition.x, oStoneNeightborPosition.y ) &&
                 GridMap.m_sGridMap.m_iRockType[oStoneNeightborPosition.x, oStoneNeightborPosition.y] == ( int )RockManager.RockType.GROUND )
            {
              AddTaskPickStone( oRockPos.x, oRockPos.y );
            }
          }
        }
      }
    }
  }

  private void AddTaskPickStone( int iX, int iY )
  {
    IntVector2 oRockPos = new IntVector2( iX, iY );
    // An ID of -1 means no task exists yet for this rock.
    if ( ToDoDigStone.m_sToDoPickStone.GetTaskIDForStone( oRockPos ) == -1 )
    {
      ToDoTaskDigStone oTask = new ToDoTaskDigStone();
      oTask.m_oRockPos = oRockPos;
      ToDoDigStone.m_sToDoPickStone.AddTask( oTask );
    }
  }

  /// <summary>
  /// The points may come in any order: per-axis min and max form an inclusive rectangle, so cells
  /// (3,5) and (1,2) cover x 1..3 and y 2..5.
  /// </summary>
  public void CancelTask ( Vector3 oStarPoint, Vector3 oEndPoint )
  {
    IntVector2 iStartPostion = GridMap.m_sGridMap.GetGridPositionFromWorldPos( oStarPoint );
    IntVector2 iEndPostion = GridMap.m_sGridMap.GetGridPositionFromWorldPos( oEndPoint );

    int iStartX = ToolExt.MinInt( iStartPostion.x, iEndPostion.x );
    int iEndX = ToolExt.MaxInt( iStartPostion.x, iEndPostion.x );
    int iStartY = ToolExt.MinInt( iStartPostion.y, iEndPostion.y );
    int iEndY = ToolExt.MaxInt( iStartPostion.y, iEndPostion.y );

    for ( int iX = iStartX; iX < iEndX + 1; ++iX )
    {
      for ( int iY = iStartY; iY < iEndY + 1; ++iY )
      {
        if ( ( GridMap.m_sGridMap.m_iRockType[iX, iY] & ( int ) RockManager.RockType.NEED_TO_BE_PICKED ) != 0 )
        {
          ToDoDigStone.m_sToDoPickStone.RemoveStoneToBePicked( new IntVector2( iX, iY ) );

          // XOR clears the flag because the test above proved it set.
          GridMap.m_sGridMap.m_iRockType[iX, iY] = GridMap.m_sGridMap.m_iRockType[iX, iY] ^ ( int ) RockManager.RockType.NEED_TO_BE_PICKED;
          RemoveInProgressGUI( iX, iY );
        }
      }
    }
  }

  /// <summary>
  /// One call is one hit: it drops one hit's yield of the first kind found, in order stone, gold,
  /// metal, then lowers the count. A fresh stone rock of 5 hits yields 5 × 10 = 50 stone; only the
  /// hit reaching zero removes the marker and refreshes neighbours.
  /// </summary>
  public void ExtractRock( int iX, int iY, IntVector2 vDropVosition )
  {
    Error.Assert( HasRock( iX, iY ) );

    CraftList oResouce = new CraftList();
    if ( ( GridMap.m_sGridMap.m_iRockType[iX, iY] & ( int ) RockType.ROCK_STONE ) != 0 )
    {
      oResouce.Add( ObjectOnMapType.STONE, I_QUANTITY_STONE_PICKED );
    }
    else if ( ( GridMap.m_sGridMap.m_iRockType[iX, iY] & ( int ) RockType.ROCK_GOLD ) != 0 )
    {
      oResouce.Add( ObjectOnMapType.GOLD_NUGGET, I_QUANTITY_GOLD_PICKED );
    }
    else if ( ( GridMap.m_sGridMap.m_iRockType[iX, iY] & ( int ) RockType.ROCK_METAL ) != 0 )
    {
      oResouce.Add( ObjectOnMapType.METAL, I_QUANTITY_METAL_PICKED );
    }

    Inventory.m_sInventory.Drop( oResouce, vDropVosition, 20.0f );

    SubstractRock( iX, iY );

    if ( !HasRock( iX, iY ) )
    {
      m_sRockManager.RemoveInProgressGUI( iX, iY );
      RefreshNeighbor( iX, iY );
    }
  }


  /// <summary>
  /// Total still to gain, per-hit yield times remaining hits: gold with 3 hits left gives 3 × 16 =
  /// 48. Null when nothing remains.
  /// </summary>
  public CraftList GetRockOnPosition( IntVector2 position)
  {
    if ( GridMap.m_sGridMap.m_iNbRockToDig[position.x, position.y] > 0 && HasRock( position.x, position.y ) )
    {
      CraftList oResouce = new CraftList();
      if ( ( GridMap.m_sGridMap.m_iRockType[position.x, position.y] & ( int ) RockType.ROCK_STONE ) != 0 )
      {
        oResouce.Add(  ObjectOnMapType.STONE, I_QUANTITY_STONE_PICKED * GridMap.m_sGridMap.m_iNbRockToDig[position.x, position.y] );
      }
      else if ( ( GridMap.m_sGridMap.m_iRockType[position.x, position.y] & ( int ) RockType.ROCK_GOLD ) != 0 )
      {
        oResouce.Add( ObjectOnMapType.GOLD_NUGGET, I_QUANTITY_GOLD_PICKED * GridMap.m_sGridMap.m_iNbRockToDig[position.x, position.y] );
      }
      else if ( ( GridMap.m_sGridMap.m_iRockType[position.x, position.y] & ( int ) RockType.ROCK_METAL ) != 0 )
      {
        oResouce.Add( ObjectOnMapType.METAL, I_QUANTITY_METAL_PICKED * GridMap.m_sGridMap.m_iNbRockToDig[position.x, position.y] );
      }
      return oResouce;
    }
    return null;
  }

  public bool HasRock( int iX, int iY )
  {
    return GridMap.m_sGridMap.m_iNbRockToDig[iX, iY] > 0;
  }

  public void SetRockType( int iX, int iY, RockType oRock )
  {
    GridMap.m_sGridMap.m_iRockType[iX, iY] ^= ( int ) RockManager.RockType.ALL_ROCK;
    GridMap.m_sGridMap.SetRock( iX, iY, ( int ) oRock );
  }

  public void SetDefaultNbRock( int iX, int iY )
  {
    GridMap.m_sGridMap.SetNbRock( iX, iY, I_FULL_QUANTITY_ROCK );
  }

  /// <summary>
  /// ExtractRock asserts a positive count before calling this.
  /// </summary>
  public void SubstractRock ( int iX, int iY )
  {
    GridMap.m_sGridMap.SetNbRock( iX, iY, GridMap.m_sGridMap.m_iNbRockToDig[iX, iY] - 1 );
  }

  /// <summary>
  /// m_oPickedUp starts empty, so every cell still flagged after a load gets a fresh marker and, if
  /// it borders ground, a task.
  /// </summary>
  public void AfterLoad()
  {
    // Add pickedUp items
    for ( int iX = 0; iX < GridMap.m_sGridMap.m_iNbWidthSubdiv; ++iX )
    {
      for ( int iY = 0; iY < GridMap.m_sGridMap.m_iNBHeightSubdiv; ++iY )
      {
        if ( ( GridMap.m_sGridMap.m_iRockType[iX, iY] & ( int ) RockType.NEED_TO_BE_PICKED ) != 0 )
        {
          AddInProgresswGUI( iX, iY );
          RefreshRockTask( iX, iY );
        }
      }
    }
  }
}
