// Stand-in for the Windows API Code Pack (Microsoft.WindowsAPICodePack), not served by NuGet here: the
// known folders (their paths from the framework's special folders) and the taskbar progress of the
// program's window (kept; the taskbar shows it only where the platform has one). Only the members the
// code calls.
using System;

namespace Microsoft.WindowsAPICodePack.Shell
{
	/// <summary>A folder known to the shell, with its path.</summary>
	public interface IKnownFolder
	{
		string Path { get; }
	}

	public static class KnownFolders
	{
		private sealed class SpecialFolderKnownFolder : IKnownFolder
		{
			private readonly Environment.SpecialFolder folder;

			public SpecialFolderKnownFolder(Environment.SpecialFolder folder)
			{
				this.folder = folder;
			}

			public string Path => Environment.GetFolderPath(folder);
		}

		/// <summary>The user's local application data folder.</summary>
		public static IKnownFolder LocalAppData { get; } = new SpecialFolderKnownFolder(Environment.SpecialFolder.LocalApplicationData);

		/// <summary>The user's profile folder.</summary>
		public static IKnownFolder Profile { get; } = new SpecialFolderKnownFolder(Environment.SpecialFolder.UserProfile);
	}
}

namespace Microsoft.WindowsAPICodePack.Taskbar
{
	public enum TaskbarProgressBarState { NoProgress = 0, Indeterminate = 1, Normal = 2, Error = 4, Paused = 8 }

	/// <summary>The taskbar button of the program's window: its progress value and state (kept).</summary>
	public class TaskbarManager
	{
		private TaskbarManager()
		{
		}

		public static TaskbarManager Instance { get; } = new TaskbarManager();

		/// <summary>Whether the platform has a taskbar with progress (Windows 7 or later).</summary>
		public static bool IsPlatformSupported =>
			Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version >= new Version(6, 1);

		private int progressValue;
		private int progressMaximum;
		private TaskbarProgressBarState progressState;

		public void SetProgressValue(int currentValue, int maximumValue)
		{
			progressMaximum = Math.Max(0, maximumValue);
			progressValue = Math.Max(0, Math.Min(currentValue, progressMaximum));
		}

		public void SetProgressState(TaskbarProgressBarState state) => progressState = state;
	}
}

namespace Microsoft.WindowsAPICodePack.Dialogs
{
	/// <summary>What a common file dialog ended with (named by the code's usings only).</summary>
	public enum CommonFileDialogResult { None, Ok, Cancel }
}
