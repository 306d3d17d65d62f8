namespace AutoGRAPHChat.UI
{
	/// <summary>
	/// Which of a device's message files the chat asks the server for: the current ones (FileSource.ForneIn)
	/// or the historic ones (FileSource.MisIn).
	/// </summary>
	internal enum MessageFileType
	{
		Current,
		Historic,
	}
}
