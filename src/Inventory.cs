/*
 * Keeps a per-type count of the resources held on the map, together with the map objects behind
 * each count, and lets game code query, reserve, spend and drop them. Objects enter and leave
 * through the add and remove methods. These adjust the count and subscribe each pile to
 * QuantityChange, so later pile edits reach the totals. Reserved amounts live in a separate
 * CraftList and are subtracted when availability is computed. Every mutation fires the per-type
 * callback at once and sets a flag that Update turns into one m_oInventoryAnyChange call per
 * frame. CheckResource verifies the totals against the objects, and
 * RecalculateResourceAvailableAndReserved rebuilds them.
 */
using System.Collections.Generic;
using UnityEngine;

public class Inventory : MonoBehaviour
{
	/// <summary>
	/// Set in Awake and cleared in OnDestroy; other code reaches the inventory through it.
	/// </summary>
	public static Inventory m_sInventory;

	//callback appelé quand l'inventaire change
	public ToolExt.SimpleCallBack m_oInventoryAnyChange;
	/// <summary>
	/// Set by every mutator and consumed in Update, so several changes in one frame produce a
	/// single m_oInventoryAnyChange call.
	/// </summary>
	private bool m_bInventoryChanged;

	public delegate void AddVirtualResource( int iNbQuantityChange );
	/// <summary>
	/// Upper bound on the random picks made by the fallback in
	/// GetRandomClosestObjectInInventoryWithNotReservedRessources.
	/// </summary>
	private const int I_NB_RANDOM_SEARCH = 20;

	public static EnumComparer<ObjectOnMapType> oComparerObjectOnMapType = new EnumComparer<ObjectOnMapType>();
	/// <summary>
	/// Total quantity per type. A plain object counts as one, and a quantity object or crate counts
	/// as its m_iQuantity. Virtual amounts with no backing object are included.
	/// </summary>
	private Dictionary<ObjectOnMapType,int		  > m_oInventory		   = new Dictionary<ObjectOnMapType,int		   >( oComparerObjectOnMapType );
	/// <summary>
	/// Map objects whose quantities make up m_oInventory; crates are filed under the type they
	/// contain, not under CRATE.
	/// </summary>
	private Dictionary<ObjectOnMapType,List<ObjectOnMap>> m_oInventoryObject = new Dictionary<ObjectOnMapType,List<ObjectOnMap>>( oComparerObjectOnMapType );

	public Dictionary<ObjectOnMapType,ToolExt.SimpleCallBack> m_oInventoryCallBack   = new Dictionary<ObjectOnMapType,ToolExt.SimpleCallBack>( oComparerObjectOnMapType );
	/// <summary>
	/// Drop spawns nothing for types listed here; it passes the quantity to the delegate instead.
	/// Unlike the other dictionaries, this one is built without the enum comparer.
	/// </summary>
	public Dictionary<ObjectOnMapType,AddVirtualResource	> m_oVirtualRessource = new Dictionary<ObjectOnMapType,AddVirtualResource>();

	/// <summary>
	/// Running sum of reserved quantities per type; GetNbObjectOnMapAvailableToUseInInventory
	/// subtracts it from m_oInventory.
	/// </summary>
	private CraftList m_oRessourceResserved			 = new CraftList();

	private int I_NB_MAX_DROP_OBJECT_POSITION = 10;

	public void Awake()
	{
		m_sInventory = this;
	}

	public void OnDestroy()
	{
		m_sInventory = null;
	}

	private void Update()
	{
		if ( m_bInventoryChanged )
		{
			if ( m_oInventoryAnyChange != null )
				m_oInventoryAnyChange();

			m_bInventoryChanged = false;
		}
	}

	public Dictionary<ObjectOnMapType,int> GetObjectTypeList()
	{
		// Returns the live dictionary rather than a copy, so callers see later changes and any
		// writes they make land in the inventory.
		return m_oInventory;
	}

	public void ReserveResources( CraftList oResource )
	{
		// Only the reserved total changes while m_oInventory stays as is, so availability drops
		// but the held count does not.
		m_oRessourceResserved.Add( oResource );
		m_bInventoryChanged = true;
	}

	public void ReleaseReserveResources( CraftList oResource )
	{
		m_oRessourceResserved.Remove( oResource );
		m_bInventoryChanged = true;
	}

	public List<ObjectOnMap> GetListOfObjectOnMapTye( ObjectOnMapType oObjectOnMapType )
	{
		// A type never added gives null, not an empty list.
		if ( m_oInventoryObject.ContainsKey( oObjectOnMapType ) )
			return m_oInventoryObject[ oObjectOnMapType ];

		return null;
	}

