using System;
using System.Collections.Generic;
using System.Drawing;
using GarraTix;

namespace ZennoDor.Modules.ElementSelector
{
    /// <summary>
    /// The images an element is drawn with (written from the device selector's calls; 036's selectors add the images
    /// from their collections in the same way).
    /// </summary>
    public static class ImagePropertiesExtenders
    {
        /// <summary>
        /// Adds the image to the element's list: always when addAlways is set or the image depends on no parameter, else
        /// only when the parameter's final value (its raw value, else its value, as the selector's colouring reads it)
        /// meets the image's condition.
        /// </summary>
        public static void addImageProperties(this List<ImageProperties> images, ElementImageProps imageProps, SortedDictionary<string, object> finalParams, bool addAlways)
        {
            if (!addAlways && !string.IsNullOrWhiteSpace(imageProps.parameter))
            {
                if (finalParams == null) return;
                if (!finalParams.TryGetValue(imageProps.parameter + GarraTix.Constants.Controls.fieldSeparator + AddValueType.RawValue, out object val)
                    && !finalParams.TryGetValue(imageProps.parameter + GarraTix.Constants.Controls.fieldSeparator + AddValueType.Value, out val)) return;
                if (val is DateTime || val is Image) return;
                if (!CompareOperations.compare[(int)imageProps.oper](ArrayOperations.convertValueToDouble(val), imageProps.value)) return;
            }
            images.Add(new ImageProperties(imageProps.image, imageProps.turn, imageProps.opaque, Color.FromArgb((imageProps is MainImageProps mainImage) ? mainImage.hue : 0)));
        }
    }
}
