/*
 * Shows the applicants who arrived for a posted job offer. When the team has a free slot, the
 * player can pick one in the choose-character panel, after which the crypt manager is told the
 * choice is done.
 */
using UnityEngine;

[AddComponentMenu("KOTH/Crypt/CryptPickupJobOffer")]
public class CryptPickupJobOffer : MonoBehaviour
{
    public TMPro.TextMeshProUGUI				m_oChooseApplicantTitle;
    public TMPro.TextMeshProUGUI				m_oChooseApplicantDesc;
    
    public ChooseCharacterPanel m_oChooseCharacterPanel;
    public GameObject           m_oNotEnoughSlot;
    public GameObject           m_oButtonPickCandidate;

    void OnEnable()
    {
        m_oChooseApplicantTitle.text=ScriptLocalization.GeTerm(LocalizeEnum.GUI_CRYPT_JOB_AD_CANCIDATE_WAITING_TITLE).Replace("[NB_CANDIDATE]", CryptManager.m_sInstance.m_oJobOffer.m_iNbCandidate.ToString());
        m_oChooseApplicantDesc.text= ScriptLocalization.GeTerm(LocalizeEnum.GUI_CRYPT_JOB_AD_CANCIDATE_WAITING_DESC).Replace("[NB_CANDIDATE]", CryptManager.m_sInstance.m_oJobOffer.m_iNbCandidate.ToString());

        // Without a free team slot, the description and pick button are hidden and the
        // not-enough-slot notice is shown instead.
        m_oChooseApplicantDesc.gameObject.SetActive(TeamSlotManager.m_sInstance.HasFreeSlot());
        m_oButtonPickCandidate.SetActive(TeamSlotManager.m_sInstance.HasFreeSlot());
        m_oNotEnoughSlot.SetActive(!TeamSlotManager.m_sInstance.HasFreeSlot());
    }

    void OnDisable()
    {
        m_oChooseCharacterPanel.m_oOnChooseDone -= OnChooseDone;
    }

    void OnPickup()
    {
        m_oChooseCharacterPanel.ShowExtraTeam(CryptManager.m_sInstance.m_oJobOffer.m_iNbCandidate, 
                                                CryptManager.m_sInstance.m_oJobOffer.m_oCandidateType,
                                                CryptManager.m_sInstance.m_oJobOffer.m_iNbBonusTask,
                                                CryptManager.m_sInstance.m_oJobOffer.m_iFight_Point);
        // Removing before adding keeps a single subscription when the pick button is pressed more
        // than once.
        m_oChooseCharacterPanel.m_oOnChooseDone -= OnChooseDone;
        m_oChooseCharacterPanel.m_oOnChooseDone += OnChooseDone;
    }

    void OnChooseDone()
    {
        CryptManager.m_sInstance.ApplicantChoosen();
        // The handler removes itself, and OnDisable also removes it, so it does not stay attached
        // after this choice.
        m_oChooseCharacterPanel.m_oOnChooseDone -= OnChooseDone;
    }
}
