/*
 * Adapts an NLog ILogger to IContextLogger by putting one fixed prefix in front of every format
 * string. It also builds a bracketed prefix text from the name of a DryIoc resolver's current
 * scope.
 */
using NLog;
using DryIoc;

using AutoGRAPH.Extensions;

using ZennoDor.Classes;

using GarraTix;

using SN = WebMapRSNET.Notify;

namespace ZennoDor
{
	public class ContextLoggerImpl: IContextLogger
	{
		private readonly ILogger _logger;
		private readonly string _prefix;

		public ContextLoggerImpl( ILogger logger, string customPrefix = null )
		{
			_prefix = "";
			// A null or empty customPrefix gives no prefix; otherwise ": " is appended, so "A"
			// turns "x {0}" into "A: x {0}".
			_prefix += string.IsNullOrEmpty( customPrefix ) ? "" : customPrefix + ": ";

			_logger = logger;

		}

		public void Trace( string formatMessage, params object[] values ) { _logger.Trace( _prefix + formatMessage, values ); }

		public void Debug( string formatMessage, params object[] values ) { _logger.Debug( _prefix + formatMessage, values ); }

		public void Info( string formatMessage, params object[] values ) { _logger.Info( _prefix + formatMessage, values ); }

		public void Warn( string formatMessage, params object[] values ) { _logger.Warn( _prefix + formatMessage, values ); }

		public void Error( string formatMessage, params object[] values ) { _logger.Error( _prefix + formatMessage, values ); }

		public void Fatal( string formatMessage, params object[] values ) { _logger.Fatal( _prefix + formatMessage, values ); }
	}

	public static class ContextLoggerExtenders
	{
		public static string Prefix( this IResolverContext scope )
		{
			// A GlobalSettingsService name gives [ID] or [ID->scheme]; a string gives [name]. A
			// null scope, a null current scope or any other name type gives "".
			if ( scope?.CurrentScope != null )
				if ( scope.CurrentScope.Name is GlobalSettingsService gss )
					return $"[{gss.ID.ToString( )}{( gss.CurrentScheme != null ? "->" + gss.CurrentScheme.Name : "" )}]: ";
				else if ( scope.CurrentScope.Name is string s )
					return $"[{ scope.CurrentScope.Name?.ToString( ) }]: ";

			return "";
		}

	}

}
