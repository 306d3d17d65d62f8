/*
 * Queues requester and request pairs and hands them one at a time to a long-running background
 * task that the constructor starts. Add enqueues under a lock and releases one semaphore permit
 * per pair. The task takes a permit, blocks until IsSignaled is true, then dequeues and processes
 * the pair. Clear empties the queue and drains permits together, and Dispose cancels the token,
 * which ends the loop and makes the task dispose the semaphore and event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GarraTix;
using RennoNo.UI.Module;

internal partial class ResourceBundle : ICredentialsRequester, IDisposable
{
	private CancellationTokenSource cancellationTokenSource = new();
	private readonly object syncObj = new();
	private readonly Queue<Tuple<IRequester, object>> queue = new();

	/// <summary>
	/// Acts as a gate for processing: while it is unset, the worker holds a permit it has taken and
	/// waits here, so queued pairs stay pending.
	/// </summary>
	private readonly ManualResetEventSlim manualResetEvent = new(false);
	/// <summary>
	/// Counts queued pairs and starts at zero, so the worker blocks until the first Add.
	/// </summary>
	private readonly SemaphoreSlim semaphoreSlim = new(0);
	private readonly Task processingTask;

	#region Events
	public event EventHandler<RequestProcessedEventArgs>? RequestProcessed;

	#endregion

	#region Properties

	public IZennoDor Shell { get; set; }

	public bool IsSignaled
	{
		get => manualResetEvent.IsSet;
		set
		{
			if (value)
			{
				manualResetEvent.Set();
			}
			else
			{
				manualResetEvent.Reset();
			}
		}
	}
	#endregion

	#region Constructors

	public ResourceBundle()
	{
		processingTask = Task.Factory.StartNew(ProcessRequests, TaskCreationOptions.LongRunning);
	}

	#endregion

	#region Methods

	public void Add(IRequester requester, object request)
	{
		if (requester == null)
		{
			throw new ArgumentNullException(nameof(requester));
		}

		if (request == null)
		{
			throw new ArgumentNullException(nameof(request));
		}

		lock (syncObj)
		{
			queue.Enqueue(new Tuple<IRequester, object>(requester, request));
		}

		// Adds one permit per enqueued pair, which wakes the worker if it is waiting on the
		// semaphore.
		semaphoreSlim.Release();
	}

	public void Clear()
	{
		lock (syncObj)
		{
			queue.Clear();

			// Drains permits under the same lock as the queue so the count matches the now-empty
			// queue.
			// (the processing task may take a permit between the count and the wait: the wait does not block)
			while (semaphoreSlim.CurrentCount > 0)
			{
				semaphoreSlim.Wait(0);
			}
		}
	}

	#endregion

	#region Private methods
	private void ProcessRequests()
	{
		Tuple<IRequester, object>? item = null;
		CancellationToken cancellationToken = cancellationTokenSource.Token;

		try
		{
			while (true)
			{
				semaphoreSlim.Wait(cancellationToken);

				manualResetEvent.Wait(cancellationToken);
				cancellationToken.ThrowIfCancellationRequested();

				lock (syncObj)
				{
					// Guards against a permit taken just before Clear emptied the queue; item then
					// stays null and the loop goes back to waiting.
					if (queue.Any())
						item = queue.Dequeue();
				}
				if (item is null)
					continue;

				ProcessRequests(item.Item1, item.Item2);
				item = null;
			}
		}
		catch (OperationCanceledException)
		{
			Shell.Logger.LogDebug("AutoGRAPH request queue task cancelled");
		}
		finally
		{
			// The worker disposes these primitives here, after its loop has ended, rather than
			// Dispose doing it.
			semaphoreSlim.Dispose();
			manualResetEvent.Dispose();
		}
	}

	protected virtual void OnRequestProcessed(RequestProcessedEventArgs e)
	{
		RequestProcessed?.Invoke(this, e);
	}

	#endregion

	#region IDisposable Support

	protected bool isDisposed = false; // To detect redundant calls

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	protected virtual void Dispose(bool disposing)
	{
		if (isDisposed)
			return;
		if (disposing)
		{
			Shell.Logger.LogDebug("AutoGRAPH request queue unexpected error");
			// Cancelling wakes the worker from either wait with an OperationCanceledException,
			// which ends its loop.
			cancellationTokenSource.Cancel();
			Shell.Logger.LogDebug("AutoGRAPH request queue disposed.");
		}
		isDisposed = true;
	}
	#endregion

	private sealed class RequestWork
	{
		public IRequester Requester;
		public object Argument;

		internal object Execute()
		{
			return Requester.Request(Argument);
		}
	}
}
