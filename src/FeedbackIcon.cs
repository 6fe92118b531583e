/*
 * Shows a floating feedback label (title, text, value and sprite) that follows a target transform,
 * then hands itself to GUIProvider when its time runs out. A static dictionary counts the live
 * icons on each target. SetInfo uses that count to delay each extra icon on the same target by two
 * seconds, and OnDisable gives the count back. SetInfo has to be called after the object is
 * enabled, because OnEnable resets the display time to m_fDuration and drops the delay.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class FeedbackIcon : MonoBehaviour
{
    public float m_fDuration;
    public TextMeshProUGUI m_oValue;
    public TextMeshProUGUI m_oTextTitle;
    public TextMeshProUGUI m_oText;
    public tk2dSprite m_oIcon;
    private const int MAX_DECAL_INDEX = 5;
    private const float DECALZ = 0.2f;
    private const float F_DELETA_TIME = 2f;
    private float m_fTimeDisplayLeft;
    private Transform m_oFollow;
    private Vector3 m_vFollowDecal;
    private static int m_sDecalIndex;
    /// <summary>
    /// Number of live icons per followed transform; an entry is removed when its count falls to
    /// zero.
    /// </summary>
    private static Dictionary<Transform, int> m_oDecal = new Dictionary<Transform, int>();
    private float m_fTimeLeftBeforeAppear;
    private bool m_bAnimStarted;
    public GameObject m_oAnimRoot;
    private void OnEnable()
    {
        m_bAnimStarted = false;
        m_fTimeDisplayLeft = m_fDuration;
        m_oAnimRoot.SetActive(false);
    }

    private void OnDisable()
    {
        // ReferenceEquals is used instead of the Unity == check, so the count is still given back
        // when the target has already been destroyed.
        if (!ReferenceEquals(m_oFollow, null))
        {
            m_oDecal[m_oFollow]--;
            if (m_oDecal[m_oFollow] == 0)
                m_oDecal.Remove(m_oFollow);
        }
        m_oFollow = null;
    }

    private void OnDestroy()
    {
    }

    public void SetInfo(string sTitle, string sText, string sValue, int iSpriteID, Color oTextColor, Transform oTransform)
    {
        m_oValue.text = sValue;
        m_oTextTitle.text = sTitle;
        m_oText.text = sText;
        m_oIcon.SetSprite(iSpriteID);
        m_oValue.color = oTextColor;
        m_oText.color = oTextColor;
        AnimateMove[] arrayAM = GetComponentsInChildren<AnimateMove>();
        foreach (AnimateMove oAM in arrayAM)
            oAM.m_fDuration = m_fDuration / Mathf.Abs(oAM.iNbLoop);

        AnimateToColor[] arrayATC = GetComponentsInChildren<AnimateToColor>();
        foreach (AnimateToColor oATC in arrayATC)
        {
            oATC.m_fDuration = m_fDuration / Mathf.Abs(oATC.m_iNbLoop);
            oATC.m_oColorOrigin = oTextColor;
        }

        int iNbDecal = 0;
        if (!m_oDecal.ContainsKey(oTransform))
        {
            m_oDecal.Add(oTransform, 1);
            iNbDecal = 1;
        }
        else
        {
            iNbDecal = m_oDecal[oTransform] + 1;
            m_oDecal[oTransform] = iNbDecal;
        }
        m_oFollow = oTransform;
        m_vFollowDecal = new Vector3(0, 0, -(m_sDecalIndex + 1) * DECALZ);
        // Each earlier icon on the same target adds 2 s: the third one waits 4 s and lives for
        // m_fDuration + 4 s.
        m_fTimeLeftBeforeAppear = (iNbDecal - 1) * 2;
        m_fTimeDisplayLeft = m_fDuration + m_fTimeLeftBeforeAppear;
        m_bAnimStarted = false;
    }

    private void Update()
    {
        if (!m_bAnimStarted)
        {
            // The display timer keeps running during this wait, because it already includes the
            // delay.
            if (m_fTimeLeftBeforeAppear > 0)
                m_fTimeLeftBeforeAppear -= Time.deltaTime;
            else
            {
                m_oAnimRoot.SetActive(true);
                m_bAnimStarted = true;
            }
        }
        if (m_fTimeDisplayLeft > 0)
        {
            m_fTimeDisplayLeft -= Time.deltaTime;
            // Stops following once the target is destroyed, but keeps counting down until the time
            // runs out.
            if (m_oFollow != null)
                transform.position = m_oFollow.position + m_vFollowDecal;
        }
        else
            GUIProvider.m_sGUIProvider.FreeNotRecycleByDisableGameObject(gameObject);
    }

}
