/*
 * Detects once, in a static constructor, which .NET runtime family and which OS the process runs
 * on, and exposes both as read-only static fields.
 */
using System;
using System.Runtime.InteropServices;

namespace GarraTix
{
	public enum RuntimePlatformKind
	{
		Classic,
		Core,
		Native,
		// the server's own kind, under which 004's module loader strips module paths by hand (nothing in this build sets it)
		SERVER
	}

	public enum RuntimePlatformOS
	{
		Windows,
		Linux
	}

	public class RuntimePlatform
	{
		public readonly static RuntimePlatformKind Kind;

		public readonly static RuntimePlatformOS OS;

		static RuntimePlatform()
		{
			string frameworkDescription = RuntimeInformation.FrameworkDescription;
			// ".NET 5.0.0" is matched whole. Any other description has its last space-separated
			// token dropped, so ".NET Core 3.1.0" becomes ".NET Core" and maps to Core.
			if (frameworkDescription == ".NET 5.0.0")
			{
				RuntimePlatform.Kind = RuntimePlatformKind.Core;
			}
			else
			{
				string str = frameworkDescription;
				int num = frameworkDescription.LastIndexOf(' ');
				switch (str.Substring(0, num))
				{
					case ".NET":
					case ".NET Core":
					{
						RuntimePlatform.Kind = RuntimePlatformKind.Core;
						break;
					}
					case ".NET Framework":
					{
						RuntimePlatform.Kind = RuntimePlatformKind.Classic;
						break;
					}
					case ".NET Native":
					{
						RuntimePlatform.Kind = RuntimePlatformKind.Native;
						break;
					}
					// Unrecognised runtime names fall back to Classic.
					default:
					{
						RuntimePlatform.Kind = RuntimePlatformKind.Classic;
						break;
					}
				}
			}
			// Only the four Windows platform IDs give Windows. Every other value, including Unix
			// and MacOSX, is reported as Linux.
			if (Environment.OSVersion.Platform == PlatformID.Win32S || Environment.OSVersion.Platform == PlatformID.Win32Windows || Environment.OSVersion.Platform == PlatformID.Win32NT || Environment.OSVersion.Platform == PlatformID.WinCE)
			{
				RuntimePlatform.OS = RuntimePlatformOS.Windows;
				return;
			}
			RuntimePlatform.OS = RuntimePlatformOS.Linux;
		}
	}
}
