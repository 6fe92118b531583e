/// <summary>
/// The game clock's units, as DayNight counts them (DayToInGameSecond is days * 24 hours).
/// </summary>
public static class TimeManager
{
	public const int HourPerDays = 24;
	public const int MinutePerHour = 60;
}
