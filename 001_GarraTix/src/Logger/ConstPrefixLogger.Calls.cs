using System;
using NLog;

namespace GarraTix.Logger
{
	/// <summary>
	/// The calls its users make on a ConstPrefixLogger itself (053's cache stores): the same as through ILogger.
	/// </summary>
	public partial class ConstPrefixLogger
	{
		ILogger self => this;

		public void Trace(string message, params object[] args) => self.Trace(message, args);
		public void Debug(string message, params object[] args) => self.Debug(message, args);
		public void Info(string message, params object[] args) => self.Info(message, args);
		public void Warn(string message, params object[] args) => self.Warn(message, args);
		public void Error(string message, params object[] args) => self.Error(message, args);
		public void Debug(Exception exception, string message, params object[] args) => self.Debug(exception, message, args);
		public void Info(Exception exception, string message, params object[] args) => self.Info(exception, message, args);
		public void Warn(Exception exception, string message, params object[] args) => self.Warn(exception, message, args);
		public void Error(Exception exception, string message, params object[] args) => self.Error(exception, message, args);
	}
}
