/*
 * Formats a photo file record for display as its bare file name, size in kilobytes, index, camera
 * ID, and creation date and time shifted by the given offset.
 */
using AutoGRAPH.Extensions;
using System;
using System.Globalization;
using System.IO;

namespace Map.Extensions.Models
{
    public class JPhotoFile
    {
        public string ID { get; }
        public string Len { get; }
        public int Idx { get; }
        public string D { get; }
        public string T { get; }
        public int CID { get; }

        public JPhotoFile(PhotoFileItem from, TimeSpan UTCOffset)
        {
            ID = Path.GetFileName(from.FileName);
            // Size is shown in KB with one decimal and a dot separator, so 2560 bytes gives "2.5".
            Len = (from.Length / 1024.0).ToString("F1", CultureInfo.InvariantCulture);
            Idx = from.Index;
            // The date and time strings follow the current culture's short formats.
            D = from.Created.Add(UTCOffset).ToShortDateString();
            T = from.Created.Add(UTCOffset).ToShortTimeString();
            CID = from.CameraID;
        }
    }
}
