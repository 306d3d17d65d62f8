/*
 * Two serializable data holders pair an integer index with a list of entries, each holding one
 * file-name string.
 */
using System;
using System.Collections.Generic;

namespace AutoGRAPHTransportStopsEditor.UI
{
    [Serializable]
    public class TransportStopsParam
    {
        public int indexTransportStops;
        /// <summary>
        /// Starts empty, not null, on a new instance.
        /// </summary>
        public List<AnnouncementParam> listAnnouncement = new List<AnnouncementParam>();
    }

    [Serializable]
    public class AnnouncementParam
    {
        public string nameFile { get; set; }
    }
}
