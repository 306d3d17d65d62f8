/*
 * Holds lists of recent connection entries keyed by string, plus an optional file name and a fixed
 * thirty-day span.
 */
using System;
using System.Collections.Generic;

namespace ZennoDor.Classes;

public class RecentStorage
{
    public RecentStorage()
    {
        Items = new Dictionary<string, List<RecentConnectionInfo>>();
    }

    /// <summary>
    /// Chains to the parameterless constructor, so Items starts as an empty dictionary.
    /// </summary>
    public RecentStorage(string filename) : this()
    {
        _fileName = filename;
    }

    public static readonly TimeSpan Month = new TimeSpan(30, 0, 0, 0);
    public Dictionary<string, List<RecentConnectionInfo>> Items { get; set; }
    public string _fileName;
}
