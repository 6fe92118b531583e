/*
 * File panel that lists saved maps and either loads or saves one. SetLoadMenu or SetSaveMenu opens
 * it and fills the list from the save folder. A list click or typed text sets the chosen name.
 * Submit then asks for confirmation where needed before Load or Save runs. Global shortcuts are
 * off while the panel is shown.
 */
using System;
using UnityEngine;
using TMPro;

public class MapFileMenu : InGamePanel
{
    /// <summary>
    /// Chooses which branch Submit takes.
    /// </summary>
    private enum Action
    {
        LOAD_MAP = 0,
        SAVE_MAP
    }

    public PoolManager m_oFileButtonPool;
    public TMP_InputField m_oFileNameInput;
    public TextMeshProUGUI m_oFileNameText;
    public TextMeshProUGUI m_oFileTitle;
    private ButtonFile m_oCurrentButtonFile = null;
    /// <summary>
    /// The chosen file name without its version part. A list click or typed text sets it, and Save
    /// adds the version back.
    /// </summary>
    private string m_oCurrentFileName;
    public GameObject m_oPanel;
    public GameListView m_oFileList;
    public GameObject m_oEditIcon;
    public InGamePanel m_oMessageBoxPanel;
    public MessageBox m_oMessageBox;

    private Action m_oMapAction;


    public void Start()
    {

    }

    public override void OnEnable()
    {        
        base.OnEnable();        
        // Clears any selection left from an earlier opening, so Submit in load mode needs a fresh
        // click.
        m_oCurrentButtonFile = null;
    }
    public override void OnDisable()
    {
        base.OnDisable();
        // Guarded against a missing Shortcut instance, unlike Hide and Show, which use it
        // directly.
        if (Singleton<Shortcut>.m_sInstance != null)
        {
            Singleton<Shortcut>.m_sInstance.enabled = true;
        }
    }

    public void SetDataLocation()
    {
        // This flag is read by GetSaveFileVersion during LoadFileList, so it must be set before
        // the list is built.
        MapManager.m_sbLoadInGameData = false;
    }

    /// <summary>
    /// Save mode enables the text input and the edit icon, so a new name can be typed as well as
    /// picked.
    /// </summary>
    public void SetSaveMenu()
    {
        SetDataLocation();
        Show();
        m_oMapAction = Action.SAVE_MAP;
        m_oFileTitle.text = ScriptLocalization.SAVE_MAP;
        m_oFileNameInput.enabled = true;
        m_oFileNameInput.text = ScriptLocalization.FILENAME;
        m_oFileNameText.text = ScriptLocalization.FILENAME;
        m_oEditIcon.SetActive(true);
        LoadFileList(MapSaveLoad.GetListFilePath());        
    }
    /// <summary>
    /// Load mode disables the input, so a file can only be chosen by clicking the list.
    /// </summary>
    public void SetLoadMenu()
    {
        SetDataLocation();
        Show();
        m_oMapAction = Action.LOAD_MAP;
        m_oFileTitle.text = ScriptLocalization.LOAD_MAP;
        m_oFileNameInput.enabled = false;
        m_oFileNameInput.text = ScriptLocalization.FILENAME;
        m_oFileNameText.text = ScriptLocalization.FILENAME;
        m_oEditIcon.SetActive(false);
        LoadFileList(MapSaveLoad.GetListFilePath());
    }


    /// <summary>
    /// Returns all pooled buttons, then lists *.json files newest first. The comparison is f2
    /// against f1, so a file written Tuesday comes before one written Monday. Files whose version
    /// fails the compatibility check are skipped, and the rest are labelled without their version.
    /// </summary>
    private void LoadFileList(string sPath)
    {
        m_oFileButtonPool.FreeAll();
        m_oFileList.RemoveAllItem();

        System.IO.DirectoryInfo oDir = new System.IO.DirectoryInfo(sPath);
        System.IO.FileInfo[] oInfos = oDir.GetFiles("*.json");
                
        Array.Sort(oInfos , 
             (System.IO.FileInfo f1, System.IO.FileInfo f2) => f2.LastWriteTime.CompareTo(f1.LastWriteTime));

        foreach (System.IO.FileInfo oInfo in oInfos)
        {
            if (MapSaveLoad.IsSaveFileVersionLoadCompatible(MapSaveLoad.GetSaveFileVersion(System.IO.Path.GetFileNameWithoutExtension(oInfo.Name) , MapManager.m_sbLoadInGameData)))
            {
                GameObject oNewObject = m_oFileButtonPool.GetFreeGameObject(0);

                ButtonFile oButton = oNewObject.GetComponent<ButtonFile>();


                oButton.m_oLabel.text = MapSaveLoad.RemoveVersionFromFileName(System.IO.Path.GetFileNameWithoutExtension(oInfo.Name));
                oButton.m_oDate.text = (oInfo.LastWriteTime).ToString();
                oButton.m_oFileInfo = oInfo;
                // Resetting the delegate before += keeps a reused pooled button from calling
                // OnFileListClick more than once.
                oButton.m_oButtonFileCallback = null;
                oButton.m_oButtonFileCallback += OnFileListClick;
                m_oFileList.AddITem(oNewObject);
            }
        }

        m_oFileList.ResetScrollBegin();
    }


