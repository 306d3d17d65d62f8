/*
 * Exception types for web code, all derived from WebExceptionBase so callers can catch them
 * together. Both subclasses build their message with string.Format.
 */
using System;

// ReSharper disable once CheckNamespace

namespace Shared
{
	public class WebExceptionBase : Exception
	{
		public WebExceptionBase(string msg, Exception innerException = null) : base(msg, innerException) { }
	}
	// исключение доступа
	public class WebAccessException : WebExceptionBase
	{
		/// <summary>
		/// msg is a format string even when no values are passed, so literal braces must be doubled
		/// or string.Format throws.
		/// </summary>
		public WebAccessException(string msg, Exception innerException, params object[] values) : base(string.Format(msg, values), innerException) { }
		public WebAccessException(string msg, params object[] values) : base(string.Format(msg, values)) { }
	}
	// исключение недоступного объека
	public class WebDataException : WebExceptionBase
	{
		public WebDataException(string msg, Exception innerException, params object[] values) : base(string.Format(msg, values), innerException) { }
		public WebDataException(string msg, params object[] values) : base(string.Format(msg, values)) { }
	}
}
