using GarraTix;
using GarraTix.Localization;
using ZennoDor.Classes;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
namespace ZennoDor;

// The rest of SettingsValidatorRunner, written from its callers (Validate, ValidateElementsSettings).
public static partial class SettingsValidatorRunner
{
    /// <summary>
    /// The tabular parameters that stand under one name in the elements with more than one return type: each with the elements
    /// of each return type (the devices' parameters as the data handler lists them).
    /// </summary>
    public static List<ValidatorReturnedTypeParameters> Validate(GlobalSettings settings, ElementType type, ElementNode[] elements, SettingsValidatorParams validatorParams)
    {
        var retVal = new List<ValidatorReturnedTypeParameters>();
        var handlerModule = settings.deviceDataHandlerModule;
        if (handlerModule?.Module is not IDeviceDataHandler handler || elements == null) return retVal;

        var byName = new Dictionary<string, Dictionary<ReturnType, List<ElementNode>>>();
        foreach (var element in elements)
        {
            if (element.Type != GroupNodeType.Element) continue;
            var groups = handler.GetDevPrmsGroupInfoArray(handlerModule.ShellProvider, element.GUID, DevPrmsType.tabular, ImagesSize.Small);
            if (groups == null) continue;
            foreach (var prm in groups.Flatten())
            {
                if (string.IsNullOrEmpty(prm.param)) continue;
                if (!byName.TryGetValue(prm.param, out var byType)) byName.Add(prm.param, byType = new Dictionary<ReturnType, List<ElementNode>>());
                if (!byType.TryGetValue(prm.returnType, out var nodes)) byType.Add(prm.returnType, nodes = new List<ElementNode>());
                if (!nodes.Contains(element)) nodes.Add(element);
            }
        }
        foreach (var prm in byName)
        {
            if (prm.Value.Count > 1) retVal.Add(new ValidatorReturnedTypeParameters(prm.Key, prm.Value));
        }
        return retVal;
    }

    /// <summary>
    /// An AGRO identifier that is a number (the long identifier; remote stays long.MinValue: no form of the identifier that holds
    /// a second number is shown anywhere).
    /// </summary>
    private static bool TryParseLocalId(string id, out long localId, out long remote)
    {
        remote = long.MinValue;
        return long.TryParse(id.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out localId);
    }

    /// <summary>
    /// Two elements (of the given type) hold the same identifier over periods that overlap: the identifier, each element and its period.
    /// </summary>
    private static SettingsValidatorMessage GetValidationError(CommonFields fields, ElementType type, object id, TemporalProp first, TemporalProp second)
    {
        static string period(TemporalProp p) => string.Format("{0} - {1}", p.startDT?.ToString() ?? "-", p.endDT?.ToString() ?? "-");
        return new SettingsValidatorMessage(SettingsValidatorLevel.ERROR, ValidatorMessageType.Error,
            string.Format("{0}: {1}.\r\n{2}: {3}.\r\n{4}: {5}.",
                fields.SettingsValidator_Value, id, first.id.Name, period(first), second.id.Name, period(second)));
    }
}
