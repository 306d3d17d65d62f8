// The members of NLog's ILogger, each passing the call on to the inner logger with the prefixed message.
using System;
using NLog;

namespace GarraTix.Logger
{
	public partial class ConstPrefixLogger
	{
		void global::NLog.ILogger.Trace(object value) { inner.Trace(value); }
		void global::NLog.ILogger.Trace(global::System.IFormatProvider formatProvider, object value) { inner.Trace(formatProvider, value); }
		void global::NLog.ILogger.Trace(string message, object arg1, object arg2) { inner.Trace(Prefixed(message, true), arg1, arg2); }
		void global::NLog.ILogger.Trace(string message, object arg1, object arg2, object arg3) { inner.Trace(Prefixed(message, true), arg1, arg2, arg3); }
		void global::NLog.ILogger.Trace(global::System.IFormatProvider formatProvider, string message, bool argument) { inner.Trace(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Trace(string message, bool argument) { inner.Trace(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Trace(global::System.IFormatProvider formatProvider, string message, char argument) { inner.Trace(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Trace(string message, char argument) { inner.Trace(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Trace(global::System.IFormatProvider formatProvider, string message, byte argument) { inner.Trace(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Trace(string message, byte argument) { inner.Trace(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Trace(global::System.IFormatProvider formatProvider, string message, string argument) { inner.Trace(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Trace(string message, string argument) { inner.Trace(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Trace(global::System.IFormatProvider formatProvider, string message, int argument) { inner.Trace(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Trace(string message, int argument) { inner.Trace(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Trace(global::System.IFormatProvider formatProvider, string message, long argument) { inner.Trace(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Trace(string message, long argument) { inner.Trace(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Trace(global::System.IFormatProvider formatProvider, string message, float argument) { inner.Trace(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Trace(string message, float argument) { inner.Trace(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Trace(global::System.IFormatProvider formatProvider, string message, double argument) { inner.Trace(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Trace(string message, double argument) { inner.Trace(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Trace(global::System.IFormatProvider formatProvider, string message, decimal argument) { inner.Trace(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Trace(string message, decimal argument) { inner.Trace(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Trace(global::System.IFormatProvider formatProvider, string message, object argument) { inner.Trace(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Trace(string message, object argument) { inner.Trace(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Trace(global::System.IFormatProvider formatProvider, string message, sbyte argument) { inner.Trace(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Trace(string message, sbyte argument) { inner.Trace(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Trace(global::System.IFormatProvider formatProvider, string message, uint argument) { inner.Trace(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Trace(string message, uint argument) { inner.Trace(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Trace(global::System.IFormatProvider formatProvider, string message, ulong argument) { inner.Trace(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Trace(string message, ulong argument) { inner.Trace(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Debug(object value) { inner.Debug(value); }
		void global::NLog.ILogger.Debug(global::System.IFormatProvider formatProvider, object value) { inner.Debug(formatProvider, value); }
		void global::NLog.ILogger.Debug(string message, object arg1, object arg2) { inner.Debug(Prefixed(message, true), arg1, arg2); }
		void global::NLog.ILogger.Debug(string message, object arg1, object arg2, object arg3) { inner.Debug(Prefixed(message, true), arg1, arg2, arg3); }
		void global::NLog.ILogger.Debug(global::System.IFormatProvider formatProvider, string message, bool argument) { inner.Debug(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Debug(string message, bool argument) { inner.Debug(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Debug(global::System.IFormatProvider formatProvider, string message, char argument) { inner.Debug(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Debug(string message, char argument) { inner.Debug(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Debug(global::System.IFormatProvider formatProvider, string message, byte argument) { inner.Debug(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Debug(string message, byte argument) { inner.Debug(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Debug(global::System.IFormatProvider formatProvider, string message, string argument) { inner.Debug(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Debug(string message, string argument) { inner.Debug(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Debug(global::System.IFormatProvider formatProvider, string message, int argument) { inner.Debug(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Debug(string message, int argument) { inner.Debug(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Debug(global::System.IFormatProvider formatProvider, string message, long argument) { inner.Debug(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Debug(string message, long argument) { inner.Debug(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Debug(global::System.IFormatProvider formatProvider, string message, float argument) { inner.Debug(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Debug(string message, float argument) { inner.Debug(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Debug(global::System.IFormatProvider formatProvider, string message, double argument) { inner.Debug(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Debug(string message, double argument) { inner.Debug(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Debug(global::System.IFormatProvider formatProvider, string message, decimal argument) { inner.Debug(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Debug(string message, decimal argument) { inner.Debug(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Debug(global::System.IFormatProvider formatProvider, string message, object argument) { inner.Debug(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Debug(string message, object argument) { inner.Debug(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Debug(global::System.IFormatProvider formatProvider, string message, sbyte argument) { inner.Debug(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Debug(string message, sbyte argument) { inner.Debug(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Debug(global::System.IFormatProvider formatProvider, string message, uint argument) { inner.Debug(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Debug(string message, uint argument) { inner.Debug(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Debug(global::System.IFormatProvider formatProvider, string message, ulong argument) { inner.Debug(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Debug(string message, ulong argument) { inner.Debug(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Info(object value) { inner.Info(value); }
		void global::NLog.ILogger.Info(global::System.IFormatProvider formatProvider, object value) { inner.Info(formatProvider, value); }
		void global::NLog.ILogger.Info(string message, object arg1, object arg2) { inner.Info(Prefixed(message, true), arg1, arg2); }
		void global::NLog.ILogger.Info(string message, object arg1, object arg2, object arg3) { inner.Info(Prefixed(message, true), arg1, arg2, arg3); }
		void global::NLog.ILogger.Info(global::System.IFormatProvider formatProvider, string message, bool argument) { inner.Info(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Info(string message, bool argument) { inner.Info(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Info(global::System.IFormatProvider formatProvider, string message, char argument) { inner.Info(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Info(string message, char argument) { inner.Info(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Info(global::System.IFormatProvider formatProvider, string message, byte argument) { inner.Info(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Info(string message, byte argument) { inner.Info(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Info(global::System.IFormatProvider formatProvider, string message, string argument) { inner.Info(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Info(string message, string argument) { inner.Info(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Info(global::System.IFormatProvider formatProvider, string message, int argument) { inner.Info(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Info(string message, int argument) { inner.Info(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Info(global::System.IFormatProvider formatProvider, string message, long argument) { inner.Info(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Info(string message, long argument) { inner.Info(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Info(global::System.IFormatProvider formatProvider, string message, float argument) { inner.Info(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Info(string message, float argument) { inner.Info(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Info(global::System.IFormatProvider formatProvider, string message, double argument) { inner.Info(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Info(string message, double argument) { inner.Info(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Info(global::System.IFormatProvider formatProvider, string message, decimal argument) { inner.Info(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Info(string message, decimal argument) { inner.Info(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Info(global::System.IFormatProvider formatProvider, string message, object argument) { inner.Info(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Info(string message, object argument) { inner.Info(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Info(global::System.IFormatProvider formatProvider, string message, sbyte argument) { inner.Info(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Info(string message, sbyte argument) { inner.Info(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Info(global::System.IFormatProvider formatProvider, string message, uint argument) { inner.Info(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Info(string message, uint argument) { inner.Info(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Info(global::System.IFormatProvider formatProvider, string message, ulong argument) { inner.Info(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Info(string message, ulong argument) { inner.Info(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Warn(object value) { inner.Warn(value); }
		void global::NLog.ILogger.Warn(global::System.IFormatProvider formatProvider, object value) { inner.Warn(formatProvider, value); }
		void global::NLog.ILogger.Warn(string message, object arg1, object arg2) { inner.Warn(Prefixed(message, true), arg1, arg2); }
		void global::NLog.ILogger.Warn(string message, object arg1, object arg2, object arg3) { inner.Warn(Prefixed(message, true), arg1, arg2, arg3); }
		void global::NLog.ILogger.Warn(global::System.IFormatProvider formatProvider, string message, bool argument) { inner.Warn(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Warn(string message, bool argument) { inner.Warn(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Warn(global::System.IFormatProvider formatProvider, string message, char argument) { inner.Warn(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Warn(string message, char argument) { inner.Warn(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Warn(global::System.IFormatProvider formatProvider, string message, byte argument) { inner.Warn(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Warn(string message, byte argument) { inner.Warn(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Warn(global::System.IFormatProvider formatProvider, string message, string argument) { inner.Warn(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Warn(string message, string argument) { inner.Warn(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Warn(global::System.IFormatProvider formatProvider, string message, int argument) { inner.Warn(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Warn(string message, int argument) { inner.Warn(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Warn(global::System.IFormatProvider formatProvider, string message, long argument) { inner.Warn(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Warn(string message, long argument) { inner.Warn(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Warn(global::System.IFormatProvider formatProvider, string message, float argument) { inner.Warn(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Warn(string message, float argument) { inner.Warn(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Warn(global::System.IFormatProvider formatProvider, string message, double argument) { inner.Warn(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Warn(string message, double argument) { inner.Warn(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Warn(global::System.IFormatProvider formatProvider, string message, decimal argument) { inner.Warn(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Warn(string message, decimal argument) { inner.Warn(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Warn(global::System.IFormatProvider formatProvider, string message, object argument) { inner.Warn(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Warn(string message, object argument) { inner.Warn(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Warn(global::System.IFormatProvider formatProvider, string message, sbyte argument) { inner.Warn(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Warn(string message, sbyte argument) { inner.Warn(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Warn(global::System.IFormatProvider formatProvider, string message, uint argument) { inner.Warn(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Warn(string message, uint argument) { inner.Warn(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Warn(global::System.IFormatProvider formatProvider, string message, ulong argument) { inner.Warn(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Warn(string message, ulong argument) { inner.Warn(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Error(object value) { inner.Error(value); }
		void global::NLog.ILogger.Error(global::System.IFormatProvider formatProvider, object value) { inner.Error(formatProvider, value); }
		void global::NLog.ILogger.Error(string message, object arg1, object arg2) { inner.Error(Prefixed(message, true), arg1, arg2); }
		void global::NLog.ILogger.Error(string message, object arg1, object arg2, object arg3) { inner.Error(Prefixed(message, true), arg1, arg2, arg3); }
		void global::NLog.ILogger.Error(global::System.IFormatProvider formatProvider, string message, bool argument) { inner.Error(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Error(string message, bool argument) { inner.Error(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Error(global::System.IFormatProvider formatProvider, string message, char argument) { inner.Error(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Error(string message, char argument) { inner.Error(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Error(global::System.IFormatProvider formatProvider, string message, byte argument) { inner.Error(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Error(string message, byte argument) { inner.Error(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Error(global::System.IFormatProvider formatProvider, string message, string argument) { inner.Error(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Error(string message, string argument) { inner.Error(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Error(global::System.IFormatProvider formatProvider, string message, int argument) { inner.Error(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Error(string message, int argument) { inner.Error(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Error(global::System.IFormatProvider formatProvider, string message, long argument) { inner.Error(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Error(string message, long argument) { inner.Error(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Error(global::System.IFormatProvider formatProvider, string message, float argument) { inner.Error(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Error(string message, float argument) { inner.Error(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Error(global::System.IFormatProvider formatProvider, string message, double argument) { inner.Error(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Error(string message, double argument) { inner.Error(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Error(global::System.IFormatProvider formatProvider, string message, decimal argument) { inner.Error(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Error(string message, decimal argument) { inner.Error(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Error(global::System.IFormatProvider formatProvider, string message, object argument) { inner.Error(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Error(string message, object argument) { inner.Error(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Error(global::System.IFormatProvider formatProvider, string message, sbyte argument) { inner.Error(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Error(string message, sbyte argument) { inner.Error(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Error(global::System.IFormatProvider formatProvider, string message, uint argument) { inner.Error(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Error(string message, uint argument) { inner.Error(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Error(global::System.IFormatProvider formatProvider, string message, ulong argument) { inner.Error(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Error(string message, ulong argument) { inner.Error(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Fatal(object value) { inner.Fatal(value); }
		void global::NLog.ILogger.Fatal(global::System.IFormatProvider formatProvider, object value) { inner.Fatal(formatProvider, value); }
		void global::NLog.ILogger.Fatal(string message, object arg1, object arg2) { inner.Fatal(Prefixed(message, true), arg1, arg2); }
		void global::NLog.ILogger.Fatal(string message, object arg1, object arg2, object arg3) { inner.Fatal(Prefixed(message, true), arg1, arg2, arg3); }
		void global::NLog.ILogger.Fatal(global::System.IFormatProvider formatProvider, string message, bool argument) { inner.Fatal(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Fatal(string message, bool argument) { inner.Fatal(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Fatal(global::System.IFormatProvider formatProvider, string message, char argument) { inner.Fatal(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Fatal(string message, char argument) { inner.Fatal(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Fatal(global::System.IFormatProvider formatProvider, string message, byte argument) { inner.Fatal(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Fatal(string message, byte argument) { inner.Fatal(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Fatal(global::System.IFormatProvider formatProvider, string message, string argument) { inner.Fatal(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Fatal(string message, string argument) { inner.Fatal(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Fatal(global::System.IFormatProvider formatProvider, string message, int argument) { inner.Fatal(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Fatal(string message, int argument) { inner.Fatal(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Fatal(global::System.IFormatProvider formatProvider, string message, long argument) { inner.Fatal(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Fatal(string message, long argument) { inner.Fatal(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Fatal(global::System.IFormatProvider formatProvider, string message, float argument) { inner.Fatal(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Fatal(string message, float argument) { inner.Fatal(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Fatal(global::System.IFormatProvider formatProvider, string message, double argument) { inner.Fatal(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Fatal(string message, double argument) { inner.Fatal(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Fatal(global::System.IFormatProvider formatProvider, string message, decimal argument) { inner.Fatal(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Fatal(string message, decimal argument) { inner.Fatal(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Fatal(global::System.IFormatProvider formatProvider, string message, object argument) { inner.Fatal(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Fatal(string message, object argument) { inner.Fatal(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Fatal(global::System.IFormatProvider formatProvider, string message, sbyte argument) { inner.Fatal(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Fatal(string message, sbyte argument) { inner.Fatal(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Fatal(global::System.IFormatProvider formatProvider, string message, uint argument) { inner.Fatal(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Fatal(string message, uint argument) { inner.Fatal(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Fatal(global::System.IFormatProvider formatProvider, string message, ulong argument) { inner.Fatal(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Fatal(string message, ulong argument) { inner.Fatal(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Trace<T>(T value) { inner.Trace<T>(value); }
		void global::NLog.ILogger.Trace<T>(global::System.IFormatProvider formatProvider, T value) { inner.Trace<T>(formatProvider, value); }
		void global::NLog.ILogger.Trace(global::NLog.LogMessageGenerator messageFunc) { inner.Trace(messageFunc); }
		void global::NLog.ILogger.TraceException(string message, global::System.Exception exception) { inner.TraceException(Prefixed(message, false), exception); }
		void global::NLog.ILogger.Trace(global::System.Exception exception, string message) { inner.Trace(exception, Prefixed(message, false)); }
		void global::NLog.ILogger.Trace(global::System.Exception exception, string message, params object[] args) { inner.Trace(exception, Prefixed(message, true), args); }
		void global::NLog.ILogger.Trace(global::System.Exception exception, global::System.IFormatProvider formatProvider, string message, params object[] args) { inner.Trace(exception, formatProvider, Prefixed(message, true), args); }
		void global::NLog.ILogger.Trace(global::System.IFormatProvider formatProvider, string message, params object[] args) { inner.Trace(formatProvider, Prefixed(message, true), args); }
		void global::NLog.ILogger.Trace(string message) { inner.Trace(Prefixed(message, false)); }
		void global::NLog.ILogger.Trace(string message, params object[] args) { inner.Trace(Prefixed(message, true), args); }
		void global::NLog.ILogger.Trace(string message, global::System.Exception exception) { inner.Trace(Prefixed(message, false), exception); }
		void global::NLog.ILogger.Trace<TArgument>(global::System.IFormatProvider formatProvider, string message, TArgument argument) { inner.Trace<TArgument>(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Trace<TArgument>(string message, TArgument argument) { inner.Trace<TArgument>(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Trace<TArgument1, TArgument2>(global::System.IFormatProvider formatProvider, string message, TArgument1 argument1, TArgument2 argument2) { inner.Trace<TArgument1, TArgument2>(formatProvider, Prefixed(message, true), argument1, argument2); }
		void global::NLog.ILogger.Trace<TArgument1, TArgument2>(string message, TArgument1 argument1, TArgument2 argument2) { inner.Trace<TArgument1, TArgument2>(Prefixed(message, true), argument1, argument2); }
		void global::NLog.ILogger.Trace<TArgument1, TArgument2, TArgument3>(global::System.IFormatProvider formatProvider, string message, TArgument1 argument1, TArgument2 argument2, TArgument3 argument3) { inner.Trace<TArgument1, TArgument2, TArgument3>(formatProvider, Prefixed(message, true), argument1, argument2, argument3); }
		void global::NLog.ILogger.Trace<TArgument1, TArgument2, TArgument3>(string message, TArgument1 argument1, TArgument2 argument2, TArgument3 argument3) { inner.Trace<TArgument1, TArgument2, TArgument3>(Prefixed(message, true), argument1, argument2, argument3); }
		void global::NLog.ILogger.Debug<T>(T value) { inner.Debug<T>(value); }
		void global::NLog.ILogger.Debug<T>(global::System.IFormatProvider formatProvider, T value) { inner.Debug<T>(formatProvider, value); }
		void global::NLog.ILogger.Debug(global::NLog.LogMessageGenerator messageFunc) { inner.Debug(messageFunc); }
		void global::NLog.ILogger.DebugException(string message, global::System.Exception exception) { inner.DebugException(Prefixed(message, false), exception); }
		void global::NLog.ILogger.Debug(global::System.Exception exception, string message) { inner.Debug(exception, Prefixed(message, false)); }
		void global::NLog.ILogger.Debug(global::System.Exception exception, string message, params object[] args) { inner.Debug(exception, Prefixed(message, true), args); }
		void global::NLog.ILogger.Debug(global::System.Exception exception, global::System.IFormatProvider formatProvider, string message, params object[] args) { inner.Debug(exception, formatProvider, Prefixed(message, true), args); }
		void global::NLog.ILogger.Debug(global::System.IFormatProvider formatProvider, string message, params object[] args) { inner.Debug(formatProvider, Prefixed(message, true), args); }
		void global::NLog.ILogger.Debug(string message) { inner.Debug(Prefixed(message, false)); }
		void global::NLog.ILogger.Debug(string message, params object[] args) { inner.Debug(Prefixed(message, true), args); }
		void global::NLog.ILogger.Debug(string message, global::System.Exception exception) { inner.Debug(Prefixed(message, false), exception); }
		void global::NLog.ILogger.Debug<TArgument>(global::System.IFormatProvider formatProvider, string message, TArgument argument) { inner.Debug<TArgument>(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Debug<TArgument>(string message, TArgument argument) { inner.Debug<TArgument>(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Debug<TArgument1, TArgument2>(global::System.IFormatProvider formatProvider, string message, TArgument1 argument1, TArgument2 argument2) { inner.Debug<TArgument1, TArgument2>(formatProvider, Prefixed(message, true), argument1, argument2); }
		void global::NLog.ILogger.Debug<TArgument1, TArgument2>(string message, TArgument1 argument1, TArgument2 argument2) { inner.Debug<TArgument1, TArgument2>(Prefixed(message, true), argument1, argument2); }
		void global::NLog.ILogger.Debug<TArgument1, TArgument2, TArgument3>(global::System.IFormatProvider formatProvider, string message, TArgument1 argument1, TArgument2 argument2, TArgument3 argument3) { inner.Debug<TArgument1, TArgument2, TArgument3>(formatProvider, Prefixed(message, true), argument1, argument2, argument3); }
		void global::NLog.ILogger.Debug<TArgument1, TArgument2, TArgument3>(string message, TArgument1 argument1, TArgument2 argument2, TArgument3 argument3) { inner.Debug<TArgument1, TArgument2, TArgument3>(Prefixed(message, true), argument1, argument2, argument3); }
		void global::NLog.ILogger.Info<T>(T value) { inner.Info<T>(value); }
		void global::NLog.ILogger.Info<T>(global::System.IFormatProvider formatProvider, T value) { inner.Info<T>(formatProvider, value); }
		void global::NLog.ILogger.Info(global::NLog.LogMessageGenerator messageFunc) { inner.Info(messageFunc); }
		void global::NLog.ILogger.InfoException(string message, global::System.Exception exception) { inner.InfoException(Prefixed(message, false), exception); }
		void global::NLog.ILogger.Info(global::System.Exception exception, string message) { inner.Info(exception, Prefixed(message, false)); }
		void global::NLog.ILogger.Info(global::System.Exception exception, string message, params object[] args) { inner.Info(exception, Prefixed(message, true), args); }
		void global::NLog.ILogger.Info(global::System.Exception exception, global::System.IFormatProvider formatProvider, string message, params object[] args) { inner.Info(exception, formatProvider, Prefixed(message, true), args); }
		void global::NLog.ILogger.Info(global::System.IFormatProvider formatProvider, string message, params object[] args) { inner.Info(formatProvider, Prefixed(message, true), args); }
		void global::NLog.ILogger.Info(string message) { inner.Info(Prefixed(message, false)); }
		void global::NLog.ILogger.Info(string message, params object[] args) { inner.Info(Prefixed(message, true), args); }
		void global::NLog.ILogger.Info(string message, global::System.Exception exception) { inner.Info(Prefixed(message, false), exception); }
		void global::NLog.ILogger.Info<TArgument>(global::System.IFormatProvider formatProvider, string message, TArgument argument) { inner.Info<TArgument>(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Info<TArgument>(string message, TArgument argument) { inner.Info<TArgument>(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Info<TArgument1, TArgument2>(global::System.IFormatProvider formatProvider, string message, TArgument1 argument1, TArgument2 argument2) { inner.Info<TArgument1, TArgument2>(formatProvider, Prefixed(message, true), argument1, argument2); }
		void global::NLog.ILogger.Info<TArgument1, TArgument2>(string message, TArgument1 argument1, TArgument2 argument2) { inner.Info<TArgument1, TArgument2>(Prefixed(message, true), argument1, argument2); }
		void global::NLog.ILogger.Info<TArgument1, TArgument2, TArgument3>(global::System.IFormatProvider formatProvider, string message, TArgument1 argument1, TArgument2 argument2, TArgument3 argument3) { inner.Info<TArgument1, TArgument2, TArgument3>(formatProvider, Prefixed(message, true), argument1, argument2, argument3); }
		void global::NLog.ILogger.Info<TArgument1, TArgument2, TArgument3>(string message, TArgument1 argument1, TArgument2 argument2, TArgument3 argument3) { inner.Info<TArgument1, TArgument2, TArgument3>(Prefixed(message, true), argument1, argument2, argument3); }
		void global::NLog.ILogger.Warn<T>(T value) { inner.Warn<T>(value); }
		void global::NLog.ILogger.Warn<T>(global::System.IFormatProvider formatProvider, T value) { inner.Warn<T>(formatProvider, value); }
		void global::NLog.ILogger.Warn(global::NLog.LogMessageGenerator messageFunc) { inner.Warn(messageFunc); }
		void global::NLog.ILogger.WarnException(string message, global::System.Exception exception) { inner.WarnException(Prefixed(message, false), exception); }
		void global::NLog.ILogger.Warn(global::System.Exception exception, string message) { inner.Warn(exception, Prefixed(message, false)); }
		void global::NLog.ILogger.Warn(global::System.Exception exception, string message, params object[] args) { inner.Warn(exception, Prefixed(message, true), args); }
		void global::NLog.ILogger.Warn(global::System.Exception exception, global::System.IFormatProvider formatProvider, string message, params object[] args) { inner.Warn(exception, formatProvider, Prefixed(message, true), args); }
		void global::NLog.ILogger.Warn(global::System.IFormatProvider formatProvider, string message, params object[] args) { inner.Warn(formatProvider, Prefixed(message, true), args); }
		void global::NLog.ILogger.Warn(string message) { inner.Warn(Prefixed(message, false)); }
		void global::NLog.ILogger.Warn(string message, params object[] args) { inner.Warn(Prefixed(message, true), args); }
		void global::NLog.ILogger.Warn(string message, global::System.Exception exception) { inner.Warn(Prefixed(message, false), exception); }
		void global::NLog.ILogger.Warn<TArgument>(global::System.IFormatProvider formatProvider, string message, TArgument argument) { inner.Warn<TArgument>(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Warn<TArgument>(string message, TArgument argument) { inner.Warn<TArgument>(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Warn<TArgument1, TArgument2>(global::System.IFormatProvider formatProvider, string message, TArgument1 argument1, TArgument2 argument2) { inner.Warn<TArgument1, TArgument2>(formatProvider, Prefixed(message, true), argument1, argument2); }
		void global::NLog.ILogger.Warn<TArgument1, TArgument2>(string message, TArgument1 argument1, TArgument2 argument2) { inner.Warn<TArgument1, TArgument2>(Prefixed(message, true), argument1, argument2); }
		void global::NLog.ILogger.Warn<TArgument1, TArgument2, TArgument3>(global::System.IFormatProvider formatProvider, string message, TArgument1 argument1, TArgument2 argument2, TArgument3 argument3) { inner.Warn<TArgument1, TArgument2, TArgument3>(formatProvider, Prefixed(message, true), argument1, argument2, argument3); }
		void global::NLog.ILogger.Warn<TArgument1, TArgument2, TArgument3>(string message, TArgument1 argument1, TArgument2 argument2, TArgument3 argument3) { inner.Warn<TArgument1, TArgument2, TArgument3>(Prefixed(message, true), argument1, argument2, argument3); }
		void global::NLog.ILogger.Error<T>(T value) { inner.Error<T>(value); }
		void global::NLog.ILogger.Error<T>(global::System.IFormatProvider formatProvider, T value) { inner.Error<T>(formatProvider, value); }
		void global::NLog.ILogger.Error(global::NLog.LogMessageGenerator messageFunc) { inner.Error(messageFunc); }
		void global::NLog.ILogger.ErrorException(string message, global::System.Exception exception) { inner.ErrorException(Prefixed(message, false), exception); }
		void global::NLog.ILogger.Error(global::System.Exception exception, string message) { inner.Error(exception, Prefixed(message, false)); }
		void global::NLog.ILogger.Error(global::System.Exception exception, string message, params object[] args) { inner.Error(exception, Prefixed(message, true), args); }
		void global::NLog.ILogger.Error(global::System.Exception exception, global::System.IFormatProvider formatProvider, string message, params object[] args) { inner.Error(exception, formatProvider, Prefixed(message, true), args); }
		void global::NLog.ILogger.Error(global::System.IFormatProvider formatProvider, string message, params object[] args) { inner.Error(formatProvider, Prefixed(message, true), args); }
		void global::NLog.ILogger.Error(string message) { inner.Error(Prefixed(message, false)); }
		void global::NLog.ILogger.Error(string message, params object[] args) { inner.Error(Prefixed(message, true), args); }
		void global::NLog.ILogger.Error(string message, global::System.Exception exception) { inner.Error(Prefixed(message, false), exception); }
		void global::NLog.ILogger.Error<TArgument>(global::System.IFormatProvider formatProvider, string message, TArgument argument) { inner.Error<TArgument>(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Error<TArgument>(string message, TArgument argument) { inner.Error<TArgument>(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Error<TArgument1, TArgument2>(global::System.IFormatProvider formatProvider, string message, TArgument1 argument1, TArgument2 argument2) { inner.Error<TArgument1, TArgument2>(formatProvider, Prefixed(message, true), argument1, argument2); }
		void global::NLog.ILogger.Error<TArgument1, TArgument2>(string message, TArgument1 argument1, TArgument2 argument2) { inner.Error<TArgument1, TArgument2>(Prefixed(message, true), argument1, argument2); }
		void global::NLog.ILogger.Error<TArgument1, TArgument2, TArgument3>(global::System.IFormatProvider formatProvider, string message, TArgument1 argument1, TArgument2 argument2, TArgument3 argument3) { inner.Error<TArgument1, TArgument2, TArgument3>(formatProvider, Prefixed(message, true), argument1, argument2, argument3); }
		void global::NLog.ILogger.Error<TArgument1, TArgument2, TArgument3>(string message, TArgument1 argument1, TArgument2 argument2, TArgument3 argument3) { inner.Error<TArgument1, TArgument2, TArgument3>(Prefixed(message, true), argument1, argument2, argument3); }
		void global::NLog.ILogger.Fatal<T>(T value) { inner.Fatal<T>(value); }
		void global::NLog.ILogger.Fatal<T>(global::System.IFormatProvider formatProvider, T value) { inner.Fatal<T>(formatProvider, value); }
		void global::NLog.ILogger.Fatal(global::NLog.LogMessageGenerator messageFunc) { inner.Fatal(messageFunc); }
		void global::NLog.ILogger.FatalException(string message, global::System.Exception exception) { inner.FatalException(Prefixed(message, false), exception); }
		void global::NLog.ILogger.Fatal(global::System.Exception exception, string message) { inner.Fatal(exception, Prefixed(message, false)); }
		void global::NLog.ILogger.Fatal(global::System.Exception exception, string message, params object[] args) { inner.Fatal(exception, Prefixed(message, true), args); }
		void global::NLog.ILogger.Fatal(global::System.Exception exception, global::System.IFormatProvider formatProvider, string message, params object[] args) { inner.Fatal(exception, formatProvider, Prefixed(message, true), args); }
		void global::NLog.ILogger.Fatal(global::System.IFormatProvider formatProvider, string message, params object[] args) { inner.Fatal(formatProvider, Prefixed(message, true), args); }
		void global::NLog.ILogger.Fatal(string message) { inner.Fatal(Prefixed(message, false)); }
		void global::NLog.ILogger.Fatal(string message, params object[] args) { inner.Fatal(Prefixed(message, true), args); }
		void global::NLog.ILogger.Fatal(string message, global::System.Exception exception) { inner.Fatal(Prefixed(message, false), exception); }
		void global::NLog.ILogger.Fatal<TArgument>(global::System.IFormatProvider formatProvider, string message, TArgument argument) { inner.Fatal<TArgument>(formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILogger.Fatal<TArgument>(string message, TArgument argument) { inner.Fatal<TArgument>(Prefixed(message, true), argument); }
		void global::NLog.ILogger.Fatal<TArgument1, TArgument2>(global::System.IFormatProvider formatProvider, string message, TArgument1 argument1, TArgument2 argument2) { inner.Fatal<TArgument1, TArgument2>(formatProvider, Prefixed(message, true), argument1, argument2); }
		void global::NLog.ILogger.Fatal<TArgument1, TArgument2>(string message, TArgument1 argument1, TArgument2 argument2) { inner.Fatal<TArgument1, TArgument2>(Prefixed(message, true), argument1, argument2); }
		void global::NLog.ILogger.Fatal<TArgument1, TArgument2, TArgument3>(global::System.IFormatProvider formatProvider, string message, TArgument1 argument1, TArgument2 argument2, TArgument3 argument3) { inner.Fatal<TArgument1, TArgument2, TArgument3>(formatProvider, Prefixed(message, true), argument1, argument2, argument3); }
		void global::NLog.ILogger.Fatal<TArgument1, TArgument2, TArgument3>(string message, TArgument1 argument1, TArgument2 argument2, TArgument3 argument3) { inner.Fatal<TArgument1, TArgument2, TArgument3>(Prefixed(message, true), argument1, argument2, argument3); }
		bool global::NLog.ILogger.IsTraceEnabled { get { return inner.IsTraceEnabled; } }
		bool global::NLog.ILogger.IsDebugEnabled { get { return inner.IsDebugEnabled; } }
		bool global::NLog.ILogger.IsInfoEnabled { get { return inner.IsInfoEnabled; } }
		bool global::NLog.ILogger.IsWarnEnabled { get { return inner.IsWarnEnabled; } }
		bool global::NLog.ILogger.IsErrorEnabled { get { return inner.IsErrorEnabled; } }
		bool global::NLog.ILogger.IsFatalEnabled { get { return inner.IsFatalEnabled; } }
		void global::NLog.ILoggerBase.Log(global::NLog.LogLevel level, object value) { inner.Log(level, value); }
		void global::NLog.ILoggerBase.Log(global::NLog.LogLevel level, global::System.IFormatProvider formatProvider, object value) { inner.Log(level, formatProvider, value); }
		void global::NLog.ILoggerBase.Log(global::NLog.LogLevel level, string message, object arg1, object arg2) { inner.Log(level, Prefixed(message, true), arg1, arg2); }
		void global::NLog.ILoggerBase.Log(global::NLog.LogLevel level, string message, object arg1, object arg2, object arg3) { inner.Log(level, Prefixed(message, true), arg1, arg2, arg3); }
		void global::NLog.ILoggerBase.Log(global::NLog.LogLevel level, global::System.IFormatProvider formatProvider, string message, bool argument) { inner.Log(level, formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILoggerBase.Log(global::NLog.LogLevel level, string message, bool argument) { inner.Log(level, Prefixed(message, true), argument); }
		void global::NLog.ILoggerBase.Log(global::NLog.LogLevel level, global::System.IFormatProvider formatProvider, string message, char argument) { inner.Log(level, formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILoggerBase.Log(global::NLog.LogLevel level, string message, char argument) { inner.Log(level, Prefixed(message, true), argument); }
		void global::NLog.ILoggerBase.Log(global::NLog.LogLevel level, global::System.IFormatProvider formatProvider, string message, byte argument) { inner.Log(level, formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILoggerBase.Log(global::NLog.LogLevel level, string message, byte argument) { inner.Log(level, Prefixed(message, true), argument); }
		void global::NLog.ILoggerBase.Log(global::NLog.LogLevel level, global::System.IFormatProvider formatProvider, string message, string argument) { inner.Log(level, formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILoggerBase.Log(global::NLog.LogLevel level, string message, string argument) { inner.Log(level, Prefixed(message, true), argument); }
		void global::NLog.ILoggerBase.Log(global::NLog.LogLevel level, global::System.IFormatProvider formatProvider, string message, int argument) { inner.Log(level, formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILoggerBase.Log(global::NLog.LogLevel level, string message, int argument) { inner.Log(level, Prefixed(message, true), argument); }
		void global::NLog.ILoggerBase.Log(global::NLog.LogLevel level, global::System.IFormatProvider formatProvider, string message, long argument) { inner.Log(level, formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILoggerBase.Log(global::NLog.LogLevel level, string message, long argument) { inner.Log(level, Prefixed(message, true), argument); }
		void global::NLog.ILoggerBase.Log(global::NLog.LogLevel level, global::System.IFormatProvider formatProvider, string message, float argument) { inner.Log(level, formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILoggerBase.Log(global::NLog.LogLevel level, string message, float argument) { inner.Log(level, Prefixed(message, true), argument); }
		void global::NLog.ILoggerBase.Log(global::NLog.LogLevel level, global::System.IFormatProvider formatProvider, string message, double argument) { inner.Log(level, formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILoggerBase.Log(global::NLog.LogLevel level, string message, double argument) { inner.Log(level, Prefixed(message, true), argument); }
		void global::NLog.ILoggerBase.Log(global::NLog.LogLevel level, global::System.IFormatProvider formatProvider, string message, decimal argument) { inner.Log(level, formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILoggerBase.Log(global::NLog.LogLevel level, string message, decimal argument) { inner.Log(level, Prefixed(message, true), argument); }
		void global::NLog.ILoggerBase.Log(global::NLog.LogLevel level, global::System.IFormatProvider formatProvider, string message, object argument) { inner.Log(level, formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILoggerBase.Log(global::NLog.LogLevel level, string message, object argument) { inner.Log(level, Prefixed(message, true), argument); }
		void global::NLog.ILoggerBase.Log(global::NLog.LogLevel level, global::System.IFormatProvider formatProvider, string message, sbyte argument) { inner.Log(level, formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILoggerBase.Log(global::NLog.LogLevel level, string message, sbyte argument) { inner.Log(level, Prefixed(message, true), argument); }
		void global::NLog.ILoggerBase.Log(global::NLog.LogLevel level, global::System.IFormatProvider formatProvider, string message, uint argument) { inner.Log(level, formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILoggerBase.Log(global::NLog.LogLevel level, string message, uint argument) { inner.Log(level, Prefixed(message, true), argument); }
		void global::NLog.ILoggerBase.Log(global::NLog.LogLevel level, global::System.IFormatProvider formatProvider, string message, ulong argument) { inner.Log(level, formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILoggerBase.Log(global::NLog.LogLevel level, string message, ulong argument) { inner.Log(level, Prefixed(message, true), argument); }
		bool global::NLog.ILoggerBase.IsEnabled(global::NLog.LogLevel level) { return inner.IsEnabled(level); }
		void global::NLog.ILoggerBase.Log(global::NLog.LogEventInfo logEvent) { inner.Log(Prefixed(logEvent)); }
		void global::NLog.ILoggerBase.Log(global::System.Type wrapperType, global::NLog.LogEventInfo logEvent) { inner.Log(wrapperType, Prefixed(logEvent)); }
		void global::NLog.ILoggerBase.Log<T>(global::NLog.LogLevel level, T value) { inner.Log<T>(level, value); }
		void global::NLog.ILoggerBase.Log<T>(global::NLog.LogLevel level, global::System.IFormatProvider formatProvider, T value) { inner.Log<T>(level, formatProvider, value); }
		void global::NLog.ILoggerBase.Log(global::NLog.LogLevel level, global::NLog.LogMessageGenerator messageFunc) { inner.Log(level, messageFunc); }
		void global::NLog.ILoggerBase.LogException(global::NLog.LogLevel level, string message, global::System.Exception exception) { inner.LogException(level, Prefixed(message, true), exception); }
		void global::NLog.ILoggerBase.Log(global::NLog.LogLevel level, global::System.Exception exception, string message, params object[] args) { inner.Log(level, exception, Prefixed(message, true), args); }
		void global::NLog.ILoggerBase.Log(global::NLog.LogLevel level, global::System.Exception exception, global::System.IFormatProvider formatProvider, string message, params object[] args) { inner.Log(level, exception, formatProvider, Prefixed(message, true), args); }
		void global::NLog.ILoggerBase.Log(global::NLog.LogLevel level, global::System.IFormatProvider formatProvider, string message, params object[] args) { inner.Log(level, formatProvider, Prefixed(message, true), args); }
		void global::NLog.ILoggerBase.Log(global::NLog.LogLevel level, string message) { inner.Log(level, Prefixed(message, true)); }
		void global::NLog.ILoggerBase.Log(global::NLog.LogLevel level, string message, params object[] args) { inner.Log(level, Prefixed(message, true), args); }
		void global::NLog.ILoggerBase.Log(global::NLog.LogLevel level, string message, global::System.Exception exception) { inner.Log(level, Prefixed(message, true), exception); }
		void global::NLog.ILoggerBase.Log<TArgument>(global::NLog.LogLevel level, global::System.IFormatProvider formatProvider, string message, TArgument argument) { inner.Log<TArgument>(level, formatProvider, Prefixed(message, true), argument); }
		void global::NLog.ILoggerBase.Log<TArgument>(global::NLog.LogLevel level, string message, TArgument argument) { inner.Log<TArgument>(level, Prefixed(message, true), argument); }
		void global::NLog.ILoggerBase.Log<TArgument1, TArgument2>(global::NLog.LogLevel level, global::System.IFormatProvider formatProvider, string message, TArgument1 argument1, TArgument2 argument2) { inner.Log<TArgument1, TArgument2>(level, formatProvider, Prefixed(message, true), argument1, argument2); }
		void global::NLog.ILoggerBase.Log<TArgument1, TArgument2>(global::NLog.LogLevel level, string message, TArgument1 argument1, TArgument2 argument2) { inner.Log<TArgument1, TArgument2>(level, Prefixed(message, true), argument1, argument2); }
		void global::NLog.ILoggerBase.Log<TArgument1, TArgument2, TArgument3>(global::NLog.LogLevel level, global::System.IFormatProvider formatProvider, string message, TArgument1 argument1, TArgument2 argument2, TArgument3 argument3) { inner.Log<TArgument1, TArgument2, TArgument3>(level, formatProvider, Prefixed(message, true), argument1, argument2, argument3); }
		void global::NLog.ILoggerBase.Log<TArgument1, TArgument2, TArgument3>(global::NLog.LogLevel level, string message, TArgument1 argument1, TArgument2 argument2, TArgument3 argument3) { inner.Log<TArgument1, TArgument2, TArgument3>(level, Prefixed(message, true), argument1, argument2, argument3); }
		string global::NLog.ILoggerBase.Name { get { return inner.Name; } }
		global::NLog.LogFactory global::NLog.ILoggerBase.Factory { get { return inner.Factory; } }
		event global::System.EventHandler<global::System.EventArgs> global::NLog.ILoggerBase.LoggerReconfigured { add { inner.LoggerReconfigured += value; } remove { inner.LoggerReconfigured -= value; } }
		void global::NLog.ISuppress.Swallow(global::System.Action action) { inner.Swallow(action); }
		T global::NLog.ISuppress.Swallow<T>(global::System.Func<T> func) { return inner.Swallow<T>(func); }
		T global::NLog.ISuppress.Swallow<T>(global::System.Func<T> func, T fallback) { return inner.Swallow<T>(func, fallback); }
		void global::NLog.ISuppress.Swallow(global::System.Threading.Tasks.Task task) { inner.Swallow(task); }
		global::System.Threading.Tasks.Task global::NLog.ISuppress.SwallowAsync(global::System.Threading.Tasks.Task task) { return inner.SwallowAsync(task); }
		global::System.Threading.Tasks.Task global::NLog.ISuppress.SwallowAsync(global::System.Func<global::System.Threading.Tasks.Task> asyncAction) { return inner.SwallowAsync(asyncAction); }
		global::System.Threading.Tasks.Task<TResult> global::NLog.ISuppress.SwallowAsync<TResult>(global::System.Func<global::System.Threading.Tasks.Task<TResult>> asyncFunc) { return inner.SwallowAsync<TResult>(asyncFunc); }
		global::System.Threading.Tasks.Task<TResult> global::NLog.ISuppress.SwallowAsync<TResult>(global::System.Func<global::System.Threading.Tasks.Task<TResult>> asyncFunc, TResult fallback) { return inner.SwallowAsync<TResult>(asyncFunc, fallback); }
	}
}
