/*
 * Builds the fixed catalogue of source parameters for a module: the constructor calls GetDefault,
 * which adds one SourcePrmSettings per SourcePrmType into SourceParameters, keyed by the enum
 * member's name. Each entry is made by BuildDefaultParameter, which takes a caption from
 * GetDescription, a default name from GetDefaultName and an interval flag from Accum, then passes
 * the object to Configure to switch on its designer, list, identifier or basic flags. The four
 * lookups are switches over the same twenty members, and each throws for a member it does not
 * list, so a new SourcePrmType needs a case in every switch, an Add in GetDefault and an entry in
 * DefinedSourcePrms. SourceParameters is excluded from both serializers, so its content is built
 * here rather than read from saved data.
 */
using GarraTix;
using MsgPack.Serialization;
using Polenter.Serialization;
using System;
using System.Collections.Generic;

namespace ZennoDor.Modules.ParametersMapping
{
    public class ModuleMappingSettings : IAutoGRAPHSettings
    {
        /// <summary>
        /// Default name of the Distance entry, returned by GetDefaultName; as a const its value is
        /// copied into any code compiled against it, so a change here only reaches other assemblies
        /// once they are rebuilt.
        /// </summary>
        public const string DefaultDistPrmName = "Dist";

        /// <summary>
        /// Explicit interface implementation, so it is reachable only through an IAutoGRAPHSettings
        /// reference, and it yields null on every call.
        /// </summary>
        string[] IAutoGRAPHSettings.Descriptions =>
            null;

        /// <summary>
        /// The two attributes keep this dictionary out of MessagePack and SharpSerializer output.
        /// The initializer runs before the constructor body, so the dictionary already exists when
        /// GetDefault adds to it; assigning a new dictionary through the setter discards the
        /// defaults.
        /// </summary>
        [MessagePackIgnore]
        [ExcludeFromSerialization]
        public Dictionary<string, SourcePrmSettings> SourceParameters { get; set; } = new Dictionary<string, SourcePrmSettings>();

        /// <summary>
        /// Starts at 1 on every new instance; nothing in this class reads or changes it.
        /// </summary>
        public int Version { get; set; } = 1;

        /// <summary>
        /// Every construction fills SourceParameters with the full default set of twenty entries.
        /// </summary>
        public ModuleMappingSettings()
        {
            GetDefault();
        }

        /// <summary>
        /// Adds into SourceParameters in place, keyed by each type's ToString() name, which
        /// BuildDefaultParameter also uses as the entry's ID. Dictionary.Add throws
        /// ArgumentException on a repeated key, so each member may appear only once and the adds
        /// succeed only on a dictionary that does not yet hold these keys.
        /// </summary>
        private Dictionary<string, SourcePrmSettings> GetDefault()
        {
            var list = new Dictionary<string, SourcePrmSettings>()
;
            // Example: this stores key "Distance" with ID "Distance", DefaultName "Dist",
            // IsInterval true, FromDesigner true, group Car and no ParentID.
            SourceParameters.Add(SourcePrmType.Distance.ToString(), BuildDefaultParameter(SourcePrmType.Distance));
            SourceParameters.Add(SourcePrmType.MotoHourAdd.ToString(), BuildDefaultParameter(SourcePrmType.MotoHourAdd));
            SourceParameters.Add(SourcePrmType.Tank.ToString(), BuildDefaultParameter(SourcePrmType.Tank));
            SourceParameters.Add(SourcePrmType.FuelUp.ToString(), BuildDefaultParameter(SourcePrmType.FuelUp));
            SourceParameters.Add(SourcePrmType.FuelUpCount.ToString(), BuildDefaultParameter(SourcePrmType.FuelUpCount));
            SourceParameters.Add(SourcePrmType.FuelUpVol.ToString(), BuildDefaultParameter(SourcePrmType.FuelUpVol));
            SourceParameters.Add(SourcePrmType.FuelDn.ToString(), BuildDefaultParameter(SourcePrmType.FuelDn));
            SourceParameters.Add(SourcePrmType.FuelDnCount.ToString(), BuildDefaultParameter(SourcePrmType.FuelDnCount));
            SourceParameters.Add(SourcePrmType.FuelDnVol.ToString(), BuildDefaultParameter(SourcePrmType.FuelDnVol));
            SourceParameters.Add(SourcePrmType.Engine.ToString(), BuildDefaultParameter(SourcePrmType.Engine));
            SourceParameters.Add(SourcePrmType.MotoHour.ToString(), BuildDefaultParameter(SourcePrmType.MotoHour));
            SourceParameters.Add(SourcePrmType.FuelConsume.ToString(), BuildDefaultParameter(SourcePrmType.FuelConsume));
            SourceParameters.Add(SourcePrmType.EngineOn.ToString(), BuildDefaultParameter(SourcePrmType.EngineOn));
            SourceParameters.Add(SourcePrmType.Implement.ToString(), BuildDefaultParameter(SourcePrmType.Implement));
            SourceParameters.Add(SourcePrmType.GeoFence.ToString(), BuildDefaultParameter(SourcePrmType.GeoFence));
            SourceParameters.Add(SourcePrmType.Driver.ToString(), BuildDefaultParameter(SourcePrmType.Driver));
            SourceParameters.Add(SourcePrmType.NoLoad.ToString(), BuildDefaultParameter(SourcePrmType.NoLoad));
            SourceParameters.Add(SourcePrmType.Idle.ToString(), BuildDefaultParameter(SourcePrmType.Idle));
            SourceParameters.Add(SourcePrmType.Park.ToString(), BuildDefaultParameter(SourcePrmType.Park));
            SourceParameters.Add(SourcePrmType.Motion.ToString(), BuildDefaultParameter(SourcePrmType.Motion));

            return list;
        }