	public bool CanAfford( CraftList aCost )
    {
		// Fails on the first type that cannot be covered; an empty cost list is always affordable.
		foreach( KeyValuePair<ObjectOnMapType,int> aPair in aCost.m_oObjectOnMapTypeValueList )
		{
			if ( !CanAfford( aPair.Key, aPair.Value ) )
				return false;
		}

		return true;
    }

	/// <param name="iNbObjectUse">nb objet a virtuellement utilise</param>
	public bool CanAfford( ObjectOnMapType eObjectOnMapType, int iNbObjectUse )
	{
		// A zero need succeeds even for a type never added. Otherwise availability decides: with
		// 12 held and 5 reserved, asking for 7 succeeds and asking for 8 fails.
		if( iNbObjectUse == 0 )
			return true;

		if( !m_oInventory.ContainsKey( eObjectOnMapType ) )
			return false;

		if( GetNbObjectOnMapAvailableToUseInInventory( eObjectOnMapType ) < iNbObjectUse )
			return false;

		return true;
	}

	/// <summary>
	/// Picks a random start index and walks the whole list once, wrapping with the modulo, so each
	/// object is checked at most once. The first reservable object from that start is returned, and
	/// entries are treated as ObjectOnMapMoving.
	/// </summary>
	private ObjectOnMap GetRandomObjectInInventoryWithNotReservedRessources( ObjectOnMapType oObjectOnMapType )
	{
		if ( m_oInventoryObject.ContainsKey( oObjectOnMapType ) && m_oInventoryObject[ oObjectOnMapType ].Count > 0)
		{
			int iRandomIndex = Random.Range( 0, m_oInventoryObject[ oObjectOnMapType ].Count );
			int iSize = m_oInventoryObject[ oObjectOnMapType ].Count;

			for (  int i = 0; i < iSize; ++i )
			{
				// With 4 objects and a start of 2, the visiting order is 2, 3, 0, 1.
				ObjectOnMapMoving oObjectOnMapMoving = m_oInventoryObject[ oObjectOnMapType ][ ( iRandomIndex + i ) % iSize ] as ObjectOnMapMoving;

				if ( oObjectOnMapMoving.CanBeReserved() )
					return oObjectOnMapMoving;
			}
		}
		return null;
	}

	//iTryQuantityReserved quantity to reserve
	//iQuantityReserved real quantity reserved
	public ObjectOnMap GetRandomClosestObjectInInventoryWithNotReservedRessources( IntVector2 pGridPos, ObjectOnMapType oObjectOnMapType, int iTryQuantityReserved, out int iQuantityReserved , bool bFarResearch )
	{
		// Tries the spiral quadtree search first and reserves from its hit. If that finds nothing,
		// it falls back to random picks and keeps the one with the smallest city-block distance to
		// pGridPos. iQuantityReserved is whatever ReserveForTask granted, which may differ from
		// iTryQuantityReserved, and it is 0 whenever null is returned.
		iQuantityReserved = 0;

		ObjectOnMap pObjectClose = null;
		ObjectOnMap pObjectTemp;
		int iDistance = int.MaxValue;

		pObjectClose = GetClosestObjectInInventoryWithNotReservedRessourcesSnail( pGridPos, oObjectOnMapType , bFarResearch );

		if ( pObjectClose )
		{
			iQuantityReserved = ( (ObjectOnMapMoving)pObjectClose ).ReserveForTask( iTryQuantityReserved );
			return pObjectClose;
		}

		if ( m_oInventoryObject.ContainsKey( oObjectOnMapType ) && m_oInventoryObject[ oObjectOnMapType ].Count > 0)
		{
			// With 50 objects of the type this makes 20 picks, and with 3 objects 3 picks. Picks
			// may repeat the same object, so the result is not an exhaustive nearest search.
			int iSize = ToolExt.MinInt( I_NB_RANDOM_SEARCH, m_oInventoryObject[ oObjectOnMapType ].Count );

			for (  int i = 0; i < iSize; ++i )
			{
				//On recupere un objet aléatoire
				pObjectTemp = GetRandomObjectInInventoryWithNotReservedRessources( oObjectOnMapType );

				// A null pick means no object of this type can be reserved at all, so further
				// picks would be pointless.
				if ( pObjectTemp == null )
				{
					iQuantityReserved = 0;
					return null;
				}

				int iDistTemp = pGridPos.CityBlockDistance( pObjectTemp.m_oGridPosition );
				if ( iDistTemp < iDistance )
				{
					pObjectClose = pObjectTemp;
					iDistance = iDistTemp;
				}
			}

			// Only the winner is reserved, after all picks have been compared.
			iQuantityReserved = ( pObjectClose as ObjectOnMapMoving ).ReserveForTask( iTryQuantityReserved );
			return pObjectClose;
		}

		iQuantityReserved = 0;
		return null;
	}

