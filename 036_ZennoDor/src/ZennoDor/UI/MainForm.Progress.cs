/*
 * Implements the IProgressStatus setters for the main form by moving each value onto the UI thread
 * and writing it to DevExpress status bar items, the desktop progress bar, the splash window and
 * the Windows taskbar button. Text, OLEText and Max marshal with Invoke, so the caller waits until
 * the control is updated. The remaining setters use BeginInvoke, so the caller returns at once and
 * updates run later in the order they were queued. The file also sets module captions on docking
 * and bar hosts and resets the scheme menus.
 */
using System;
using GarraTix;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using Microsoft.WindowsAPICodePack.Taskbar;
namespace ZennoDor.UI
{
	/// <summary>
	///     A custom form class for the main form.
	/// </summary>
	public partial class MainForm : CustomMainForm, IProgressStatus
	{
		/// <summary>
		/// Builds one caption and writes it to each of the host, panel and component holder whose
		/// type is a DockPanel or BarItem; targets of any other type keep their text.
		/// </summary>
		internal void ApplyItemCaptions(ModuleCaption module, bool appendOwnerName)
		{
			string caption = module.Caption;
			if (appendOwnerName)
			{
				// When appendOwnerName is true, module.OwnerModule must not be null, or reading
				// its Name throws.
				caption = caption + ResourceStrings.DecryptString("\a", 57600) + module.OwnerModule.Name;
			}
			if (module.HostControl is DockPanel)
			{
				module.HostControl.Text = caption;
			}
			if (module.PanelControl is DockPanel)
			{
				module.PanelControl.Text = caption;
			}
			if (module.ComponentHolder is BarItem)
			{
				((BarItem)module.ComponentHolder).Caption = caption;
			}
		}

		string IProgressStatus.Text
		{
			set
			{
				// Invoke blocks the calling thread until the caption is set and the item is
				// repainted.
				if (base.InvokeRequired)
				{
					Invoke((Action)delegate
					{
						statusInfoItem.Caption = value;
						statusInfoItem.Refresh();
					});
				}
				else
				{
					statusInfoItem.Caption = value;
					statusInfoItem.Refresh();
				}
			}
		}

		string IProgressStatus.OLEText
		{
			set
			{
				// Any exception from marshaling or from setting the caption is caught and dropped,
				// so a caller setting OLEText never sees a failure.
				try
				{
					if (base.InvokeRequired)
					{
						Invoke((Action)delegate
						{
							SetOleTextCaption(value);
						});
					}
					else
					{
						SetOleTextCaption(value);
					}
				}
				catch
				{
				}
			}
		}

		private void SetOleTextCaption(string text)
		{
			connectionStatusItem.Caption = text;
			connectionStatusItem.Refresh();
		}

		/// <summary>
		/// UpdateProgress passes this Maximum to the taskbar, so Max should be set before Value to
		/// keep the taskbar fraction correct.
		/// </summary>
		int IProgressStatus.Max
		{
			set
			{
				if (base.InvokeRequired)
				{
					Invoke((Action)delegate
					{
						desktopProgressBar.Maximum = value;
					});
				}
				else
				{
					desktopProgressBar.Maximum = value;
				}
			}
		}

		/// <summary>
		/// Sends one value to three places: the status bar editor, the splash window only while it
		/// exists, and the taskbar. For example, a value of 30 with a Maximum of 120 shows the
		/// taskbar button a quarter full.
		/// </summary>
		private void UpdateProgress(int value)
		{
			desktopSelectorItem.EditValue = value;
			if (AppBootstrap.SplashWindow != null)
			{
				AppBootstrap.SplashWindow.Progress = value;
			}
			// When the desktop item is hidden, the taskbar progress is left as it was.
			if (IsTaskbarSupported && desktopSelectorItem.Visibility != BarItemVisibility.Never)
			{
				TaskbarManager.Instance.SetProgressValue(value, desktopProgressBar.Maximum);
			}
		}

