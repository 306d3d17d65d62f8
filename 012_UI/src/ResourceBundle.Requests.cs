// The rest of ResourceBundle (its queue worker's step): one request answered by its requester.
using RennoNo.UI.Module;
internal partial class ResourceBundle
{
	private void ProcessRequests(IRequester requester, object request)
	{
		var work = new RequestWork { Requester = requester, Argument = request };
		OnRequestProcessed(new RequestProcessedEventArgs(request, work.Execute()));
	}
}
