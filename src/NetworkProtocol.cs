/// <summary>
/// Names two transports, Http and WebSocket, with implicit values 0 and 1.
/// </summary>
public enum NetworkProtocol
{
	Http,
	WebSocket,
}
