using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using RennoNo.UI.Module.Loading.LoadingTask;

namespace RennoNo.UI.Module
{
  /// <summary>
  /// Переводчик сообщения лога, содержащий набор переводчиков для разных типов сообщений.
  /// </summary>
  public class LogMessageTranslator : ILogMessageTranslator
  {
    /// <summary>
    /// Order counts: the first translator that returns true wins and the rest are skipped.
    /// </summary>
    private readonly ILogMessageTranslator[] logMessageTranslators;

    /// <summary>
    /// Инициализирует экземпляр класса <see cref="T:RennoNo.UI.Module.LogMessageTranslator" />.
    /// </summary>
    /// <param name="translators">Набор переводчиков.</param>
    public LogMessageTranslator(IEnumerable<ILogMessageTranslator> translators)
    {
      // Copied once, so later changes to the source sequence do not affect translation.
      this.logMessageTranslators = translators.ToArray<ILogMessageTranslator>();
    }

    /// <summary>
    /// Инициализирует экземпляр класса <see cref="T:RennoNo.UI.Module.LogMessageTranslator" />.
    /// </summary>
    /// <param name="translators">Набор переводчиков.</param>
    public LogMessageTranslator(params ILogMessageTranslator[] translators)
    {
      this.logMessageTranslators = translators;
    }

    /// <summary>Переводит сообщения лога в интерфейсе пользователя.</summary>
    /// <param name="logMessage">Сообщение лога.</param>
    /// <returns>Успешность перевода.</returns>
    public bool Translate(LogMessageEventArgsBase logMessage)
    {
      // Returns false when no translator accepts the message, including for an empty set.
      return Enumerable.Any<ILogMessageTranslator>((IEnumerable<ILogMessageTranslator>) this.logMessageTranslators, (Func<ILogMessageTranslator, bool>) (t => t.Translate(logMessage)));
    }
  }

  /// <summary>
  /// Переводчик <see cref="T:RennoNo.UI.Module.LogMessageEventArgsBase" /> для типов <see cref="T:RennoNo.UI.Module.Loading.LoadingTask.FileLoadedLogMessageEventArgs" />, <see cref="T:RennoNo.UI.Module.Loading.LoadingTask.StartLoadingLogMessageEventArgs" />, <see cref="T:RennoNo.UI.Module.Loading.LoadingTask.GettingExclusiveAccessLogMessageEventArgs" /> и <see cref="T:RennoNo.UI.Module.Loading.LoadingTask.ExclusiveAccessObtainedLogMessageEventArgs" />.
  /// Производит пустой перевод для остальных типов.
  /// </summary>
  public class BasicLogMessageTranslator : ILogMessageTranslator
  {
    /// <summary>
    /// Строка формата для <see cref="T:RennoNo.UI.Module.Loading.LoadingTask.FileLoadedLogMessageEventArgs" />.
    /// </summary>
    [Translatable]
    public string str_FileLoaded = "Загружен файл {0}";
    /// <summary>
    /// Строка формата для <see cref="T:RennoNo.UI.Module.Loading.LoadingTask.StartLoadingLogMessageEventArgs" />.
    /// </summary>
    [Translatable]
    public string str_StartLoading = "Начало обработки";
    /// <summary>
    /// Строка формата для <see cref="T:RennoNo.UI.Module.Loading.LoadingTask.GettingExclusiveAccessLogMessageEventArgs" />.
    /// </summary>
    [Translatable]
    public string str_GettingAccess = "Попытка получения доступа к монопольному ресурсу";
    /// <summary>
    /// Строка формата для <see cref="T:RennoNo.UI.Module.Loading.LoadingTask.ExclusiveAccessObtainedLogMessageEventArgs" />.
    /// </summary>
    [Translatable]
    public string str_AccessObtained = "Получен доступ к монопольному ресурсу";

