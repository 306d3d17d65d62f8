/*
 * EngineSettings stores the engine options of a designer parameter: where motohours and rotations
 * come from, the fuel consumption mode, the consumption norms and a list of tanks. GetExpression
 * picks a formula template by FuelConsumptionType, fills it from the parameter list, the norms or
 * the tank settings, and wraps any non-empty result in a conditional on the [СТАБ-1] token.
 * IsUsedParam reports whether a guid is referenced under the current mode. UpdateGuidsAfterPaste
 * remaps the stored guids after a copy, calling the base class first. MotohoursSensorExpression is
 * the one member here marked to be left out of serialization.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GarraTix;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public class EngineSettings : BasicSettings
    {
        /// <summary>
        /// Chooses how GetExpression finds the motohours source: by MotohoursSensorParamGuid for
        /// Expression, or by matching MotohoursSensorBaseParam against a field name for BaseParam.
        /// </summary>
        private ParamType motohoursIsBaseParam;

        public ParamType MotohoursIsBaseParam
        {
            get => motohoursIsBaseParam;
            set => motohoursIsBaseParam = value;
        }

        private Guid motohoursSensorParamGuid;

        public Guid MotohoursSensorParamGuid
        {
            get => motohoursSensorParamGuid;
            set => motohoursSensorParamGuid = value;
        }

        /// <summary>The motohours sensor's expression (its guid), under the name the handler reads it by.</summary>
        [MsgPack.Serialization.MessagePackIgnore, Polenter.Serialization.ExcludeFromSerialization, Newtonsoft.Json.JsonIgnore]
        public Guid MotohoursSensorExpression => motohoursSensorParamGuid;

        private String motohoursSensorBaseParam;

        public String MotohoursSensorBaseParam
        {
            get => motohoursSensorBaseParam;
            set => motohoursSensorBaseParam = value;
        }

        /// <summary>
        /// The rotations settings are never read by GetExpression. IsUsedParam counts
        /// RotationsParamGuid only when RotationsIsBaseParam is not BaseParam.
        /// </summary>
        private ParamType rotationsIsBaseParam;

        public ParamType RotationsIsBaseParam
        {
            get => rotationsIsBaseParam;
            set => rotationsIsBaseParam = value;
        }

        private Guid rotationsParamGuid;

        public Guid RotationsParamGuid
        {
            get => rotationsParamGuid;
            set => rotationsParamGuid = value;
        }

        private String rotationsBaseParam;

        public String RotationsBaseParam
        {
            get => rotationsBaseParam;
            set => rotationsBaseParam = value;
        }
        
        private FuelConsumptionType fuelConsumptionType;

        public FuelConsumptionType FuelConsumptionType
        {
            get => fuelConsumptionType;
            set => fuelConsumptionType = value;
        }

        private Guid consumptionParamGuid;

        public Guid ConsumptionParamGuid
        {
            get => consumptionParamGuid;
            set => consumptionParamGuid = value;
        }
        
        private ValueOrReestrParam summerNormOfConsumptionVoRP;

        public ValueOrReestrParam SummerNormOfConsumptionVoRP
        {
            // The getter creates an instance on first read, so it never returns null. The setter
            // ignores null, so a null assignment keeps the current norm. The other norm properties
            // below follow the same rule.
            get => summerNormOfConsumptionVoRP ??= new ValueOrReestrParam();
            set
            {
                if (value != null) summerNormOfConsumptionVoRP = value;
            }
        }
        
        private ValueOrReestrParam winterNormOfConsumptionVoRP;

        public ValueOrReestrParam WinterNormOfConsumptionVoRP
        {
            get => winterNormOfConsumptionVoRP ??= new ValueOrReestrParam();
            set
            {
                if (value != null) winterNormOfConsumptionVoRP = value;
            }
        }

        private bool consumptionOnParks;

        public bool ConsumptionOnParks
        {
            get => consumptionOnParks;
            set => consumptionOnParks = value;
        }

        private ValueOrReestrParam consumptionOnParksNormVoRP;

        public ValueOrReestrParam ConsumptionOnParksNormVoRP
        {
            get => consumptionOnParksNormVoRP ??= new ValueOrReestrParam();
            set
            {
                if (value != null) consumptionOnParksNormVoRP = value;
            }
        }
        
        private ValueOrReestrParam fuelByMHNormVoRP;

        public ValueOrReestrParam FuelByMHNormVoRP
        {
            get => fuelByMHNormVoRP ??= new ValueOrReestrParam();
            set
            {
                if (value != null) fuelByMHNormVoRP = value;
            }
        }
        
        private ValueOrReestrParam fuelByMovingTimeNormVoRP;

        public ValueOrReestrParam FuelByMovingTimeNormVoRP
        {
            get => fuelByMovingTimeNormVoRP ??= new ValueOrReestrParam();
            set
            {
                if (value != null) fuelByMovingTimeNormVoRP = value;
            }
        }
        
        /// <summary>
        /// Holds guids of tank expressions. Only the ByTanks mode sums them, while
        /// UpdateGuidsAfterPaste remaps them in every mode.
        /// </summary>
        private List<Guid> tanksList;

        public List<Guid> TanksList
        {
            get => tanksList;
            set => tanksList = value;
        }
        
        /// <summary>
        /// Read only in the ByTanks mode. It adds the "=&gt;1L" term for tanks that are not
        /// autocisterns and have a lowering type set.
        /// </summary>
        private bool subtractFuelDownVolume;

        public bool SubtractFuelDownVolume
        {
            get => subtractFuelDownVolume;
            set => subtractFuelDownVolume = value;
        }

        public EngineSettings() => TanksList = new List<Guid>();

        public override String GetExpression(List<DesignerParam> paramsList, BasicMainSettings mainSettings,
            DesignerParamExpression param, IZennoDor baseShellProvider)
        {
            // Stays empty when the chosen case finds nothing to build, and an empty result is
            // returned without the conditional wrapper.
            var str = String.Empty;
            switch (FuelConsumptionType)
            {
                case FuelConsumptionType.ByConsumption:
                    // Needs both a non-empty guid and a matching DesignerParamExpression in
                    // paramsList. Otherwise this mode yields an empty string.
                    var flag = ConsumptionParamGuid != Guid.Empty;
                    if (flag && paramsList.GetExpressionByGuid(ConsumptionParamGuid) is DesignerParamExpression designerParam)
                        str = String.Format("[СТОИТЬ-0] - ([{0}] / 100) * [НОРМА]", designerParam.ParamField);
                    break;
                case FuelConsumptionType.ByDistanceAndMotohours:
                    // Uses the ParamField of the param argument itself, not any stored guid or
                    // norm, so this mode always yields a formula.
                    str = string.Format("[СТОИТЬ-0] - (([ПРОЙДЕННОЕ РАССТОЯНИЕ, Д_ИЗМ] / 100) * {0})",
                        param.ParamField);
                    break;
                case FuelConsumptionType.ByMotohours:
                    // Gets a marker character followed by the field name. The template puts txt
                    // inside its own brackets, so the marker ends up right after the opening
                    // bracket. If no source matches, txt stays null and the mode yields an empty
                    // string.
                    String txt = null;
                    switch (MotohoursIsBaseParam)
                    {
                        case ParamType.Expression:
                            // Looks up the source by guid among the motohours data sources. The
                            // BaseParam case below looks it up by field name instead.
                            // FirstOrDefault takes the first match if several qualify.
                            var engineMotohoursDs1 = Extenders
                                .GetEngineMotohoursDS(paramsList, baseShellProvider).OfType<DesignerParamExpression>()
                                .FirstOrDefault(a => a.ParamGuid == MotohoursSensorParamGuid);
                            if (engineMotohoursDs1 != null)
                                txt = "[" + engineMotohoursDs1.ParamField;
                            break;
                        case ParamType.BaseParam:
                            var engineMotohoursDs2 = Extenders
                                .GetEngineMotohoursDS(paramsList, baseShellProvider).OfType<DesignerParamExpression>()
                                .FirstOrDefault(a => a.ParamField == MotohoursSensorBaseParam);
                            if (engineMotohoursDs2 != null)
                                txt = "{" + engineMotohoursDs2.ParamField;
                            break;
                    }
                    if (txt != null)
                        str = string.Format("([СТОИТЬ-0] - ([{0}]-([СТОИТЬ-0]+ [ИЗМЕНЕНИЕ ТОПЛИВА])) * {1})", txt,
                            FuelByMHNormVoRP.GetExpression(ReturnType.NCalc).ToString(CultureInfo.InvariantCulture));
                    break;
                case FuelConsumptionType.ByMovingTime:
                    // Always yields a formula, even when the moving-time norm was never set,
                    // because the getter supplies a fresh ValueOrReestrParam.
                    str = String.Format("([ВРЕМЯ ДВИЖЕНИЯ,Ч]) * {0}",
                                    FuelByMovingTimeNormVoRP.GetExpression(ReturnType.NCalc)
                                        .ToString(CultureInfo.InvariantCulture));
                    break;
                case FuelConsumptionType.ByTanks:
                    // Guids that do not resolve are dropped. The first tank found adds a leading
                    // "0". For example, tank A that is not an autocistern and has a raising type
                    // set, plus autocistern B, give "0 + [A] - [A=>0L] + [B]". If A also has a
                    // lowering type and SubtractFuelDownVolume is true, the result is "0 + [A] -
                    // [A=>0L] + [A=>1L] + [B]".
                    foreach (var item in TanksList.Select(paramsList.GetExpressionByGuid).Where(a => a != null))
                    {
                        if (String.IsNullOrEmpty(str))
                            str += "0";
                        str += String.Format(" + [{0}]", item.ParamField);

                        // A tank whose settings are not TankSettings, or that is an autocistern,
                        // adds only its plain term.
                        if (!(item.Settings is TankSettings sett) || sett.IsAutocistern) continue;
                        // A comparison with default is a check against the enum's zero value.
                        if (sett.TypeRaising != default)
                            str += String.Format(" - [{0}=>0L]", item.ParamField);
                        if (sett.TypeLowering != default && SubtractFuelDownVolume)
                            str += String.Format(" + [{0}=>1L]", item.ParamField);
                    }
                    break;
            }

            // For example, "0 + [A]" becomes "([СТАБ-1] ? [СТОИТЬ-0] : 0 + [A])".
            if (!String.IsNullOrEmpty(str))
                str = "([СТАБ-1] ? [СТОИТЬ-0] : " + str + ")";
            return str;
        }
        public override Boolean IsUsedParam(Guid guid)
        {
            var flag = false;
            // Only guids tied to the current mode count. For example, ConsumptionParamGuid is
            // ignored while the mode is ByTanks. The ByDistanceAndMotohours and ByMovingTime modes
            // add no guid here.
            switch (FuelConsumptionType)
            {
                case FuelConsumptionType.ByConsumption:
                    if (ConsumptionParamGuid == guid)
                    {
                        flag = true;
                    }
                    break;
                case FuelConsumptionType.ByMotohours:
                    // When motohours are found by base-parameter field name, the stored guid is
                    // not in use, so it is not reported.
                    if (MotohoursIsBaseParam != ParamType.BaseParam && MotohoursSensorParamGuid == guid)
                    {
                        flag = true;
                    }
                    break;
                case FuelConsumptionType.ByTanks:
                    if (TanksList.Any(a => a == guid)){
                        flag = true;
                    }
                    break;
            }
            // Rotations are checked in every fuel mode.
            if ((RotationsIsBaseParam != ParamType.BaseParam) && (RotationsParamGuid == guid))
            {
                flag = true;
            }
            // The base class's own references are ORed in, so a guid used either here or by the
            // base counts.
            return base.IsUsedParam(guid) || flag;
        }
        public override void UpdateGuidsAfterPaste(List<DesignerParamExpression> copyParamsList,
            List<DesignerParamExpression> currentParamsList)
        {
            // Each stored guid is replaced only when FindGuidForUpdate returns a non-empty guid.
            // An empty result leaves the old value in place. Unlike IsUsedParam, this remaps every
            // guid regardless of mode.
            base.UpdateGuidsAfterPaste(copyParamsList, currentParamsList);
            Guid guid = BasicSettings.FindGuidForUpdate(this.MotohoursSensorParamGuid, copyParamsList, currentParamsList);
            if (guid != Guid.Empty)
            {
                this.MotohoursSensorParamGuid = guid;
            }
            guid = BasicSettings.FindGuidForUpdate(this.RotationsParamGuid, copyParamsList, currentParamsList);
            if (guid != Guid.Empty)
            {
                this.RotationsParamGuid = guid;
            }
            guid = BasicSettings.FindGuidForUpdate(this.ConsumptionParamGuid, copyParamsList, currentParamsList);
            if (guid != Guid.Empty)
            {
                this.ConsumptionParamGuid = guid;
            }
            // Replaces entries in place by index, so the list order and any entries without a
            // match stay as they were.
            for (int i = 0; i < this.TanksList.Count; i++)
            {
                guid = BasicSettings.FindGuidForUpdate(this.TanksList[i], copyParamsList, currentParamsList);
                if (guid == Guid.Empty)
                {
                    continue;
                }
                this.TanksList[i] = guid;
            }
        }
        
    }
}
