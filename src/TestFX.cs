/*
 * Cycles through the particle systems found under this object so that one plays at a time. Keys or
 * the Back and Next methods move a wrapping index, and every frame RefreshFX activates and plays
 * the selected system while deactivating the others.
 */
using UnityEngine;
using AdvancedInspector;

public class TestFX : MonoBehaviour
{
    public GameObject[] m_oFXList;
    private ParticleSystem[] m_oParticleSystem;
    public int iIndex;

    // Use this for initialization
    void Start()
    {
        // Passing true includes inactive children; RefreshFX deactivates all but one, so they
        // would otherwise be missed. At least one system is required, because the array length is
        // the divisor for the index.
        m_oParticleSystem = GetComponentsInChildren<ParticleSystem>(true);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Plus) || Input.GetKeyDown(KeyCode.KeypadPlus) || Input.GetKeyDown(KeyCode.RightArrow))
        {
            iIndex = (iIndex + 1) % m_oParticleSystem.Length;
        }
        if (Input.GetKeyDown(KeyCode.Minus) || Input.GetKeyDown(KeyCode.KeypadMinus) || Input.GetKeyDown(KeyCode.LeftArrow))
        {
            // Adding Length before the modulo keeps the result non-negative; with 3 systems, index
            // 0 steps back to (0 - 1 + 3) % 3 = 2.
            iIndex = (iIndex - 1 + m_oParticleSystem.Length) % m_oParticleSystem.Length;
        }
        RefreshFX();
    }

    void RefreshFX()
    {
        int tempIndex = 0;
        foreach (var particleSystem in m_oParticleSystem)
        {
            if (tempIndex == iIndex)
            {
                particleSystem.gameObject.SetActive(true);
                particleSystem.Play();
            }
            else
            {
                particleSystem.gameObject.SetActive(false);
            }
            tempIndex++;
        }
    }

    [Inspect]
    void Back()
    {
        iIndex = (iIndex - 1 + m_oParticleSystem.Length) % m_oParticleSystem.Length;
    }

    [Inspect]
    void Next()
    {
        iIndex = (iIndex + 1) % m_oParticleSystem.Length;
    }
}
