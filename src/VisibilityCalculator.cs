/*
 * Computes which grid cells can be seen from a cell by tracing integer lines through GridMap. Line
 * walks the cells between two points and hands each one to a plot callback, stopping as soon as it
 * returns false. AddVisible holds the shared plot rule, and the wrappers route accepted cells into
 * m_oVisibilityCellHash, m_oVisibilityCellList or m_oVisibilityLastCell. Ray keeps the last
 * accepted cell of one line, VisibiliyList unions the lines to every cell of a circle perimeter,
 * and VisibiliyListPropagate advances those lines in lockstep through LineTrace to group cells by
 * step count. The scratch fields are shared by every call on the instance.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class VisibilityCalculator : MonoBehaviour
{
	#region SINGLETON

	public static VisibilityCalculator m_sVisibilityCalculator;

	void Awake ()
	{
		m_sVisibilityCalculator = this;
	}

	void OnDestroy ()
	{
		m_sVisibilityCalculator = null;
	}

	#endregion

	/// <summary>
	/// This is the target of AddValideCoordinateToHash. VisibiliyList replaces it with the caller's
	/// set, and VisibiliyListPropagate clears and refills whatever set it then refers to, once per
	/// round.
	/// </summary>
	public HashSet<IntVector2> m_oVisibilityCellHash = new HashSet<IntVector2> ();
	public List<IntVector2> m_oVisibilityCellList;
	public IntVector2 m_oVisibilityLastCell = new IntVector2 ();
	/// <summary>
	/// AddVisible reads this on every plotted cell, and each public query sets it first.
	/// </summary>
	private bool m_bIncludeFirstUnWalkable = true;

	IntVector2 oNew;
	/// <summary>
	/// Pool of LineTrace objects reused across VisibiliyListPropagate calls. It only grows, up to
	/// the largest perimeter traced so far.
	/// </summary>
	List<LineTrace> m_oLineTraceListTempCash = new List<LineTrace> ();

	HashSet<IntVector2> m_oGlobalHashSetTempCash = new HashSet<IntVector2> ();
	List<IntVector2> m_oPosListTempCash = new List<IntVector2> ();
	List<LineTrace> m_oLineRayListTempCash = new List<LineTrace> ();

	public IntVector2 Ray (IntVector2 oGridStartPosition, 
	                        IntVector2 oGridEndPosition,
	                        bool bIncludeFirstUnWalkable)
	{
		
		return Ray (oGridStartPosition, oGridEndPosition, bIncludeFirstUnWalkable, DefaultIsVisible);
	}

	public IntVector2 Ray (IntVector2 oGridStartPosition, 
	                        IntVector2 oGridEndPosition,
	                        bool bIncludeFirstUnWalkable, 
	                        IsVisible oIsVisibleFunction)
	{
		// Seeding with the start means the start is returned when even the first cell is rejected,
		// for example when it is off the grid.
		m_oVisibilityLastCell = oGridStartPosition;
		m_bIncludeFirstUnWalkable = bIncludeFirstUnWalkable;
		Line (oGridStartPosition.x, oGridStartPosition.y,
		              oGridEndPosition.x, oGridEndPosition.y,
		              LastVisiblePoint, oIsVisibleFunction);

		
		return m_oVisibilityLastCell;
	}

	public void VisibiliyList (float fRange,
	                              IntVector2 oGridPosition,
	                              bool bIncludeFirstUnWalkable,
	                              HashSet<IntVector2> oVisibilityCellList)
	{
		VisibiliyList (fRange, oGridPosition, bIncludeFirstUnWalkable, oVisibilityCellList, DefaultIsVisible);
	}

	public void VisibiliyList (float fRange,
	                              IntVector2 oGridPosition,
	                              bool bIncludeFirstUnWalkable, 
	                              HashSet<IntVector2> oVisibilityCellList, 
	                              IsVisible oIsVisibleFunction)
	{

		// The caller's set becomes the shared target, so results land directly in it; it is
		// emptied first.
		m_oVisibilityCellHash = oVisibilityCellList;
		m_oVisibilityCellHash.Clear ();
		m_bIncludeFirstUnWalkable = bIncludeFirstUnWalkable;
		// The radius in cells uses the smaller cell side, so the circle reaches at least the range
		// along both axes. For example, range 5 with 1×2 cells gives radius 5.
		var iRadi = Mathf.CeilToInt (fRange / Mathf.Min (GridMap.m_sGridMap.m_fCellWidth, GridMap.m_sGridMap.m_fCellHeight));

		// Each line runs from the centre to one perimeter cell. Lines overlap near the centre, and
		// the hash removes the duplicates.
		List<IntVector2> oCircleList = CircleListPoint (oGridPosition.x, oGridPosition.y, iRadi);
		foreach (IntVector2 oCoordinateEnd in oCircleList) {
			Line (oGridPosition.x, oGridPosition.y,
			              oCoordinateEnd.x, oCoordinateEnd.y,
			              AddVisibleToHash, oIsVisibleFunction);
		}
	}

	public List<List<IntVector2>> VisibiliyListPropagate (float fRange, 
	                                                       IntVector2 oGridPosition,
	                                                       bool bIncludeFirstUnWalkable, 
	                                                       ref List<List<IntVector2>> oCellInPropagationOrder)
	{
		return VisibiliyListPropagate (fRange, oGridPosition, bIncludeFirstUnWalkable, ref oCellInPropagationOrder, DefaultIsVisible);
	}

	public List<List<IntVector2>> VisibiliyListPropagate (float fRange,
	                                                       IntVector2 oGridPosition,
	                                                       bool bIncludeFirstUnWalkable, 
	                                                       ref List<List<IntVector2>> oCellInPropagationOrder, 
	                                                       IsVisible oIsVisibleFunction)
	{
		m_bIncludeFirstUnWalkable = bIncludeFirstUnWalkable;
		// This radius is one cell smaller than VisibiliyList's radius for the same range.
		var iRadi = Mathf.CeilToInt (fRange / Mathf.Min (GridMap.m_sGridMap.m_fCellWidth, GridMap.m_sGridMap.m_fCellHeight)) - 1;

		List<IntVector2> oCircleList = CircleListPoint (oGridPosition.x, oGridPosition.y, iRadi);


		m_oLineRayListTempCash.Clear ();
		// The count is taken before the loop, so only indices past the old pool size get a new
		// LineTrace; Init then fully resets any reused one.
		int iCountTemp = m_oLineTraceListTempCash.Count;
		int index = 0;
		foreach (IntVector2 oCoordinateEnd in oCircleList) {
			if (index >= iCountTemp) {
				m_oLineTraceListTempCash.Add (new LineTrace ());
			}
			m_oLineTraceListTempCash [index].Init (oGridPosition.x, oGridPosition.y,
			                                       oCoordinateEnd.x, oCoordinateEnd.y,
			                                       AddVisibleToHash, oIsVisibleFunction);

			m_oLineRayListTempCash.Add (m_oLineTraceListTempCash [index]);
			++index;
		}


		oCellInPropagationOrder.Clear ();
		
		m_oGlobalHashSetTempCash.Clear ();
		while (m_oLineRayListTempCash.Count > 0) {
			// In each round, every live ray plots its next cell into the cleared hash. A ray that
			// finishes or is blocked returns false and is removed, with i stepped back so the
			// element shifted into slot i is not skipped.
			m_oVisibilityCellHash.Clear ();
			
			for (int i = 0; i < m_oLineRayListTempCash.Count; ++i) {
				if (!m_oLineRayListTempCash [i].StepTrace ()) {
					m_oLineRayListTempCash.RemoveAt (i);
					--i;
				}
			}


			// A new list is needed each round because it is stored in the result; reusing one list
			// would make every round alias it.
			m_oPosListTempCash = new List<IntVector2> ();
			foreach (IntVector2 oCellTemp in m_oVisibilityCellHash) {
				// The global set keeps a cell only in the first round that reaches it. The final
				// round can yield an empty list when the remaining rays simply run past their end.
				if (!m_oGlobalHashSetTempCash.Contains (oCellTemp)) {
					m_oGlobalHashSetTempCash.Add (oCellTemp);
					m_oPosListTempCash.Add (oCellTemp);
				}
			}

			oCellInPropagationOrder.Add (m_oPosListTempCash);
		}
		return oCellInPropagationOrder;
	}

	/// <summary>
	/// Returns whether the line should go on. A valid visible cell is recorded and the line
	/// continues; a valid blocked cell is recorded only when m_bIncludeFirstUnWalkable is set, and
	/// it ends the line; an off-grid cell ends the line without being recorded.
	/// </summary>
	private bool AddVisible (int x, int y, 
	                         AddCoordinate oAddCoordinate, 
	                         IsVisible oIsVisibleFunction)
	{
		if (GridMap.m_sGridMap.IsValidGridCoordinate (x, y)) {
			if (oIsVisibleFunction (x, y)) {
				oAddCoordinate (x, y);
				return true;
			} else {
				if (m_bIncludeFirstUnWalkable) {
					oAddCoordinate (x, y);
				}
				return false;
			}
		}
		return false;
	}
		
	private bool AddVisibleToHash (int x, int y, IsVisible oIsVisibleFunction)
	{
	
		return AddVisible (x, y, AddValideCoordinateToHash, oIsVisibleFunction);
	}

	private bool AddVisibleToList (int x, int y, IsVisible oIsVisibleFunction)
	{
		return AddVisible (x, y, AddValideCoordinateToList, oIsVisibleFunction);
	}

	private bool LastVisiblePoint (int x, int y, IsVisible oIsVisibleFunction)
	{
		return AddVisible (x, y, ValideCoordinateLastVisible, oIsVisibleFunction);
	}

	private delegate void AddCoordinate (int iX, int iY);

	private void AddValideCoordinateToHash (int iX, int iY)
	{

		m_oVisibilityCellHash.Add (new IntVector2 (iX.Clamp (0, GridMap.m_sGridMap.m_iNbWidthSubdiv - 1), 
		                                                                      iY.Clamp (0, GridMap.m_sGridMap.m_iNBHeightSubdiv - 1)));
	}

	private void AddValideCoordinateToList (int iX, int iY)
	{
	
		m_oVisibilityCellList.Add (new IntVector2 (iX.Clamp (0, GridMap.m_sGridMap.m_iNbWidthSubdiv - 1), 
		                                                  iY.Clamp (0, GridMap.m_sGridMap.m_iNBHeightSubdiv - 1)));
	}

	private void ValideCoordinateLastVisible (int iX, int iY)
	{

		m_oVisibilityLastCell.x = iX.Clamp (0, GridMap.m_sGridMap.m_iNbWidthSubdiv - 1);
		m_oVisibilityLastCell.y = iY.Clamp (0, GridMap.m_sGridMap.m_iNBHeightSubdiv - 1);
	}

	public delegate bool IsVisible (int iX, int iY);

	/// <summary>
	/// A cell counts as visible when it is walkable and not a closed door; callers can pass their
	/// own rule instead.
	/// </summary>
	public bool DefaultIsVisible (int iX, int iY)
	{
		return (GridMap.m_sGridMap.IsWalkable (iX, iY) && !GridMap.m_sGridMap.IsClosedDoor (iX, iY));
	}

	/// <summary>
	/// Returning false stops both Line and LineTrace.
	/// </summary>
	public delegate bool PlotFunction (int x, int y, IsVisible oIsVisibleFunction);

	/// <summary>
	/// Line is split into single steps here so that many rays can advance together. Init sets the
	/// same state that Line keeps in locals, and each StepTrace runs one loop iteration.
	/// </summary>
	class LineTrace
	{

		int m_iw;
		int m_ih;
		int m_idx1;
		int m_idy1;
		int m_idx2;
		int m_idy2;
		int m_ILongest;
		int m_iShortest;
		int m_iIndex;
		int m_inumerator;
		PlotFunction m_oplot;
		int m_ilongest;
		int m_ishortest;
		int m_ix;
		int m_iy;
		IsVisible m_oIsVisibleFunction;
	
		public LineTrace ()
		{
		
		}

		public LineTrace (int x, int y, int x2, int y2, PlotFunction plot, IsVisible oIsVisibleFunction)
		{
			Init (x, y, x2, y2, plot, oIsVisibleFunction);
		}

		public void Init (int x, int y, int x2, int y2, PlotFunction plot, IsVisible oIsVisibleFunction)
		{

			m_oplot = plot;
			m_oIsVisibleFunction = oIsVisibleFunction;
	
			m_ix = x;
			m_iy = y;
	
			m_iw = x2 - x;
			m_ih = y2 - y;
			m_idx1 = 0;
			m_idy1 = 0;
			m_idx2 = 0;
			m_idy2 = 0;
			if (m_iw < 0) {
				m_idx1 = -1;
			} else if (m_iw > 0) {
				m_idx1 = 1;
			}
			;
			if (m_ih < 0) {
				m_idy1 = -1;
			} else if (m_ih > 0) {
				m_idy1 = 1;
			}
			;
			if (m_iw < 0) {
				m_idx2 = -1;
			} else if (m_iw > 0) {
				m_idx2 = 1;
			}
	
			m_ilongest = Mathf.Abs (m_iw);
			m_ishortest = Mathf.Abs (m_ih);
			if (m_ilongest <= m_ishortest) {
				m_ilongest = Mathf.Abs (m_ih);
				m_ishortest = Mathf.Abs (m_iw);
				if (m_ih < 0) {
					m_idy2 = -1;
				} else if (m_ih > 0) {
					m_idy2 = 1;
				}
				m_idx2 = 0;
			}
			m_inumerator = m_ilongest >> 1;
			m_iIndex = 0;
		}

		public bool StepTrace ()
		{
			// The trace is done after longest + 1 plotted cells, matching Line's inclusive loop.
			if (m_iIndex <= m_ilongest) {
			
				if (!m_oplot (m_ix, m_iy, m_oIsVisibleFunction)) {
					return false;
				}
	
				m_inumerator += m_ishortest;
	
				if (m_inumerator >= m_ilongest) {
					m_inumerator -= m_ilongest;
					m_ix += m_idx1;
					m_iy += m_idy1;
				} else {
					m_ix += m_idx2;
					m_iy += m_idy2;
				}
				m_iIndex++;
		
				return true;
			} else {
				return false;
			}
		}
	}

	List<IntVector2> m_oCircleCell = new List<IntVector2> ();

	/// <summary>
	/// Builds the perimeter cells of a circle by walking one octant from (0, radius) and mirroring
	/// each point into all eight, so points on octant edges appear more than once. A radius of 0
	/// yields the centre eight times and a negative radius yields none, which is why
	/// VisibiliyListPropagate returns no rounds for a zero range. The returned list is a shared
	/// field that the next call overwrites.
	/// </summary>
	List<IntVector2> CircleListPoint (int centerX, int centerY, int radius)
	{

		m_oCircleCell.Clear ();

		int d;
		int x = 0;
		int y = radius;

		d = radius - 1;
		while (y >= x) {

			m_oCircleCell.Add (new IntVector2 (centerX + x, centerY + y));
			m_oCircleCell.Add (new IntVector2 (centerX + y, centerY + x));
			m_oCircleCell.Add (new IntVector2 (centerX - x, centerY + y));
			m_oCircleCell.Add (new IntVector2 (centerX - y, centerY + x));
			m_oCircleCell.Add (new IntVector2 (centerX + x, centerY - y));
			m_oCircleCell.Add (new IntVector2 (centerX + y, centerY - x));
			m_oCircleCell.Add (new IntVector2 (centerX - x, centerY - y));
			m_oCircleCell.Add (new IntVector2 (centerX - y, centerY - x));
			// The first branch steps x outward, the second steps y inward and the third moves
			// diagonally; d carries the running error that picks the branch.
			if (d >= 2 * x) {
				d -= 2 * x + 1;
				x++;
			} else if (d < 2 * (radius - y)) {
				d += 2 * y - 1;
				y--;
			} else {
				d += 2 * (y - x - 1);
				y--;
				x++;
			}
		}
		return m_oCircleCell;
	}

	/// <summary>
	/// Walks an integer line from (x, y) to (x2, y2), endpoints included, stepping along the longer
	/// axis and adding a side step whenever the accumulated error reaches the long length. For
	/// (0,0) to (5,2), longest is 5, shortest is 2, numerator starts at 2, and the cells are (0,0),
	/// (1,0), (2,1), (3,1), (4,2), (5,2).
	/// </summary>
	public static void Line (Int32 x, Int32 y, Int32 x2, Int32 y2, PlotFunction plot, IsVisible oIsVisibleFunction)
	{

		int w = x2 - x;
		int h = y2 - y;
		int dx1 = 0, dy1 = 0, dx2 = 0, dy2 = 0;
		if (w < 0) {
			dx1 = -1;
		} else if (w > 0) {
			dx1 = 1;
		}
		;
		if (h < 0) {
			dy1 = -1;
		} else if (h > 0) {
			dy1 = 1;
		}
		;
		if (w < 0) {
			dx2 = -1;
		} else if (w > 0) {
			dx2 = 1;
		}

		int longest = Mathf.Abs (w);
		int shortest = Mathf.Abs (h);
		// For steep lines the roles swap: the plain step goes along y, and x moves only on the
		// side step. Ties where |w| = |h| also land here, and the numerator then reaches longest
		// on every step, giving a pure diagonal.
		if (longest <= shortest) {
			longest = Mathf.Abs (h);
			shortest = Mathf.Abs (w);
			if (h < 0) {
				dy2 = -1;
			} else if (h > 0) {
				dy2 = 1;
			}
			dx2 = 0;
		}
		// Starting the numerator halfway rounds each side step to the nearest cell instead of
		// always taking it late.
		int numerator = longest >> 1;
		for (int i = 0; i <= longest; ++i) {
			if (!plot (x, y, oIsVisibleFunction)) {
				return;
			}
			
			numerator += shortest;
			if (numerator >= longest) {
				numerator -= longest;
				x += dx1;
				y += dy1;
			} else {
				x += dx2;
				y += dy2;
			}
		}
	}
}
