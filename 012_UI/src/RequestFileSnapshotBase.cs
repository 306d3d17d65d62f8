using ServerProtocol;

/// <summary>
/// Базовый снимок состояния задачи, загружающей файлы заданного типа с сервера.
/// </summary>
internal abstract class RequestFileSnapshotBase : FileLoadingTaskSnapshotBase
{
    /// <summary>
    /// Сервер, с которого загружаются файлы.
    /// </summary>
    public string Host { get; set; }
    /// <summary>
    /// Тип файлов.
    /// </summary>
    public RequestFileType FileType { get; set; }

    /// <summary>
    /// Создает объект класса <see cref="RequestFileSnapshotBase"/>.
    /// </summary>
    protected RequestFileSnapshotBase()
    {
        
    }

    /// <summary>
    /// Создает объект класса <see cref="RequestFileSnapshotBase"/>.
    /// </summary>
    /// <param name="host">Сервер, с которого загружаются файлы.</param>
    /// <param name="fileType">Тип файлов.</param>
    protected RequestFileSnapshotBase(string host, RequestFileType fileType)
    {
        // Host is later compared exactly with the server kit hosts when restoring, so it must be
        // stored in the same form those kits use.
        Host = host;
        FileType = fileType;
    }
}
