internal sealed class FileUploadState
{
    internal string[] FileNames;
    internal DataLoader.RequestPutFile[] PutFileRequests;
    internal GarraTix.IAsyncProgressPopup ProgressPopup;
}
