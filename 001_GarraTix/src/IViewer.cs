using System;

namespace GarraTix
{
	/// <summary>
	/// A module that shows the data of the selected sources; the host tells it when they change.
	/// </summary>
	public interface IViewer : IAutoGRAPHModule
	{
		void InvalidSources(IZennoDor shellProvider, SourceChangeType changeType, Guid senderGuid);
	}
}
