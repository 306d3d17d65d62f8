/*
 * Plugs fields processing into the host shell as a module. Initialize stores the shell, and later
 * unit lookups depend on it. The shell asks for settings objects by settings type and element
 * kind. Implement settings imported as key/value text become Unit arrays on a GrpComSettings
 * object. GetUnits and SetUnits later read and replace those arrays through the shell's bound
 * implement settings.
 */
using GarraTix;
using System;
using System.Collections.Generic;
using System.Threading;

namespace AutoGRAPHFieldsProcessing
{
   [ModuleInfo("Fields processing", "Basic", "Calculation of the cultivated area", "FieldsProcessingModule", true)]
   public class FieldsProcessingModule : IAutoGRAPHModule, IViewer, IFieldsProcessing
   {
      /// <summary>
      /// Set by Initialize, and GetImplementSettings dereferences it, so GetUnits and SetUnits must
      /// not run before Initialize.
      /// </summary>
      IZennoDor shell;
      void IAutoGRAPHModule.Initialize(IZennoDor shellProvider) => shell = shellProvider;
      /// <summary>
      /// Returns view settings for any view request and individual settings only for a group-com
      /// element. Every other combination gets null.
      /// </summary>
      IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IZennoDor shellProvider, SettingsType settingsType, ElementType elementType)
      {
         if (settingsType == SettingsType.view)
            return new IAutoGRAPHSettings[] { new ViewSettings() };
         if (settingsType == SettingsType.modIndividual && elementType == ElementType.grpCom)
            return new IAutoGRAPHSettings[] { new ModIndSettings() };
         return null;
      }
      public virtual void FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid) { }
      /// <summary>
      /// Only implement elements are handled. Each value whose key starts with the resource prefix
      /// is split on ';' into name, width, offset and sensor; for example "A;2.5;-1;S1" gives a
      /// unit 2.5 wide at offset -1. Double.Parse follows the current culture, and a value with
      /// fewer than four parts throws.
      /// </summary>
      void IAutoGRAPHModule.ImportSettings(ElementType elementType, string name, Dictionary<string, string> values, object data, object tag, ref object settings, ref object settings2, ref object settings3, ref object settings4, int index)
      {
         if (elementType != ElementType.implement)
            return;

         var units = new List<Unit>();
         foreach (var pair in values)
            if (pair.Key.StartsWith(ResourceStrings.GetString(23623)))
            {
               var parts = pair.Value.Split(';');
               units.Add(new Unit { Name = parts[0], Width = Double.Parse(parts[1]), Offset = Double.Parse(parts[2]), Sensor = parts[3] });
            }

         // A one-element array is created when none is passed in. An existing array must hold
         // GrpComSettings at index 0 or the cast throws, and the parsed list replaces any earlier
         // units.
         if (settings is null)
            settings = new IAutoGRAPHSettings[] { new GrpComSettings() };
         ((GrpComSettings)((IAutoGRAPHSettings[])settings)[0]).Units = units.ToArray();
      }
      void IAutoGRAPHModule.ImportSettings(ElementType elementType, string name, Dictionary<string, Dictionary<string, ElementImportData>> values, object data, object tag, ref object settings, ref object settings2, ref object settings3, ref object settings4, int index) { }
      public virtual void Close(IZennoDor shellProvider) { }
         
      [Obsolete("Use version with \"deviceGuids\" parameter")]
      public AreaInfo CalculateSquare(TrackPoint[] trackPoints, Guid gfGuid, CancellationToken cancellationToken)
      {
         return AreaInfo.Empty;
      } 
      /// <summary>
      /// Returns null when the implement has no settings, which callers must tell apart from an
      /// empty unit array.
      /// </summary>
      public Unit[] GetUnits(Guid id)
      {
         var settings = GetImplementSettings(id);
         if(settings != null)
            return settings.Units;
         return null;
      }
      /// <summary>
      /// Sets the implement's units (null clears them, as the shell does once it moved them to the area calculation).
      /// </summary>
      public void SetUnits(Guid id, Unit[] units)
      {
         // Without a settings object for the implement, the call does nothing.
         var settings = GetImplementSettings(id);
         if (settings != null)
            settings.Units = units;
      }
      /// <summary>
      /// Requests the implement's bounds settings with inheritance from all children and takes the
      /// first entry. A null or empty result, or a first entry of another type, yields null.
      /// </summary>
      GrpComSettings GetImplementSettings(Guid id)
      {
         var settings = shell.GetMySettings(SettingsType.bounds, ElementType.implement, id, InheritType.allChilds);
         if (settings is null || settings.Length == 0)
            return null;
         return settings[0] as GrpComSettings;
      }
      public IEnumerable<AreaInfo> CalculateSquare(Guid[] geoFenceGuids, Guid[] deviceGuids, ReportTimeSpan period, SourceType source, CancellationToken cancellationToken) => Array.Empty<AreaInfo>();
      Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type type) => null;
      SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IZennoDor shellProvider, object settings, List<string> errors, Guid guid) => new SettingsValidateResult(false, settings);
      IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor shellProvider, Guid guid) { yield break; }
      public void InvalidSources(IZennoDor shellProvider, SourceChangeType changeType, Guid senderGuid) {}
   }
}
