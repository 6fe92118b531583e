/*
 * Builds one in-memory table of event settings, one GameEventConfigRow per ScenarioConfigType, and
 * exposes it through the static Instance. Initializing the static field Instance creates the
 * instance field Rows and then runs the private constructor, which adds the three scenario rows.
 * Each row is built from five lists and two plain numbers, one after the fourth list and one after
 * the fifth. Each list pairs the four event types GOOD_EVENT, NEUTRAL, BAD_EVENT and HUNTER_ATTACK
 * with a float. Readers look up a row by scenario in Instance.Rows, which is public and mutable,
 * so a change made there is seen by every later reader.
 */
using System.Collections.Generic;

public class GameEventConfigBase
{
    /// <summary>
    /// Private, so outside code cannot build a second table; the shared instance is the one
    /// assigned to Instance. Instance field initializers run before this body, so Rows already
    /// exists here. Dictionary.Add throws ArgumentException if a key is added twice, so each
    /// ScenarioConfigType may appear in only one Add call.
    /// </summary>
    private GameEventConfigBase()
    {
        // Every list keeps the event types in the same order, GOOD_EVENT, NEUTRAL, BAD_EVENT,
        // HUNTER_ATTACK, so a value for one type sits at the same position in each list. For
        // DEFAULT_SCENARIO the first list runs 1, 7, 15, 20 and the final argument is 1.
        Rows.Add(ScenarioConfigType.DEFAULT_SCENARIO, new GameEventConfigRow(new List<Pair<GameEventType, float>>() {new Pair<GameEventType, float>(GameEventType.GOOD_EVENT, 1)
                            ,new Pair<GameEventType, float>(GameEventType.NEUTRAL, 7)
                            ,new Pair<GameEventType, float>(GameEventType.BAD_EVENT, 15)
                            ,new Pair<GameEventType, float>(GameEventType.HUNTER_ATTACK, 20),}, new List<Pair<GameEventType, float>>() {new Pair<GameEventType, float>(GameEventType.GOOD_EVENT, 2)
                            ,new Pair<GameEventType, float>(GameEventType.NEUTRAL, 2)
                            ,new Pair<GameEventType, float>(GameEventType.BAD_EVENT, 5)
                            ,new Pair<GameEventType, float>(GameEventType.HUNTER_ATTACK, 7),}, new List<Pair<GameEventType, float>>() {new Pair<GameEventType, float>(GameEventType.GOOD_EVENT, 0)
                            ,new Pair<GameEventType, float>(GameEventType.NEUTRAL, 5)
                            ,new Pair<GameEventType, float>(GameEventType.BAD_EVENT, 10)
                            ,new Pair<GameEventType, float>(GameEventType.HUNTER_ATTACK, 1),}, new List<Pair<GameEventType, float>>() {new Pair<GameEventType, float>(GameEventType.GOOD_EVENT, 0)
                            ,new Pair<GameEventType, float>(GameEventType.NEUTRAL, 1)
                            ,new Pair<GameEventType, float>(GameEventType.BAD_EVENT, 1)
                            ,new Pair<GameEventType, float>(GameEventType.HUNTER_ATTACK, 1),}, 0, new List<Pair<GameEventType, float>>() {new Pair<GameEventType, float>(GameEventType.GOOD_EVENT, 1)
                            ,new Pair<GameEventType, float>(GameEventType.NEUTRAL, 1)
                            ,new Pair<GameEventType, float>(GameEventType.BAD_EVENT, 5)
                            ,new Pair<GameEventType, float>(GameEventType.HUNTER_ATTACK, 10),}, 1));
        // ALT_SCENARIO has larger first-list values (1, 10, 50, 80), an all-zero second list, a
        // last list that drops to 0 for BAD_EVENT and HUNTER_ATTACK, and a final argument of 2.
        Rows.Add(ScenarioConfigType.ALT_SCENARIO, new GameEventConfigRow(new List<Pair<GameEventType, float>>() {new Pair<GameEventType, float>(GameEventType.GOOD_EVENT, 1)
                            ,new Pair<GameEventType, float>(GameEventType.NEUTRAL, 10)
                            ,new Pair<GameEventType, float>(GameEventType.BAD_EVENT, 50)
                            ,new Pair<GameEventType, float>(GameEventType.HUNTER_ATTACK, 80),}, new List<Pair<GameEventType, float>>() {new Pair<GameEventType, float>(GameEventType.GOOD_EVENT, 0)
                            ,new Pair<GameEventType, float>(GameEventType.NEUTRAL, 0)
                            ,new Pair<GameEventType, float>(GameEventType.BAD_EVENT, 0)
                            ,new Pair<GameEventType, float>(GameEventType.HUNTER_ATTACK, 0),}, new List<Pair<GameEventType, float>>() {new Pair<GameEventType, float>(GameEventType.GOOD_EVENT, 0)
                            ,new Pair<GameEventType, float>(GameEventType.NEUTRAL, 10)
                            ,new Pair<GameEventType, float>(GameEventType.BAD_EVENT, 15)
                            ,new Pair<GameEventType, float>(GameEventType.HUNTER_ATTACK, 20),}, new List<Pair<GameEventType, float>>() {new Pair<GameEventType, float>(GameEventType.GOOD_EVENT, 0)
                            ,new Pair<GameEventType, float>(GameEventType.NEUTRAL, 1)
                            ,new Pair<GameEventType, float>(GameEventType.BAD_EVENT, 1)
                            ,new Pair<GameEventType, float>(GameEventType.HUNTER_ATTACK, 1),}, 0, new List<Pair<GameEventType, float>>() {new Pair<GameEventType, float>(GameEventType.GOOD_EVENT, 5)
                            ,new Pair<GameEventType, float>(GameEventType.NEUTRAL, 1)
                            ,new Pair<GameEventType, float>(GameEventType.BAD_EVENT, 0)
                            ,new Pair<GameEventType, float>(GameEventType.HUNTER_ATTACK, 0),}, 2));
        // RANDOM_SCENARIO puts 100 for every type in its third list and 0 for every type in its
        // fourth; its last list (1, 1, 5, 10) and final argument 1 match DEFAULT_SCENARIO.
        Rows.Add(ScenarioConfigType.RANDOM_SCENARIO, new GameEventConfigRow(new List<Pair<GameEventType, float>>() {new Pair<GameEventType, float>(GameEventType.GOOD_EVENT, 1)
                            ,new Pair<GameEventType, float>(GameEventType.NEUTRAL, 10)
                            ,new Pair<GameEventType, float>(GameEventType.BAD_EVENT, 20)
                            ,new Pair<GameEventType, float>(GameEventType.HUNTER_ATTACK, 20),}, new List<Pair<GameEventType, float>>() {new Pair<GameEventType, float>(GameEventType.GOOD_EVENT, 2)
                            ,new Pair<GameEventType, float>(GameEventType.NEUTRAL, 2)
                            ,new Pair<GameEventType, float>(GameEventType.BAD_EVENT, 7)
                            ,new Pair<GameEventType, float>(GameEventType.HUNTER_ATTACK, 10),}, new List<Pair<GameEventType, float>>() {new Pair<GameEventType, float>(GameEventType.GOOD_EVENT, 100)
                            ,new Pair<GameEventType, float>(GameEventType.NEUTRAL, 100)
                            ,new Pair<GameEventType, float>(GameEventType.BAD_EVENT, 100)
                            ,new Pair<GameEventType, float>(GameEventType.HUNTER_ATTACK, 100),}, new List<Pair<GameEventType, float>>() {new Pair<GameEventType, float>(GameEventType.GOOD_EVENT, 0)
                            ,new Pair<GameEventType, float>(GameEventType.NEUTRAL, 0)
                            ,new Pair<GameEventType, float>(GameEventType.BAD_EVENT, 0)
                            ,new Pair<GameEventType, float>(GameEventType.HUNTER_ATTACK, 0),}, 0, new List<Pair<GameEventType, float>>() {new Pair<GameEventType, float>(GameEventType.GOOD_EVENT, 1)
                            ,new Pair<GameEventType, float>(GameEventType.NEUTRAL, 1)
                            ,new Pair<GameEventType, float>(GameEventType.BAD_EVENT, 5)
                            ,new Pair<GameEventType, float>(GameEventType.HUNTER_ATTACK, 10),}, 1));
    }
    
    /// <summary>
    /// Static initializers run in declaration order, so this one runs before
    /// comparerScenarioConfigType below is assigned. The field is not readonly, so assigning a new
    /// object replaces the table for every later reader.
    /// </summary>
    public static GameEventConfigBase Instance = new GameEventConfigBase();
    
    /// <summary>
    /// Created with comparerScenarioConfigType. When Instance is built, that static field is still
    /// null, so Dictionary falls back to the default equality comparer for ScenarioConfigType.
    /// </summary>
    public Dictionary<ScenarioConfigType, GameEventConfigRow> Rows = new Dictionary<ScenarioConfigType, GameEventConfigRow>(comparerScenarioConfigType);

    /// <summary>
    /// Assigned after Instance, so dictionaries created before this line receive null instead.
    /// Moving this declaration above Instance would change which comparer Instance.Rows uses.
    /// </summary>
    public static EnumComparer<ScenarioConfigType> comparerScenarioConfigType = new EnumComparer<ScenarioConfigType>();
}