		int IProgressStatus.Value
		{
			set
			{
				// BeginInvoke queues the update and returns at once, so a worker thread reporting
				// progress often is not held up by repaints.
				if (base.InvokeRequired)
				{
					BeginInvoke((Action)delegate
					{
						UpdateProgress(value);
					});
				}
				else
				{
					UpdateProgress(value);
				}
			}
		}

		bool IProgressStatus.OnlineVisible
		{
			set
			{
				if (base.InvokeRequired)
				{
					BeginInvoke((Action)delegate
					{
						SetOnlineVisible(value);
					});
				}
				else
				{
					SetOnlineVisible(value);
				}
			}
		}

		int IProgressStatus.CacheMax
		{
			set
			{
				if (base.InvokeRequired)
				{
					BeginInvoke((Action)delegate
					{
						SetCacheMaxEdit(value);
					});
				}
				else
				{
					SetCacheMaxEdit(value);
				}
			}
		}

		private void SetOnlineProgress(int value)
		{
			onlineItem.EditValue = value;
		}

		int IProgressStatus.CacheValue
		{
			set
			{
				if (base.InvokeRequired)
				{
					BeginInvoke((Action)delegate
					{
						OnCacheValueChanged(value);
					});
				}
				else
				{
					OnCacheValueChanged(value);
				}
			}
		}

		private void OnCacheValueChanged(int value)
		{
		}

		string IProgressStatus.CacheText
		{
			set
			{
				if (base.InvokeRequired)
				{
					BeginInvoke((Action)delegate
					{
						SetCacheText(value);
					});
				}
				else
				{
					SetCacheText(value);
				}
			}
		}

		private void SetOnlineText(string text)
		{
			firstDisplayText = text;
			onlineItem.Refresh();
		}

		string IProgressStatus.CacheHint
		{
			set
			{
				if (base.InvokeRequired)
				{
					BeginInvoke((Action)delegate
					{
						SetCacheHint(value);
					});
				}
				else
				{
					SetCacheHint(value);
				}
			}
		}

		private void SetOnlineHint(string hint)
		{
			onlineItem.Hint = hint;
		}

		bool IProgressStatus.CacheVisible
		{
			set
			{
				if (base.InvokeRequired)
				{
					BeginInvoke((Action)delegate
					{
						SetCacheVisible(value);
					});
				}
				else
				{
					SetCacheVisible(value);
				}
			}
		}

		private void SetOnlineVisible(bool visible)
		{
			// Never removes the item from the bar, and Always shows it again.
			onlineItem.Visibility = (visible ? BarItemVisibility.Always : BarItemVisibility.Never);
		}

		int IProgressStatus.CachePosition
		{
			set
			{
				if (base.InvokeRequired)
				{
					BeginInvoke((Action)delegate
					{
						SetCachePositionEdit(value);
					});
				}
				else
				{
					SetCachePositionEdit(value);
				}
			}
		}

		private void SetCacheMaxEdit(int value)
		{
			cacheItem.EditValue = value;
		}

		private void SetCacheHint(string hint)
		{
			cacheItem.Hint = hint;
		}

		private void SetCacheText(string text)
		{
			cacheCaption = text;
			// Refresh forces a repaint after the stored caption text changes.
			cacheItem.Refresh();
		}

		private void SetCachePositionEdit(int value)
		{
			cacheItem.EditValue = value;
		}

		private void SetCacheVisible(bool visible)
		{
			cacheItem.Visibility = (visible ? BarItemVisibility.Always : BarItemVisibility.Never);
		}

		/// <summary>
		/// Clears the scheme items before rebuilding the recent schemes menu, then clears the
		/// needsRefresh flag.
		/// </summary>
		internal void ResetState()
		{
			RemoveSchemeItems();
			RebuildRecentSchemesMenu();
			needsRefresh = false;
		}
	}
}
