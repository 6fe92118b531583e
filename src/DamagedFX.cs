/*
 * Shows damage effects on an object with a Life component according to its remaining life. A light
 * effect starts below 70% of full life and a heavy one below 30%; both stop on disable or when
 * life reaches exactly zero. OnEnable subscribes UpdateFXFromLife to the life callback and
 * OnDisable unsubscribes it.
 */
using UnityEngine;

public class DamagedFX : MonoBehaviour
{
    /// <summary>
    /// A null reference means that effect is not running. It is set when the effect starts and
    /// cleared when life rises back above the threshold.
    /// </summary>
    GameObject m_oFxLighDamage;
    GameObject m_oFxHeavyDamage;

    
    private const float F_LIGHT_PORTION_HEAVY_DAMAGE = 0.3f; //revers than heavy damage!
    private const float F_LIGHT_PORTION_LIGHT_DAMAGE = 0.7f;

    private Life m_oLife;

    public virtual void OnEnable()
    {
        m_oLife = GetComponent<Life>();
        m_oLife.m_oLifeCallBack += UpdateFXFromLife;
    }

    public void OnDisable()
    {
        GetComponent<Life>().m_oLifeCallBack -= UpdateFXFromLife;
        StopFX();
    }

    /// <summary>
    /// Virtual, so a subclass can change how an effect is spawned.
    /// </summary>
    virtual public GameObject StartFX(int iFXid)
    {
        return FXSystem.m_sFXSystem.StartFX(iFXid, gameObject);
    }

    public void UpdateFXFromLife(float fOldLife, float fNewslife)
    {
        // With a full life of 200 the thresholds are 140 and 60. Life 100 shows only effect 21,
        // and life 50 shows both.
        float fLightDamageLifePoint = m_oLife.m_fFullLife * F_LIGHT_PORTION_LIGHT_DAMAGE;
        float fHeavyDamageLifePoint = m_oLife.m_fFullLife * F_LIGHT_PORTION_HEAVY_DAMAGE;


        if (fNewslife < fLightDamageLifePoint)
        {
            if (m_oFxLighDamage == null)
            {
                m_oFxLighDamage = StartFX(21);
            }
        }
        else
        {
            if (m_oFxLighDamage != null)
            {
                // Deactivates the effect and drops the reference, so falling below the threshold
                // again starts a new one.
                m_oFxLighDamage.SetActive(false);
                m_oFxLighDamage = null;
            }
        }

        if (fNewslife < fHeavyDamageLifePoint)
        {
            if (m_oFxHeavyDamage == null)
            {
                m_oFxHeavyDamage = StartFX(20);
            }
        }
        else
        {
            if (m_oFxHeavyDamage != null)
            {
                m_oFxHeavyDamage.SetActive(false);
                m_oFxHeavyDamage = null;
            }
        }

        // Only exactly zero counts here; a negative life keeps both effects running.
        if (fNewslife == 0)//dead
        {
            StopFX();
        }
    }
    
    void StopFX()
    {
        if (m_oFxHeavyDamage != null)
            m_oFxHeavyDamage.SetActive(false);
        if (m_oFxLighDamage != null)
            m_oFxLighDamage.SetActive(false);
    }
}
