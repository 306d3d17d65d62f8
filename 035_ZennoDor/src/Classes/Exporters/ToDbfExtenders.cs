/*
 * Writes a sequence of objects to a DBF file, one column per public property of the given type and
 * one record per object, in code page 866. String field lengths grow to fit the longest text seen.
 * The file is then opened with its associated program, with Windows Explorer as the fallback.
 */
using ZennoDor.Extenders;
using DotNetDBF;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace ZennoDor.Classes.Exporters
{
	public static class ToDbfExtenders
	{
		public static void ExportToDbf(this System.Collections.Generic.IEnumerable<object> table, Type type, string fileName)
		{
			var properties = type.GetProperties();
			var dbfProp = properties.Select(a => a.GetDbfField()).ToArray();

			var dbfWriter = new DBFWriter { Fields = dbfProp };
			dbfWriter.CharEncoding = Encoding.GetEncoding(866);

			try
			{
				foreach (var rec in table)
				{
					var vals = new List<object>();
					int firstIdx = 0;
					for (var i = 0; i < properties.Length; i++)
					{
						var o = properties[i].GetValue(rec);
						// Null property values are stored as DBNull.Value.
						if (o == null) o = DBNull.Value;
						vals.Add(o);
						var txt = o as string;

						if (!string.IsNullOrWhiteSpace(txt))
						{
							var dbfp = dbfProp[firstIdx];

							// Example: a field of length 10 receiving a 13-character string
							// becomes length 13.
							if (dbfp.FieldLength < txt.Length)
								dbfp.FieldLength = txt.Length;
						}

						firstIdx++;
					}
					dbfWriter.AddRecord(vals.ToArray());
				}
			}
			catch (Exception)
			{ }


			// FileMode.Create overwrites any existing file.
			using (var outp = File.Open(fileName, FileMode.Create,
				FileAccess.ReadWrite))
				dbfWriter.Write(outp);

			try
			{
				var psi = new ProcessStartInfo(fileName)
				{
					UseShellExecute = true
				};

				Process.Start(psi);
			}
			catch (Exception)
			{
				// If the shell launch throws, Windows Explorer is asked to open the file instead.
				var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "explorer.exe");

				path = path + " " + "\"" + fileName + "\"";

				Process.Start("explorer.exe", path);

				return;
			}
		}
	}
}