	//pGridPos position
	//oObjectOnMapType type d'objet de ressources
	// On regarde dans les cases autour si il y a des objets de ressources
	// en fonction de leur type
	public ObjectOnMap GetClosestObjectInInventoryWithNotReservedRessourcesSnail( IntVector2 pGridPos, ObjectOnMapType oObjectOnMapType , bool bFarResearch )
	{
		// The spiral always covers at least these rings. Beyond them it continues only while
		// nothing has been found and bFarResearch is set, and it never goes past the maximum.
		int iQuadtreeNbCellSearch = 10;
		int iQuadtreeMaxNbCellSearch = 300;


		// The search runs on quadtree cells, not grid cells. The start cell is checked alone
		// first, and a hit there is returned without any distance comparison.
		IntVector2 iQuadtre = GridMap.m_sGridMap.GetQuadtreePos( pGridPos );

		ObjectOnMap pObjectTemp = ObjectReservedInThisGrid( iQuadtre.x, iQuadtre.y, oObjectOnMapType );

		if ( pObjectTemp != null )
			return pObjectTemp;

		// Square spiral: each ring moves i cells along y and then i along x, and step flips sign
		// after each ring so the direction turns. From quadtree (5,5), ring 1 visits (5,4),(4,4).
		// Ring 2 visits (4,5),(4,6),(5,6),(6,6). Ring 3 visits
		// (6,5),(6,4),(6,3),(5,3),(4,3),(3,3).
		int step = 1;
		int x = iQuadtre.x;
		int y = iQuadtre.y;

		int iDistance = int.MaxValue;
		ObjectOnMap pObjectClose = null;


		//On commence a l'interieur des Quadtree pour cerner la zone
		for ( int i = 1; ( i < iQuadtreeNbCellSearch
				|| pObjectClose == null && bFarResearch ) && i < iQuadtreeMaxNbCellSearch; i++ )
		{
			// 1 -> 2 -> 3 -> 4 -> 5 -> 6-> 7 etc
			for ( int v = 0 ; v < i ; v++ )
			{
				//En haut
				y -= step;

				// Each cell offers at most its first reservable object; candidates from different
				// cells compete on city-block distance to the original grid position.
				pObjectTemp = ObjectReservedInThisGrid( x, y, oObjectOnMapType );
				if ( pObjectTemp != null )
				{
					int iDistTemp = pObjectTemp.m_oGridPosition.CityBlockDistance( pGridPos );

					if ( iDistTemp < iDistance )
					{
						iDistance = iDistTemp;
						pObjectClose = pObjectTemp;
					}
				}
			}

			for ( int v = 0 ; v < i ; v++ )
			{
				//A gauche
				x -= step;

				pObjectTemp = ObjectReservedInThisGrid( x, y, oObjectOnMapType );
				if ( pObjectTemp != null )
				{
					int iDistTemp = pObjectTemp.m_oGridPosition.CityBlockDistance( pGridPos );

					if ( iDistTemp < iDistance )
					{
						iDistance = iDistTemp;
						pObjectClose = pObjectTemp;
					}
				}
			}

			// si on a trouvé un objet dans un quadtree, on va pas plus loin
			if ( i > 0 && i % 3 == 0 && pObjectClose != null )
				return pObjectClose;

			// Flipping here makes the next ring walk the opposite way. Just before this, after
			// rings 3, 6, 9 and so on, the search stops as soon as any candidate is known.
			step = -step;
		}

		// Null when no reservable object lies within the rings searched.
		return pObjectClose;
	}

	private ObjectOnMap ObjectReservedInThisGrid( int iQuadX, int iQuadY, ObjectOnMapType oObjectOnMapType )
	{
		// Cells the spiral visits outside the map are rejected here, so the spiral needs no bounds
		// checks of its own.
		if ( GridMap.m_sGridMap.IsQuadtreeCoordValid( iQuadX, iQuadY ) == false )
			return null;


		if ( GridMap.m_sGridMap.m_oObjectOnMapMovingQuadtre[ iQuadX, iQuadY ].ContainsKey( oObjectOnMapType ) )
		{
			HashSet<ObjectOnMapMoving> oTemp = GridMap.m_sGridMap.m_oObjectOnMapMovingQuadtre[ iQuadX, iQuadY ][ oObjectOnMapType ];

			// HashSet order is unspecified, so which reservable object of a cell comes back is not
			// fixed.
			foreach ( ObjectOnMapMoving oObject in oTemp )
			{
				if ( oObject.CanBeReserved() )
					return oObject;
			}
		}

		return null;
	}

