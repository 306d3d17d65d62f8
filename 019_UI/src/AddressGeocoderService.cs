/*
 * Runs address geocoding on a background ProgressWorker and reports back through callbacks.
 * BeginLoad stores the newest request. If no worker exists, it raises busy status and starts one;
 * otherwise it asks the running worker to cancel. OnWorkCompleted then either restarts on the
 * stored request or lowers busy status and hands the request's results, address, success flag and
 * error text to ResultCallback. The static Geocode picks an online geocoder for the mode, using a
 * proxy from the shell, and filters its hits into display addresses. It turns any exception into
 * an error response.
 */
using System.ComponentModel;
using System;
using System.Collections.Generic;
using System.Linq;
using AddressBaseAga2;
using BrariNo;
using JallaDex;
using GeoClasses;
using System.IO;
using System.Globalization;

internal sealed partial class AddressGeocoderService
{
    internal const string FileExtension = ".aga2";
    internal AddressMode Provider;
    internal ResultDelegate ResultCallback;
    internal StatusDelegate StatusCallback;
    internal GarraTix.IZennoDor Shell;

    private ProgressWorker worker;
    private LoadRequest request;

    /// <summary>
    /// Each call overwrites this.request, so only the latest address survives a burst of calls.
    /// With "A" running, a call for "B" cancels A's worker. If that worker reports CancelRequested,
    /// OnWorkCompleted starts a fresh run on "B".
    /// </summary>
    internal void BeginLoad(string prm)
    {
        this.request = new LoadRequest(prm, Provider, this.DataFolder);
        if (this.worker == null)
        {
            // Busy status is raised only when a new worker starts, not on the restarts in
            // OnWorkCompleted, and it is lowered once a run completes without a cancel request.
            if (this.StatusCallback != null)
                this.StatusCallback(true);
            this.worker = new ProgressWorker();
            this.worker.DoWork += this.OnDoWork;
            this.worker.RunWorkerCompleted += this.OnWorkCompleted;
            this.worker.WorkerSupportsCancellation = true;
            this.worker.StartWork(this.request, 0);
            return;
        }
        this.worker.RequestCancel();

    }
    internal void ResetWorker()
    {
        // Removing the OnWorkCompleted handler before cancelling means the abandoned worker's
        // completion neither restarts a run nor reaches ResultCallback. The next BeginLoad starts
        // a new worker.
        var _bkWorker = this.worker;
        if (_bkWorker == null)
            return;
        this.worker.RunWorkerCompleted -= this.OnWorkCompleted;
        this.worker.RequestCancel();
        this.worker = null;
    }

    internal void ClearShell()
    {
        this.Shell = null;
    }

    /// <summary>
    /// Offline mode, or a mode with no geocoder case, returns a response with null Results and no
    /// error. A hit list that is empty or fully filtered also leaves Results null rather than an
    /// empty array. OnDoWork passes the UI culture name with underscores as the second Find
    /// argument, e.g. "ru-RU" becomes "ru_RU".
    /// </summary>
    internal static GeoResponse Geocode(GarraTix.IZennoDor shell, AddressMode mode, string isAddr, string localAddres)
    {
        try
        {
            GeoCoderResult[] points = null;
            if (mode != AddressMode.Offline)
            {
                IGeoCoder cr = null;
                switch (mode)
                {
                    case AddressMode.Yandex:
                        cr = new GeoCodingYandex(GetProxy(shell));
                        break;
                    case AddressMode.Google:
                        cr = new GeoCodingGoogle(GetProxy(shell));
                        break;
                    case AddressMode.OSM:
                        cr = new GeoCodingOSM(GetProxy(shell));
                        break;
                }
                if (cr != null)
                {
                    var results = cr.Find(isAddr, localAddres);
                    if (results != null)
                    {
                        var resultArray = results.ToArray();
                        if (resultArray != null)
                        {
                            if (resultArray.Length > 0)
                            {
                                List<GeoCoderResult> restults = new List<GeoCoderResult>();
                                for (int i = 0; i < resultArray.Length; i++)
                                {
                                    if (resultArray[i] == null)
                                        continue;
                                    if (resultArray[i].Point != null)
                                    {
                                        string address = string.Empty;
                                        // Country hits show only the country and city hits only
                                        // the city. Other hits join the city, a table separator
                                        // and the street address, leaving out an empty part: City
                                        // empty and Address "Lenina 1" gives "Lenina 1". A hit
                                        // whose text ends up empty is dropped.
                                        if (resultArray[i].Kind == GeoCoderKind.Country)
                                            address = resultArray[i].Country;
                                        else if (resultArray[i].Kind == GeoCoderKind.City)
                                            address = resultArray[i].City;
                                        else
                                        {
                                            address = (String.IsNullOrEmpty(resultArray[i].City)) ? string.Empty : resultArray[i].City + StringTable.Lookup(9804);
                                            address += (String.IsNullOrEmpty(resultArray[i].Address)) ? string.Empty : resultArray[i].Address;
                                        }
                                        if (!string.IsNullOrEmpty(address))
                                            restults.Add(new GeoCoderResult(address, resultArray[i].City, new PointDouble() { Latitude = resultArray[i].Point.Lat, Longitude = resultArray[i].Point.Lng }));
                                    }
                                }
                                if (restults.Count > 0)
                                    points = restults.ToArray();
                            }
                        }
                    }
                }
            }
            return new GeoResponse
            {
                Results = points
            };
        }
        catch (Exception e)
        {
            return new GeoResponse { HasError = true, ErrorText = e.Message };
        }
    }

