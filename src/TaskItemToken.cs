/*
 * Shows a row's remaining task tokens as "available/total" and flashes the text from red back to
 * its normal colour when a token is refused.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class TaskItemToken : MonoBehaviour {
    public TextMeshProUGUI m_oText;
    private const float F_DECAL_TOKEN = 3f;
    public SimpleTween<float> m_oWarningAnim;

    private Color m_oColorTokenLeft = Color.black;

    private Color m_oColorNoTokenLeft = Color.gray;
    private Color m_oColorWarningNoTokenLeft = Color.red;

    private Color m_oTextColor;

    public void OnDisable() {

    }

    public void SetNbToken(int NbTokenUsed, int NbTokenTotal) {
        // For example, 1 used of 3 gives "2/3" in black, while 3 used gives "0/3" in gray, as does
        // any negative remainder. m_oTextColor keeps that colour as the end point of the warning
        // flash.
        int iAvailableToken = NbTokenTotal - NbTokenUsed;
        m_oText.text = iAvailableToken+"/"+NbTokenTotal;

        if (iAvailableToken > 0) {
            m_oTextColor = m_oColorTokenLeft;
            m_oText.color = m_oColorTokenLeft;
        } else {
            m_oTextColor = m_oColorNoTokenLeft;
            m_oText.color = m_oColorNoTokenLeft;
        }
    }

    public void StartWarningNoTokenAnymore(){
        if (m_oWarningAnim!=null) {
            m_oWarningAnim.StopTween();
            m_oWarningAnim.StartTimeScaleIndependant();
        } else {
            // The tween is created once, then stopped and restarted on each later warning.
            // UpdateColor receives values from 0 to 1, so the text starts red and eases back to
            // m_oTextColor.
            m_oWarningAnim = new SimpleTween<float>(this, UpdateColor, SimpleTweenType.EASE_IN_CUBIC,0f,1f,2f);
            m_oWarningAnim.StartTimeScaleIndependant();
        }
    }

    private void UpdateColor(float fValue) {
        m_oText.color = Color.Lerp(m_oColorWarningNoTokenLeft, m_oTextColor, fValue);
    }

}