    /// <summary>Переводит сообщения лога в интерфейсе пользователя.</summary>
    /// <param name="logMessage">Сообщение лога.</param>
    /// <returns>Успешность перевода.</returns>
    public virtual bool Translate(LogMessageEventArgsBase logMessage)
    {
      string logMessageFormatString = (string) null;
      if (logMessage is FileLoadedLogMessageEventArgs)
        logMessageFormatString = this.str_FileLoaded;
      else if (logMessage is StartLoadingLogMessageEventArgs)
        logMessageFormatString = this.str_StartLoading;
      else if (logMessage is GettingExclusiveAccessLogMessageEventArgs)
        logMessageFormatString = this.str_GettingAccess;
      else if (logMessage is ExclusiveAccessObtainedLogMessageEventArgs)
        logMessageFormatString = this.str_AccessObtained;
      // Other types are left untouched, so a later translator in the chain can take them.
      if (logMessageFormatString == null)
        return false;
      logMessage.SetTranslatedFormatString(logMessageFormatString);
      return true;
    }
  }

  /// <summary>
  /// Переводчик <see cref="T:RennoNo.UI.Module.LogMessageEventArgsBase" /> для типов <see cref="T:RennoNo.UI.Module.Loading.LoadingTask.AttemptFailedLogMessageEventArgs" />.
  /// </summary>
  public class AttemptFailedLogMessageTranslator : ILogMessageTranslator
  {
    /// <summary>
    /// Строка формата для <see cref="T:RennoNo.UI.Module.Loading.LoadingTask.AttemptFailedLogMessageEventArgs" />.
    /// </summary>
    [Translatable]
    public string str_AttemptFailed = "Невозможно автоматически загрузить файл. Возможно, он был загружен ранее." + Environment.NewLine + "Попробуйте выбрать и загрузить его вручную.";

    /// <summary>Переводит сообщения лога в интерфейсе пользователя.</summary>
    /// <param name="logMessage">Сообщение лога.</param>
    /// <returns>Успешность перевода.</returns>
    public bool Translate(LogMessageEventArgsBase logMessage)
    {
      if (!(logMessage is AttemptFailedLogMessageEventArgs))
        return false;
      logMessage.SetTranslatedFormatString(this.str_AttemptFailed);
      return true;
    }
  }

  /// <summary>
  /// Переводчик <see cref="T:RennoNo.UI.Module.LogMessageEventArgsBase" /> для типов <see cref="T:RennoNo.UI.Module.Loading.LoadingTask.EmptyFileLoadedLogMessageEventArgs" />.
  /// </summary>
  public class EmptyFileLoadedLogMessageTranslator : ILogMessageTranslator
  {
    /// <summary>
    /// Строка формата для <see cref="T:RennoNo.UI.Module.Loading.LoadingTask.EmptyFileLoadedLogMessageEventArgs" />.
    /// </summary>
    [Translatable]
    public string str_EmptyFileLoaded = "В данных отсутсвуют записи. Данные не будут загружены";

    /// <summary>Переводит сообщения лога в интерфейсе пользователя.</summary>
    /// <param name="logMessage">Сообщение лога.</param>
    /// <returns>Успешность перевода.</returns>
    public bool Translate(LogMessageEventArgsBase logMessage)
    {
      if (!(logMessage is EmptyFileLoadedLogMessageEventArgs))
        return false;
      logMessage.SetTranslatedFormatString(this.str_EmptyFileLoaded);
      return true;
    }
  }

  /// <summary>
  /// Переводчик <see cref="T:RennoNo.UI.Module.LogMessageEventArgsBase" /> для типов <see cref="T:RennoNo.UI.Module.Loading.LoadingTask.TaskCompletedLogMessageEventArgs" />, <see cref="T:RennoNo.UI.Module.Loading.LoadingTask.TaskCancelledLogMessageEventArgs" />и <see cref="T:RennoNo.UI.Module.Loading.LoadingTask.TaskFailedLogMessageEventArgs" />.
  /// </summary>
  public class TaskEndedLogMessageTranslator : ILogMessageTranslator
  {
    /// <summary>
    /// Строка формата для <see cref="T:RennoNo.UI.Module.Loading.LoadingTask.TaskEndedLogMessageEventArgs" />.
    /// </summary>
    [Translatable]
    public string str_LoadedFilesCount = "Загружено файлов: {0}";
    /// <summary>
    /// Строка формата для <see cref="T:RennoNo.UI.Module.Loading.LoadingTask.TaskCompletedLogMessageEventArgs" />.
    /// </summary>
    [Translatable]
    public string str_LoadingCompleted = "Обработка завершена";
    /// <summary>
    /// Строка формата для <see cref="T:RennoNo.UI.Module.Loading.LoadingTask.TaskCancelledLogMessageEventArgs" />.
    /// </summary>
    [Translatable]
    public string str_LoadingCancelled = "Обработка не завершена. Обработка была прервана";
    /// <summary>
    /// Строка формата для <see cref="T:RennoNo.UI.Module.Loading.LoadingTask.TaskFailedLogMessageEventArgs" />.
    /// </summary>
    [Translatable]
    public string str_LoadingFailed = "Обработка не завершена. Возникла ошибка";

