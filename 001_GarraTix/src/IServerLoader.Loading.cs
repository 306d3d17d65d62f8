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

		/// <summary>A file the loader wrote (the online provider hands its subscribers to each loader).</summary>
		event FileWriteDelegate OnFileWrite;

		/// <summary>Asks its worker for the data now, without waiting for the next period.</summary>
		void GetDataImmediately();

		/// <summary>The elements whose data is asked for next (none: all of the loader's devices).</summary>
		void SetElements(GroupOrElementInfo[] elements);
	}
}
