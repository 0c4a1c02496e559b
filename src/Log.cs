/// <summary>
/// Declares an empty Log class with no members.
/// </summary>
public class Log
{
}
