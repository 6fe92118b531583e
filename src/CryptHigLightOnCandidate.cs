/*
 * Shows a highlight while CryptManager's job offer is in the APPLICANT_ARRIVED state and hides it
 * when the object is tapped. If the manager does not exist yet at Awake, the subscription to its
 * state-change callback waits for the first update. OnDestroy removes every subscription it may
 * have made.
 */
using UnityEngine;

public class CryptHigLightOnCandidate : MonoBehaviour
{
    public GameObject m_oHighlight;
    public Object2DInputEvent m_oInput;

    void Awake()
    {
        m_oHighlight.SetActive(false);

        if (Singleton<CryptManager>.m_sInstance == null)
            FirstUpdate.m_oOnFirstUpdate += FirstUpdateHighlight;
        else
            Singleton<CryptManager>.m_sInstance.m_oJobOfferStateChangeCallback += UpdateHighLight;

        m_oInput.CallbackTap += OnClick;
    }

    void FirstUpdateHighlight()
    {
        // Unsubscribes itself so the deferred hookup runs only once.
        FirstUpdate.m_oOnFirstUpdate -= FirstUpdateHighlight;
        Singleton<CryptManager>.m_sInstance.m_oJobOfferStateChangeCallback += UpdateHighLight;
    }

    void OnDestroy()
    {
        if (Singleton<CryptManager>.m_sInstance != null)
        {
            Singleton<CryptManager>.m_sInstance.m_oJobOfferStateChangeCallback -= UpdateHighLight;
        }
        m_oInput.CallbackTap -= OnClick;
        // Removing a handler that is not attached leaves a C# delegate unchanged, so this is
        // harmless once the deferred hookup has run.
        FirstUpdate.m_oOnFirstUpdate -= FirstUpdateHighlight;
    }

    void OnClick(Object2DInputEvent oInput)
    {
        // A tap hides the highlight until the next job offer state change sets it again.
        m_oHighlight.SetActive(false);
    }

    void UpdateHighLight()
    {
        m_oHighlight.SetActive(Singleton<CryptManager>.m_sInstance.m_bJoOfferState == CryptManager.JobOfferState.APPLICANT_ARRIVED);
    }
}
