/*
 * Checks an element's parameter mappings against two sources: the current module's mapping
 * settings and the calc-parameter settings from the first module that is an IDeviceDataHandler.
 * Validate fetches both settings objects and returns a single error at once if either is missing.
 * Otherwise it runs ValidateParameterMapping on every mapping and collects one error per failing
 * mapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using ZennoDor.Modules.DeviceDataHandler;

namespace ZennoDor.Modules.ParametersMapping;

public class ParametersMappingValidator : ISettingsValidator
{
    public string ValidatorName => "Parameters Mapping";

    private SettingsValidatorParams _validatorParams;

    public ParametersMappingValidator(SettingsValidatorParams validatorParams)
    {
        _validatorParams = validatorParams;
    }

    public IEnumerable<SettingsValidatorMessage> Validate(IZennoDor shellProvider, ElementType type, GroupOrElementInfo element)
    {
        List<SettingsValidatorMessage> result = new List<SettingsValidatorMessage>();

        ModuleMappingSettings moduleMappingSettings =
            shellProvider.GetMySettings(SettingsType.Module, ElementType.Selected, Guid.Empty, InheritType.All)
                .OfType<ModuleMappingSettings>()
                .FirstOrDefault();
        if (moduleMappingSettings == null)
        {
            result.Add(new SettingsValidatorMessage(SettingsValidatorLevel.Error, ValidatorMessageType.ModuleSettings,
                "Failed to get module mapping settings for current module"));
            return result;
        }

        IParameterMapping[] parametersMapping = shellProvider.GetParametersMapping(element.GUID);
        // First() throws InvalidOperationException when no module matches. The null-conditional
        // chain yields null when the module info or its settings are absent. The as cast also
        // yields null when the first item is not a CalcPrmsSettings.
        CalcPrmsSettings calcPrmsSettings =
            shellProvider.GetModuleInfo(shellProvider.GetModulesGuidArray(sm => sm is IDeviceDataHandler).First())
                ?.shellProvider.GetMySettings(SettingsType.SelectedCalcPrmsWithBaseDesigner, type, element.GUID,
                    InheritType.All)
                ?.FirstOrDefault()
            as CalcPrmsSettings;
        if (calcPrmsSettings == null)
        {
            result.Add(new SettingsValidatorMessage(SettingsValidatorLevel.Error, ValidatorMessageType.ModuleSettings,
                "Failed to get calc parameters from device data loader module"));
            return result;
        }

        // An empty mapping array returns an empty list, meaning no errors. Each failing mapping
        // adds its own message, so several errors can come back together.
        for (int i = 0; i < parametersMapping.Length; i++)
        {
            IParameterMapping parameterMapping = parametersMapping[i];
            if (!ValidateParameterMapping(moduleMappingSettings, parameterMapping, calcPrmsSettings, out string message))
                result.Add(new SettingsValidatorMessage(SettingsValidatorLevel.Error,
                    ValidatorMessageType.ModuleSettings, message));
        }

        return result;
    }

    /// <summary>
    /// Returns true with an empty message, or false with a message naming the unknown source ID or
    /// parameter name.
    /// </summary>
    public bool ValidateParameterMapping(ModuleMappingSettings moduleMappingSettings,
        IParameterMapping parameterMapping, CalcPrmsSettings calcPrmsSettings, out string message)
    {
        message = string.Empty;
        // This exact ID and name pair passes without any lookup, even if SourceParameters lacks
        // that ID.
        if (parameterMapping.ID == "VEC_SensorID" && parameterMapping.PrmName == "SensorID")
            return true;

        SourcePrmSettings sourcePrmSettings;
        if (!moduleMappingSettings.SourceParameters.TryGetValue(parameterMapping.ID, out sourcePrmSettings))
        {
            message = $"Source parameter {parameterMapping.ID} is not defined";
            return false;
        }

        // Non-designer sources are matched by exact, case-sensitive name against DeviceParameter
        // entries only, because OfType skips other item types in parameters.
        if (!sourcePrmSettings.FromDesigner)
        {
            if (!calcPrmsSettings.parameters.OfType<DeviceParameter>()
                    .Any(p => p.name.Equals(parameterMapping.PrmName)))
            {
                message = $"Parameter {parameterMapping.PrmName} is not defined in current device";
                return false;
            }

            return true;
        }

        // Designer sources need an expression with both the same group type and the same field
        // name. A null designerParamsList fails every such mapping.
        if (calcPrmsSettings.designerParamsList == null
            || !calcPrmsSettings.designerParamsList.OfType<DesignerParamExpression>()
                .Any(p => p.ParamGroupType == sourcePrmSettings.DesignerGroupType &&
                          p.ParamField.Equals(parameterMapping.PrmName)))
        {
            message = $"Parameter {parameterMapping.PrmName} is not defined in current device";
            return false;
        }

        return true;
    }
}