    /// <summary>Переводит сообщения лога в интерфейсе пользователя.</summary>
    /// <param name="logMessage">Сообщение лога.</param>
    /// <returns>Успешность перевода.</returns>
    public virtual bool Translate(LogMessageEventArgsBase logMessage)
    {
      // Checked first so the count is built only for task end messages.
      TaskEndedLogMessageEventArgs logMessage1 = logMessage as TaskEndedLogMessageEventArgs;
      if (logMessage1 == null)
        return false;
      // The count is formatted here, so the combined string holds no placeholder for it.
      string str1 = string.Format(this.str_LoadedFilesCount, (object) logMessage1.LoadedFilesCount);
      string str2 = (string) null;
      if (logMessage is TaskCompletedLogMessageEventArgs)
        str2 = this.str_LoadingCompleted;
      else if (logMessage is TaskCancelledLogMessageEventArgs)
        str2 = this.str_LoadingCancelled;
      else if (logMessage is TaskFailedLogMessageEventArgs)
        str2 = this.str_LoadingFailed;
      // A task end type not listed above is not translated.
      if (str2 == null)
        return false;
      // Example: a completed task with 3 files gives "Обработка завершена, Загружено файлов: 3".
      logMessage.SetTranslatedFormatString(string.Join(", ", str2, str1));
      return true;
    }
  }

  /// <summary>
  /// Переводчик <see cref="T:RennoNo.UI.Module.LogMessageEventArgsBase" /> для типов <see cref="T:RennoNo.UI.Module.Loading.LoadingTask.FileSizeWarningLogMessageEventArgs" /> и <see cref="T:RennoNo.UI.Module.Loading.LoadingTask.CheckFileSizeWarningLogMessageEventArgs" />.
  /// </summary>
  public class FileSizeLogMessageTranslator : ILogMessageTranslator
  {
    /// <summary>
    /// Строка формата для <see cref="T:RennoNo.UI.Module.Loading.LoadingTask.FileSizeWarningLogMessageEventArgs" />.
    /// </summary>
    [Translatable]
    public string str_FileSizeWarningMessage = "Размер файла {0} превышает максимальный допустимый размер {1}. Файл не будет загружен";
    /// <summary>
    /// Строка формата для <see cref="T:RennoNo.UI.Module.Loading.LoadingTask.CheckFileSizeWarningLogMessageEventArgs" />.
    /// </summary>
    [Translatable]
    public string str_CheckFileSizeWarningMessage = "Ошибка проверки размера файла {0}. Возможно условие превышения размера выполняется. Файл не будет загружен";

    /// <summary>Переводит сообщения лога в интерфейсе пользователя.</summary>
    /// <param name="logMessage">Сообщение лога.</param>
    /// <returns>Успешность перевода.</returns>
    public virtual bool Translate(LogMessageEventArgsBase logMessage)
    {
      string logMessageFormatString = (string) null;
      if (logMessage is FileSizeWarningLogMessageEventArgs)
        logMessageFormatString = this.str_FileSizeWarningMessage;
      else if (logMessage is CheckFileSizeWarningLogMessageEventArgs)
        logMessageFormatString = this.str_CheckFileSizeWarningMessage;
      if (logMessageFormatString == null)
        return false;
      logMessage.SetTranslatedFormatString(logMessageFormatString);
      return true;
    }
  }
}
