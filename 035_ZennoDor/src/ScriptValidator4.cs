/*
 * ImagesParamsValidator looks up each background and foreground image's parameter name among the
 * calculation parameters held by the module that implements IDeviceDataHandler. It reports a
 * message for a name that is not found or for an unsupported return type, passing the image's
 * index as its line. ColouringParamsValidator hands the whole check to a new
 * TrackColoringSettingsValidator built from the same parameters.
 */
using GarraTix;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.ElementSelector;
using System;
using System.Collections.Generic;
using System.Linq;

internal class ImagesParamsValidator : ISettingsValidator
{
    private SettingsValidatorParams validatorParams;
    private SettingsValidatorMsgGenerator msgGenerator;

    public string ValidatorName
    {
        get
        {
            return yg.hwh("秾稸空空窼窾竀笂", 62084);
        }
    }

    public ImagesParamsValidator(SettingsValidatorParams sp)
    {
        this.validatorParams = sp;
        this.msgGenerator = new SettingsValidatorMsgGenerator(GlobalSettings.CommonFields);
    }

    public IEnumerable<SettingsValidatorMessage> Validate(IZennoDor shellProvider, ElementType elementType, GroupOrElementInfo groupOrElement)
    {
        List<SettingsValidatorMessage> messages = new List<SettingsValidatorMessage>();

        // Only the first settings object is looked at; an empty result, or one that is not image
        // settings, means there is nothing to check, so an empty list is returned.
        IAutoGRAPHSettings[] settings = shellProvider.GetMySettings(SettingsType.Ind_Calculation, elementType, groupOrElement.GUID, InheritType.IncludingSelfItem);
        if ((settings == null) || (settings.Length == 0))
            return messages;

        BackForeImagesSettings imagesSettings = settings[0] as BackForeImagesSettings;
        if (imagesSettings == null)
            return messages;

        // First throws InvalidOperationException if no registered module implements
        // IDeviceDataHandler; when there are several, the first Guid returned is used.
        Guid handlerGuid = shellProvider.GetModulesGuidArray((IAutoGRAPHModule module) => module is IDeviceDataHandler).First();
        // Reads the parameters through the handler's own shell provider with
        // InheritType.ExcludingSelfItem, so settings stored on the element's own item are not
        // included.
        IAutoGRAPHSettings[] parameters = shellProvider.GetModuleInfo(handlerGuid).shellProvider.GetMySettings(SettingsType.Ind_Calculation, elementType, groupOrElement.GUID, InheritType.ExcludingSelfItem);
        if ((parameters == null) || (parameters.Length == 0))
            return messages;

        CalcPrmsSettings calcSettings = parameters[0] as CalcPrmsSettings;
        if (calcSettings == null)
            return messages;

        // A null background array only skips this loop, and foreground images are still checked.
        if (imagesSettings.backgroundImages != null)
        {
            for (int i = 0; i < imagesSettings.backgroundImages.Length; i++)
            {
                ElementImageProps image = imagesSettings.backgroundImages[i];
                // Images with no parameter name are skipped and produce no message.
                if (string.IsNullOrEmpty(image.parameter))
                    continue;

                // Takes the first DeviceParameter with the same name whose list value shares a bit
                // with 0x1b; for example, a list value of 4 gives 4 & 0x1b = 0, so that parameter
                // counts as missing.
                DeviceParameter dp = calcSettings.parameters.OfType<DeviceParameter>().FirstOrDefault(prm => (prm.name == image.parameter) && ((((int)prm.list) & 0x1b) != 0));
                if (dp == null)
                    messages.Add(this.msgGenerator.MsgNotExistPrmWithLine(ValidatorMessageType.BackgroundImage, i, image));
                else if (!isValidReturnType(dp.returnType))
                    messages.Add(this.msgGenerator.MsgPrmInvalidRetTypeWithLine(ValidatorMessageType.BackgroundImage, i, image));
            }
        }

        if (imagesSettings.foregroundImages == null)
            return messages;

        for (int i = 0; i < imagesSettings.foregroundImages.Length; i++)
        {
            ElementImageProps image = imagesSettings.foregroundImages[i];
            if (string.IsNullOrEmpty(image.parameter))
                continue;

            DeviceParameter dp = calcSettings.parameters.OfType<DeviceParameter>().FirstOrDefault(prm => (prm.name == image.parameter) && ((((int)prm.list) & 0x1b) != 0));
            if (dp == null)
                messages.Add(this.msgGenerator.MsgNotExistPrmWithLine(ValidatorMessageType.ForegroundImage, i, image));
            else if (!isValidReturnType(dp.returnType))
                messages.Add(this.msgGenerator.MsgPrmInvalidRetTypeWithLine(ValidatorMessageType.ForegroundImage, i, image));
        }

        return messages;
    }

    /// <summary>
    /// Accepts eight return types; every other ReturnType value leads to the invalid-type message.
    /// </summary>
    private bool isValidReturnType(ReturnType retType)
    {
        switch (retType)
        {
            case ReturnType._Undefined:
            case ReturnType._Boolean:
            case ReturnType._Integer:
            case ReturnType._Real:
            case ReturnType._String:
            case ReturnType._DateTime:
            case ReturnType._TimeSpan:
            case ReturnType._Object:
                return true;
            default:
                return false;
        }
    }
}

internal partial class ColouringParamsValidator : ISettingsValidator
{
    private SettingsValidatorParams validatorParams;
    private SettingsValidatorMsgGenerator msgGenerator;

    public string ValidatorName
    {
        get
        {
            return yg.hwh("秾稸空空窼窾竀笂", 59717);
        }
    }

    public ColouringParamsValidator(SettingsValidatorParams sp)
    {
        this.validatorParams = sp;
        this.msgGenerator = new SettingsValidatorMsgGenerator(GlobalSettings.CommonFields);
    }

    // The colouring check itself is TrackColoringSettingsValidator's.
    public IEnumerable<SettingsValidatorMessage> Validate(IZennoDor shellProvider, ElementType elementType, GroupOrElementInfo groupOrElement)
    {
        // A new TrackColoringSettingsValidator is created on each call and given this validator's
        // params.
        return new TrackColoringSettingsValidator(this.validatorParams).Validate(shellProvider, elementType, groupOrElement);
    }

    /// <summary>
    /// Same set as the image check, plus _StringArray.
    /// </summary>
    private bool isValidReturnType(ReturnType retType)
    {
        switch (retType)
        {
            case ReturnType._Undefined:
            case ReturnType._Boolean:
            case ReturnType._Integer:
            case ReturnType._Real:
            case ReturnType._String:
            case ReturnType._DateTime:
            case ReturnType._TimeSpan:
            case ReturnType._Object:
            case ReturnType._StringArray:
                return true;
            default:
                return false;
        }
    }
}
