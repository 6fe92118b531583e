/*
 * Gives static access to the scene's environments; the instance is set in Awake and cleared in
 * OnDestroy.
 */
using UnityEngine;

public class EnvironementManager : MonoBehaviour
{
    public static EnvironementManager m_sEnvironementManager;
    public Environement[] m_oEnvironementList;

    public Environement GetEnvironnement(EnvironementType eEnvironnementType)
    {
        // The array is indexed by the enum's integer value, so its order must match the enum; a
        // value past the end throws IndexOutOfRangeException.
        return m_oEnvironementList[(int)eEnvironnementType];
    }

    void Awake()
    {
        m_sEnvironementManager = this;
    }

    void OnDestroy()
    {
        m_sEnvironementManager = null;
    }
}
