/*
 * Shortens a path to fit a pixel width by dropping leading folders one at a time, with the root
 * (or a looked-up string) kept in front. It stops when the path fits or no separator is left.
 */
using System;
using System.Drawing;
using System.IO;

namespace JallaDex.UI.Classes {
	public class InterfaceFunctions {
		public static string MinimizingPath(string newStr, Graphics grph, Font font, int width) {
			string text = Path.GetPathRoot(newStr);
			bool flag = string.IsNullOrEmpty(text);
			if (flag) {
				text = text + StringTable.Lookup(9391);
			}
			string text2 = newStr;
			SizeF sizeF = grph.MeasureString(text2, font);
			while (sizeF.Width > width) {
				int num = newStr.IndexOf(Path.DirectorySeparatorChar);
				bool flag3 = num < 0;
				if (flag3) {
					break;
				}
				newStr = newStr.Remove(0, num + 1);
				text2 = text + newStr;
				sizeF = grph.MeasureString(text2, font);
			}
			return text2;
		}
	}
}
