/*
 * Launches an external program, document or web/FTP address through the shell when the action
 * runs. Failures surface through the inherited Error event, and Completed is raised after every
 * run. The action's settings can be copied out for saving through CreateActionSettings.
 */
using System;
using System.Diagnostics;
using AutoGRAPHUserPanel.Settings;
using AutoGRAPHUserPanel.UI.Properties;

namespace AutoGRAPHUserPanel.UI
{
	public class ActionApplication : ActionBase
	{
		private string applicationPath;

		private string arguments;

		public string ApplicationPath
		{
			get
			{
				return applicationPath;
			}
			set
			{
				applicationPath = value;
			}
		}

		public string Arguments
		{
			get
			{
				return arguments;
			}
			set
			{
				arguments = value;
			}
		}

		/// <summary>
		/// The started process is not kept, so there is nothing to stop.
		/// </summary>
		public override void Stop()
		{
		}

		public override void StopAsync()
		{
		}

		public override ActionSettingsBase CreateActionSettings()
		{
			return new ApplicationActionSettings
			{
				ApplicationPath = ApplicationPath,
				Arguments = Arguments
			};
		}

		protected override void ProtectedDo()
		{
			try
			{
				string path = ApplicationPath;
				// Only strings starting with an HTTP, HTTPS or FTP scheme plus the looked-up
				// suffix are parsed as a Uri, and the text is kept unchanged if parsing fails.
				// Other paths get environment variables such as %ProgramFiles% expanded.
				if (IsNetworkPath(path))
				{
					if (Uri.TryCreate(path, UriKind.RelativeOrAbsolute, out var result))
					{
						path = result.ToString();
					}
				}
				else
				{
					path = Environment.ExpandEnvironmentVariables(ApplicationPath);
				}
				// UseShellExecute lets the shell open files and URLs with their associated
				// handler, not only executables.
				ProcessStartInfo startInfo = new ProcessStartInfo
				{
					FileName = path,
					Arguments = Arguments,
					UseShellExecute = true
				};
				Process.Start(startInfo);
			}
			catch (Exception ex)
			{
				// Only the exception message is passed on. Raising Error also sets
				// LastExecutionEndedWithErrors through the base class's own handler.
				OnError(new UserPanelActionErrorEventArgs(ex.Message));
			}
			finally
			{
				// Completed fires on success and after Error alike, so listeners must check
				// LastExecutionEndedWithErrors to tell the cases apart.
				OnCompleted();
			}
		}

		private static bool IsNetworkPath(string s)
		{
			// The prefix match ignores case, so "HTTPS" counts as well as "https".
			return s.StartsWith(Uri.UriSchemeHttp + global::StringResources.LookupString(33959), StringComparison.InvariantCultureIgnoreCase) || s.StartsWith(Uri.UriSchemeHttps + global::StringResources.LookupString(33959), StringComparison.InvariantCultureIgnoreCase) || s.StartsWith(Uri.UriSchemeFtp + global::StringResources.LookupString(33959), StringComparison.InvariantCultureIgnoreCase);
		}
	}
}
