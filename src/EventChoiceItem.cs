using UnityEngine;
using TMPro;

public class EventChoiceItem : MonoBehaviour
{
    private EventMessageBox m_oEventMessageBox;
    private EventChoice m_oEventChoice;

    public TextMeshProUGUI m_oText;
    public TextContainer m_oTextContainer;

    public Color m_oColorUnselect;
    public Color m_oColorOverlay;

    public const float F_INPUT_MARGIN = 5;

    private Object2DInputEvent m_oInput;
    private void Awake()
    {
        m_oInput = GetComponent<Object2DInputEvent>();
    }

    public bool m_bActive = true;

    private void OnEnable()
    {
        m_oInput.CallbackTap += OnChooseChoice;
        m_oInput.CallbackEnterOnOver += OnEnter;
        m_oInput.CallbackLeaveOnOver += OnLeave;
        m_oText.color = m_oColorUnselect;
        m_bActive = true;
}

    private void OnDisable()
    {
        m_oInput.CallbackTap -= OnChooseChoice;
        m_oInput.CallbackEnterOnOver -= OnEnter;
        m_oInput.CallbackLeaveOnOver -= OnLeave;
    }

    public float GetHeight()
    {
        return m_oText.renderedHeight;
    }

    public void SetChoice(int iChoiceIndex,EventMessageBox oEventMessageBox, EventChoice oEventChoice)
    {
        m_oEventMessageBox = oEventMessageBox;
        m_oEventChoice = oEventChoice;
        m_oText.text = (iChoiceIndex+1).ToString() + ". " + oEventChoice.m_oEventTitle;
        m_oText.ForceMeshUpdate();

        m_oInput.FitRect();
        m_oInput.SetScaledHeight(GetHeight()*2);
        m_oInput.SetScaledAnchorPos(new Vector2(m_oInput.GetScaledAnchorPos().x, -m_oInput.m_fHeight *0.5f));
        

        m_oInput.SetScaledHeight(m_oInput.GetScaledHeight() + F_INPUT_MARGIN);

        m_oInput.UpdateBoundingBox();
    }

    private void OnEnter(Object2DInputEvent oInput)
    {
        m_oText.color = m_oColorOverlay;
    }
    private void OnLeave(Object2DInputEvent oInput)
    {
        m_oText.color = m_oColorUnselect;
    }

    private void OnChooseChoice(Object2DInputEvent oInput)
    {
        m_oEventChoice.DoChoiceAction(m_oEventMessageBox);
    }
}