	#region GetObjectQuantity
	/// <param name="iQuantityReserved">La quantite que l objet reserve</param>
	/// L objet remontee est reserve et ne peut etre utilise par un autre. Il faut le liberer avec ReleaseReservedRessources
	/// Sinon il n'est jamais libere
	public ObjectOnMap GetRandomObjectQuantityInInventoryWithNotReservedRessources( CraftList oCost, out int iQuantityReserved )
	{
		// Walks the cost's types in dictionary order and reserves from the first type that has a
		// positive need and a reservable object; other types are left alone. The returned object
		// stays reserved until it is released.
		foreach ( KeyValuePair<ObjectOnMapType,int> oResource in oCost.m_oObjectOnMapTypeValueList )
		{
			if ( oResource.Value > 0 )
			{
				ObjectOnMap oObjectOnMap = GetRandomObjectInInventoryWithNotReservedRessources( oResource.Key );

				if ( oObjectOnMap != null )
				{
					iQuantityReserved = ( oObjectOnMap as ObjectOnMapMoving ).ReserveForTask( oResource.Value );
					return oObjectOnMap;
				}
			}
		}

		iQuantityReserved = 0;
		return null;
	}
	#endregion

	#region GetObjectQuantityClose
	/// <param name="iQuantityReserved">La quantite que l objet reserve</param>
	/// L objet remontee est reserve et ne peut etre utilise par un autre. Il faut le liberer avec ReleaseReservedRessources
	/// Sinon il n'est jamais libere
	public ObjectOnMap GetClosestRandomObjectQuantityInInventoryWithNotReservedRessources
														( IntVector2 pGridPos, CraftList oCost
														, out int iQuantityReserved, bool bFarResearch )
	{
		foreach ( KeyValuePair<ObjectOnMapType,int> oResource in oCost.m_oObjectOnMapTypeValueList )
		{
			if ( oResource.Value > 0 )
			{
				// The callee sets iQuantityReserved on every path, so a null result leaves it at 0
				// and the loop moves on to the next type.
				ObjectOnMap oObjectOnMap =  GetRandomClosestObjectInInventoryWithNotReservedRessources( pGridPos, oResource.Key, oResource.Value, out iQuantityReserved, bFarResearch );

				if ( oObjectOnMap != null )
					return oObjectOnMap;
			}
		}

		iQuantityReserved = 0;
		return null;
	}
	#endregion GetObjectQuantityClose

	public int GetNbObjectOnMapAvailableToUseInInventory( ObjectOnMapType oObjectOnMapType )
	{
		// Available means held minus reserved: 12 held with 5 reserved gives 7. A type never added
		// gives 0 whatever is reserved, and no clamp is applied.
		if ( m_oInventory.ContainsKey( oObjectOnMapType ) )
		{
			if ( m_oRessourceResserved.m_oObjectOnMapTypeValueList.ContainsKey( oObjectOnMapType ) )
			{
				return ( m_oInventory[ oObjectOnMapType ] - m_oRessourceResserved.m_oObjectOnMapTypeValueList[ oObjectOnMapType ] );
			}

			return m_oInventory[ oObjectOnMapType ];
		}

		return 0;
	}

	public void AddCallback( ObjectOnMapType oObjectOnMapType, ToolExt.SimpleCallBack oCallback )
	{
		// Several callbacks can share a type; they are combined into one multicast delegate.
		if ( !m_oInventoryCallBack.ContainsKey( oObjectOnMapType ) )
			m_oInventoryCallBack.Add( oObjectOnMapType, oCallback );
		else
			m_oInventoryCallBack[ oObjectOnMapType ] += oCallback;
	}

	public void RemoveCallback( ObjectOnMapType oObjectOnMapType, ToolExt.SimpleCallBack oCallback )
	{
		m_oInventoryCallBack[ oObjectOnMapType ] -= oCallback;
	}

