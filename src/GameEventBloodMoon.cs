/// <summary>
/// Blood moon variant of the experience boost: it starts the weather effect on happen and resume,
/// and stops it on end.
/// </summary>
public class GameEventBloodMoon : GameEventBoostEXP
{
    public override void Happen()
    {
        base.Happen();
        WeatherManager.m_sInstance.StartBloodMoon(true);
    }

    public override void ResumeEvent()
    {
        base.ResumeEvent();
        WeatherManager.m_sInstance.StartBloodMoon(false);
    }

    public override void EndEvent()
    {
        base.EndEvent();
        WeatherManager.m_sInstance.StopBloodMoon();
    }
}
