/*
 * Defines two EventArgs payloads for module events. One pairs a processed request with its
 * response as untyped objects. The other carries a file-loading task snapshot.
 */
namespace RennoNo.Module
{
	#region using

	using RennoNo.Module.Loading.LoadingTask;
	using System;

	#endregion using

	#region RequestProcessedEventArgs

	public class RequestProcessedEventArgs : EventArgs
	{
		public RequestProcessedEventArgs(object request, object response)
		{
			Request = request;
			Response = response;
		}

		/// <summary>
		/// Both values are set only in the constructor. Either may be null, since nothing checks
		/// them.
		/// </summary>
		public object Request { get; private set; }
		public object Response { get; private set; }
	}

	#endregion RequestProcessedEventArgs

	#region RequestRestoreTaskEventArgs

	public class RequestRestoreTaskEventArgs : EventArgs
	{
		private readonly IFileLoadingTaskSnapshot _snapshot;

		public RequestRestoreTaskEventArgs(IFileLoadingTaskSnapshot snapshot)
		{
			_snapshot = snapshot;
		}

		public IFileLoadingTaskSnapshot Snapshot
		{
			get { return _snapshot; }
		}
	}

	#endregion RequestRestoreTaskEventArgs
}
