// Stand-in for the PowerShell engine (System.Management.Automation; no package serves its runspaces and
// pipelines for net48, and no PowerShell runs under Mono): a runspace opens and makes pipelines that take
// scripts; running one fails as on a machine without PowerShell, so callers take their error path.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace System.Management.Automation.Runspaces
{
	public enum PipelineState { NotStarted, Running, Stopping, Stopped, Completed, Failed, Disconnected }

	public sealed class PipelineStateInfo
	{
		internal PipelineStateInfo(PipelineState state, Exception reason)
		{
			State = state;
			Reason = reason;
		}

		public PipelineState State { get; }
		public Exception Reason { get; }
	}

	public sealed class PipelineStateEventArgs : EventArgs
	{
		internal PipelineStateEventArgs(PipelineStateInfo info)
		{
			PipelineStateInfo = info;
		}

		public PipelineStateInfo PipelineStateInfo { get; }
	}

	public sealed class CommandCollection : Collection<string>
	{
		public void AddScript(string scriptContents) => Add(scriptContents);
	}

	/// <summary>The error objects a pipeline wrote.</summary>
	public sealed class PipelineReader<T>
	{
		private readonly Queue<T> items = new Queue<T>();

		internal void Write(T item) => items.Enqueue(item);

		public Collection<T> ReadToEnd()
		{
			var result = new Collection<T>();
			while (items.Count > 0)
				result.Add(items.Dequeue());
			return result;
		}
	}

	public abstract class Pipeline : IDisposable
	{
		public CommandCollection Commands { get; } = new CommandCollection();
		public PipelineReader<object> Error { get; } = new PipelineReader<object>();
		public bool HadErrors { get; protected set; }
		public PipelineStateInfo PipelineStateInfo { get; protected set; } = new PipelineStateInfo(PipelineState.NotStarted, null);

		public event EventHandler<PipelineStateEventArgs> StateChanged;

		protected void SetState(PipelineState state, Exception reason)
		{
			PipelineStateInfo = new PipelineStateInfo(state, reason);
			StateChanged?.Invoke(this, new PipelineStateEventArgs(PipelineStateInfo));
		}

		public abstract Collection<object> Invoke();
		public abstract void InvokeAsync();
		public abstract void Stop();
		public abstract void StopAsync();

		public void Dispose()
		{
		}
	}

	internal sealed class UnavailablePipeline : Pipeline
	{
		private static Exception NotAvailable() => new NotSupportedException("PowerShell is not available on this machine.");

		public override Collection<object> Invoke()
		{
			SetState(PipelineState.Running, null);
			var error = NotAvailable();
			SetState(PipelineState.Failed, error);
			throw error;
		}

		public override void InvokeAsync()
		{
			SetState(PipelineState.Running, null);
			Task.Run(() => SetState(PipelineState.Failed, NotAvailable()));
		}

		public override void Stop() => SetState(PipelineState.Stopped, null);

		public override void StopAsync() => Stop();
	}

	public abstract class Runspace : IDisposable
	{
		public abstract void Open();
		public abstract Pipeline CreatePipeline();

		public void Dispose()
		{
		}
	}

	internal sealed class LocalRunspace : Runspace
	{
		public override void Open()
		{
		}

		public override Pipeline CreatePipeline() => new UnavailablePipeline();
	}

	public static class RunspaceFactory
	{
		public static Runspace CreateRunspace() => new LocalRunspace();
	}
}
