/*
 * Links the background zip step and the upload. UploadContinuation keeps the operation and the
 * target address, builds the zip on the worker task, and in the continuation decides whether to
 * post the parts and the completion request.
 */
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using GarraTix;
using ZennoDor.UI.SyncServer;

internal partial class SchemaUploadOperation
{
private sealed class UploadContinuation
{
public SchemaUploadOperation Owner;

public Uri TargetUri;

internal MemoryStream CreateZipStream()
{
	SchemaUploadOperation owner = Owner;
	ZennoDor.UI.Classes.GlobalSettings settings = AppBootstrap.AppSettings;
	// The callback always answers true, so it never asks the build to stop.
	return owner.BuildSchemeZip(settings, (processed, total) => true);
}

internal void HandleZipCompleted(Task<MemoryStream> task)
{
	Owner.ProgressPopup.Hide();
	// A faulted or cancelled zip task ends the upload silently once the popup is hidden.
	if (task.IsFaulted || task.IsCanceled)
	{
		return;
	}
	WebClient webClient = new ZennoDor.UI.Classes.ShellProvider().ProxyProvider.CreateWebClient(ProxyTarget.PropertiesUpdateServer);
	// A null zip means the scheme could not be loaded, and it is logged as a warning.
	if (task.Result == null)
	{
		ZennoDor.Classes.GlobalSettings.LogWarn(ResourceStrings.DecryptString("", 61439));
		return;
	}
	MemoryStream result = task.Result;
	webClient.AddStandardHeaders(Owner.UserName, Owner.Password);
	Owner.PrepareUpload(webClient, (int)result.Length);
	// The completion request is sent only when every part was accepted.
	if (Owner.UploadParts(webClient, TargetUri, result))
	{
		Owner.SendUploadCompleted(webClient);
	}
}
}
}