	public void addVirtualInInventory( ObjectOnMapType oType, int iNb )
	{
		// Virtual amounts change the count only, with no backing object. This is why CheckResource
		// and the recalculation skip IsVirtual types when they look for objects.
		if ( !m_oInventory.ContainsKey( oType ) )
			m_oInventory.Add( oType, 0 );

		m_oInventory[ oType ] += iNb;

		if ( m_oInventoryCallBack.ContainsKey( oType ) && m_oInventoryCallBack[ oType ] != null )
			m_oInventoryCallBack[ oType ].Invoke();

		m_bInventoryChanged = true;
	}

	public void RemoveVirtualInInventory( ObjectOnMapType oType, int iNb )
	{
		// Expects the type to have been added already; the count is not clamped at zero.
		m_oInventory[ oType ] -= iNb;

		if ( m_oInventoryCallBack.ContainsKey( oType ) && m_oInventoryCallBack[ oType ] != null )
			m_oInventoryCallBack[ oType ].Invoke();

		m_bInventoryChanged = true;
	}

	public bool IsVirtual( ObjectOnMapType oType )
	{
		// Only these four types may hold a positive count with no objects behind it.
		return ( oType == ObjectOnMapType.SPAM ||
				 oType == ObjectOnMapType.RESEARCH_POINT_BASIC ||
				 oType == ObjectOnMapType.RESEARCH_POINT_ADVANCED ||
				 oType == ObjectOnMapType.EVILIUM );
	}

	public void addObjectOnMapInventory( ObjectOnMap oObjectOnMap )
	{
		// Si l'objet est un nouveau arrive dans l'inventory on l'ajoute a la liste
		if ( !m_oInventory.ContainsKey( oObjectOnMap.GetObjectOnMapType() ) )
			m_oInventory.Add( oObjectOnMap.GetObjectOnMapType(), 0 );

		if ( !m_oInventoryObject.ContainsKey( oObjectOnMap.GetObjectOnMapType() ) )
			m_oInventoryObject.Add( oObjectOnMap.GetObjectOnMapType(), new List<ObjectOnMap>() );

		if ( oObjectOnMap is ObjectOnMapQuantityType )
		{
			// A quantity object adds its whole pile and is subscribed to QuantityChange, so later
			// edits to m_iQuantity keep the count in step; a plain object counts as one.
			m_oInventory[ oObjectOnMap.GetObjectOnMapType() ] += ( ( oObjectOnMap as ObjectOnMapQuantityType ).m_iQuantity );
			( oObjectOnMap as ObjectOnMapQuantityType ).m_oQuantityChangeCallback += QuantityChange;
		}
		else
			m_oInventory[ oObjectOnMap.GetObjectOnMapType() ]++;

		// Nothing checks for duplicates, so adding the same object twice counts it twice.
		m_oInventoryObject[ oObjectOnMap.GetObjectOnMapType() ].Add( oObjectOnMap );

		if ( m_oInventoryCallBack.ContainsKey( oObjectOnMap.GetObjectOnMapType() ) && m_oInventoryCallBack[ oObjectOnMap.GetObjectOnMapType() ] != null )
			m_oInventoryCallBack[ oObjectOnMap.GetObjectOnMapType() ].Invoke();

		m_bInventoryChanged = true;
	}

	public void RemoveObjectOnMapInventory( ObjectOnMap oObjectOnMap )
	{
		// Mirrors addObjectOnMapInventory. The amount subtracted is the pile's current
		// m_iQuantity, which equals what was added plus every change reported since. Unsubscribing
		// keeps a removed pile from moving the count.
		if ( oObjectOnMap is ObjectOnMapQuantityType )
		{
			m_oInventory[ oObjectOnMap.GetObjectOnMapType() ] -= ( ( oObjectOnMap as ObjectOnMapQuantityType ).m_iQuantity );
			( oObjectOnMap as ObjectOnMapQuantityType ).m_oQuantityChangeCallback -= QuantityChange;
		}
		else
			m_oInventory[ oObjectOnMap.GetObjectOnMapType() ] -= 1;


		m_oInventoryObject[ oObjectOnMap.GetObjectOnMapType() ].Remove( oObjectOnMap );

		if ( m_oInventoryCallBack.ContainsKey( oObjectOnMap.GetObjectOnMapType() ) && m_oInventoryCallBack[ oObjectOnMap.GetObjectOnMapType() ] != null )
			m_oInventoryCallBack[ oObjectOnMap.GetObjectOnMapType() ].Invoke();

		m_bInventoryChanged = true;
	}

