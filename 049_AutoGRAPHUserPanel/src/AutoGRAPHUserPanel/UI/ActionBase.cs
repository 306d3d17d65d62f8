/*
 * Base for user-panel actions. Do clears the error flag and then runs the subclass's ProtectedDo,
 * which reports through OnError and OnCompleted. The constructor subscribes a private handler to
 * Error, so any reported error marks LastExecutionEndedWithErrors until the next Do. Both events
 * use lock-free subscription, so handlers can be added or removed from several threads.
 */
using System;
using System.Threading;
using AutoGRAPHUserPanel.Settings;
using AutoGRAPHUserPanel.UI.Properties;

namespace AutoGRAPHUserPanel.UI
{
	public abstract class ActionBase : IAction
	{
		private EventHandler completed;

		private EventHandler<UserPanelActionErrorEventArgs> error;

		private bool lastExecutionEndedWithErrors;

		/// <summary>
		/// Each accessor reads the delegate, builds the combined or reduced list, and swaps it in
		/// with CompareExchange. It retries if another thread changed the field in between, so no
		/// concurrent subscription is lost.
		/// </summary>
		public event EventHandler Completed
		{
			add
			{
				EventHandler eventHandler = this.completed;
				while (true)
				{
					EventHandler comparand = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Combine(comparand, value);
					eventHandler = Interlocked.CompareExchange(ref this.completed, value2, comparand);
					if ((object)eventHandler == comparand)
					{
						break;
					}
				}
			}
			remove
			{
				EventHandler eventHandler = this.completed;
				while (true)
				{
					EventHandler comparand = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Remove(comparand, value);
					eventHandler = Interlocked.CompareExchange(ref this.completed, value2, comparand);
					if ((object)eventHandler == comparand)
					{
						break;
					}
				}
			}
		}

		public event EventHandler<UserPanelActionErrorEventArgs> Error
		{
			add
			{
				EventHandler<UserPanelActionErrorEventArgs> eventHandler = this.error;
				while (true)
				{
					EventHandler<UserPanelActionErrorEventArgs> comparand = eventHandler;
					EventHandler<UserPanelActionErrorEventArgs> value2 = (EventHandler<UserPanelActionErrorEventArgs>)Delegate.Combine(comparand, value);
					eventHandler = Interlocked.CompareExchange(ref this.error, value2, comparand);
					if ((object)eventHandler == comparand)
					{
						break;
					}
				}
			}
			remove
			{
				EventHandler<UserPanelActionErrorEventArgs> eventHandler = this.error;
				while (true)
				{
					EventHandler<UserPanelActionErrorEventArgs> comparand = eventHandler;
					EventHandler<UserPanelActionErrorEventArgs> value2 = (EventHandler<UserPanelActionErrorEventArgs>)Delegate.Remove(comparand, value);
					eventHandler = Interlocked.CompareExchange(ref this.error, value2, comparand);
					if ((object)eventHandler == comparand)
					{
						break;
					}
				}
			}
		}

		public bool LastExecutionEndedWithErrors
		{
			get
			{
				return lastExecutionEndedWithErrors;
			}
			private set
			{
				lastExecutionEndedWithErrors = value;
			}
		}

		public abstract void Stop();

		public abstract void StopAsync();

		public abstract ActionSettingsBase CreateActionSettings();

		protected ActionBase()
		{
			// The base constructor runs before any subclass or caller can subscribe, so this
			// handler comes first in the list. Because handlers are called in the order they
			// subscribed, later handlers already see LastExecutionEndedWithErrors as true.
			Error += OnErrorHandler;
		}

		public void Do()
		{
			// The flag is reset here so that it describes only the current run. It is set again
			// only if ProtectedDo reports an error.
			LastExecutionEndedWithErrors = false;
			ProtectedDo();
		}

		protected abstract void ProtectedDo();

		protected virtual void OnCompleted()
		{
			// The null-conditional call makes raising the event with no subscribers a no-op.
			completed?.Invoke(this, EventArgs.Empty);
		}

		protected virtual void OnError(UserPanelActionErrorEventArgs e)
		{
			error?.Invoke(this, e);
		}

		private void OnErrorHandler(object sender, UserPanelActionErrorEventArgs e)
		{
			LastExecutionEndedWithErrors = true;
		}
	}
}
