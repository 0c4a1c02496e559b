/// <summary>
/// Marks an AChannel as Connect or Accept; AChannel fixes this in its constructor.
/// </summary>
public enum ChannelType
{
	Connect,
	Accept,
}
