/*
 * Adapts the main properties of a map element for the client and applies edits back. For
 * geofences, Convert builds a GrpElmComSettingsEx with the image and the current style; other
 * element types pass through. BeforeUpdate renames the item and adjusts the image path in place,
 * and AfterUpdate sets a new geofence style from the colors, width and opacity.
 */
using GarraTix;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using AutoGRAPH.Extensions.MainImageSelector;
using AutoGRAPH.Extensions.Models;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.MainImageSelector;
using DBLayer;
using Map.Extensions.Extenders;
using Map.Extensions.Models;
using System;
using System.Drawing;

namespace Map.Extensions.Settings.Converters
{
    /// <summary>
    /// MainImageSelector: GrpElmCom (Основные свойства)
    /// </summary>
    internal class MainImageSelector_GrpElmCom : ISettingConverter
    {
        public object Convert(InstalledModule module, PreloadObjectResult r, TimeSpan UTCOffset, object settingsObject)
        {
            if (r.ElementType != ElementType.GeoFence)
            {
                return settingsObject;
            }
            MainImageProps mainImage = ((GrpElmComSettings)settingsObject).mainImage.CloneObject();
            if (mainImage.image != null)
            {
                mainImage.image = mainImage.image.FormatImageName();
            }
            GrpElmComSettingsEx converted = new GrpElmComSettingsEx
            {
                mainImage = mainImage
            };

            // An element that is not found, or is not an ElementNode, gets the image but no style
            // values.
            if (!r.Settings.GeoFences.TryGetElement(r.Item.UID, out var groupOrElement) || !(groupOrElement is ElementNode node))
            {
                return converted;
            }

            AgGeoFenceStyle curStyle = node.GetCurrentGFStyle(r.Settings);
            if (curStyle != null)
            {
                converted.fillColor = curStyle.FillColor.ToArgb();
                converted.lineColor = curStyle.LineColor.ToArgb();
                // The line width is truncated to an int, so 2.7 becomes 2.
                converted.lineWidth = (int)curStyle.LineWidth;
                // Opacity is the fill alpha scaled to the range 0 to 1; for example, alpha 128
                // gives about 0.502.
                converted.opacity = curStyle.FillColor.A / 255d;
            }

            return converted;
        }

        public bool BeforeUpdate(IGlobalSettings settings, BaseOrganizationItem item, ModifySettingParams parms, DBStorage stg, object settingsObject)
        {
            if (!(settingsObject is GrpElmComSettingsEx setting))
            {
                return false;
            }

            if (!string.IsNullOrEmpty(setting.name))
            {
                // A null or empty name keeps the item's current name.
                item.Name = setting.name;
            }
            if (setting.mainImage != null && !string.IsNullOrEmpty(setting.mainImage.image))
            {
                // Every "@" in the image path becomes a backslash.
                setting.mainImage.image = setting.mainImage.image.Replace("@", "\\");
            }
            return true;
        }

        public bool AfterUpdate(IGlobalSettings settings, BaseOrganizationItem item, ModifySettingParams parms, object settingsObject, object originalSettingsObject)
        {
            if (!(originalSettingsObject is GrpElmComSettingsEx originalSetting))
            {
                return false;
            }

            // The style is built from originalSettingsObject and the element found by
            // parms.ElementUID. For example, opacity 0.5 gives alpha (int)127.5 = 127, while
            // opacity outside 0 to 1 gives an alpha that Color.FromArgb rejects.
            if (!settings.GeoFences.TryGetElement(parms.ElementUID, out var model))
            {
                return false;
            }

            ((ElementNode)model).SetStyleSettings(settings.CurrentDataHandler, new GFStyleSettings(new AgGeoFenceStyle(System.Drawing.Color.FromArgb((int)(255d * originalSetting.opacity), System.Drawing.Color.FromArgb(originalSetting.fillColor)), System.Drawing.Color.FromArgb(originalSetting.lineColor), originalSetting.lineWidth)));

            return true;
        }
    }
}
