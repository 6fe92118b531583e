/*
 * Spreads Light2D refreshes across frames, refreshing at most m_iRefreshMaxPerFrame lights per
 * frame in round-robin order.
 */
using System.Collections.Generic;
using UnityEngine;

public class Light2DManager : Singleton<Light2DManager>
{
	public List<Light2D> m_oLight2DList;
	public int m_iRefreshMaxPerFrame = 10;

	private int m_iRefreshIndex;


	void Update()
    {
		// With 25 lights and a limit of 10, successive frames refresh 0–9, then 10–19, then 20–24
		// and 0–4. An empty list refreshes nothing.
		int iSize = m_oLight2DList.Count;
		int iLimitEnumeration = Mathf.Min( iSize, m_iRefreshMaxPerFrame );

		if ( m_iRefreshIndex >= iSize )
			m_iRefreshIndex = 0;

		for ( int i = 0; i < iLimitEnumeration; ++i )
		{
			m_oLight2DList[ m_iRefreshIndex ].Refresh();
			m_iRefreshIndex = ( m_iRefreshIndex + 1 ) % iSize;
		}
    }
}
