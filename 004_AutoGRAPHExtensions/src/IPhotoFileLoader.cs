/*
 * Lists photo files for a serial over a UTC range, then fetches their bytes by file name,
 * optionally as thumbnails.
 */
namespace AutoGRAPH.Extensions {
    using System;
    using System.Collections.Generic;

    public interface IPhotoFileLoader {
        PhotoFileItem[] GetFileNames(Int32 serial, DateTime sdUTC, DateTime edUTC);
        Dictionary<String, Byte[]> GetFiles(Boolean isThumbnail, params String[] fileNames);
    }
}
