/*
 * Validates an element's track colourings against its calculated parameters. Validate takes the
 * CalcPrmsSettings from the first CalcPrms entry and the TrackColoringSettings from index 1 of the
 * ModuleSettings array. It passes each non-null colouring to ValidateColoring, which adds warnings
 * to one shared list. ValidateColoring chooses what to check from the colouring's definedBy mode.
 * It then looks parameters up among the Current device parameters and tests their return type with
 * IsValidReturnType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using ZennoDor.Classes;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Валидатор раскраски трека
    /// </summary>
    public sealed partial class TrackColoringSettingsValidator : ISettingsValidator
    {
        /// <summary>
        /// Название валидатора, должно быть уникальным
        /// и отражать класс ошибок валидатора
        /// Используется только для удобства разработчиков
        /// </summary>
        public string ValidatorName => "TRACKPATH COLOURING VALIDATOR";

        private SettingsValidatorMsgGenerator msgGen;

        public TrackColoringSettingsValidator(SettingsValidatorParams validatorParams)
        {
            msgGen = new SettingsValidatorMsgGenerator(GlobalSettings.CommonFields);
        }

        /// <summary>
        /// Checks each track colouring of the element against its calculated parameters: the
        /// parameters it is coloured by must exist and be of a type that can colour.
        /// </summary>
        public IEnumerable<SettingsValidatorMessage> Validate(IZennoDor shellProvider, ElementType type, GroupOrElementInfo element)
        {
            var result = new List<SettingsValidatorMessage>();
            // Only the first CalcPrms entry is considered, and it must be a CalcPrmsSettings;
            // otherwise calcPrms is null.
            var calcPrms = shellProvider.GetMySettings(SettingsType.CalcPrms, type, element.GUID)?.FirstOrDefault() as CalcPrmsSettings;
            var moduleSettings = shellProvider.GetMySettings(SettingsType.ModuleSettings, type, element.GUID);
            // Any missing or wrongly typed piece ends validation with an empty result.
            if (calcPrms?.parameters == null || moduleSettings == null || moduleSettings.Length < 2 || !(moduleSettings[1] is TrackColoringSettings tracks) || tracks.colouringArray == null)
                return result;
            foreach (var colouring in tracks.colouringArray)
                if (colouring?.Сolouring != null)
                    ValidateColoring(calcPrms, colouring.Сolouring, ValidatorMessageType.Warning, result);
            return result;
        }

        private void ValidateColoring(CalcPrmsSettings settings, ColoringSettings coloring, ValidatorMessageType msgType, List<SettingsValidatorMessage> result)
        {
            var oneColorP = coloring;
            // ByFewColors checks each entry's own parameter. ByStatuses and ByOneParam break out
            // to check the single top-level parameter. Any other mode is not checked at all.
            switch (oneColorP.definedBy)
            {
                case ColorDefinedBy.ByFewColors:
                    if (oneColorP.fewColors != null)
                    {
                        for (var j = 0; j < oneColorP.fewColors.Length; j++)
                        {
                            var color = oneColorP.fewColors[j];
                            if (string.IsNullOrEmpty(color?.parameter) == false)
                            {
                                // A match needs both the exact name and the Current list, and the
                                // first match wins.
                                var p = settings.parameters.OfType<DeviceParameter>().FirstOrDefault(dp => (dp.name == color.parameter) && (dp.list == DevPrmsType.Current));
                                if (p == null)
                                    result.Add(msgGen.MsgNotExistPrm(msgType, j, color.parameter));
                                else if (IsValidReturnType(p.returnType) == false)
                                    result.Add(msgGen.MsgPrmInvalidReturnType(msgType, j, color.parameter));
                            }
                        }
                    }
                    // Returning here means the top-level parameter is never checked in ByFewColors
                    // mode.
                    return;
                case ColorDefinedBy.ByStatuses:
                case ColorDefinedBy.ByOneParam:
                    break;
                default:
                    return;
            }
            if (string.IsNullOrEmpty(oneColorP?.parameter) == false)
            {
                var p = settings.parameters.OfType<DeviceParameter>().FirstOrDefault(dp => (dp.name == oneColorP?.parameter) && (dp.list == DevPrmsType.Current));
                if (p == null)
                    result.Add(msgGen.MsgNotExistPrm(msgType, oneColorP.parameter));
                else if (IsValidReturnType(p.returnType) == false)
                    result.Add(msgGen.MsgPrmInvalidReturnType(msgType, oneColorP.parameter));
                else if (oneColorP.definedBy == ColorDefinedBy.ByStatuses)
                {
                    // The status check runs only in ByStatuses mode, after existence and type have
                    // passed. Each parameter therefore gets at most one message.
                    if (p.hasStatuses == false)
                        result.Add(msgGen.MsgPrmNoStatuses(msgType, oneColorP.parameter));
                }
            }
        }

        private bool IsValidReturnType(ReturnType returnType)
        {
            // This is a separate copy of the nine accepted types in CorrByPrmsSettingsValidator.
            // Changing one copy does not change the other.
            switch (returnType)
            {
                case ReturnType.Double:
                case ReturnType.Int:
                case ReturnType.String:
                case ReturnType.Unsupported:
                case ReturnType.DoubleList:
                case ReturnType.IntList:
                case ReturnType.StringList:
                case ReturnType.Bool:
                case ReturnType.BoolList:
                    return true;
            }
            return false;
        }
    }
}
