using System;
using System.IO;
using System.Net;
using System.Text;
using ZennoDor;
using ZennoDor.UI.SyncServer;
using DevExpress.XtraEditors;
using Newtonsoft.Json;

// The steps of the scheme's upload that StartAsync names (as 036's SchemaUploadOperation does them): the zip is posted
// to the multipart address in parts of MaxFileSize bytes, each under the headers of its offset, its length and the
// zip's length, and the host answers each part; then the completed address is told the scheme's caption and format.
internal partial class SchemaUploader
{
	/// <summary>The zip's length goes with each part; the popup shows the bytes sent and its cancel stops the parts.</summary>
	private void SetUploadProgress(WebClient client, int length)
	{
		client.Headers[ResourceStrings.Decrypt("", 57430)] = length.ToString();
		_multipartFormResultEvent.Reset();
		ProgressPopup.OnCancelClick += NotifyMultipartResult;
		ProgressPopup.ButtonVisible = true;
		ProgressPopup.Show(ResourceStrings.Decrypt("", 63001), ((MultiCaption)AppBootstrap.Settings.CurrentScheme).Caption, ProgressTitle);
		ProgressPopup.Maximum = length;
		ProgressPopup.Value = 0;
	}

	/// <summary>Posts the zip part by part; false when the host refuses a part, the post fails or the user cancels.</summary>
	private bool TryPerformUploadCompleteSchemeScenario(WebClient client, Uri multipart, MemoryStream content)
	{
		byte[] data = content.ToArray();
		try
		{
			for (int offset = 0; offset < data.Length; offset += MaxFileSize)
			{
				if (_multipartFormResultEvent.WaitOne(0))
					return false;
				int length = Math.Min(MaxFileSize, data.Length - offset);
				byte[] part = new byte[length];
				Buffer.BlockCopy(data, offset, part, 0, length);
				client.Headers[ResourceStrings.Decrypt("", 60888)] = offset.ToString();
				client.Headers[ResourceStrings.Decrypt("", 60922)] = length.ToString();
				byte[] answer = client.UploadData(multipart, part);
				GarraTix.Classes.SchemaOperationResult result = null;
				try
				{
					string text = Encoding.Default.GetString(Encoding.Convert(Encoding.UTF8, Encoding.Default, answer));
					result = Serializer.Deserialize(new JsonTextReader(new StringReader(text)), typeof(GarraTix.Classes.SchemaOperationResult)) as GarraTix.Classes.SchemaOperationResult;
				}
				catch (Exception)
				{
				}
				if (result == null || !result.ok)
				{
					ShowFailure(result == null ? StatusText : result.msg);
					return false;
				}
				ProgressPopup.Value = offset + length;
			}
			return true;
		}
		catch (Exception e)
		{
			ShowFailure(ResultPrefix + Environment.NewLine + e.Message);
			return false;
		}
		finally
		{
			ProgressPopup.OnCancelClick -= NotifyMultipartResult;
			ProgressPopup.Hide();
		}
	}

	/// <summary>Tells the completed address the scheme's caption and format; WebClientCompletedLoad reads its answer.</summary>
	private void PerformUploadOnlyCompleteSchemeScenario(WebClient client)
	{
		ProgressPopup.ButtonVisible = false;
		ProgressPopup.Show(Host, ResourceStrings.Decrypt("", 60399), (string)null);
		client.Headers.Remove(ResourceStrings.Decrypt("", 60888));
		client.Headers.Remove(ResourceStrings.Decrypt("", 60922));
		client.Headers.Remove(ResourceStrings.Decrypt("", 57430));
		client.Headers.Add(ResourceStrings.Decrypt("", 57888), ((MultiCaption)AppBootstrap.Settings.CurrentScheme).Caption.ToBase64());
		client.Headers.Add(ResourceStrings.Decrypt("", 61039), (!AppBootstrap.Settings.CurrentScheme.NewFormat) ? ResourceStrings.Decrypt("", 61134) : ResourceStrings.Decrypt("", 61822));
		client.UploadDataCompleted += WebClientCompletedLoad;
		client.UploadDataAsync(new Uri(Host.NormalizeServerUrl(Port, CompletedUploadPath)), new byte[0]);
	}

	private static void ShowFailure(string message)
	{
		AppBootstrap.MainWindow.Invoke((Action)delegate
		{
			XtraMessageBox.Show(message, System.Windows.Forms.Application.ProductName,
				System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
		});
	}
}
