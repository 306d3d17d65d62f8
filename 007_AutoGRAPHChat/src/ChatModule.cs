/*
 * Defines a messaging module for a host shell, plus the data and event-argument types that carry
 * device, message, file, read and error information. ChatModule answers the host's calls through
 * IAutoGRAPHModule. It hands out view settings for any element and per-unit settings only for
 * units. It reports every validation as false, and its import and lifecycle members do nothing.
 * The event-argument classes set their values once in the constructor and expose them through
 * read-only properties. ModIndSettings fills in default folders, timing values and sound on
 * construction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using GarraTix;

namespace AutoGRAPHChat;

[ModuleInfo("Driver display: Messaging", "Basic", "Messaging between driver displays and the dispatcher", "Chat",
    false)]
public class ChatModule : IViewer, IAutoGRAPHModule, IChat
{
    #region Variables

    protected IZennoDor _shell;

    #endregion

    #region IAutoGRAPHModule Members

    /// <summary>
    /// Returns a pair of empty strings only when asked about IDeviceDataHandler, and null for any
    /// other type.
    /// </summary>
    Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type type)
    {
        return type == typeof (IDeviceDataHandler)
            ? new Tuple<string, string>(string.Empty, string.Empty)
            : null;
    }

    IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IZennoDor shellProvider, SettingsType type,
        ElementType element)
    {
        // Callers must handle null here: it is returned for ModInd settings on non-unit elements
        // and for any settings type other than the two handled below.
        switch (type)
        {
            case SettingsType.ViewSetting:
                // A fresh ViewSettings is built on every call, regardless of element, so no two
                // callers share one settings object.
                return new IAutoGRAPHSettings[] {new ViewSettings()};

            case SettingsType.ModIndSetting:
                // Per-unit settings exist only for ElementType.Unit; any other element gets null
                // rather than an empty array.
                return element == ElementType.Unit ? new IAutoGRAPHSettings[] {new ModIndSettings()} : null;

            default:
                return null;
        }
    }

    void IAutoGRAPHModule.Initialize(IZennoDor shellProvider)
    {
    }

    SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IZennoDor shellProvider, object settings,
        List<string> errorMessages, Guid senderGuid)
    {
        // Always returns false with the same settings object it was given, and never adds to
        // errorMessages.
        return new SettingsValidateResult(false, settings);
    }

    /// <summary>
    /// FireChanges, Close and InvalidSources are virtual no-ops, so a derived module can react to
    /// setting changes, shutdown or source changes by overriding them.
    /// </summary>
    public virtual void FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element,
        PrevSettingsDelegates previousSettings, Guid senderGuid)
    {
    }

    public virtual void Close(IZennoDor shellProvider)
    {
    }

    public virtual void InvalidSources(IZennoDor shellProvider, SourceChangeType changeType, Guid senderGuid)
    {
    }

    /// <summary>
    /// Both import overloads ignore their inputs and leave every ref output exactly as the caller
    /// passed it.
    /// </summary>
    void IAutoGRAPHModule.ImportSettings(ElementType type, string exportVersion, Dictionary<string, string> integerToGuid,
        object viewSettings, object modIndSettings, ref object exportedViewSettings, ref object exportedModIndSettings,
        ref object exportedUserSettings, ref object exportedMapSettings, int version)
    {
    }

    void IAutoGRAPHModule.ImportSettings(ElementType type, string exportVersion, Dictionary<string, Dictionary<string, ElementImportData>> integerToGuid,
        object viewSettings, object modIndSettings, ref object exportedViewSettings, ref object exportedModIndSettings,
        ref object exportedUserSettings, ref object exportedMapSettings, int version)
    {
    }

    IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor shellProvider, Guid element)
    {
        // An empty iterator, so enumerating the result yields no settings at all.
        yield break;
    }

    #endregion
}

/// <summary>
/// Plain mutable holder for one device's identity; every property can be changed after
/// construction.
/// </summary>
public class DeviceInfo
{
    #region Constructors

    /// <summary>
    /// Values are stored as given with no checks, so null or empty strings pass straight through.
    /// </summary>
    public DeviceInfo(Guid id, int serial, string name, string groupPath, string licensePlate, string server)
    {
        Id = id;
        Serial = serial;
        Name = name;
        LicensePlate = licensePlate;
        GroupPath = groupPath;
        Server = server;
    }

    #endregion

    #region Properties

    public Guid Id { get; set; }

    public int Serial { get; set; }

    public string Name { get; set; }

    public string LicensePlate { get; set; }

    public string GroupPath { get; set; }

    public string Server { get; set; }

    #endregion
}

/// <summary>
/// Pairs an ErrorType with a text message; both are fixed once constructed.
/// </summary>
public class ErrorEventArgs : EventArgs
{
    #region Variables

    private readonly ErrorType _error;
    private readonly string _message;

    #endregion

    #region Constructors

    public ErrorEventArgs(ErrorType error, string message)
    {
        _error = error;
        _message = message;
    }

    #endregion

    #region Properties

    public ErrorType Error
    {
        get { return _error; }
    }

    public string Message
    {
        get { return _message; }
    }

    #endregion
}

public class FileEventArgs : EventArgs
{
    #region Variables

    private readonly string _file;
    private readonly bool _isSent;
    private readonly string _sender;
    private readonly DateTime _time;

    #endregion

    #region Constructors

    /// <summary>
    /// All four values are stored unchanged; nothing here validates the file string or the time.
    /// </summary>
    public FileEventArgs(DateTime time, string sender, string file, bool isSent)
    {
        _time = time;
        _sender = sender;
        _file = file;
        _isSent = isSent;
    }

    #endregion

    #region Properties

    public DateTime Time
    {
        get { return _time; }
    }

    public string Sender
    {
        get { return _sender; }
    }

    public string File
    {
        get { return _file; }
    }

    public bool IsSent
    {
        get { return _isSent; }
    }

    #endregion
}

public class MessageEventArgs : EventArgs
{
    #region Variables

    private readonly Guid _id;
    private readonly bool _isSent;
    private readonly string _message;
    private readonly string _sender;
    private readonly DateTime _time;

    #endregion

    #region Constructors

    /// <summary>
    /// The Guid lets handlers match this message against later read notifications that carry the
    /// same Id.
    /// </summary>
    public MessageEventArgs(Guid id, DateTime time, string sender, string message, bool isSent)
    {
        _id = id;
        _time = time;
        _sender = sender;
        _message = message;
        _isSent = isSent;
    }

    #endregion

    #region Properties

    public Guid Id
    {
        get { return _id; }
    }

    public DateTime Time
    {
        get { return _time; }
    }

    public string Sender
    {
        get { return _sender; }
    }

    public string Message
    {
        get { return _message; }
    }

    public bool IsSent
    {
        get { return _isSent; }
    }

    #endregion
}

public class MessageReadedEventArgs : EventArgs
{
    #region Variables

    /// <summary>
    /// The array is kept and returned as the same instance the constructor received, so changes
    /// made through either reference are visible to both.
    /// </summary>
    private readonly string[] _senders;
    private readonly DateTime _time;

    #endregion

    #region Constructors

    public MessageReadedEventArgs(string[] senders, DateTime time)
    {
        _senders = senders;
        _time = time;
    }

    #endregion

    #region Properties

    public string[] Senders
    {
        get { return _senders; }
    }

    public DateTime Time
    {
        get { return _time; }
    }

    #endregion
}

public class ReadedMessageEventArgs : EventArgs
{
    #region Variables

    private readonly Guid _id;
    private readonly DateTime _time;

    #endregion

    #region Constructors

    /// <summary>
    /// Identifies a single message by Guid, unlike MessageReadedEventArgs, which lists senders.
    /// </summary>
    public ReadedMessageEventArgs(Guid id, DateTime time)
    {
        _id = id;
        _time = time;
    }

    #endregion

    #region Properties

    public Guid Id
    {
        get { return _id; }
    }

    public DateTime Time
    {
        get { return _time; }
    }

    #endregion
}

public sealed class ViewSettings : IAutoGRAPHSettings
{
    /// <summary>
    /// ViewSettings supplies neither descriptions nor an image; both getters always return null.
    /// </summary>
    public string[] Descriptions
    {
        get { return null; }
    }

    public Image Image
    {
        get { return null; }
    }

    public bool EnterSend { get; set; }

    public double HeightFactor { get; set; }

    public double WidthFactor { get; set; }

    /// <summary>
    /// Both dictionaries start as null, since nothing here creates them, so readers must check
    /// before indexing.
    /// </summary>
    public Dictionary<int, DateTime> LastCheck { get; set; }

    public Dictionary<int, Guid> LastMessageGuid { get; set; }

    public int CurrentSerial { get; set; }
}

public sealed class ModIndSettings : IAutoGRAPHSettings
{
    /// <summary>
    /// Explicit implementation, so Descriptions is reachable only through IAutoGRAPHSettings. Each
    /// call builds a new two-element array whose entries use '|' as a separator.
    /// </summary>
    string[] IAutoGRAPHSettings.Descriptions
    {
        get
        {
            return new[]
            {
                "Folder settings|Messaging history|folder directory",
                "Vehicle control|Checking for messages, sound settings",
            };
        }
    }

    public int CheckInterval { get; set; }

    public int CheckPeriod { get; set; }

    public string HistoryFolder { get; set; }

    public string FilesFolder { get; set; }

    public bool EnableSound { get; set; }

    /// <summary>
    /// Defaults apply to every new instance. The two folder paths are relative, so .NET file APIs
    /// resolve them against the process's current directory, not the assembly location.
    /// </summary>
    public ModIndSettings()
    {
        HistoryFolder = @".\History";
        FilesFolder = @".\Files";
        CheckInterval = 20;
        CheckPeriod = 2;
        EnableSound = true;
    }
}
