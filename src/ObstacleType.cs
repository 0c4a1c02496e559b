/// <summary>
/// Kinds of custom obstacles placed by ObstacleCreator; None uses its free-form index.
/// </summary>
public enum ObstacleType
{
    None,
}
