/*
 * Finds the tk2d static sprite batcher on the same object in Awake, and SpriteBatch commits that
 * batch at runtime.
 */
using UnityEngine;

public class MapBlockSpriteBatcher : MonoBehaviour
{
	private tk2dStaticSpriteBatcher m_oSpriteBatcher;

	private void Awake()
	{
		this.m_oSpriteBatcher = base.GetComponent<tk2dStaticSpriteBatcher>();
	}

	public void SpriteBatch()
	{
		this.m_oSpriteBatcher.CommitRuntime();
	}

	private void Update()
	{
	}
}
