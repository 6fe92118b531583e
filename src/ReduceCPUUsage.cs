/*
 * Holds two wait settings in milliseconds; Update does nothing with them.
 */
using UnityEngine;

public class ReduceCPUUsage : MonoBehaviour
{
	public float m_fMillisecondWaitMac = 25;
	public float m_fMillisecondMinWaitMac = 15;

	private void Update()
	{
	}
}
