/*
 * Writes a converted scheme either as a folder on disk or as a zip archive uploaded to the host
 * named in app settings. Both savers use the same layout: '<uid>.schem' and '<uid>.schem.info' at
 * the top, plus one subfolder each for devices, geofences, implements, drivers and tasks. Each
 * entry in those subfolders is named by its dictionary key. The UID comes from the CLInfo when one
 * is given, else from a new random Guid per call. The web saver builds the archive in memory and
 * sets the headers, then posts the archive to the Part endpoint; if that reports ok, it posts to
 * the End endpoint with the same client.
 */
using AutoGRAPH.Extensions.Models;
using ZennoDor.Classes;
using Ionic.Zip;
using Ionic.Zlib;
using NLog;
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using Newtonsoft.Json;
using NLog.Fluent;
using GarraTix.Classes;

namespace CLConverter
{
    abstract class SchemaSaverBase
  {
    protected readonly ILogger logger;
    protected readonly string appVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
    protected SchemaSaverBase(ILogger logger)
    {
      this.logger = logger;
    }
    /// <summary>
    /// cinfo may be null, and both implementations then fall back to a random Guid.
    /// </summary>
    internal abstract void Save(string schemaName, SaveSchemeResult r, CLInfo cinfo);
  }

  class SchemaSaverDisk : SchemaSaverBase
  {
    private readonly string targetDir;
    internal SchemaSaverDisk(ILogger logger, string targetDir) : base(logger)
    {
      this.targetDir = targetDir;
    }
    internal override void Save(string schemaName, SaveSchemeResult r, CLInfo cinfo)
    {
      logger.Info("Save schema '{0}'", schemaName);
      string targetUID = (cinfo != null ? cinfo.UID : Guid.NewGuid()).ToString();
      string targetSave = Path.Combine(targetDir, targetUID);
      // Deleting an existing folder for the same UID first means a rerun replaces the earlier
      // output entirely instead of mixing old and new files.
      if (Directory.Exists(targetSave))
        Directory.Delete(targetSave, true);
      Directory.CreateDirectory(targetSave);
      File.WriteAllBytes(Path.Combine(targetSave, targetUID + ".schem"), r.Scheme);
      File.WriteAllBytes(Path.Combine(targetSave, targetUID + ".schem.info"), r.SchemeInfo);
      // Subfolders are created even when their dictionary is empty, so every scheme gets the same
      // layout.
      Directory.CreateDirectory(Path.Combine(targetSave, "dev"));
      foreach (var 
      kvp in r.Devices)
        File.WriteAllBytes(Path.Combine(targetSave, "dev", kvp.Key + ".xml"), kvp.Value);
      Directory.CreateDirectory(Path.Combine(targetSave, "gf"));
      foreach (var kvp in r.Geofences)
        File.WriteAllBytes(Path.Combine(targetSave, "gf", kvp.Key + ".gfz"), kvp.Value);
      Directory.CreateDirectory(Path.Combine(targetSave, "imp"));
      foreach (var kvp in r.Implements)
        File.WriteAllBytes(Path.Combine(targetSave, "imp", kvp.Key + ".imp"), kvp.Value);
      Directory.CreateDirectory(Path.Combine(targetSave, "drv"));
      foreach (var kvp in r.Drivers)
        File.WriteAllBytes(Path.Combine(targetSave, "drv", kvp.Key + ".drv"), kvp.Value);
      Directory.CreateDirectory(Path.Combine(targetSave, "tsk"));
      foreach (var kvp in r.Tasks)
        File.WriteAllBytes(Path.Combine(targetSave, "tsk", kvp.Key + ".tsk"), kvp.Value);
    }
  }

  class SchemaSaverWeb : SchemaSaverBase
  {
    private readonly int idRole;

    internal SchemaSaverWeb(ILogger logger, int idRole) : base(logger)
    {
      this.idRole = idRole; // Приоритет при передаче данных
    }

