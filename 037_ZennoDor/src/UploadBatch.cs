/// <summary>
/// Holds the file names, put-file requests and progress popup for one upload batch.
/// </summary>
internal sealed class UploadBatch
	{
	internal string[] FileNames;
	internal DataLoader.RequestPutFile[] PutRequests;
	internal GarraTix.IAsyncProgressPopup ProgressPopup;

	public UploadBatch()
		{
		}
	}
