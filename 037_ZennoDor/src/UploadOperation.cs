using ZennoDor;
using Newtonsoft.Json;

using System.Threading;
using System.Threading.Tasks;

using GarraTix;

/// <summary>
/// Абстрактный класс действия пользователя: это может быть загрузка файла на сервер, или
/// удаление файла, или что-нибудь еще, что может быть определено.
/// </summary>
internal abstract class UploadOperation
{
    /// <summary>
    /// конструктор
    /// </summary>
    /// <param name="Url">Ip клиента к которому подключиться</param>
    /// <param name="Port">Порт подключения</param>
    /// <param name="User">Имя пользователя</param>
    /// <param name="Pass">Пароль</param>
    internal UploadOperation(string Url, int Port, string User, string Pass)
    {
        Host = Url;
        this.Port = Port;
        UserName = User;
        Password = Pass;
        UploadGate.Reset();
    }

    protected string Host;
    protected int Port;
    protected string UserName;
    protected string Password;

    protected const int MaxFileSize = 100000;

    internal string ResultPrefix;
    internal string ProgressTitle;
    internal string CancelMessage;
    internal string SuccessMessage;
    internal string FailureMessage;
    internal string PopupTitle;
    internal string PopupMessageFormat;
    internal string StatusText;
    internal string WarningText;
    internal string HelpText;
    internal string DetailText;

    /// <summary>
    /// Событие которое сигнализирует, была ли остановленна задача
    /// </summary>
    protected ManualResetEvent UploadGate = new ManualResetEvent(false);

    /// <summary>
    /// Всплывающее окно прогресса операции
    /// </summary>
    protected IAsyncProgressPopup ProgressPopup = new AsyncProgressPopup();

    internal static readonly JsonSerializer Serializer = JsonSerializer.Create(new JsonSerializerSettings()
    {
        ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
        DateFormatHandling = DateFormatHandling.IsoDateFormat,
        TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple,
        TypeNameHandling = TypeNameHandling.All
    });

    /// <summary>
    /// Задача, которая выполняет асинхронную операцию
    /// </summary>
    /// <param name="fileNames">Список имен</param>
    /// <param name="desktop">Рабочий стол схемы</param>
    /// <param name="token">Токен отмены</param>
    /// <returns>Задача с результатом операции</returns>
    internal abstract Task<UploadOperation> StartAsync(string[] fileNames, DesktopStore desktop, CancellationToken token = default);
}