	public void AddCrateInventory( ObjectOnMapCrate oObjectOnMapCrate )
	{
		// Si l'objet est un nouveau arrive dans l'inventory on l'ajoute a la liste
		if ( !m_oInventory.ContainsKey( oObjectOnMapCrate.GetObjectOnMapTypeInside() ) )
			m_oInventory.Add( oObjectOnMapCrate.GetObjectOnMapTypeInside(), 0 );

		if ( !m_oInventoryObject.ContainsKey( oObjectOnMapCrate.GetObjectOnMapTypeInside() ) )
			m_oInventoryObject.Add( oObjectOnMapCrate.GetObjectOnMapTypeInside(), new List<ObjectOnMap>() );

		m_oInventory[ oObjectOnMapCrate.GetObjectOnMapTypeInside() ] += oObjectOnMapCrate.m_iQuantity;
		// Crates report through their own callback, which is wired to the same QuantityChange.
		oObjectOnMapCrate.m_oCrateQuantityChangeCallback += QuantityChange;

		m_oInventoryObject[ oObjectOnMapCrate.GetObjectOnMapTypeInside() ].Add( oObjectOnMapCrate );

		if ( m_oInventoryCallBack.ContainsKey( oObjectOnMapCrate.GetObjectOnMapTypeInside() ) && m_oInventoryCallBack[ oObjectOnMapCrate.GetObjectOnMapTypeInside() ] != null )
			m_oInventoryCallBack[ oObjectOnMapCrate.GetObjectOnMapTypeInside() ].Invoke();

		m_bInventoryChanged = true;
	}

	public void RemoveCrateInventory( ObjectOnMapCrate oObjectOnMapCrate )
	{
		// Subtracts the crate's current quantity, which matches the add plus the changes reported
		// since.
		m_oInventory[ oObjectOnMapCrate.GetObjectOnMapTypeInside() ] -= oObjectOnMapCrate.m_iQuantity;
		oObjectOnMapCrate.m_oCrateQuantityChangeCallback -= QuantityChange;

		m_oInventoryObject[ oObjectOnMapCrate.GetObjectOnMapTypeInside() ].Remove( oObjectOnMapCrate );

		if ( m_oInventoryCallBack.ContainsKey( oObjectOnMapCrate.GetObjectOnMapTypeInside() ) && m_oInventoryCallBack[ oObjectOnMapCrate.GetObjectOnMapTypeInside() ] != null )
			m_oInventoryCallBack[ oObjectOnMapCrate.GetObjectOnMapTypeInside() ].Invoke();

		m_bInventoryChanged = true;
	}

	public void CheckResource()
	{
		// Debug check, per type with an object list: the count must equal the summed object
		// quantities, and the reserved total must equal what the moving objects report.
		// Afterwards, every positive non-virtual count must have at least one object.
		foreach( KeyValuePair<ObjectOnMapType, List<ObjectOnMap>> oListObject in m_oInventoryObject )
		{
			int				  iQuantityTotal = 0;
			int				  iQuantityReserve = 0;

			foreach( ObjectOnMap oObject in oListObject.Value )
			{
				if ( oObject is ObjectOnMapQuantityType )
					iQuantityTotal += ( oObject as ObjectOnMapQuantityType ).m_iQuantity;
				else
					++iQuantityTotal;

				if ( oObject is ObjectOnMapMoving )
					iQuantityReserve += ( oObject as ObjectOnMapMoving ).QuantityReserved();
			}

			Error.Assert( m_oInventory[ oListObject.Key ] == iQuantityTotal );
			Error.Assert( m_oRessourceResserved.GetNbOnjectOnMap( oListObject.Key ) == iQuantityReserve );
		}

		foreach( KeyValuePair<ObjectOnMapType, int> oPair in m_oInventory )
		{
			if ( oPair.Value > 0 && !IsVirtual( oPair.Key ) )
			{
				Error.AssertText( m_oInventoryObject.ContainsKey( oPair.Key ) && m_oInventoryObject[ oPair.Key ].Count > 0, "not enough object for key:" + oPair.Key );
			}
		}
	}

