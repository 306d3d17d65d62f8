/*
 * Describes one implement's track inside a geofence, with its times converted from UTC into the
 * given zone. When a shell is supplied, it also fills the name, identifier, units and overall
 * working width. The units come from the first loaded module implementing
 * IProcessedAreaCalculation, and the width is the span the units cover.
 */
using GarraTix;
using System;
using System.Linq;

namespace AutoGRAPHFieldsProcessing
{
   public class ImplementTrackPoints
   {
      public Guid ImplementId;
      public Guid GeoFence;
      public string Name;
      public string Id;
      public UnitHelper[] Units;
      public double Width;
      public ReportTimeSpan Time;
      public TrackPoint[] TrackPoints;
      public ImplementTrackPoints(Guid implementId, DateTime startTime, DateTime endTime, TimeZoneInfo timeZoneInfo, Guid geoFenceGuid, IZennoDor shell = null)
      {
         ImplementId = implementId;
         // startTime and endTime must not be Local-kind values, because ConvertTimeFromUtc throws
         // for them.
         Time = new ReportTimeSpan(TimeZoneInfo.ConvertTimeFromUtc(startTime, timeZoneInfo), TimeZoneInfo.ConvertTimeFromUtc(endTime, timeZoneInfo));
         GeoFence = geoFenceGuid;

         if (shell is null)
            return;

         var gni = shell.GetElementNodeInfo(ElementType.implement, implementId);
         if(!(gni is null))
            Name = gni.Name;

         var extension = new RegistryProperty(ResourceStrings.GetString(23603));
         shell.PropertiesRegistry.GetProps(ElementType.implement, implementId, true, extension, DateTime.MinValue);
         Id = extension.value as string;
         
         Units = GetUnits(shell, implementId);
         // min and max start at 0, so the span always includes offset 0. For example, units at
         // offsets 1 and 3, each 2 wide, give 0 to 4, a width of 4. A single unit at offset 2, 2
         // wide, gives 3, and no units give 0.
         var max = 0.0;
         var min = 0.0;
         for (int i = 0; i < Units.Length; i++)
         {
            var unit = Units[i];
            var left = unit.Offset - unit.Width / 2.0;
            var right = unit.Offset + unit.Width / 2.0;
            if (left < min)
               min = left;
            if (right > max)
               max = right;
         }
         Width = max - min;
      }

      static UnitHelper[] GetUnits(IZennoDor shell, Guid implementId)
      {
         // With no matching module, moduleInfo or its module may be null or of another type. The
         // null-conditional and the cast then lead to an empty array.
         var moduleGuid = shell.GetModulesGuidArray(z => z is IProcessedAreaCalculation).FirstOrDefault();
         var moduleInfo = shell.GetModuleInfo(moduleGuid);
         var calculation = moduleInfo?.module as IProcessedAreaCalculation;
         
         if (calculation is null)
            return new UnitHelper[0];
         
         return calculation.GetUnits(implementId).Select(z => new UnitHelper(z)).ToArray();
      }
      
      /// <summary>
      /// Only the end changes; the start set by the constructor stays, and the new value is
      /// converted from UTC the same way.
      /// </summary>
      public void SetEndTime(DateTime dateTime, TimeZoneInfo timeZoneInfo) => Time.endDateTime = TimeZoneInfo.ConvertTimeFromUtc(dateTime, timeZoneInfo);
   }
}
