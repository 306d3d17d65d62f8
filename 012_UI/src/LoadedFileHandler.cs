using RennoNo.UI.Module.Loading;
using ServerProtocol.Structure;

/// <summary>
/// What the module's loading tasks do with a file they received (ILoadedFileHandler; nothing implemented it): it is
/// written to the local store. A file's new tail (the task asked from the size the store had) is appended; a whole file
/// is written anew, or, when the task loaded its whole period again, only if its content differs. The sorting
/// watcher sorts what is written.
/// </summary>
internal class LoadedFileHandler : ILoadedFileHandler
{
    private readonly LocalFileProvider fileProvider;

    public LoadedFileHandler(LocalFileProvider fileProvider)
    {
        this.fileProvider = fileProvider ?? throw new System.ArgumentNullException(nameof(fileProvider));
    }

    public void Handle(BinaryFile binaryFile, bool fullLoading)
    {
        int received = binaryFile.BinaryData?.Length ?? 0;
        if (binaryFile.SizeOnClient > 0 && binaryFile.SizeOnClient + received == binaryFile.SizeOnServer)
            fileProvider.AppendFile(binaryFile);
        else
            fileProvider.CreateFile(binaryFile, fullLoading);
    }
}
