/*
 * End screen that offers a return to the main menu or a sign-up form. RegisterEmail appends the
 * name and the email as one line to EmailRegister.txt under Application.dataPath. When the file
 * does not exist, it writes a "Name, Email" header first. It then clears both fields.
 */
using System.IO;
using TMPro;
using UnityEngine;

public class FinalScreen : MonoBehaviour
{
    public TMP_InputField m_oInputFieldName;
    public TMP_InputField m_oInputFieldEmail;
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void MainMenu()
    {
        // Reloads the InGame scene and switches it to MainMenuState.
        GlobalTools.m_oLoadLevel.LoadLevelAndSwitchState("InGame", typeof(MainMenuState));
    }

    void RegisterEmail()
    {
        string sPath = Application.dataPath + "/";
        string sFileName = sPath + "EmailRegister.txt";
        if (!File.Exists(sFileName))
        {
            using (StreamWriter oWriter = File.CreateText(sFileName))
            {
                oWriter.WriteLine("Name, Email");
            }
        }
        using (StreamWriter oWriter = File.AppendText(sFileName))
        {
            oWriter.WriteLine(m_oInputFieldName.text+" , "+ m_oInputFieldEmail.text);
        }
        m_oInputFieldName.text = string.Empty;
        m_oInputFieldEmail.text = string.Empty;
    }
}
