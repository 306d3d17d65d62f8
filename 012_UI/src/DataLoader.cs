/*
 * Provides the small stores and sinks that the loading code works with. Pending file-loading task
 * snapshots are kept in an encrypted file named by the shell's scheme GUID inside its user data
 * folder, so each scheme has its own file. Reading that file also deletes it, so a saved list is
 * handed back once. Two run contexts supply the last tacho loading time: one reads and writes it
 * in the shell's view settings, and the other always reports DateTime.MinValue and discards
 * writes. A log sink forwards each Info message to a delegate.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GarraTix;
using RennoNo.Module.Settings;
using RennoNo.UI.Module;
using RennoNo.UI.Module.Loading.LoadingTask;

internal class FileLoadingSnapshotStore : SnapshotStoreBase
{
  private const string TasksWrapperFileNameExtensionTss = ".tss";
  private const bool EncryptFile = true;
  private IZennoDor zennoDor;
  private FileSerializer encrypter;
  private Guid schemeGuid;

  public IZennoDor Shell
  {
    get => this.zennoDor;
    set
    {
      IZennoDor zennoDor = value;
      // Assigning null is ignored, so the previous shell, serializer and GUID stay in place.
      if (zennoDor == null)
        return;
      this.zennoDor = value;
      this.encrypter = new FileSerializer(this.zennoDor);
      // The GUID is captured only at assignment, so the file name follows the scheme of the shell
      // as it was when it was set.
      this.schemeGuid = this.Shell.SchemeGuid;
    }
  }

  public void SaveSnapshots(List<IFileLoadingTaskSnapshot> snapshots)
  {
    FileSerializer encrypter = this.encrypter;
    // With no shell there is no serializer and nothing is written, and a null or empty list also
    // leaves any existing file untouched.
    if (encrypter == null)
      return;
    if (snapshots == null)
      return;
    if (!snapshots.Any<IFileLoadingTaskSnapshot>())
      return;
    this.encrypter.SaveEncrypted<List<IFileLoadingTaskSnapshot>>(this.TaskFilePath, snapshots, true);
  }

  public List<IFileLoadingTaskSnapshot> LoadSnapshots()
  {
    string taskFilePath = this.TaskFilePath;
    List<IFileLoadingTaskSnapshot> fileLoadingTaskSnapshotList = this.encrypter != null ? this.encrypter.ReadEncrypted<List<IFileLoadingTaskSnapshot>>(taskFilePath, true) : null;
    // The file is removed after reading so the same snapshots are not restored twice; File.Delete
    // does not throw when the file is absent.
    File.Delete(taskFilePath);
    return fileLoadingTaskSnapshotList;
  }

  /// <summary>
  /// For example, a scheme GUID g gives "g.tss" inside Shell.UserDataFolder.
  /// </summary>
  private string TaskFilePath => Path.Combine(this.Shell.UserDataFolder, this.schemeGuid.ToString() + ".tss");
}

internal class LastTachoLoadingStore : TaskRunContext
{
  private IZennoDor zennoDor;

  public IZennoDor Shell
  {
    get => this.zennoDor;
    set => this.zennoDor = value;
  }

  public DateTime LastRunDateTime
  {
    get
    {
      // Without a shell the getter reports DateTime.MinValue and the setter drops the value.
      return this.Shell == null ? DateTime.MinValue : this.Shell.GetMySettings(SettingsType.View, ElementType.None).FirstOrDefaultSetting<ViewSettings>().LastTachoLoadingDateTime;
    }
    set
    {
      if (this.Shell == null)
        return;
      this.Shell.GetMySettings(SettingsType.View, ElementType.None).FirstOrDefaultSetting<ViewSettings>().LastTachoLoadingDateTime = value;
    }
  }
}

internal class DisabledTachoLoadingStore : TaskRunContext
{
  private IZennoDor zennoDor;

  public IZennoDor Shell
  {
    get => this.zennoDor;
    set => this.zennoDor = value;
  }

  public DateTime LastRunDateTime
  {
    // Always MinValue, and writes are ignored.
    get => DateTime.MinValue;
    set
    {
    }
  }
}

/// <summary>
/// Предоставляет возможность публикации сообщений в окно лога.
/// </summary>
internal class ActionLogSink : LogSinkBase
{
  /// <summary>
  /// Every message given to Info is passed to this delegate unchanged.
  /// </summary>
  private readonly Action<LogMessageEventArgsBase> action;

  /// <see cref="T:LogSinkBase" />
  public ActionLogSink(Action<LogMessageEventArgsBase> logAction) => this.action = logAction;

  /// <see cref="T:LogSinkBase" />
  public virtual void Info(LogMessageEventArgsBase logMessage) => this.action(logMessage);
}
