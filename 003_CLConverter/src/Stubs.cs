/*
 * Empty implementations of the allowed-organization store and the system-parameter interface,
 * registered in the container for those interfaces. Every list they return is empty, and each Get
 * returns the default it is handed. The vector map file name comes back unchanged, and the refresh
 * time is fixed at 60.
 */
using System;
using AutoGRAPH.Extensions.Models;
using AutoGRAPH.Extensions;
using GarraTix.Classes;
using DBLayer;
using GarraTix;
using Newtonsoft.Json;
using DBLayer.Interfaces;
using Ionic.Zip;
using Ionic.Zlib;
using NLog;
using System.Security.Cryptography;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using Shared;

namespace CLConverter
{
  class AllowedOrgStoreStub : IAllowedOrgStore
  {
    public AllowedOrgItem[] All()
    {
      return new AllowedOrgItem[0];
    }

    /// <summary>
    /// Both Get overloads ignore the requested IDs and match nothing.
    /// </summary>
    public AllowedOrgItem[] Get(params int[] orgPelriMex)
    {
      return new AllowedOrgItem[0];
    }

    public AllowedOrgItem[] Get(params Guid[] orgPelriMex)
    {
      return new AllowedOrgItem[0];
    }
  }

  class SystemParamsStub : DBLayer.ISystemParams
  {
    public NameItemString[] TileMaps
    {
      get;
    } = new NameItemString[0];

    public NameItemString[] VectorMaps
    {
      get;
    } = new NameItemString[0];

    public string[] TollMaps
    {
      get;
    } = new string[0];

    public GarraTix.Classes.NameItem[] PaymentSystems
    {
      get;
    } = new GarraTix.Classes.NameItem[0];

    /// <summary>
    /// minValue is ignored, and the caller's default comes back unchanged.
    /// </summary>
    public int Get(SysParamType type, int defaultValue, int? minValue = null)
    {
      return defaultValue;
    }

    public string Get(SysParamType type, string defaultValue)
    {
      return defaultValue;
    }

    public void Invalidate()
    {
    }

    /// <summary>
    /// Returns the name as given, without resolving it against any folder.
    /// </summary>
    public string GetVectorMapFileName(string fileNameOnly)
    {
      return fileNameOnly;
    }

    /// <summary>
    /// Has no initializer, so it keeps its type's default value; the same holds for Flags and
    /// StreetViewType.
    /// </summary>
    public NotifyType DisabledChannels
    {
      get;
    }

    public string[] GetModuleButtons()
    {
      return new string[0];
    }

    public NameItemString[] GetEnabledMaps(int orgID, IUserInfo currentUser)
    {
      return new NameItemString[0];
    }

    // the members of 056's ISystemParams: with nothing stored, each group of settings holds its defaults (as
    // SystemParams reads them from no stored values), no module buttons, a refresh time of 60 seconds
    static readonly System.Collections.Generic.Dictionary<SysParamType, string> none = new System.Collections.Generic.Dictionary<SysParamType, string>();
    /// <summary>
    /// A new random Guid for each stub instance, so it differs from run to run.
    /// </summary>
    public Guid DatabaseUniqueID { get; } = Guid.NewGuid();
    /// <summary>
    /// All these settings groups share the one static empty dictionary.
    /// </summary>
    public SystemParamAGServer AGServer { get; } = new SystemParamAGServer(none);
    public SystemParamBilling Billing { get; } = new SystemParamBilling(none);
    public SystemParamLoginza Loginza { get; } = new SystemParamLoginza(none);
    public SystemParamDirectories Directories { get; } = new SystemParamDirectories(none);
    public SystemParamKeys Keys { get; } = new SystemParamKeys(none);
    public SystemParamMap MapCache { get; } = new SystemParamMap(none);
    public SystemParamDemo Demo { get; } = new SystemParamDemo(none);
    public SystemParamRegistration Registration { get; } = new SystemParamRegistration(none);
    public string[] ModuleAsButtons { get; } = new string[0];
    public SystemParamFlags Flags { get; }
    public StreetViewType StreetViewType { get; }
    public int DefaultRefreshTime { get; } = 60;
    public SystemParamGeoCoder GeoCoder { get; } = new SystemParamGeoCoder(none);
    public SystemParamGeoRouter GeoRouter { get; } = new SystemParamGeoRouter(none);
  }
}
