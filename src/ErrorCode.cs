/// <summary>
/// Error numbers 100001 to 100004 for WebSocket connect, receive, send and closed failures.
/// </summary>
public static class ErrorCode
{
	public const int ERR_WebSocketConnectError = 100001;
	public const int ERR_WebSocketRecvError = 100002;
	public const int ERR_WebSocketSendError = 100003;
	public const int ERR_WebSocketClosed = 100004;
}
