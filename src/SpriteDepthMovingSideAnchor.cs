/*
 * Runs the side-watching coroutine unchanged but takes depth from the anchor's y. It does so in
 * its own loop, which ignores m_bUpdateDepth.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


//Can't get inherit OnEnable.
public class SpriteDepthMovingSideAnchor : SpriteDepthMovingSide
{
	public GameObject m_oGameObjectAnchor;

	public override void OnEnable()
	{
		//Cant call base.OnEnable().
		StartCoroutine(UpdatingDepth());
		StartCoroutine(UpdateSide());
	}
	
	IEnumerator UpdatingDepth()
	{
		while(true)
		{
			UpdateDepth(m_oGameObjectAnchor.transform.position.y);
			yield return new WaitForSeconds(m_fRefreshDeltaTime);
		}
	}
}
