/*
 * Bundles one cache job's state: its name, owning shell, data stream, active flag, log and start
 * time.
 */
using System;
using System.IO;

using GarraTix;

class MapWorkArgs
{
   internal string Name;
   internal GarraTix.IZennoDor Shell;
   internal Stream cacheStream;
   internal bool IsActive = false;
   internal string Log = "";
   /// <summary>
   /// Local time, set when the object is created.
   /// </summary>
   internal DateTime StartedAt = DateTime.Now;

   // The cache job reads its data under this name.
   internal Stream DataStream { get => cacheStream; set => cacheStream = value; }

   internal MapWorkArgs(string pCacheFilename, GarraTix.IZennoDor pParent)
   {
      Name = pCacheFilename;
      Shell = pParent;
   }
}
