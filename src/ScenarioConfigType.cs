/// <summary>
/// Three scenario choices valued 0 to 2, with DEFAULT_SCENARIO as the zero value.
/// </summary>
public enum ScenarioConfigType
{
    DEFAULT_SCENARIO,
    ALT_SCENARIO,
    RANDOM_SCENARIO
}
