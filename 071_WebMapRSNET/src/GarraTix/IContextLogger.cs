/*
 * Declares six logging levels, from Trace to Fatal, each taking a format string and arguments, so
 * callers can log without depending on a concrete logger.
 */
namespace GarraTix
{
	// Базовый интерфейс логгера.
	public interface IContextLogger
	{
		void Trace( string formatMessage, params object[] values );
		void Debug( string formatMessage, params object[] values );
		void Info( string formatMessage, params object[] values );
		void Warn( string formatMessage, params object[] values );
		void Error( string formatMessage, params object[] values );
		void Fatal( string formatMessage, params object[] values );
	}

}
