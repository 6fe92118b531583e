/*
 * Holds UI strings in one dictionary per language, keyed by TextId, and returns them through
 * GetText. Awake builds the empty dictionaries and fills them through InitText, but only on the
 * first instance; a duplicate returns before the base Awake or the table setup. Only the English
 * table receives entries, and the shown code fixes the current language at EN, so GetText always
 * reads the English dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
//--------------------------------------------------
// Display all text belonging to the game
//--------------------------------------------------
public class LocalizeManager : Manager
{
    /// <summary>
    /// Values are not contiguous: NO_TEXT_ID is -1, MENU_RESUME starts at 0 and ___GUI___ jumps to
    /// 1000, so LOAD_FILE_TITLE is 1001 and NB_TEXT_LOCALIZED is 1003, which is not a count of
    /// entries.
    /// </summary>
    public enum TextId
    {
        NO_TEXT_ID = -1,

        MENU_RESUME,
        MENU_LEVEL_MENU,
        MENU_OPTION,
        MENU_RESTART,
        MENU_MAIN,
        START_GAME,
        SCORE,
        NEW_HIGH_SCORE,
        TOTAL_POINTS,
        TOTAL_POINTS_SHORT,
        LOADING,
        EASY,
        NORMAL,
        HARD,
        CREDITS,
        CONTACT,
        PLAY_TUTORIAL,
        PLAY_INTRO_STORY,
        PLAY_CREDITS,
        SOUND_ON,
        SOUND_OFF,
        QUIT_GAME,
        CLOSE,
        OK,
        CANCEL,
        PROGRESSION_ERASED,
        SOUND,
        MUSIC,
        ON,
        OFF,
        GO_END,
		
		___GUI___ = 1000,
		LOAD_FILE_TITLE,
		SAVE_FILE_TITLE,
		
        NB_TEXT_LOCALIZED,
    };
	
    /// <summary>
    /// NB_LANGUAGE is 2 and sizes the per-language dictionary array.
    /// </summary>
    enum Language
    {
        EN, 
        FR, 
        NB_LANGUAGE, 
    };

    private Language eCurentLanguage = Language.EN;

    public int m_iNbFemaleName;
    public int m_iNBMaleName;
    public int m_iNBHumanStory;
    public int m_iNBPlanetName;

    /// <summary>
    /// The array slots stay null until Awake allocates them, so GetText on an instance that skipped
    /// that step has no dictionary to read.
    /// </summary>
    private Dictionary<TextId, string>[] sTextList = new Dictionary<TextId, string>[(int)Language.NB_LANGUAGE];

    //-------------------------------------------------------------------, 

    public override void Awake()
    {
		if( !DontDestroyOnLoadMono.IsFirstInstance(this) )
			return;
		
		base.Awake();
        // Allocates one empty dictionary per language, including FR, which InitText leaves empty.
        for (int indexLanguage = 0; indexLanguage < (int)Language.NB_LANGUAGE; indexLanguage++)
        {
            sTextList[indexLanguage] = new Dictionary<TextId, string>();
        }
        InitText();
    }

    //-------------------------------------------------------------------, 

    void InitText()
    {
        //--------------------------------------------------------------------------------add new text here, 
        sTextList[(int)Language.EN][TextId.MENU_RESUME] = "Resume";

        sTextList[(int)Language.EN][TextId.MENU_LEVEL_MENU] = "Planet Map";

        sTextList[(int)Language.EN][TextId.MENU_OPTION] = "Options";

        sTextList[(int)Language.EN][TextId.MENU_RESTART] = "Restart";

        sTextList[(int)Language.EN][TextId.MENU_MAIN] = "Main Menu";

        sTextList[(int)Language.EN][TextId.TOTAL_POINTS] = "Points";

        sTextList[(int)Language.EN][TextId.TOTAL_POINTS_SHORT] = "Pts";

        sTextList[(int)Language.EN][TextId.NEW_HIGH_SCORE] = "New High Score!";

        sTextList[(int)Language.EN][TextId.SCORE] = "Score";

        sTextList[(int)Language.EN][TextId.EASY] = "EASY";

        sTextList[(int)Language.EN][TextId.NORMAL] = "NORMAL";

        sTextList[(int)Language.EN][TextId.HARD] = "HARD";

        sTextList[(int)Language.EN][TextId.START_GAME] = "START";

        sTextList[(int)Language.EN][TextId.LOADING] = "Loading";

		sTextList[(int)Language.EN][TextId.PLAY_TUTORIAL] = "Replay Tutorial";

		sTextList[(int)Language.EN][TextId.PLAY_INTRO_STORY] = "Replay Intro";

		sTextList[(int)Language.EN][TextId.PLAY_CREDITS] = "Credits";

		sTextList[(int)Language.EN][TextId.SOUND_ON] = "SOUND ON";

		sTextList[(int)Language.EN][TextId.SOUND_OFF] = "SOUND OFF";

		sTextList[(int)Language.EN][TextId.QUIT_GAME] = "Exit";

		sTextList[(int)Language.EN][TextId.CLOSE] = "Close";

		sTextList[(int)Language.EN][TextId.OK] = "Ok";

		sTextList[(int)Language.EN][TextId.CANCEL] = "Cancel";

		sTextList[(int)Language.EN][TextId.PROGRESSION_ERASED] = "Any progress will be lost. Continue?";

		sTextList[(int)Language.EN][TextId.SOUND] = "Sound";

		sTextList[(int)Language.EN][TextId.MUSIC] = "Music";

		sTextList[(int)Language.EN][TextId.ON] = "On";

		sTextList[(int)Language.EN][TextId.OFF] = "Off";

		sTextList[(int)Language.EN][TextId.GO_END] = "Report to Bossbot";

		sTextList[(int)Language.EN][TextId.CONTACT] = "Contact";
    }
	
	//--------------------------------------------------
	// Get a string from the Dictionnary base on enum
	//--------------------------------------------------
	public string GetText(TextId oTextId)
	{
		//return text from current the current language
		string sText;
		// A missing or null entry falls back to a marker built from the enum name with no space;
		// e.g. TextId.LOAD_FILE_TITLE gives "Text Not FoundLOAD_FILE_TITLE".
		if(!sTextList[(int)eCurentLanguage].TryGetValue(oTextId, out sText) || sText == null)
			return "Text Not Found" + oTextId.ToString();
		else
			return sText;
	}
}
