/*
 * Moves objects of type T through the Windows clipboard, or through a plain string, by serializing
 * them with SharpSerializer under the shared GlobalSettings.serializerXmlSettings and UTF-8 text.
 * Copy and CopyToStreamString produce that text, and Paste and PasteFromStreamString reverse it,
 * so both sides need the same settings and T. Failures are caught and reported through
 * GlobalSettings instead of thrown.
 */
using ZennoDor.Classes;
using Polenter.Serialization;
using System;
using System.Text;
using System.Windows.Forms;
namespace ZennoDor
{
	public static class CopyPaste<T>
	{
		private const string CopyErrorMessage = "Can't copy, clipboard or serialization error";
		private const string PasteErrorMessage = "Can't paste (clipboard contain incorrect data)";
		private const string NoDataMessage = "Clipboard contain no data";
		public static void Copy(T obj, string dataFormatName)
		{
			try
			{
				using (System.IO.MemoryStream MemoryStream = new System.IO.MemoryStream())
				{
					new SharpSerializer(GlobalSettings.serializerXmlSettings).Serialize(obj, MemoryStream);
					// The text is stored under dataFormatName, so Paste only finds it when called
					// with the same format name.
					Clipboard.SetDataObject(new DataObject(dataFormatName, Encoding.UTF8.GetString(MemoryStream.ToArray())));
				}
			}
			catch (System.Exception ex)
			{
				GlobalSettings.ShowError(CopyErrorMessage, ex, null, new object[0]);
			}
		}

		public static T Paste(string dataFormatName)
		{
			T result;
			// Missing data and failed deserialization both return default(T), so callers cannot
			// tell these cases apart by the result.
			if (!Clipboard.ContainsData(dataFormatName))
			{
				GlobalSettings.ShowWarning(NoDataMessage, null, null, new object[0]);
				result = default(T);
			}
			else
			{
				try
				{
					IDataObject dataObject = Clipboard.GetDataObject();
					if (dataObject == null)
					{
						GlobalSettings.ShowWarning(NoDataMessage, null, null, new object[0]);
						result = default(T);
					}
					else
					{
						// The cast expects the string Copy wrote; any other payload type throws
						// InvalidCastException, which the catch below reports.
						string data = (string)dataObject.GetData(dataFormatName);
						using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(Encoding.UTF8.GetBytes(data)))
						{
							result = (T)new SharpSerializer(GlobalSettings.serializerXmlSettings).Deserialize(memoryStream);
						}
					}
				}
				catch (System.Exception ex)
				{
					GlobalSettings.ShowError(PasteErrorMessage, ex, null, new object[0]);
					result = default(T);
				}
			}
			return result;
		}

		public static bool CheckDataFormat(string dataFormatName)
		{
			return Clipboard.ContainsData(dataFormatName);
		}

		public static string CopyToStreamString(T obj)
		{
			try
			{
				using (System.IO.MemoryStream MemoryStream = new System.IO.MemoryStream())
				{
					new SharpSerializer(GlobalSettings.serializerXmlSettings).Serialize(obj, MemoryStream);
					return Encoding.UTF8.GetString(MemoryStream.ToArray());
				}
			}
			catch (System.Exception ex)
			{
				GlobalSettings.ShowError(CopyErrorMessage, ex, null, new object[0]);
			}
			// Reached only after a caught failure, so an empty string means the copy failed.
			return string.Empty;
		}

		/// <summary>
		/// A null streamStr makes GetBytes throw inside the try, which yields default(T).
		/// </summary>
		public static T PasteFromStreamString(string streamStr)
		{
			T result;
			try
			{
				using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(Encoding.UTF8.GetBytes(streamStr)))
				{
					result = (T)new SharpSerializer(GlobalSettings.serializerXmlSettings).Deserialize(memoryStream);
				}
			}
			catch (System.Exception ex)
			{
				GlobalSettings.ShowError(PasteErrorMessage, ex, null, new object[0]);
				result = default(T);
			}
			return result;
		}
	}
}
