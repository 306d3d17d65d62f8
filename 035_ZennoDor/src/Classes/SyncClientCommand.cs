/*
 * Declares the direction of a file sync (none, download or upload) and the kinds of file a sync
 * can name.
 */
using System.Xml.Serialization;
using ZennoDor.Modules.PropertiesRegistry;
using GarraTix;

namespace ZennoDor.Classes
{
    public enum SyncFileAction
    {
        None = 0,
        Download = 1,
        Upload = 2
    }

    public enum SyncFileType
    {
        Scheme, Map, GeoFences, Devices, Report, Desktop, Drivers, Implements, Tasks, Security, Info
    }
}
