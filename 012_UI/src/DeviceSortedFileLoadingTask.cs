/*
 * Splits the records parsed from one device binary file into files in a sort folder. Records with
 * a valid CRC, a valid time flag and a plausible date go into one file per week, named by that
 * week's Monday. Each week's records are merged with any existing file at the same path and
 * re-sorted with OrderByDateTypeIndex. All other records are appended unsorted to a single
 * "_Normal" file. Every load and write is reported through OnReadWriteFileDelegate, and IsEnabled
 * decides whether the compressor gets the new week file stream before its bytes are written.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using GarraTix;
using RennoNo.UI.Module;
using BINParser;


internal partial class DeviceRecordSorter : IDataSortHandler
{
    private const string c_strFileIndexFormat = "000000";
    private const string c_strInvalidExt = ".invalid";

    /// <summary>
    /// ValidTimeOfDay compares with a strict greater-than, so a record stamped exactly at this
    /// moment counts as invalid.
    /// </summary>
    private static readonly DateTime minimumValidTime = new DateTime( 2005, 01, 01 );
    /// <summary>
    /// Adding the offset for a day moves a date back to the Monday of its week; a Thursday maps to
    /// -3, three days earlier. Every DayOfWeek value has an entry, so the lookup in
    /// DaysOfTheWeekLabel cannot miss.
    /// </summary>
    private static readonly Dictionary<DayOfWeek, int> dottwDayAdjustmentMap = new Dictionary< DayOfWeek, int >
                                                                               {
                                                                                       { DayOfWeek.Monday, 0 },
                                                                                       { DayOfWeek.Tuesday, -1 },
                                                                                       { DayOfWeek.Wednesday, -2 },
                                                                                       { DayOfWeek.Thursday, -3 },
                                                                                       { DayOfWeek.Friday, -4 },
                                                                                       { DayOfWeek.Saturday, -5 },
                                                                                       { DayOfWeek.Sunday, -6 },
                                                                               };

    private DSHReadWriteFileDelegate onReadWriteFileDelegate;
    public event DSHReadWriteFileDelegate OnReadWriteFileDelegate
    {
        // Retries Delegate.Combine until CompareExchange finds the field unchanged since it was
        // read; without the loop, two concurrent adds could overwrite each other and lose a
        // subscriber.
        add
        {
            DSHReadWriteFileDelegate tmp;
            DSHReadWriteFileDelegate comparand;
            DSHReadWriteFileDelegate current = this.onReadWriteFileDelegate;
            do
            {
                comparand = current;
                tmp = (DSHReadWriteFileDelegate)Delegate.Combine( comparand, value );
                current = Interlocked.CompareExchange( ref this.onReadWriteFileDelegate, tmp, comparand );
            }
            while(ReferenceEquals( current, comparand ) == false);
        }
        // Mirrors add with Delegate.Remove, using the same retry on contention.
        remove
        {
            DSHReadWriteFileDelegate tmp;
            DSHReadWriteFileDelegate comparand;
            DSHReadWriteFileDelegate current = this.onReadWriteFileDelegate;
            do
            {
                comparand = current;
                tmp = (DSHReadWriteFileDelegate)Delegate.Remove( comparand, value );
                current = Interlocked.CompareExchange( ref this.onReadWriteFileDelegate, tmp, comparand );
            }
            while(ReferenceEquals( current, comparand ) == false);
        }
    }

    /// <summary>
    /// Volatile, so a change made on another thread is seen by the write path without a lock.
    /// </summary>
    private volatile bool isEnabled;

    public IZennoDor Shell { get; set; }
    public bool IsEnabled
    {
        get { return this.isEnabled; }
        set { this.isEnabled = value; }
    }

    private readonly string fixSubFolderName;
    private readonly IFileCompressor fileCompressor;

    public DeviceRecordSorter( string newSubFolderName, IFileCompressor fileCompressor )
    {
        if ( fileCompressor is null )
        {
            throw new ArgumentNullException( nameof(fileCompressor) );
        }

        this.fixSubFolderName = newSubFolderName;
        this.fileCompressor = fileCompressor;
    }

    /// <summary>
    /// Keeps the file name but moves it into the configured subfolder next to the original file,
    /// creating that folder first if it does not exist.
    /// </summary>
    public string FixFilePath( string path )
    {
        string subFolder = Path.Combine(Path.GetDirectoryName(path), this.fixSubFolderName);
        string fileName = Path.GetFileName( path );

        if ( Directory.Exists( subFolder ) == false )
            Directory.CreateDirectory( subFolder );

        return Path.Combine( subFolder, fileName );
    }


    public string FixDirectoryPath( string path )
    {
        string fixPath = Path.Combine( path, this.fixSubFolderName );
        if ( Directory.Exists( fixPath ) == false )
            Directory.CreateDirectory( fixPath );
        return fixPath;
    }


    /// <summary>
    /// Returns without raising an event if the data is null or no records parse. minSize is 16
    /// bytes for the transfer extension and 12 otherwise. It serves only as a buffer capacity hint
    /// and as the divisor that turns bytes written into the reported record count; for example, 480
    /// bytes / 16 reports 30.
    /// </summary>
    public void ResortBinaries( int fileIndex, string sortFolder, string origName, byte[] fileData,
                                int? minRecordSize = null )
    {
        if ( fileData == null ) return;

        bool isTransfer = Path.GetExtension( origName ).ToLower()==Constants.DT55Ext;
        int minSize = isTransfer ? 16 : 12;

        MemoryStream    memFile     = new MemoryStream(fileData);

        List<DeviceRecord> records = AbstractLoader.LoaderByFileName( origName, memFile, false ).Items ;

        if(!records.Any()) return;

        // The handler is copied once, so every notification in this call goes to the same
        // subscriber list even if subscribers change meanwhile.
        DSHReadWriteFileDelegate handler = this.onReadWriteFileDelegate;

        handler?.Invoke( fileIndex, DSHFileOperation.LoadFile, origName, records.Count, fileData.Length );

        // Grouping on the validity test gives at most two groups, one valid and one invalid.
        IEnumerable< IGrouping< bool, DeviceRecord > >    recordPartitions    =
                records.GroupBy( rec => ValidTimeOfDay( rec ) );

        foreach ( IGrouping< bool, DeviceRecord > group in recordPartitions )
        {
            if(group.Key)
            {
                // The path contains both fileIndex and the week label. A later call with the same
                // index and week therefore merges into the same file instead of creating a new
                // one.
                foreach (var subGroup in group.GroupBy(DaysOfTheWeekLabel))
                {
                    string subFilePath = Path.Combine(sortFolder,
                        $"{fileIndex.ToString(ResourceStrings.GetString(33668))}_{subGroup.Key}{(isTransfer ? Constants.DT55Ext : Constants.DT22BinaryTransfer)}");

                    // subGroup is only an IEnumerable, which selects the overload that merges and
                    // sorts.
                    int fileSize = WriteRecordsToFile(subFilePath, subGroup, minSize);

                    handler?.Invoke(fileIndex, DSHFileOperation.FixingFilePath, subFilePath, fileSize / minSize, fileSize);

                }
            }
            else
            {
                string subFilePath = Path.Combine(sortFolder,
                $"{fileIndex.ToString(ResourceStrings.GetString(33668))}_Normal{ (isTransfer ? Constants.DT55Ext : Constants.DT22BinaryTransfer)}{ResourceStrings.GetString(33386)}");

                // The cast to IList selects the appending overload. Without it, the DeviceRecord[]
                // overload would be chosen and would overwrite the Normal file each time.
                int fileSize = WriteRecordsToFile(subFilePath, (IList<DeviceRecord>)group.ToArray(), minSize);

                handler?.Invoke(fileIndex, DSHFileOperation.FixingFilePath, subFilePath, fileSize / minSize, fileSize);
            }
        }
    }

    /// <summary>
    /// If the target exists, its records are reloaded, combined with the new ones, ordered, and the
    /// whole file is rewritten. The returned size therefore covers old and new records together.
    /// </summary>
    private int WriteRecordsToFile( string subFilePath, IEnumerable<DeviceRecord> records, int minRecordSize )
    {
        DeviceRecord[] combinedRecords = ( File.Exists(subFilePath) 
            ? BINParser.AbstractLoader.LoaderByFileName(subFilePath, false).Items.Concat(records) 
            : records ).OrderByDateTypeIndex().ToArray();  

        return this.WriteRecordsToFile(subFilePath, combinedRecords, minRecordSize);
    }

    /// <summary>
    /// Serialises all records to memory before opening the file, then truncates it with
    /// FileMode.Create. Returns the uncompressed length of the serialised data.
    /// </summary>
    private int WriteRecordsToFile( string subFilePath, DeviceRecord[] records, int minRecordSize )
    {
        int       ret       = 0;
        using ( MemoryStream memWriter = new MemoryStream( records.Length * minRecordSize ) )
        {
            for ( int num = 0; num < records.Length; num++ )
            {
                records[ num ].WriteEntireRecord( memWriter );
            }

            Trace.WriteLine($"Writing data memory for: {subFilePath}; current size: {memWriter.Length}", GetType().Name);

            using ( FileStream stream = new FileStream( subFilePath, FileMode.Create ) )
            {
                // Compression is requested on the freshly created, still empty stream before the
                // data is written.
                if (this.IsEnabled)
                {
                    this.CompressFileUsingLZNT1(stream);
                }

                // Disposing the writer also closes the underlying stream.
                using ( BinaryWriter writer = new BinaryWriter( stream ) )
                {
                    writer.Write( memWriter.ToArray() );
                }
            }

            ret = (int)memWriter.Length;
        }

        return ret;
    }


    /// <summary>
    /// Appends to the file or creates it, and returns only the byte count of this batch, not the
    /// file's total size.
    /// </summary>
    private int WriteRecordsToFile( string subFilePath, IList<DeviceRecord> records, int minRecordSize )
    {
        using ( MemoryStream memWriter = new MemoryStream( records.Count * minRecordSize ) )
        {
            foreach ( DeviceRecord rec in records )
            {
                rec.WriteEntireRecord( memWriter );
            }
            Trace.WriteLine($"Writing data memory for: {subFilePath}; size: {memWriter.Length}", GetType().Name);

            using ( var stream = new FileStream( subFilePath, FileMode.Append, FileAccess.Write ) )
            using ( var writer = new BinaryWriter( stream ) )
            {
                writer.Write( memWriter.ToArray() );
            }

            return (int)memWriter.Length;
        }
    }

    /// <summary>
    /// A nonzero result or an exception is only logged, so the caller goes on writing. When Shell
    /// is null, both cases pass silently.
    /// </summary>
    private void CompressFileUsingLZNT1(FileStream destinationFileStream)
    {
        try
        {
            int result = this.fileCompressor.Compress(destinationFileStream, FileCompressionType.Lznt1);
            if (0 != result)
            {
                this.Shell?.Logger.LogError($"Shell.FileInterface::InplaceCompress returned error: {result}");
            }
        }
        catch (Exception ex)
        {
            this.Shell?.Logger.LogError("Exception thrown while compression result destination file - details: " + ex.Message, ex);
        }
    }

    /// <summary>
    /// A record counts as valid only when its CRC, its time flag and its date range all pass.
    /// </summary>
    static bool  ValidTimeOfDay(DeviceRecord dr)
    {
        return dr.CRCValid && dr.TimeValid && ValidTimeOfDay( dr.DT );
    }

    private static bool ValidTimeOfDay(DateTime dt)
    {
        // Accepts dates strictly after minimumValidTime and strictly before one year from today's
        // local date, which is read from the clock on every call.
        if (DateTime.Compare(dt, minimumValidTime) > 0)
            if (DateTime.Compare(dt, DateTime.Now.Date.AddYears(1)) < 0)
                return true;
        return false;
    }

    /// <summary>
    /// Formats the Monday of the record's week, so all records from Monday to Sunday share one
    /// label.
    /// </summary>
    static string DaysOfTheWeekLabel( DeviceRecord rec )
    {
        return rec.DT.AddDays( dottwDayAdjustmentMap[ rec.DT.DayOfWeek ] ).ToString( Constants.DateOnlySquashed );
    }
}

static partial class RecordSortExtensions
{
    /// <summary>
    /// Swaps the sort positions of ACR_RECORD and DIAG_PERIODIC_COMBINED; every other type sorts by
    /// its own enum value.
    /// </summary>
    public static int MapRecordTypeForOrder( RecordType recType )
    {
        switch ( recType )
        {
        case RecordType.ACR_RECORD:
            return (int)RecordType.DIAG_PERIODIC_COMBINED;
        case RecordType.DIAG_PERIODIC_COMBINED:
            return (int)RecordType.ACR_RECORD;
        default:
            return (int)recType;
        }
    }


    /// <summary>
    /// Sorts by timestamp, then mapped type, then GetSecondaryTypeOrder, then Index. OrderBy is
    /// stable, so records equal on all four keys keep their input order, with old file records
    /// ahead of new ones.
    /// </summary>
    public static IOrderedEnumerable< DeviceRecord > OrderByDateTypeIndex( this IEnumerable< DeviceRecord > records )
    {
        return records.OrderBy( rec => rec.DT ).ThenBy( rec => RecordSortExtensions.MapRecordTypeForOrder( rec.TypeId ) ).ThenBy( GetSecondaryTypeOrder ).ThenBy( rec => rec.Index );
    }
}