    internal override void Save(string schemaName, SaveSchemeResult ss, CLInfo cinfo)
    {
      Guid guid = cinfo != null ? cinfo.UID : Guid.NewGuid();
      // The whole archive is held in memory: its length goes into a header, and its bytes are sent
      // as one request.
      MemoryStream memoryStream = new MemoryStream();
      // Entry names are encoded with code page 1251, and Path.Combine puts the platform separator
      // into subfolder entry names.
      using (ZipFile zip = new ZipFile(Encoding.GetEncoding(1251)))
      {
        zip.AddEntry(guid + ".schem", ss.Scheme);
        zip.AddEntry(guid + ".schem.info", ss.SchemeInfo);
        foreach (var kvp in ss.Devices)
          zip.AddEntry(Path.Combine("dev", kvp.Key + ".xml"), kvp.Value);
        foreach (var kvp in ss.Geofences)
          zip.AddEntry(Path.Combine("gf", kvp.Key + ".gfz"), kvp.Value);
        foreach (var kvp in ss.Implements)
          zip.AddEntry(Path.Combine("imp", kvp.Key + ".imp"), kvp.Value);
        foreach (var kvp in ss.Drivers)
          zip.AddEntry(Path.Combine("drv", kvp.Key + ".drv"), kvp.Value);
        foreach (var kvp in ss.Tasks)
          zip.AddEntry(Path.Combine("tsk", kvp.Key + ".tsk"), kvp.Value);
        zip.CompressionLevel = CompressionLevel.BestCompression;
        zip.Save(memoryStream);
      }

      using (CustomWebClient client = new CustomWebClient())
      {
        httpSetHeaders(client, schemaName, cinfo, (int)memoryStream.Length);
        try
        {
          string host = ConfigurationManager.AppSettings["Host"];
          string uriPart = host + "/GPS/Schemes/Upload/Part/";

          logger.Info ("Upload scheme '{0}' to '{1}'...", schemaName, host);

          // UploadData sends a POST and returns the raw response body; a non-success HTTP status
          // surfaces as a WebException, which the catch below handles.
          var response = client.UploadData (new Uri (uriPart), memoryStream.ToArray ());
          // The body is read as UTF-8 and converted to the Default encoding before parsing, so
          // characters that Default lacks are lost from the messages.
          var header = FromJson<PartResult> (Encoding.Default.GetString (Encoding.Convert (Encoding.UTF8, Encoding.Default, response)));
          if (header.ok)
          {
            logger.Info ("Set headers of scheme '{0}' with UID '{1}'. Schema name to '{2}'.", schemaName, guid, schemaName);

            var uriEnd = new Uri(host + "/GPS/Schemes/Upload/End/");
            // The End call sends an empty body, and its JSON result reports the stored scheme's
            // ID, UID and server version.
            var responseResult = client.UploadData(uriEnd, new byte[0]);
            var result = FromJson<SchemaOperationResult>(Encoding.Default.GetString(Encoding.Convert(Encoding.UTF8, Encoding.Default, responseResult)));
            if (result.ok)
              logger.Info("Scheme '{0}' saved. ID = {1}, UID = {2}, Remote scheme version = {3}", schemaName, result.ID, result.UID, result.ServerVersion);
            else
              throw new InvalidOperationException(result.msg);
          }
          else
            throw new InvalidOperationException(header.msg ?? "Unknown");
        }
        catch (Exception exc)
        {
          // Errors are logged and rethrown, so the caller does not treat a failed upload as
          // saved. The inner exception's message is preferred when there is one.
          exc = exc.InnerException ?? exc;
          logger.Error("Scheme '{0}' saved with error '{1}'", schemaName, exc.Message);
          throw;
        }
      }
    }

    /// <summary>
    /// Fills the upload headers: credentials from app settings and the Base64-encoded schema name.
    /// Only when cinfo is given does it also add each non-empty setup field, the UID and the
    /// priority.
    /// </summary>
    void httpSetHeaders(System.Net.WebClient client, string schemaName, CLInfo cinfo, int length)
    {
      client.AddStandardHeaders(ConfigurationManager.AppSettings["Login"], ConfigurationManager.AppSettings["Password"]);
      client.Headers.Add("Client-SchemeName", schemaName.ToBase64());
      if (cinfo != null)
      {
        if (!string.IsNullOrEmpty(cinfo.SetupAddress))
          client.Headers.Add("Client-SetupAddress", cinfo.SetupAddress.ToBase64());
        if (!string.IsNullOrEmpty(cinfo.SetupContacts))
          client.Headers.Add("Client-SetupContacts", cinfo.SetupContacts.ToBase64());
        if (!string.IsNullOrEmpty(cinfo.SetupName))
          client.Headers.Add("Client-SetupName", cinfo.SetupName.ToBase64());
        if (!string.IsNullOrEmpty(cinfo.UserLogin))
          client.Headers.Add("Client-SetupLogin", cinfo.UserLogin.ToBase64());
        if (!string.IsNullOrEmpty(cinfo.UserPass))
          client.Headers.Add("Client-SetupPass", cinfo.UserPass.ToBase64());
        var guid = cinfo.UID;
        // An unset (Guid.Empty) UID is replaced by the MD5 of the lowercased schema name, so the
        // same name always maps to the same UID.
        if (guid == Guid.Empty)
          guid = new Guid(MD5.Create().ComputeHash(Encoding.Default.GetBytes(schemaName.ToLower())));
        client.Headers.Add("Client-UID", guid.ToString());
        // Priority is sent only for positive idRole values, so the default 0 leaves it out.
        if (idRole > 0)
          client.Headers.Add("Client-Priority", idRole.ToString());
      }
      client.Headers.Add("Client-DevName", "garsatia dev");
      // The archive size is announced in a custom header; WebClient sets Content-Length from the data itself (a
      // Content-Length header set by hand makes every upload fail: the request refuses it as a restricted header).
      client.Headers.Add("Client-ContentLength", length.ToString());
      client.Headers.Add("User-Agent", "AGNet Http Uploader");
    }

    /// <summary>
    /// Deserializes a response body into T with type-name handling off, so type hints inside the
    /// JSON are not honored.
    /// </summary>
    static T FromJson<T>(string content)
    {
      return (T)JsonSerializer.Create(new JsonSerializerSettings
      {
        ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
        DateFormatHandling = DateFormatHandling.IsoDateFormat,
        TypeNameAssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple,
        TypeNameHandling = TypeNameHandling.None
      }).Deserialize(new JsonTextReader(new StringReader(content)), typeof(T));
    }
  }

  class CustomWebClient : WebClient
  {
    /// <summary>
    /// WebClient calls this for every request, so both the Part and End uploads get the longer
    /// timeout instead of the HttpWebRequest default of 100 seconds.
    /// </summary>
    protected override WebRequest GetWebRequest(Uri uri)
    {
      var request = base.GetWebRequest(uri);
      request.Timeout = 1200000; // 20мин
      return request;
    }
  }

  /// <summary>
  /// Result of the Part upload: ok gates the End call, and msg becomes the exception message when
  /// ok is false.
  /// </summary>
  public class PartResult
  {
    public bool ok { get; set; }
    public string msg { get; set; }
  }
}
