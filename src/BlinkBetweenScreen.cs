/*
 * Shows one randomly chosen entry of the list at a time. While enabled, a coroutine loops forever:
 * it activates a random index, deactivates every other entry, then waits a random delay between
 * the min and max through MonoExt.WaitTimeScaleIndependant.
 */
using System.Collections;

public class BlinkBetweenScreen : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject[] m_oGameObjectList = null;
	public float m_fMinDeltaTimeSwitch = 0.1f;
	public float m_fMaxDeltaTimeSwitch = 0.3f;

	private void OnEnable()
	{
		StartCoroutine(Blink());
	}
	
	private IEnumerator Blink()
	{
		while(true)
		{
			int iIndexActive = UnityEngine.Random.Range(0, m_oGameObjectList.Length);
			for(int i = 0; i < m_oGameObjectList.Length; ++i)
			{
				if(i==iIndexActive)
				{
					m_oGameObjectList[i].SetActive(true);
				}
				else
				{
					m_oGameObjectList[i].SetActive(false);
				}
			}

			yield return MonoExt.WaitTimeScaleIndependant(this,UnityEngine.Random.Range(m_fMinDeltaTimeSwitch, m_fMaxDeltaTimeSwitch));
		}

	}

}
