/*
 * Serializable record of a scheme's created and modified times, copied from an ISchemeInfo or left
 * at defaults.
 */
using System;

using GarraTix;

namespace ZennoDor
{
  [Serializable]
  public sealed class FolderStore
  {
    public FolderStore()
    {
    }

    internal FolderStore(ISchemeInfo scheme)
    {
      this.Created = scheme.Created;
      this.Modified = scheme.Modified;
    }

    public DateTime Created { get; set; }

    public DateTime Modified { get; set; }
  }
}
