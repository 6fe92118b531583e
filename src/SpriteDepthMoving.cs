/*
 * Recomputes depth from the object's y every m_fRefreshDeltaTime seconds. Clearing m_bUpdateDepth
 * ends the loop at its next check, and only another enable restarts it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpriteDepthMoving : SpriteDepth
{
	public float m_fRefreshDeltaTime = 0.1f;
	[HideInInspector]public bool m_bUpdateDepth = true;

	public override void OnEnable()
	{
		base.OnEnable();
		StartCoroutine(UpdatingDepth());
	}

	IEnumerator UpdatingDepth()
	{
		while(m_bUpdateDepth)
		{
			UpdateDepth(transform.position.y);
			yield return new WaitForSeconds(m_fRefreshDeltaTime);
		}
	}
}