    private void OnWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        // With a cancel request, a new worker runs on the current request and no callback fires.
        // The worker is cleared before ResultCallback, so a BeginLoad made from inside the
        // callback starts a new run.
        bool restart = (sender as ProgressWorker).CancelRequested;
        if (restart)
        {
            this.worker = new ProgressWorker();
            this.worker.DoWork += this.OnDoWork;
            this.worker.RunWorkerCompleted += this.OnWorkCompleted;
            this.worker.WorkerSupportsCancellation = true;
            this.worker.StartWork(this.request, 0);
            return;
        }
        if (this.StatusCallback != null)
            this.StatusCallback(false);
        this.worker = null;
        var prms = (LoadRequest)e.Result;
        if (this.ResultCallback != null)
            this.ResultCallback(prms.Results, prms.Address, prms.Success, prms.ErrorMessage);
    }

    /// <summary>
    /// The worker's job: geocodes the request's address with its provider, in the program's
    /// language, and hands the request back as the result with the hits, success and error text.
    /// </summary>
    private void OnDoWork(object sender, DoWorkEventArgs e)
    {
        var prms = (LoadRequest)e.Argument;
        var response = Geocode(this.Shell, prms.Mode, prms.Address, CultureInfo.CurrentUICulture.Name.Replace('-', '_'));
        prms.Results = response.Results;
        prms.Success = !response.HasError;
        prms.ErrorMessage = response.ErrorText;
        e.Result = prms;
    }

    private static System.Net.WebProxy GetProxy(GarraTix.IZennoDor shell)
    {
        // The shell is cast through object to the UI interface. A null shell, e.g. after
        // ClearShell, makes the ProxyProvider access throw, and Geocode catches that.
        return ((GarraTix.UI.IZennoDor)(object)shell).ProxyProvider.CreateWebProxy(GarraTix.ProxyTarget.AddressSearch);
    }
    internal static bool LoadCsv(string source, string target, CultureInfo culture)
    {
        // Both loaders forward to BaseLoader and return its success flag; the stream overload also
        // takes a temporary name.
        return BaseLoader.LoadCSVFileAndSave(source, target, culture);
    }

    internal static bool LoadCsvStream(Stream stream, string target, string tempName, CultureInfo culture)
    {
        return BaseLoader.LoadCSVFileAndSave(stream, target, tempName, culture);
    }
    /// <summary>
    /// BeginLoad copies this value into each LoadRequest as its folder.
    /// </summary>
    internal string DataFolder = StringTable.Lookup(9777);

    /// <summary>
    /// One job object travels both ways: BeginLoad fills address, mode and folder, OnDoWork adds
    /// results, success and error text, and OnWorkCompleted reads it back from e.Result.
    /// </summary>
    private class LoadRequest
    {
        internal string Address;
        internal GeoCoderResult[] Results;
        internal bool Success;
        internal string ErrorMessage;
        internal AddressMode Mode;
        internal string FolderPath = StringTable.Lookup(9787);

        internal LoadRequest(string address, AddressMode mode, string folder)
        {
            this.Address = address;
            this.Mode = mode;
            this.FolderPath = folder;
        }
    }
}
