/*
 * Places four corner markers a fixed distance m_fDecal outside a local-space bounding box. Each
 * marker is given an inward offset on its AnimateMove and then starts its appear animation.
 * Position and offset are both built from the same m_fDecal, so they stay consistent with each
 * other.
 */
using UnityEngine;

public class CornerSelectionScale : CornerSelection
{
	public float m_fDecal = 20.0f;

	public override void DisplayAround(Bounds oLocalBound)
	{
		Vector3 oExtend = oLocalBound.extents;
		// The extents grow by m_fDecal on x and y only, so each corner sits outside the box. For
		// example, extents (50,30) with a decal of 20 become (70,50).
		oExtend += new Vector3(m_fDecal, m_fDecal, 0.0f);

		m_oCornerSelectionUpRight.SetActive(true);
		m_oCornerSelectionUpLeft.SetActive(true);
		m_oCornerSelectionDownRight.SetActive(true);
		m_oCornerSelectionDownLeft.SetActive(true);

		m_oCornerSelectionUpRight.transform.localPosition = oLocalBound.center + new Vector3(oExtend.x, oExtend.y, 0.0f);
		m_oCornerSelectionUpLeft.transform.localPosition = oLocalBound.center + new Vector3(-oExtend.x, oExtend.y, 0.0f);
		m_oCornerSelectionDownRight.transform.localPosition = oLocalBound.center + new Vector3(oExtend.x, -oExtend.y, 0.0f);
		m_oCornerSelectionDownLeft.transform.localPosition = oLocalBound.center + new Vector3(-oExtend.x, -oExtend.y, 0.0f);

		// Each offset points from its corner back toward the box by m_fDecal per axis. Adding
		// up-right's (-20,-20) to its pushed-out position (70,50) gives the real box corner
		// (50,30).
		m_oCornerSelectionUpRight.GetComponent<AnimateMove>().m_vDecal = new Vector3(-m_fDecal, -m_fDecal, 0.0f);
		m_oCornerSelectionUpLeft.GetComponent<AnimateMove>().m_vDecal = new Vector3(m_fDecal, -m_fDecal, 0.0f);
		m_oCornerSelectionDownRight.GetComponent<AnimateMove>().m_vDecal = new Vector3(-m_fDecal, m_fDecal, 0.0f);
		m_oCornerSelectionDownLeft.GetComponent<AnimateMove>().m_vDecal = new Vector3(m_fDecal, m_fDecal, 0.0f);

		// AppearAnim is called only after m_vDecal is set on every corner.
		m_oCornerSelectionUpRight.GetComponent<AnimateMove>().AppearAnim();
		m_oCornerSelectionUpLeft.GetComponent<AnimateMove>().AppearAnim();
		m_oCornerSelectionDownRight.GetComponent<AnimateMove>().AppearAnim();
		m_oCornerSelectionDownLeft.GetComponent<AnimateMove>().AppearAnim();
	}
}