	public void RecalculateResourceAvailableAndReserved()
	{
		// Rebuilds both totals from the objects. Virtual types without an object list keep their
		// counts, while types with a list are overwritten by the list's sum.
		m_oRessourceResserved.Clear();

		foreach( KeyValuePair<ObjectOnMapType, List<ObjectOnMap>> oListObject in m_oInventoryObject )
		{
			int				  iQuantityTotal = 0;
			int				  iQuantityReserve = 0;

			foreach( ObjectOnMap oObject in oListObject.Value )
			{
				if ( oObject is ObjectOnMapQuantityType )
					iQuantityTotal += ( oObject as ObjectOnMapQuantityType ).m_iQuantity;
				else
					++iQuantityTotal;

				if ( oObject is ObjectOnMapMoving )
					iQuantityReserve += ( oObject as ObjectOnMapMoving ).QuantityReserved();
			}

			m_oInventory[ oListObject.Key ] = iQuantityTotal;
			m_oRessourceResserved.Add( oListObject.Key, iQuantityReserve );
		}

		// A non-virtual count with no objects left behind it is zeroed. The loop walks a copy, so
		// writing to the dictionary while looping is safe.
		foreach( KeyValuePair<ObjectOnMapType, int> oPair in new List<KeyValuePair<ObjectOnMapType, int>>( m_oInventory ) )
		{
			if ( oPair.Value > 0 && !IsVirtual( oPair.Key ) )
			{
				if ( !m_oInventoryObject.ContainsKey( oPair.Key ) || m_oInventoryObject[ oPair.Key ].Count == 0 )
					m_oInventory[ oPair.Key ] = 0;
			}
		}
	}

	public void QuantityChange( ObjectOnMapType eType, int iOldValue, int iNewValue )
	{
		Error.AssertText( m_oInventory.ContainsKey( eType ), "If not in inventeory, maybe you forget to set ObjectOnMapType m_eobjectType in the prefab" + eType.ToString() );

		// Applies the change as a delta: a pile going from 8 to 5 subtracts 3 from its type's
		// count. The assertion above flags a type that never went through an add method.
		m_oInventory[ eType ] += ( iNewValue - iOldValue );

		if ( m_oInventoryCallBack.ContainsKey( eType ) && m_oInventoryCallBack[ eType ] != null )
			m_oInventoryCallBack[ eType ].Invoke();

		m_bInventoryChanged = true;
	}

	public void Spend( CraftList eSpend )
	{
		foreach( KeyValuePair<ObjectOnMapType,int> aPair in eSpend.m_oObjectOnMapTypeValueList )
		{
			Spend( aPair.Key, aPair.Value );
		}
	}

	public void Spend(ObjectOnMapType eObjectOnMapType, int iAmount)
	{
		if ( iAmount == 0 )
        {
			return ;
        }

		// The type must already have an object list, or the indexer throws. The loop walks a copy,
		// so the live list can change while spending without breaking the enumeration.
		List<ObjectOnMap> oItems = this.m_oInventoryObject[eObjectOnMapType];
		List<ObjectOnMap> oItemsToProcess = new List<ObjectOnMap>(oItems);

		foreach (ObjectOnMap item in oItemsToProcess)
		{
			if ( item is ObjectOnMapQuantityType )
            {
				// Piles are drained in list order: spending 7 from piles of 4 and 5 empties the
				// first and leaves 2 in the second. A plain object counts as one and is
				// deactivated.
				int iToSpend = ToolExt.MinInt( iAmount, ( item as ObjectOnMapQuantityType ).m_iQuantity );
				( item as ObjectOnMapQuantityType ).m_iQuantity -= iToSpend;

				iAmount -= iToSpend;
			}
			else
			{
				item.gameObject.SetActive( false );

				iAmount -= 1;
			}

			// Stops once the amount is met. If the objects run out first, the remainder is left
			// unspent and no error is raised.
			if ( iAmount == 0 )
			{
				break;
			}
		}
	}

