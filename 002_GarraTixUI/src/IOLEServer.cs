/*
 * Implementers receive source-change notifications together with a shell, and expose the shell
 * they hold and the element type they serve.
 */
using GarraTix.Classes;
using MsgPack.Serialization;
using System.Reflection;

namespace GarraTix.UI
{
	/// <summary>
	/// Интерфейс модулей, управляемых сигналами OLEServer
	/// </summary>
    [Obfuscation(Exclude = true)]
	public interface IOLEServer : IAutoGRAPHModule
    {
		void InvalidSources(IZennoDor shellProvider, SourceChangeType changeType);

		IZennoDor ShellProvider { get; }

		ElementType Element { get; }

	}

}
