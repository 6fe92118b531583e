/*
 * Shows one of four directional costume variants based on how the object has moved. Every 0.3
 * seconds it compares the current position with the last sample, picks the dominant axis, and
 * activates the matching side while hiding the previous one. OnEnable hides all four sides and
 * starts the sampling loop, which Unity stops when the object is disabled.
 */
using System;
using System.Collections;
using UnityEngine;

public class CostumeOriented : MonoBehaviour
{
	private void OnEnable()
	{
		this.m_fOldPosition = base.transform.position;
		this.m_oCurrentVisibleSide = null;
		this.HideAll();
		base.StartCoroutine(this.UpdateSide());
	}

	private IEnumerator UpdateSide()
	{
		for (;;)
		{
			if (!base.transform.position.Equals(this.m_fOldPosition))
			{
				Vector3 vDelta = base.transform.position - this.m_fOldPosition;
				GameObject oOrientedCostume = null;
				// Ties go to the vertical branch; for example, a delta of (3, -5) selects the down
				// costume.
				if (Mathf.Abs(vDelta.x) > Mathf.Abs(vDelta.y))
				{
					if (vDelta.x > 0f)
					{
						oOrientedCostume = this.m_oGoRightCostume;
					}
					else
					{
						oOrientedCostume = this.m_oGoLetfCostume;
					}
				}
				else if (vDelta.y > 0f)
				{
					oOrientedCostume = this.m_oGoUpCostume;
				}
				else
				{
					oOrientedCostume = this.m_oGoDownCostume;
				}
				// With a zero deltaTime, such as when time is paused, the side is not switched,
				// but the sampled position is still updated below.
				if (this.m_oCurrentVisibleSide != oOrientedCostume && Time.deltaTime > 0f)
				{
					if (this.m_oCurrentVisibleSide != null)
					{
						this.m_oCurrentVisibleSide.SetActive(false);
					}
					oOrientedCostume.SetActive(true);
					this.m_oCurrentVisibleSide = oOrientedCostume;
				}
				this.m_fOldPosition = base.transform.position;
			}
			yield return new WaitForSeconds(0.3f);
		}
	}

	private void HideAll()
	{
		this.m_oGoLetfCostume.SetActive(false);
		this.m_oGoRightCostume.SetActive(false);
		this.m_oGoUpCostume.SetActive(false);
		this.m_oGoDownCostume.SetActive(false);
	}

	public GameObject m_oGoLetfCostume;

	public GameObject m_oGoRightCostume;

	public GameObject m_oGoUpCostume;

	public GameObject m_oGoDownCostume;

	private Vector3 m_fOldPosition;

	private GameObject m_oCurrentVisibleSide;
}
