/*
 * Places four corner markers on the corners of a local-space bounding box and starts a blink
 * appear animation on each. Every corner is switched on, moved to the box corner in x and y, then
 * animated.
 */
using UnityEngine;

public class CornerSelectionBlink : CornerSelection
{
	public override void DisplayAround(Bounds oLocalBound)
	{
		Vector3 oExtend = oLocalBound.extents;

		m_oCornerSelectionUpRight.SetActive(true);
		m_oCornerSelectionUpLeft.SetActive(true);
		m_oCornerSelectionDownRight.SetActive(true);
		m_oCornerSelectionDownLeft.SetActive(true);

		// Each corner is the bound's center plus or minus its extents in x and y, with z left at
		// the center's depth. For example, center (0,0) and extents (50,30) put up-right at
		// (50,30) and down-left at (-50,-30).
		m_oCornerSelectionUpRight.transform.localPosition = oLocalBound.center + new Vector3(oExtend.x, oExtend.y, 0.0f);
		m_oCornerSelectionUpLeft.transform.localPosition = oLocalBound.center + new Vector3(-oExtend.x, oExtend.y, 0.0f);
		m_oCornerSelectionDownRight.transform.localPosition = oLocalBound.center + new Vector3(oExtend.x, -oExtend.y, 0.0f);
		m_oCornerSelectionDownLeft.transform.localPosition = oLocalBound.center + new Vector3(-oExtend.x, -oExtend.y, 0.0f);
		// The animations start only after activation and positioning, so each corner animates from
		// its final spot.
		m_oCornerSelectionUpRight.GetComponent<AnimateBlink>().AppearAnim();
		m_oCornerSelectionUpLeft.GetComponent<AnimateBlink>().AppearAnim();
		m_oCornerSelectionDownRight.GetComponent<AnimateBlink>().AppearAnim();
		m_oCornerSelectionDownLeft.GetComponent<AnimateBlink>().AppearAnim();
	}
}
