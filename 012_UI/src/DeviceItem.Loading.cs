using RennoNo.UI.Module.Form.ExplorerItems;
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;

// DeviceItem's members that its file's loader (LoadRunner) and the explorer call and no file holds: starting a load
// (the explorer's NotifyReset), stopping it (OnLoaded), dropping the loaded items (Refresh) and the clearing each list does.
internal abstract partial class DeviceItem
{
	/// <summary>
	/// Clear the items, on the thread of the synchronizing object when one is given (a list that holds items does).
	/// </summary>
	protected virtual void ClearImpl(ISynchronizeInvoke synchronizer)
	{
	}

	/// <summary>
	/// Load the items anew in the background: a load in progress is stopped, the items are cleared, the state is
	/// Loading until the loader ends; then the state is set and the list is reset on the synchronizing object's thread.
	/// </summary>
	public virtual void NotifyReset(ISynchronizeInvoke synchronizer)
	{
		OnLoaded();
		ClearImpl(synchronizer);
		loadedSignal = new ManualResetEventSlim(false);
		LoadState = DirectoryCollectionState.Loading;
		var runner = new LoadRunner { Owner = this, Synchronizer = synchronizer };
		_refreshTask = Task.Run(runner.RunLoadWork).ContinueWith(task =>
		{
			Action complete = () =>
			{
				runner.CompleteLoad(task);
				OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
			};
			if (synchronizer != null && synchronizer.InvokeRequired)
				synchronizer.BeginInvoke(complete, null);
			else
				complete();
		});
	}

	/// <summary>
	/// Stop a load in progress: the loader's signal is set, so it ends with what it has.
	/// </summary>
	public virtual void OnLoaded() => SignalWaiters();

	/// <summary>
	/// Drop the loaded items: a load in progress is stopped and the list is loaded again when it is shown next.
	/// </summary>
	public virtual void Refresh()
	{
		OnLoaded();
		if (LoadState == DirectoryCollectionState.Loading)
			return;
		ClearImpl(Host);
		LoadState = DirectoryCollectionState.NotLoaded;
	}
}
