/// <summary>
/// Touch states of BowlingCtrl; Lua passes them as integers.
/// </summary>
public enum BowlingStateType
{
    None = 0,
    Set = 1,
    Shoot = 2,
}
