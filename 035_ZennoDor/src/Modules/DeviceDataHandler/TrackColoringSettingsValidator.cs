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

        private void ValidateColoring(CalcPrmsSettings settings, ColoringSettings coloring, ValidatorMessageType msgType, List<SettingsValidatorMessage> result)
        {
            var oneColorP = coloring;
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
                                var p = settings.parameters.OfType<DeviceParameter>().FirstOrDefault(dp => (dp.name == color.parameter) && (dp.list == DevPrmsType.Current));
                                if (p == null)
                                    result.Add(msgGen.MsgNotExistPrm(msgType, j, color.parameter));
                                else if (IsValidReturnType(p.returnType) == false)
                                    result.Add(msgGen.MsgPrmInvalidReturnType(msgType, j, color.parameter));
                            }
                        }
                    }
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
                    if (p.hasStatuses == false)
                        result.Add(msgGen.MsgPrmNoStatuses(msgType, oneColorP.parameter));
                }
            }
        }

        private bool IsValidReturnType(ReturnType returnType)
        {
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
