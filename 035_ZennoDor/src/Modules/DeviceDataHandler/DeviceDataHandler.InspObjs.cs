/*
 * Reads a device's complete, inherited settings and derives values from them: a recent-data
 * preview window with 12-bit and 16-bit entry limits, whether field computing is on, the
 * inspected-object list, and a status icon. The settings array is read positionally, with
 * calculation-parameter settings at index 0 and online-calculation settings at index 1.
 */
using System;
using GarraTix;


namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandler : IDeviceDataHandler, IAutoGRAPHModule, ISettingsValidators
    {
        ReportTimeSpan IDeviceDataHandler.GetEntriesLimits(IZennoDor agent, Guid devId, TimeZoneInfo timeZone,
            out int entriesLimit12bit, out int entriesLimit16bit)
        {
            // The result stays Empty when timeZone is null or the mode is AllAvailable, though the
            // entry limits are still copied.
            ReportTimeSpan result = ReportTimeSpan.Empty;
            var settings = agent.GetMySettings(SettingsType.DevComplete, ElementType.Device, devId, InheritType.Inherit);

            // At least two entries are needed because the online-calculation settings sit at index
            // 1.
            if ((settings != null) && (settings.Length >= 2))
            {
                var onlineCalcSettings = (OnlineCalcSettings)settings[1];
                entriesLimit12bit = onlineCalcSettings.entriesLimit12bit;
                entriesLimit16bit = onlineCalcSettings.entriesLimit16bit;

                if ((timeZone != null) && (onlineCalcSettings.previewMode != RecentDataPreviewMode.AllAvailable))
                {
                    if (onlineCalcSettings.previewMode == RecentDataPreviewMode.LastHours)
                    {
                        // For LastHours with fixedPeriodHours 6 and local time 14:00, the window
                        // runs from 08:00 to 14:00 before the later extension.
                        result.endDateTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
                        result.startDateTime = result.endDateTime.AddHours(-onlineCalcSettings.fixedPeriodHours);
                    }
                    else if (onlineCalcSettings.previewMode == RecentDataPreviewMode.FromTime)
                    {
                        result.endDateTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
                        DateTime today = result.endDateTime.Date;
                        // Start is today's local midnight plus fromTime, so fromTime 08:30 gives
                        // 08:30 today; if that is later than now, 08:30 of the previous day is used.
                        result.startDateTime = today.Add(onlineCalcSettings.fromTime);
                        if (result.startDateTime > result.endDateTime)
                            result.startDateTime = result.startDateTime.AddDays(-1);
                    }

                    // For either mode, the end is pushed 10 minutes past now, so 14:00 becomes
                    // 14:10.
                    result.endDateTime = result.endDateTime.AddMinutes(10);
                }

                return result;
            }
            // When settings are missing or too short, both limits are zero and the window is
            // Empty.
            entriesLimit12bit = entriesLimit16bit = 0;
            return ReportTimeSpan.Empty;
        }

        /// <summary>
        /// Returns false unless index 0 has a designer list with a fields-calculation expression
        /// whose settings are FieldsSettings.
        /// </summary>
        bool IDeviceDataHandler.IsEnableAreaCalculation(IZennoDor agent, Guid devId)
        {
            var settings = agent.GetMySettings(SettingsType.DevComplete, ElementType.Device, devId, InheritType.Inherit);
            if ((settings != null) && (settings.Length >= 1))
            {
                var cpSetts = (CalcPrmsSettings)settings[0];
                if (cpSetts.designerParamsList != null)
                {
                    if (cpSetts.designerParamsList.GetCommonExpressionByChildType(
                            CommonChildType.CalcFieldsExpression)?.Settings is FieldsSettings fieldsSettings)
                        return fieldsSettings.EnableFieldsComputing;
                }
            }

            return false;
        }
    
        /// <summary>
        /// Never returns null: any missing link in the chain yields an empty array.
        /// </summary>
        private static InspectedObject[] GetInspObjs(CalcPrmsSettings cpSetts)
        {
            if (cpSetts?.designerParamsList != null)
            {
                DesignerParamExpression prmExpr = cpSetts.designerParamsList.GetCommonExpressionByChildType(CommonChildType.TechControlExpression);
                if (prmExpr?.Settings is TechControlSettings tcSetts && tcSetts.InspectedObjects != null)
                    return tcSetts.InspectedObjects;
            }

            return Array.Empty<InspectedObject>();
        }
        
        /// <summary>
        /// Returns null when statusInfo or its imageNames is null.
        /// </summary>
        public virtual object GetImageForStages(DevSwitchPrmStatusInfo statusInfo)
        {
            return statusInfo?.imageNames != null ? StatusIcons.GetStatusIcon(statusInfo.imageNames) : null;
        }
    }
}
