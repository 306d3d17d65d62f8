using DataLoader;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using static ZennoDor.Classes.GlobalSettings;
using ZennoDor.UI;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.IO;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Trinet.Core.IO.Ntfs;
using System.Xml.Serialization;

internal static class FileExtensions
{
    private static readonly SHA1 Sha1Hasher = SHA1.Create();

    internal static void SaveServerInfo(this FileInfo file, ServerInfo ins)
    {
        try
        {
            byte[] data = null;

            using (var stream = new MemoryStream())
            {
                new XmlSerializer(typeof(ServerInfo)).Serialize(stream, ins);

                data = stream.ToArray();
            }

            using (var log = file.GetAlternateDataStream(SchemeSyncService.SharedLabel, FileMode.Create).OpenWrite())
            {
                log.Write(data, 0, data.Length);
                log.Close();
            }
        }
        catch (Exception ex)
        {
            LogError(ResourceStrings.Decrypt("", 60533), ex);
        }
    }

    internal static ServerInfo LoadServerInfo(this FileInfo file)
    {
        try
        {
            var log = file.GetAlternateDataStream(SchemeSyncService.SharedLabel);
            if (log == null || !log.Exists)
                return null;

            using (var stream = log.OpenRead())
                return new XmlSerializer(typeof(ServerInfo)).Deserialize(stream) as ServerInfo;
        }
        catch (Exception ex)
        {
            LogError(ResourceStrings.Decrypt("", 58918), ex);
            return null;
        }
    }

    internal static string ComputeFileHash(this string filePath)
    {
        using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
        {
            return Sha1Hasher.ComputeHash(stream)
                      .Select(x => x.ToString(ResourceStrings.Decrypt("", 60553)))
                      .Aggregate((x, y) => x + y);
        }
    }
}
