/*
 * Reads every large and small icon embedded in a file through ExtractIconEx. Each native handle is
 * copied into a managed Icon and then destroyed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;

namespace AutoGRAPHUserPanel.UI
{
	public static class ApplicationIconExtractor
	{
		[DllImport("Shell32", CharSet = CharSet.Auto)]
		private static extern int ExtractIconEx(string sFile, int iIndex, IntPtr[] piLargeVersion, IntPtr[] piSmallVersion, int amountIcons);

		[DllImport("User32", CharSet = CharSet.Auto)]
		private static extern bool DestroyIcon(IntPtr hIcon);

		public static Icon[] ExtractFrom(string path)
		{
			// ToArray runs the lazy iterator to its end, so every native handle is converted and
			// released here rather than when the caller enumerates.
			return ExtractIcons(path).ToArray();
		}

		private static IEnumerable<Icon> ExtractIcons(string path)
		{
			// An index of -1 with null arrays asks only for the number of icons in the file.
			int size = ExtractIconEx(path, -1, null, null, 0);
			IntPtr[] large = new IntPtr[size];
			IntPtr[] small = new IntPtr[size];
			ExtractIconEx(path, 0, large, small, size);
			// Empty handles are skipped. All large icons come before all small ones in the result.
			foreach (IntPtr ptr in large.Where((IntPtr x) => x != IntPtr.Zero))
			{
				yield return GetIcon(ptr);
			}
			foreach (IntPtr ptr2 in small.Where((IntPtr x) => x != IntPtr.Zero))
			{
				yield return GetIcon(ptr2);
			}
		}

		private static Icon GetIcon(IntPtr iconHandle)
		{
			// The Clone lets the returned Icon stay usable after DestroyIcon frees the handle.
			Icon result = (Icon)Icon.FromHandle(iconHandle).Clone();
			DestroyIcon(iconHandle);
			return result;
		}
	}
}
