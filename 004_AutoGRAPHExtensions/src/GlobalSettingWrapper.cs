/*
 * Disposable type whose Dispose does nothing, so disposing or wrapping it in using has no effect.
 */
using System;

namespace AutoGRAPH.Extensions
{
	public class GlobalSettingWrapper : IDisposable
	{
		public void Dispose()
		{
		}
	}
}
