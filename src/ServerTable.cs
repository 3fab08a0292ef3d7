/// <summary>
/// Callback that receives a server result as one message string.
/// </summary>
public delegate void ServerResultCallback(string resultMessage);