        /// <summary>
        /// Sets the constructor-time fields first and applies the flag-setting With calls
        /// afterwards; the constructor leaves every flag false, so Configure only ever turns flags
        /// on.
        /// </summary>
        private SourcePrmSettings BuildDefaultParameter(SourcePrmType type)
        {
            // Accum's result goes into the interval parameter and so into IsInterval; for example
            // Driver gets false and NoLoad gets true.
            var retObj = new SourcePrmSettings(type, type.ToString(), GetDescription(type), GetDefaultName(type), Accum(type));
            Configure(type, retObj);
            return retObj;
        }

        /// <summary>
        /// Gives each type a designer group, optionally with a ParentID naming another entry's key,
        /// plus list, identifier or basic flags. A value with no case raises
        /// ArgumentOutOfRangeException carrying that value.
        /// </summary>
        private void Configure(SourcePrmType type, SourcePrmSettings sourcePrmSettings)
        {
            switch (type)
            {
                case SourcePrmType.Distance:
                    sourcePrmSettings.WithDesigner(ParamGroupType.Car);
                    break;
                case SourcePrmType.MotoHourAdd:
                    sourcePrmSettings.WithDesigner(ParamGroupType.Still);
                    sourcePrmSettings.WithPrmsList();
                    break;
                case SourcePrmType.Tank:
                    sourcePrmSettings.WithDesigner(ParamGroupType.Liquid);
                    break;
                case SourcePrmType.FuelUp:
                    // The parent string is the Tank member's name, the same string used as the
                    // Tank entry's ID and dictionary key, so the six fuel-up and fuel-down entries
                    // point at the Tank entry.
                    sourcePrmSettings.WithDesigner(ParamGroupType.Liquid, SourcePrmType.Tank.ToString());
                    break;
                case SourcePrmType.FuelUpCount:
                    sourcePrmSettings.WithDesigner(ParamGroupType.Liquid, SourcePrmType.Tank.ToString());
                    break;
                case SourcePrmType.FuelUpVol:
                    sourcePrmSettings.WithDesigner(ParamGroupType.Liquid, SourcePrmType.Tank.ToString());
                    break;
                case SourcePrmType.FuelDn:
                    sourcePrmSettings.WithDesigner(ParamGroupType.Liquid, SourcePrmType.Tank.ToString());
                    break;
                case SourcePrmType.FuelDnCount:
                    sourcePrmSettings.WithDesigner(ParamGroupType.Liquid, SourcePrmType.Tank.ToString());
                    break;
                case SourcePrmType.FuelDnVol:
                    sourcePrmSettings.WithDesigner(ParamGroupType.Liquid, SourcePrmType.Tank.ToString());
                    break;
                case SourcePrmType.Engine:
                    sourcePrmSettings.WithDesigner(ParamGroupType.Engine);
                    break;
                case SourcePrmType.MotoHour:
                    // MotoHour, FuelConsume and EngineOn point at the Engine entry in the same
                    // way, all in the Engine group.
                    sourcePrmSettings.WithDesigner(ParamGroupType.Engine, SourcePrmType.Engine.ToString());
                    break;
                case SourcePrmType.FuelConsume:
                    sourcePrmSettings.WithDesigner(ParamGroupType.Engine, SourcePrmType.Engine.ToString());
                    break;
                case SourcePrmType.EngineOn:
                    sourcePrmSettings.WithDesigner(ParamGroupType.Engine, SourcePrmType.Engine.ToString());
                    break;
                case SourcePrmType.Implement:
                    // Result for Implement: IsIdentifier, FromList and FromDesigner true, group
                    // Property, no parent, IsInterval false.
                    sourcePrmSettings.WithIdentifier();
                    sourcePrmSettings.WithDesigner(ParamGroupType.Property);
                    sourcePrmSettings.WithPrmsList();
                    break;
                case SourcePrmType.GeoFence:
                    // GeoFence and Driver also end with FromList true, set inside WithIdentifier,
                    // even though they make no WithPrmsList call here.
                    sourcePrmSettings.WithIdentifier();
                    sourcePrmSettings.WithDesigner(ParamGroupType.Geo);
                    break;
                case SourcePrmType.Driver:
                    sourcePrmSettings.WithIdentifier();
                    sourcePrmSettings.WithDesigner(ParamGroupType.Human);
                    break;
                case SourcePrmType.NoLoad:
                    sourcePrmSettings.WithDesigner(ParamGroupType.Still);
                    sourcePrmSettings.WithPrmsList();
                    break;
                case SourcePrmType.Idle:
                    sourcePrmSettings.WithDesigner(ParamGroupType.Still);
                    sourcePrmSettings.WithPrmsList();
                    break;
                case SourcePrmType.Park:
                    // Park and Motion get only IsBasic; FromDesigner stays false, ParentID stays
                    // null and DesignerGroupType keeps the zero value of ParamGroupType.
                    sourcePrmSettings.WithBasic();
                    break;
                case SourcePrmType.Motion:
                    sourcePrmSettings.WithBasic();
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// Each caption is built from the same "RU" first argument, an English text and a Russian
        /// text. A value with no case raises NotImplementedException, unlike the
        /// ArgumentOutOfRangeException thrown by Configure.
        /// </summary>
        private MultiCaption GetDescription(SourcePrmType type)
        {
            switch (type)
            {
                case SourcePrmType.Distance:
                    return new MultiCaption("RU", "Distance", "Пробег");
                case SourcePrmType.MotoHourAdd:
                    return new MultiCaption("RU", "MotoHourAdd", "Моточасы доп.оборудования");
                case SourcePrmType.Tank:
                    return new MultiCaption("RU", "Tank", "Бак");
                case SourcePrmType.FuelUp:
                    return new MultiCaption("RU", "Fuel up", "Заправка");
                case SourcePrmType.FuelUpCount:
                    return new MultiCaption("RU", "Fuel up count", "Кол-во заправок");
                case SourcePrmType.FuelUpVol:
                    return new MultiCaption("RU", "Fuel up volume", "Объем заправки");
                case SourcePrmType.FuelDn:
                    return new MultiCaption("RU", "Fuel down", "Слив");
                case SourcePrmType.FuelDnCount:
                    return new MultiCaption("RU", "Fuel down count", "Кол-во сливов");
                case SourcePrmType.FuelDnVol:
                    return new MultiCaption("RU", "Fuel down volume", "Объем сливов");
                case SourcePrmType.Engine:
                    return new MultiCaption("RU", "Engine", "Двигатель");
                case SourcePrmType.MotoHour:
                    return new MultiCaption("RU", "Motohours", "Моточасы");
                case SourcePrmType.FuelConsume:
                    return new MultiCaption("RU", "Consume", "Расход топлива");
                case SourcePrmType.EngineOn:
                    return new MultiCaption("RU", "Engine sensor", "Датчик работы двигателя");
                case SourcePrmType.Implement:
                    return new MultiCaption("RU", "Implement", "Инструмент");
                case SourcePrmType.GeoFence:
                    return new MultiCaption("RU", "Geofence", "Геозона");
                case SourcePrmType.Driver:
                    return new MultiCaption("RU", "Driver", "Водитель");
                case SourcePrmType.NoLoad:
                    return new MultiCaption("RU", "Sensor no load", "Холостой ход");
                case SourcePrmType.Idle:
                    return new MultiCaption("RU", "Idle", "Простой");
                case SourcePrmType.Park:
                    return new MultiCaption("RU", "Park", "Остановка");
                case SourcePrmType.Motion:
                    return new MultiCaption("RU", "Move", "Движение");
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// The returned string becomes DefaultName; tank-related entries start with "Tank1",
        /// engine-related ones with "Engine1", and Distance reuses DefaultDistPrmName. A value with
        /// no case raises NotImplementedException.
        /// </summary>
        private string GetDefaultName(SourcePrmType type)
        {
            switch (type)
            {
                case SourcePrmType.Distance:
                    return DefaultDistPrmName;
                case SourcePrmType.MotoHourAdd:
                    return "Sensor1";
                case SourcePrmType.Tank:
                    return "Tank1";
                case SourcePrmType.FuelUp:
                    return "Tank1FuelUp";
                case SourcePrmType.FuelUpCount:
                    return "Tank1FuelUpCount";
                case SourcePrmType.FuelUpVol:
                    return "Tank1FuelUpVol";
                case SourcePrmType.FuelDn:
                    return "Tank1FuelDn";
                case SourcePrmType.FuelDnCount:
                    return "Tank1FuelDnCount";
                case SourcePrmType.FuelDnVol:
                    return "Tank1FuelDnVol";
                case SourcePrmType.Engine:
                    return "Engine1";
                case SourcePrmType.MotoHour:
                    return "Engine1MotoHours";
                case SourcePrmType.FuelConsume:
                    return "Engine1FuelConsum";
                case SourcePrmType.EngineOn:
                    return "Engine1MotoHours";
                case SourcePrmType.Implement:
                    return "Implement";
                case SourcePrmType.GeoFence:
                    return "GeoFence";
                case SourcePrmType.Driver:
                    return "Driver";
                case SourcePrmType.NoLoad:
                    return "NoLoad";
                case SourcePrmType.Idle:
                    return "Idle";
                case SourcePrmType.Park:
                    return "Park";
                case SourcePrmType.Motion:
                    return "Motion";
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// The result becomes IsInterval: true for the distance, tank, fuel, engine, MotoHourAdd,
        /// NoLoad and Idle entries (fifteen in all), false for Implement, GeoFence, Driver, Park
        /// and Motion, which include every entry that Configure marks as identifier or basic.
        /// </summary>
        private bool Accum(SourcePrmType type)
        {
            switch (type)
            {
                case SourcePrmType.Distance:
                    return true;
                case SourcePrmType.MotoHourAdd:
                    return true;
                case SourcePrmType.Tank:
                    return true;
                case SourcePrmType.FuelUp:
                    return true;
                case SourcePrmType.FuelUpCount:
                    return true;
                case SourcePrmType.FuelUpVol:
                    return true;
                case SourcePrmType.FuelDn:
                    return true;
                case SourcePrmType.FuelDnCount:
                    return true;
                case SourcePrmType.FuelDnVol:
                    return true;
                case SourcePrmType.Engine:
                    return true;
                case SourcePrmType.MotoHour:
                    return true;
                case SourcePrmType.FuelConsume:
                    return true;
                case SourcePrmType.EngineOn:
                    return true;
                case SourcePrmType.Implement:
                    return false;
                case SourcePrmType.GeoFence:
                    return false;
                case SourcePrmType.Driver:
                    return false;
                case SourcePrmType.NoLoad:
                    return true;
                case SourcePrmType.Idle:
                    return true;
                case SourcePrmType.Park:
                    return false;
                case SourcePrmType.Motion:
                    return false;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// The set of valid PelriMex, available without an instance. It must list the same members as
        /// GetDefault; nothing here keeps the two in step. The field is public and mutable, so
        /// other code can change it for all users.
        /// </summary>
        public static HashSet<string> DefinedSourcePrms = new HashSet<string>()
        {
            SourcePrmType.Distance.ToString(),
            SourcePrmType.MotoHourAdd.ToString(),
            SourcePrmType.Tank.ToString(),
            SourcePrmType.FuelUp.ToString(),
            SourcePrmType.FuelUpCount.ToString(),
            SourcePrmType.FuelUpVol.ToString(),
            SourcePrmType.FuelDn.ToString(),
            SourcePrmType.FuelDnCount.ToString(),
            SourcePrmType.FuelDnVol.ToString(),
            SourcePrmType.Engine.ToString(),
            SourcePrmType.MotoHour.ToString(),
            SourcePrmType.FuelConsume.ToString(),
            SourcePrmType.EngineOn.ToString(),
            SourcePrmType.Implement.ToString(),
            SourcePrmType.GeoFence.ToString(),
            SourcePrmType.Driver.ToString(),
            SourcePrmType.NoLoad.ToString(),
            SourcePrmType.Idle.ToString(),
            SourcePrmType.Park.ToString(),
            SourcePrmType.Motion.ToString()
        };
    }
}
