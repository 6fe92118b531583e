/*
 * Collects a feedback form, keeps the name and email in PlayerPrefs between showings, and sends
 * the form through SendFeedback while a sending indicator stays up. OnSend subscribes an error
 * handler and starts a coroutine that waits for m_bSending to clear. EndSending is passed as the
 * completion callback that clears the flag.
 */
using System.Collections;
using TMPro;
using UnityEngine;

public class SendFeedbackPanel : InGamePanel
{
    public TMP_InputField m_oInputFieldName;
    public TMP_InputField m_oInputFieldEmail;
    public TMP_InputField m_oInputFieldTitle;
    public TMP_InputField m_oInputFieldComment;

    public GameObject m_oSending;
    public GameObject m_oError;

    bool m_bSending;

    public override void Show()
    {
        base.Show();
        m_oSending.SetActive(false);

        m_oInputFieldName.text = PlayerPrefs.GetString("FeedbackName", string.Empty);
        m_oInputFieldEmail.text = PlayerPrefs.GetString("FeedbackEmail", string.Empty);

        m_oInputFieldTitle.text = string.Empty;
        m_oInputFieldComment.text = string.Empty;
    }

    public override void Hide()
    {
        base.Hide();

        PlayerPrefs.SetString("FeedbackName", m_oInputFieldName.text);
        PlayerPrefs.SetString("FeedbackEmail", m_oInputFieldEmail.text);
    }

    public void OnSend()
    {
        // Hide runs first, so the name and email are saved before the send starts.
        Hide();
        m_oSending.SetActive(true);
        m_bSending = true;

        StartCoroutine(WaitingSendFinish());
        // The error handler is attached before SendFeedBack is called, so it is in place for any
        // error that call reports.
        SendFeedback.m_sInstance.m_oErrorCallback += OnErrorSendFeedback;
        SendFeedback.m_sInstance.SendFeedBack(m_oInputFieldEmail.text, m_oInputFieldName.text, m_oInputFieldTitle.text, m_oInputFieldComment.text, EndSending);
    }

    private IEnumerator WaitingSendFinish()
    {
        while(m_bSending)
        {
            yield return null;
        }

        m_oSending.SetActive(false);
    }

    private void EndSending()
    {
        m_bSending = false;
        // Both this and the error handler unsubscribe; removing a delegate that is not attached
        // does nothing, so either can run first.
        SendFeedback.m_sInstance.m_oErrorCallback -= OnErrorSendFeedback;
    }

    private void OnErrorSendFeedback(string sError)
    {
        m_oError.SetActive(true);
        m_oError.GetComponent<TextMeshProUGUI>().text = "Error" + sError;

        SendFeedback.m_sInstance.m_oErrorCallback -= OnErrorSendFeedback;
    }
}
