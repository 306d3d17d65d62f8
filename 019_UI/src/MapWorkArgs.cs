using System;
using System.IO;

using GarraTix;

class MapWorkArgs
{
   internal string Name;
   internal IZennoDor Shell;
   /// <summary>
   /// Null until assigned; the constructor never sets it.
   /// </summary>
   internal Stream cacheStream;
   internal bool IsActive = false;
   internal string Log = "";
   /// <summary>
   /// Local time captured at construction.
   /// </summary>
   internal DateTime StartedAt = DateTime.Now;

   internal MapWorkArgs(string pCacheFilename, IZennoDor pParent)
   {
      Name = pCacheFilename;
      Shell = pParent;
   }
}
