using System;

namespace RennoNo.UI.Module
{
	/// <summary>Answers one request (CredentialsRequester asks the user for a server's credentials).</summary>
	public interface IRequester
	{
		object Request(object request);
	}

	/// <summary>
	/// The queue of credential requests (ResourceBundle): each request added is answered by its requester
	/// in turn, and RequestProcessed carries the request with its answer; Clear drops those still waiting.
	/// </summary>
	public interface ICredentialsRequester
	{
		event EventHandler<RequestProcessedEventArgs> RequestProcessed;

		void Add(IRequester requester, object request);

		void Clear();
	}
}