	/// <param name="vGridPosition">GridPosition of drop</param>
	public void Drop( int iQuantity, ObjectOnMapType eObjectOnMapType, IntVector2 vGridPosition, float fImpuleForce )
	{
		// Drop does nothing while the map, the object manager or the scene is unavailable, for
		// example during unloading.
		if ( GridMap.m_sGridMap != null && ObjectOnMapManager.m_sObjectOnMapManager.gameObject.activeInHierarchy &&
			 !LoadingLevelState.IsSceneUnloading() )
		{
			Error.Assert( iQuantity > 0 );

			// Virtual resources never spawn objects; their registered delegate receives the whole
			// quantity.
			if ( m_oVirtualRessource.ContainsKey( eObjectOnMapType ) )
			{
				m_oVirtualRessource[ eObjectOnMapType ]( iQuantity );
				return;
			}

			int iQuantityToDrop = iQuantity;

			// Types flagged _InCrate are spawned as CRATE objects, with the real type set inside
			// each crate.
			bool bInCrate = ItemsDataBase.Instance.Rows[ eObjectOnMapType ]._InCrate;

			ObjectOnMapType eObjectOnMapTypeDrop = eObjectOnMapType;
			if ( bInCrate )
			{
				eObjectOnMapTypeDrop = ObjectOnMapType.CRATE;
			}

			GameObject oNewObjectOnMap = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject( (int)eObjectOnMapTypeDrop );
			ObjectOnMapQuantityType oOnMapQuantityType = oNewObjectOnMap.GetComponent<ObjectOnMapQuantityType>();

			if ( oOnMapQuantityType != null )
			{
				// Plans one pile more than the full piles. For 25 with a maximum of 10, that gives
				// piles of 10, 10 and 5. For 20 it also plans 3, but the loop breaks after the
				// second full pile. If there are fewer free cells than piles, the modulo makes
				// positions repeat.
				int iSpawnWithMaxQuantity = iQuantity / oOnMapQuantityType.m_iMaxQuantity + 1;

				IntVector2[] oDropPositions = GridMap.m_sGridMap.GetFloodFillNearestFreeBlock( vGridPosition, iSpawnWithMaxQuantity );

				for ( int i = 0; i < iSpawnWithMaxQuantity; ++i )
				{
					if (i != 0)
                    {
						oNewObjectOnMap = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject( (int)eObjectOnMapTypeDrop );
					}

					int iDropQuantity = Mathf.Min( iQuantityToDrop, oOnMapQuantityType.m_iMaxQuantity );
					if ( bInCrate )
					{
						oNewObjectOnMap.GetComponentInChildren<ObjectOnMapCrate>().SetObjectOnMapTypeInside( eObjectOnMapType );
					}

					oNewObjectOnMap.GetComponentInChildren<ObjectOnMapQuantityType>().m_iQuantity = iDropQuantity;
					iQuantityToDrop -= iDropQuantity;

					oNewObjectOnMap.GetComponent<ObjectOnMap>().SetPosition( GridMap.m_sGridMap.GetCenterCell( oDropPositions[ i % oDropPositions.Length ] ) );

					// The impulse is applied only once the map is loaded, and physics is paused
					// for two seconds through the coroutine.
					if ( fImpuleForce != 0f && MapManager.m_bIsMapLoaded && oOnMapQuantityType.isActiveAndEnabled )
					{
						oOnMapQuantityType.StartCoroutine( oOnMapQuantityType.DeactivatePhysic( 2f ) );
						oOnMapQuantityType.SpriteMoving();
						oOnMapQuantityType.GetComponent<Rigidbody2D>().AddForce( ToolExt.GetApproxim2DRandomDirection() * fImpuleForce, ForceMode2D.Impulse );
					}

					if ( iQuantityToDrop == 0 )
						break;
				}
			}
			else
			{
				// Objects without a quantity component are spawned one per unit, each on its own
				// flood-filled cell when enough cells are free.
				IntVector2[] oDropPositions = GridMap.m_sGridMap.GetFloodFillNearestFreeBlock( vGridPosition, iQuantity );

				for ( int i = 0; i < iQuantity; ++i )
				{
					if (i != 0)
					{
						oNewObjectOnMap = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject( (int)eObjectOnMapType );
					}

					iQuantityToDrop -= 1;

					oNewObjectOnMap.GetComponent<ObjectOnMap>().SetPosition( GridMap.m_sGridMap.GetCenterCell( oDropPositions[ i % oDropPositions.Length ] ) );

					// Only moving objects receive the random impulse.
					if ( fImpuleForce != 0f && oNewObjectOnMap.GetComponent<ObjectOnMapMoving>() != null )
					{
						ObjectOnMapMoving oObject = oNewObjectOnMap.GetComponent<ObjectOnMapMoving>();
						oObject.StartCoroutine( oObject.DeactivatePhysic( 2f ) );
						oObject.GetComponent<Rigidbody2D>().AddForce( ToolExt.GetApproxim2DRandomDirection() * fImpuleForce, ForceMode2D.Impulse );
					}

					if ( iQuantityToDrop == 0 )
						break;
				}
			}
		}
	}

	public void Drop( CraftList oCraft, IntVector2 vGridPosition )
	{
		// Without a force, items are placed with no impulse.
		Drop( oCraft, vGridPosition, 0f );
	}

	public void Drop( CraftList oCraft, IntVector2 vGridPosition, float fImpuleForce )
	{
		// Each entry is dropped separately around the same position, so Drop's positive-quantity
		// assertion applies to each entry.
		foreach ( KeyValuePair<ObjectOnMapType,int> oPair in oCraft.m_oObjectOnMapTypeValueList )
		{
			Drop( oPair.Value, oPair.Key, vGridPosition, fImpuleForce );
		}
	}
}
