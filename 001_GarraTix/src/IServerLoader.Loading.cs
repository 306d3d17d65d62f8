using System;

namespace GarraTix
{
	public partial interface IServerLoader
	{
		/// <summary>The loader's name (the server it loads from).</summary>
		string Key { get; }

		/// <summary>Whether its worker is running.</summary>
		bool InProgress { get; }

		/// <summary>Starts its worker.</summary>
		void Start();

		/// <summary>Asks its worker to stop; the action is called with the loader when it has.</summary>
		void Stop(Action<IServerLoader> closeAction);
	}
}