    /// <summary>
    /// Only one button stays selected: the previous one is unselected before the new one is stored.
    /// Its version-free name is copied into the input.
    /// </summary>
    void OnFileListClick(ButtonFile oButton)
    {
        if (m_oCurrentButtonFile != null)
        {
            m_oCurrentButtonFile.Unselect();
            m_oCurrentButtonFile = null;
        }
        m_oCurrentButtonFile = oButton;
        m_oCurrentFileName = MapSaveLoad.RemoveVersionFromFileName(System.IO.Path.GetFileNameWithoutExtension(oButton.m_oFileInfo.Name));
        m_oFileNameInput.text = m_oCurrentFileName;
    }  

    /// <summary>
    /// Typing drops any list selection and strips an extension, so "castle.json" becomes "castle".
    /// </summary>
    public void OnFileInputChange()
    {
        if(m_oCurrentButtonFile!=null)
        {
            m_oCurrentButtonFile.Unselect();
            m_oCurrentButtonFile = null;
        }
        m_oCurrentFileName = System.IO.Path.GetFileNameWithoutExtension(m_oFileNameInput.text);
    }

    /// <summary>
    /// Load with no selection shows an OK-only prompt. Load while already in InGameState asks
    /// yes/no because progress will be lost. Otherwise it loads at once. Save asks before
    /// overwriting an existing versioned file, and otherwise saves directly.
    /// </summary>
    public void Submit()
    {
        if (m_oMapAction == Action.LOAD_MAP)
        {
            if (m_oCurrentButtonFile == null)
            {
                m_oMessageBoxPanel.Show();
                MessageBox.MessageBoxConfig oConfig = new MessageBox.MessageBoxConfig();
                oConfig.m_oOnOKYesNextClose += MustSelectFile;
                oConfig.m_sTitleDisplayed = ScriptLocalization.SETTING_LOAD;
                oConfig.m_sDescriptionDisplayed = ScriptLocalization.SETTING_LOAD_SELECTI_A_FILE;
                oConfig.m_oMessageBoxButtonTag = MessageBoxButton.MESSAGE_BUTTON_OK;
                m_oMessageBox.StartMessageBox(oConfig);

            }
            else if (Managers.m_oGameStateManager.CurrentState is InGameState)
            {
                m_oMessageBoxPanel.Show();
                MessageBox.MessageBoxConfig oConfig = new MessageBox.MessageBoxConfig();
                oConfig.m_oOnOKYesNextClose += Load;   
                oConfig.m_oOnCancelNoBack += CancelMessageBox;
                oConfig.m_sTitleDisplayed = ScriptLocalization.SETTING_LOAD;
                oConfig.m_sDescriptionDisplayed = ScriptLocalization.SETTING_PROGRESSION_LOST;
                oConfig.m_oMessageBoxButtonTag = MessageBoxButton.MESSAGE_BUTTON_YES_NO;
                m_oMessageBox.StartMessageBox(oConfig);
            }
            else
            {
                Load();
            }
        }
        else if (MapSaveLoad.IsSaveFileExist(MapSaveLoad.AddVersionToFileName(m_oCurrentFileName)))
        {            
            m_oMessageBoxPanel.Show();
            MessageBox.MessageBoxConfig oConfig = new MessageBox.MessageBoxConfig();
            oConfig.m_oOnOKYesNextClose += Save;
            oConfig.m_oOnCancelNoBack += CancelMessageBox;
            oConfig.m_sTitleDisplayed = ScriptLocalization.SETTING_SAVE;
            oConfig.m_sDescriptionDisplayed = ScriptLocalization.SETTING_SAVE_EREASE_FILE;
            oConfig.m_oMessageBoxButtonTag = MessageBoxButton.MESSAGE_BUTTON_YES_NO;
            m_oMessageBox.StartMessageBox(oConfig);
            
        }       
        else
        {
            Save();            
        }
    }

    /// <summary>
    /// Only closes the prompt, so the panel stays open for a selection.
    /// </summary>
    void MustSelectFile()
    {
        m_oMessageBoxPanel.Hide(); 
    }

    /// <summary>
    /// Needs m_oCurrentButtonFile, which Submit checks first. The stored map name keeps its version
    /// part, unlike the list label. After setting it, the InGame scene is loaded.
    /// </summary>
    void Load()
    {
        m_oMessageBoxPanel.Hide(); 
        Hide();
        SandboxManager.m_bIsActive = false;
        
        MapManager.m_sMapFileName = System.IO.Path.GetFileNameWithoutExtension(m_oCurrentButtonFile.m_oFileInfo.Name);
        MapManager.m_bNewGame = false;
        GlobalTools.m_oLoadLevel.LoadLevelAndSwitchState("InGame",typeof(InGameState));
    }
    /// <summary>
    /// Saves under the current name with the version appended, through the MapManager's saver.
    /// </summary>
    void Save()
    {
        m_oMessageBoxPanel.Hide(); 
        Hide();
        MapManager.m_sMapManager.m_oMapSaveLoad.Save(MapSaveLoad.AddVersionToFileName(m_oCurrentFileName));
    }

    void CancelMessageBox()
    {
        m_oMessageBoxPanel.Hide(); 
    }

    /// <summary>
    /// Enter acts the same as the submit button.
    /// </summary>
    public override void OnEnterPress()
    {
        base.OnEnterPress();
        Submit();
    }

    /// <summary>
    /// Shortcuts stay off while the panel is shown; Hide and OnDisable turn them back on.
    /// </summary>
    public override void Show()
    {
        base.Show(); 
        Singleton<Shortcut>.m_sInstance.enabled = false;
    }
    public override void Hide()
    {
        base.Hide();
        Singleton<Shortcut>.m_sInstance.enabled = true;
    }
}
