/// <summary>
/// The hall boat's day and night looks.
/// </summary>
public enum BoatType
{
    DayTime,
    Night,
}
