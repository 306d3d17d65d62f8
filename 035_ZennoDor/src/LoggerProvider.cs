/*
 * Adapts the GarraTix ILoggerProvider interface to the static logging methods of GlobalSettings.
 * Each method forwards its message, its format arguments and an exception (or null where it takes
 * none) to the GlobalSettings method of the same level, always adding the InstalledModule captured
 * at construction.
 */
using ZennoDor.Classes;
using System;

namespace ZennoDor {
  public class LoggerProvider : GarraTix.ILoggerProvider {
    /// <summary>
    /// Set by the constructor and passed with every log call; nothing else here assigns it.
    /// </summary>
    InstalledModule bat;

    /// <summary>
    /// The module is stored without a null check, so a null argument reaches every GlobalSettings
    /// call unchanged.
    /// </summary>
    public LoggerProvider(InstalledModule iModule) {
      bat = iModule;
    }

    /// <summary>
    /// Overloads without an exception pass null in its place.
    /// </summary>
    public void LogTrace(string message, params object[] args) {
      ZennoDor.Classes.GlobalSettings.LogTrace(message, null, bat, args);
    }

    public void LogDebug(string message, params object[] args) {
      ZennoDor.Classes.GlobalSettings.LogDebug(message, null, bat, args);
    }

    public void LogInfo(string message, params object[] args) {
      ZennoDor.Classes.GlobalSettings.LogInfo(message, null, bat, args);
    }
    public void LogWarn(string message, params object[] args) {
      ZennoDor.Classes.GlobalSettings.LogWarn(message, null, bat, args);
    }
    public void LogError(string message, params object[] args) {
      ZennoDor.Classes.GlobalSettings.LogError(message, null, bat, args);
    }
    public void LogFatal(string message, params object[] args) {
      ZennoDor.Classes.GlobalSettings.LogFatal(message, null, bat, args);
    }
    /// <summary>
    /// Overloads taking an exception pass it through as the second argument.
    /// </summary>
    public void LogTrace(string message, Exception ex, params object[] args) {
      ZennoDor.Classes.GlobalSettings.LogTrace(message, ex, bat, args);
    }
    public void LogDebug(string message, Exception ex, params object[] args) {
      ZennoDor.Classes.GlobalSettings.LogDebug(message, ex, bat, args);
    }
    public void LogInfo(string message, Exception ex, params object[] args) {
      ZennoDor.Classes.GlobalSettings.LogInfo(message, ex, bat, args);
    }
    public void LogWarn(string message, Exception ex, params object[] args) {
      ZennoDor.Classes.GlobalSettings.LogWarn(message, ex, bat, args);
    }
    public void LogError(string message, Exception ex, params object[] args) {
      ZennoDor.Classes.GlobalSettings.LogError(message, ex, bat, args);
    }
    public void LogFatal(string message, Exception ex, params object[] args) {
      ZennoDor.Classes.GlobalSettings.LogFatal(message, ex, bat, args);
    }
  }
}
