using System;

namespace GarraTix
{
	/// <summary>
	/// A module that plays the viewers along the time line.
	/// </summary>
	public interface IViewersPlayer : IAutoGRAPHModule
	{
		// the trips selector's change passed on to the player (after its viewers), with its playing state
		void InvalidSources(IZennoDor shellProvider, SourceChangeType changeType, Guid senderTSGuid, bool playerSync, bool posAlreadyRestored, bool canPlay);
	}
}
