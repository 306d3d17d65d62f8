using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix;
using ServerProtocol;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Requests;

using PhotoInfo = ServerProtocol.Universal.PhotoInfo;

namespace RennoNo.UI.Module.Form;

// What the photo loader's tab and panel name and no file holds, written from their callers and from the host's older
// photo loader (036 PhotoLoaderUC.RefreshPhotos: the period asked is the scheme's, in UTC).

/// <summary>What a photo tab is: the photo loader (the devices' photos, on the device or its remote store by the
/// chosen source) or the tab of the program's camera parameters.</summary>
internal enum LoaderMode
{
    PhotoLoader,
    ProgramEqualParameters,
}

/// <summary>The panel's two tabs: the photos asked by hand, and in bulk.</summary>
internal enum PhotoLoaderTabType
{
    Manual,
    Bulk,
}

/// <summary>The view a photo tab is (it implements it; nothing asks it through it yet).</summary>
public interface IPhotoLoaderView
{
}

public partial class PhotoLoaderTab
{
    private bool isLoading;

    /// <summary>While a list or a download runs: listing and downloading are off, cancelling on.</summary>
    private bool IsLoading
    {
        get => isLoading;
        set
        {
            isLoading = value;
            if (InvokeRequired)
            {
                BeginInvoke(new Action(ApplyLoadingState));
                return;
            }
            ApplyLoadingState();
        }
    }

    private void ApplyLoadingState()
    {
        LoadPhotosBarButtonItem.Enabled = !isLoading;
        DownloadBarButtonItem.Enabled = !isLoading;
        CancelBarButtonItem.Enabled = isLoading;
    }

    /// <summary>The scheme's period in UTC; none when the scheme has none or it is empty.</summary>
    private void GetDateInterval(out DateTime? dateTimeFrom, out DateTime? dateTimeTo)
    {
        dateTimeFrom = null;
        dateTimeTo = null;
        ReportTimeSpan timeSpan = shell?.GetTimeSpan() ?? ReportTimeSpan.Empty;
        if (timeSpan == ReportTimeSpan.Empty)
            return;
        DateTime start = timeSpan.startDateTime.ToUniversalTime(), end = timeSpan.endDateTime.ToUniversalTime();
        if (start >= end)
            return;
        dateTimeFrom = start;
        dateTimeTo = end;
    }

    /// <summary>The photos one server lists for its requests, each with its loader and its device's name in the tree.</summary>
    private IEnumerable<PhotoInfoExt> GetLoaderPhotoInfos(Tuple<IPhotoLoader, List<PhotoRequest>> loaderRequests)
    {
        IPhotoLoader loader = loaderRequests.Item1;
        return loader.GetPhotoList(loaderRequests.Item2, cancelLoadingEvent)
            .Select(photo => new PhotoInfoExt(loader, photo,
                deviceAliases != null && deviceAliases.TryGetValue(photo.DeviceSerial, out var alias) ? alias : photo.DeviceSerial.ToString()));
    }
}

/// <summary>
/// SelectAsync, which the photo tab calls and no file holds: the items of several sequences (one a server), each read on
/// a worker of its own, in the order they come, until all are read or the cancel event is set; a sequence that fails is
/// reported to the error logger and the others go on.
/// </summary>
internal static class SequencesExtensions
{
    public static IEnumerable<T> SelectAsync<T>(this IEnumerable<T>[] sources, ManualResetEventSlim cancel, IErrorLogger errorLogger)
    {
        using (var items = new BlockingCollection<T>())
        {
            var readers = sources.Select(source => Task.Factory.StartNew(() =>
            {
                try
                {
                    foreach (var item in source)
                    {
                        if (cancel.IsSet)
                            break;
                        items.Add(item);
                    }
                }
                catch (Exception e)
                {
                    errorLogger?.Error(e);
                }
            }, TaskCreationOptions.LongRunning)).ToArray();
            Task.Factory.ContinueWhenAll(readers, _ => items.CompleteAdding());

            foreach (var item in items.GetConsumingEnumerable())
            {
                yield return item;
                if (cancel.IsSet)
                    yield break;
            }
        }
    }
}

public partial class PhotoLoaderPanel
{
    /// <summary>
    /// A tab of the panel (from 011's older panel, CreateLoader there): the hand tab loads the devices' photos, the bulk
    /// one the camera parameters; each takes the shell, the server/device provider and the source choice, is translated,
    /// and reports its splitter and columns to the panel, which keeps them for both.
    /// </summary>
    private PhotoLoaderTab CreateTab(PhotoLoaderTabType type, bool isInfoSelected)
    {
        var tab = new PhotoLoaderTab(type == PhotoLoaderTabType.Manual ? LoaderMode.PhotoLoader : LoaderMode.ProgramEqualParameters)
        {
            Shell = shell,
            deviceProvider = currentDeviceProvider,
            IsInfoSelected = isInfoSelected,
            Dock = DockStyle.Fill
        };
        shell?.TranslateForm(tab);
        tab.SplitterMoved += Tab_SplitterPositionChanged;
        tab.ColumnsPositionsChanged += Tab_ColumnPositionChanged;
        tab.ColumnWidthChanged += Tab_ColumnWidthChanged;
        return tab;
    }
}
