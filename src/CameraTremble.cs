/*
 * Shakes the camera by writing a random offset into the sibling CameraPanning's m_vTremblePosition
 * every frame for one second, with the offset shrinking linearly to zero. A static reference set
 * in Awake lets other code call Tremble. Each call starts its own coroutine, and nothing happens
 * when the config's m_bCameraChacking is off.
 */
using UnityEngine;
using System.Collections;

public class CameraTremble : MonoBehaviour
{
    public static CameraTremble m_sCameraTremble;

    CameraPanning m_oCameraPanning;


    void Awake()
    {
        m_sCameraTremble = this;

        m_oCameraPanning = GetComponent<CameraPanning>();
    }

    public void OnDestroy()
    {
        m_sCameraTremble = null;
    }

    /// <summary>
    /// The default shake is vertical only: X amplitude 0, Y amplitude 4.
    /// </summary>
    public void Tremble()
    {
        StartCoroutine(TrembleCamera(0, 4));
    }


    public void Tremble(float fAmplitue)
    {
        StartCoroutine(TrembleCamera(fAmplitue, fAmplitue));
    }

    public void Tremble(float fAmplitudeX, float fAmplitudeY)
    {
        StartCoroutine(TrembleCamera(fAmplitudeX, fAmplitudeY));
    }

    IEnumerator TrembleCamera(float fAmplitudeX, float fAmplitudeY)
    {

        if (Managers.m_oConfigManager.m_bCameraChacking)
        {

            float fDuration = 1f;

            float fcurrentTime = fDuration;

            // The loop stops when the game is paused, and the offset is then reset to zero
            // instead of easing back.
            while (fcurrentTime > 0 && Time.timeScale != 0)
            {
                fcurrentTime -= Time.deltaTime;

                // This factor falls from 1 to 0 over the second; with 0.5 s left and amplitude 4,
                // the offset stays within ±2.
                float fTrembleAmplitude = fcurrentTime / fDuration;

                float fRandomPosX = (Random.value * 2 - 1) * fAmplitudeX * fTrembleAmplitude;
                float fRandomPosY = (Random.value * 2 - 1) * fAmplitudeY * fTrembleAmplitude;

                m_oCameraPanning.m_vTremblePosition = new Vector3(fRandomPosX, fRandomPosY);

                yield return null;
            }

            m_oCameraPanning.m_vTremblePosition = Vector3.zero;
        }
    }
}
