/*
 * Adds an image's display properties to a list, optionally only when a parameter value passes the
 * image's comparison.
 */
using System;
using System.Collections.Generic;
using GarraTix;
using System.Drawing;

namespace ZennoDor.Extenders
{
    public static class ImageExtenders
    {
        public static void addImageProperties(this List<ImageProperties> images, ElementImageProps imageProps, SortedDictionary<string, object> finalParams, bool addAlways)
        {
            if (!addAlways && !string.IsNullOrWhiteSpace(imageProps.parameter))
            {
                if (finalParams == null) return;

                object objTar;

                // The Value3 entry for the parameter is tried first, with the Value entry as
                // fallback; with neither, no image is added.
                if (finalParams.TryGetValue(imageProps.parameter + AddressValueSuffix.ArrayIndexSeparator + AddValueType.Value3.ToString(), out objTar) == false)

                    if (finalParams.TryGetValue(imageProps.parameter + AddressValueSuffix.ArrayIndexSeparator + AddValueType.Value.ToString(), out objTar) == false) return;

                // DateTime and Image values cannot be compared as numbers, so they add nothing.
                if (objTar is DateTime|| objTar is Image) return;

                if (GarraTix.CompareOperations.compare[(int)imageProps.oper].Invoke(objTar.convertValueToDouble(), imageProps.value) == false) return;
            }

            // Non-main images get hue 0.
            images.Add(new ImageProperties(imageProps.image, imageProps.turn, imageProps.opaque, Color.FromArgb(imageProps is MainImageProps ? ((MainImageProps)imageProps).hue : 0)));
        }
    }
}
