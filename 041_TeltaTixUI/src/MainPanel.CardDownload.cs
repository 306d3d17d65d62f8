/*
 * Watches a PC/SC card reader and downloads a card's data in the background for this panel. The
 * reader name in FilePathItem drives both the monitor and the DDDFileDownloader, and the fields
 * cardContext, cardMonitor and Downloader hold the live objects between calls. Reader events and
 * downloader progress come in on other threads and are passed to the UI thread through Invoke.
 * HandleDownloadResult restores the controls, reports faults, and for a downloaded card writes a
 * DDD file into DataFolder before starting a follow-up task whose result goes to
 * ApplyFileListResult.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using GarraTix;
using GarraTix.UI;
using PCSC;
using Tacho.Downloader;
using Tachograph;

namespace TeltaTix.UI
{
  public partial class MainPanel : ModuleControl
  {
    /// <summary>
    /// Cancels and disposes the monitor before cancelling, releasing and disposing the context it
    /// was built on; an exception from any step is caught and ends the teardown at that point.
    /// </summary>
    private void StopCardMonitoring()
    {
      // The context is torn down only inside this check, so it is released only when a monitor is
      // also set.
      if (cardMonitor != null)
      {
        try
        {
          cardMonitor.Cancel();
          cardMonitor.Dispose();
          cardMonitor = null;
          cardContext.Cancel();
          cardContext.Release();
          cardContext.Dispose();
          cardContext = null;
        }
        catch
        {
        }
      }
    }

    private void BeginCardMonitoring(object sender, EventArgs e)
    {
      var readerName = FilePathItem.EditValue as string;
      // Monitoring always stops first, so an empty reader name leaves no monitor running.
      StopCardMonitoring();
      if (string.IsNullOrEmpty(readerName))
      {
        return;
      }
      cardContext = new SCardContext();
      // The context must be established before the monitor that uses it is created and started.
      cardContext.Establish(SCardScope.System);
      cardMonitor = new SCardMonitor(cardContext, SCardScope.System, true);
      cardMonitor.CardInserted += OnCardInserted;
      cardMonitor.CardRemoved += OnCardRemoved;

      cardMonitor.Start(FilePathItem.EditValue as string);
    }

    private void ResetDownloadState()
    {
      // A download starts only when FilePathItem is enabled and holds a non-empty string;
      // otherwise nothing changes.
      if (FilePathItem.Enabled)
      {
        var ir_EditValue = FilePathItem.EditValue as string;

        if (string.IsNullOrEmpty(ir_EditValue))
        {
          return;
        }
        // These stay disabled until RefreshDownloadAvailability runs, so a second download cannot
        // start in the meantime.
        FilePathItem.Enabled = EnableSwitchItem.Enabled = DownloadButton.Enabled = false;
        ProgressItem.EditValue = 0;
        ProgressItem.Visibility = BarItemVisibility.Always;
        Downloader = new DDDFileDownloader(ir_EditValue);
        Downloader.OnFileDownloaderProgress += OnDownloadProgress;
        // ReadDownloadResult runs on a pool thread, and OnDownloadCompleted runs as its
        // continuation once it finishes or faults.
        Task.Factory.StartNew<DDDFileDownloadResult>(ReadDownloadResult)
          .ContinueWith(new Action<Task<DDDFileDownloadResult>>(OnDownloadCompleted));
      }
    }

    private void RefreshDownloadAvailability()
    {
      Downloader = null;
      EnableSwitchItem.Enabled = DownloadButton.Enabled = true;
      // FilePathItem is re-enabled only if the lookup's DFileInfo array holds at least one entry.
      FilePathItem.Enabled = FileLookUpEdit.DataSource != null && ((DFileInfo[])FileLookUpEdit.DataSource).Any();
      ProgressItem.EditValue = 0;
      ProgressItem.Visibility = BarItemVisibility.Never;
    }

    private void OnDownloadProgress(EFID eid, int value, int progress)
    {
      ProgressContext context = new ProgressContext();
      context.Owner = this;
      context.Value = value;
      // Invoke blocks the calling thread until context.Apply has run on the UI thread; only value
      // is passed on.
      base.Invoke(new Action(context.Apply));
    }

    private string BuildOutputFileName(TA_CardType cardType, string cardId, DateTime creationDateTime, string holderFirstName, string holderLastName, string serialNumber, int version)
    {
      FileNameContext context = new FileNameContext();
      context.Owner = this;
      context.HeaderText = holderLastName;
      context.FooterText = serialNumber;
      context.CardNumber = cardId;
      context.IssueDate = creationDateTime;
      context.DriverName = holderFirstName;
      // Runs context.RequestPin on the UI thread and returns its string to the calling thread.
      return (string)base.Invoke(new Func<string>(context.RequestPin));
    }

    private void HandleDownloadResult(Task<DDDFileDownloadResult> result)
    {
      DownloadContext context = new DownloadContext();
      context.Owner = this;
      // Runs before any check, so the controls are restored on every outcome, including faults and
      // a null result.
      RefreshDownloadAvailability();

      if (result.IsFaulted)
      {
        // The inner exception is shown when present, because a task fault wraps the real
        // exception.
        XtraMessageBox.Show(UserLookAndFeel.Default, StringResources.GetString(32760) + Environment.NewLine + (result.Exception.InnerException ?? result.Exception).Message, StringResources.GetString(32743));
        return;
      }

      if (result.Result == null)
      {
        return;
      }

      // Only these two values act; any other result ends with just the restored controls.
      switch (result.Result.Result)
      {
        case DDDEventType.NoCardPresent:
          {
            Shell.ShowPopup(StringResources.GetString(32669), StringResources.GetString(32662), false);
            break;
          }

        case DDDEventType.Downloaded:
          {
            var now = DateTime.Now;
            // Holder names and card ID go through ToFileNamePart, so characters that are invalid
            // in a file name cannot reach Path.Combine.
            context.FileName = string.Format(StringResources.GetString(32640), now.ToString(StringResources.GetString(32672)), now.ToString(StringResources.GetString(28763)), ToFileNamePart(result.Result.Identification.Holder.FirstName), ToFileNamePart(result.Result.Identification.Holder.LastName.Replace(StringResources.GetString(28752), "")), ToFileNamePart(result.Result.Identification.Card.ID));
            Shell.ShowPopup(StringResources.GetString(32669), str_CardID + StringResources.GetString(28754) + result.Result.Identification.Card.ID + Environment.NewLine + string.Format(StringResources.GetString(28751), result.Result.Identification.Holder.FirstName + StringResources.GetString(28752) + result.Result.Identification.Holder.LastName) + StringResources.GetString(28736), false);
            // The write is synchronous, so an I/O exception here leaves this method before the
            // follow-up task starts.
            File.WriteAllBytes(Path.Combine(DataFolder, context.FileName), result.Result.Blocks.ToDDDFile());
            Task.Factory.StartNew<DownloadOutcome>(context.Resolve)
              .ContinueWith(new Action<Task<DownloadOutcome>>(ApplyFileListResult));
            break;
          }
      }
    }

    private static string ToFileNamePart(string value)
    {
      if (string.IsNullOrEmpty(value))
      {
        return value;
      }
      var invalid = Path.GetInvalidFileNameChars();
      var part = new string(value.Select(c => invalid.Contains(c) ? '_' : c).ToArray());
      // For example, "a/b" becomes "a_b", and a part made only of dots, such as "..", becomes
      // "__"; null or empty input is returned unchanged.
      return part.Trim('.').Length == 0 ? part.Replace('.', '_') : part;
    }

    /// <summary>
    /// Monitor events arrive off the UI thread, so the popup is marshalled through Invoke.
    /// </summary>
    private void OnCardRemoved(object sender, CardStatusEventArgs e) => base.Invoke(new Action(ShowStartPopup));

    private void OnCardInserted(object sender, CardStatusEventArgs e) => base.Invoke(new Action(ShowErrorPopup));

    /// <summary>
    /// The download button follows the switch's checked state.
    /// </summary>
    private void OnToggleSwitchItemClick(object sender, ItemClickEventArgs e) => DownloadButton.Enabled = EnableSwitchItem.Checked;

    private void OnDownloadItemClick(object sender, ItemClickEventArgs e) => ResetDownloadState();

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
