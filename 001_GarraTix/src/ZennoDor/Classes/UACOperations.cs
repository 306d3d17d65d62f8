using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace ZennoDor.Classes
{
	/// <summary>
	/// File operations the program cannot do with its own rights: it starts itself elevated with
	/// the operations after the /uac argument, and that copy does them in DoOperations and exits
	/// with the UACResult.
	/// </summary>
	public static class UACOperations
	{
		public const string UAC_ARGUMENT = "/uac";
		const string OP_MOVE = "move";
		const string OP_DELETE = "delete";
		const string OP_EXTRACT = "extract";

		/// <summary>
		/// The program file that is started elevated; set by Main.
		/// </summary>
		public static string AG_EXE_FILE;

		/// <summary>
		/// The operations given after /uac on the command line, or null when the program was not
		/// started for them.
		/// </summary>
		public static string[] GetUACCommandLineArguments(string[] args)
		{
			int i = Array.FindIndex(args, a => string.Equals(a, UAC_ARGUMENT, StringComparison.OrdinalIgnoreCase));
			return i < 0 ? null : args.Skip(i + 1).ToArray();
		}

		/// <summary>
		/// Does the operations (each "move source target" or "delete path") in order; the first that fails stops them.
		/// </summary>
		public static UACResult DoOperations(string[] args)
		{
			try
			{
				for (int i = 0; i < args.Length; )
				{
					if (args[i] == OP_DELETE && i + 1 < args.Length)
					{
						if (Directory.Exists(args[i + 1]))
							Directory.Delete(args[i + 1], true);
						else
							File.Delete(args[i + 1]);
						i += 2;
						continue;
					}
					if (args[i] == OP_EXTRACT && i + 2 < args.Length)
					{
						// the archive's names are in the DOS code page, as the data handler reads its status archives
						using (var zip = new ZipArchive(File.OpenRead(args[i + 1]), ZipArchiveMode.Read, false, Encoding.GetEncoding(866)))
							foreach (var entry in zip.Entries)
							{
								var target = Path.Combine(args[i + 2], entry.FullName);
								Directory.CreateDirectory(entry.Name.Length == 0 ? target : Path.GetDirectoryName(target));
								if (entry.Name.Length > 0)
									entry.ExtractToFile(target, true);
							}
						i += 3;
						continue;
					}
					if (args[i] != OP_MOVE || i + 2 >= args.Length)
						return UACResult.Failed;
					var dir = Path.GetDirectoryName(args[i + 2]);
					if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
						Directory.CreateDirectory(dir);
					File.Copy(args[i + 1], args[i + 2], true);
					File.Delete(args[i + 1]);
					i += 3;
				}
				return UACResult.Success;
			}
			catch (Exception)
			{
				return UACResult.Failed;
			}
		}

		/// <summary>
		/// Writes the bytes to fileName through the elevated program: they go to a temporary file
		/// that the elevated copy moves in place; afterWriteHandler is called when that succeeded.
		/// </summary>
		public static UACResult Write(string fileName, byte[] buff, Action<FileInfo> afterWriteHandler = null)
		{
			var temp = Path.GetTempFileName();
			File.WriteAllBytes(temp, buff);
			var result = RunElevated(OP_MOVE, temp, Path.GetFullPath(fileName));
			if (result == UACResult.Success)
				afterWriteHandler?.Invoke(new FileInfo(fileName));
			else if (File.Exists(temp))
				File.Delete(temp);
			return result;
		}

		/// <summary>
		/// Moves the file through the elevated program (when the user's rights do not allow it).
		/// </summary>
		public static UACResult Move(string source, string target)
		{
			return RunElevated(OP_MOVE, Path.GetFullPath(source), Path.GetFullPath(target));
		}

		/// <summary>
		/// Moves each item's file through the elevated program, all in one elevation.
		/// </summary>
		public static UACResult Move(params UACItem[] items)
		{
			return RunElevated(items.SelectMany(i => new[] { OP_MOVE, Path.GetFullPath(i.Source), Path.GetFullPath(i.Target) }).ToArray());
		}

		/// <summary>
		/// Deletes the folder with all it holds through the elevated program.
		/// </summary>
		public static UACResult DeleteDirectory(string path)
		{
			return Delete(path);
		}

		/// <summary>
		/// Deletes the files (or folders) through the elevated program.
		/// </summary>
		public static UACResult Delete(params string[] paths)
		{
			return RunElevated(paths.SelectMany(p => new[] { OP_DELETE, Path.GetFullPath(p) }).ToArray());
		}

		/// <summary>
		/// Extracts the whole archive into the folder through the elevated program, each file overwritten or added.
		/// </summary>
		public static UACResult Extract(UACOperationType type, string zipFile, string folder)
		{
			return RunElevated(OP_EXTRACT, Path.GetFullPath(zipFile), Path.GetFullPath(folder));
		}

		static UACResult RunElevated(params string[] operation)
		{
			if (string.IsNullOrEmpty(AG_EXE_FILE) || !File.Exists(AG_EXE_FILE))
				return UACResult.ToolMissed;
			var arguments = UAC_ARGUMENT + " " + string.Join(" ", operation.Select(a => "\"" + a + "\""));
			var startInfo = new ProcessStartInfo(AG_EXE_FILE, arguments) { Verb = "runas", UseShellExecute = true };
			try
			{
				using (var process = Process.Start(startInfo))
				{
					process.WaitForExit();
					return (UACResult)process.ExitCode;
				}
			}
			catch (Win32Exception)
			{
				// the user refused the elevation
				return UACResult.UACDeclined;
			}
		}
	}

	/// <summary>
	/// How an archive is extracted through the elevated program (each way extracts every file, overwriting the old ones).
	/// </summary>
	public enum UACOperationType
	{
		UnzipElevated,
		ExtractAndOverwriteOrAddIfNotExists
	}

	/// <summary>
	/// A file that the elevated program moves from Source to Target.
	/// </summary>
	public sealed class UACItem
	{
		public readonly string Source;
		public readonly string Target;

		public UACItem(string source, string target)
		{
			Source = source;
			Target = target;
		}
	}
}
