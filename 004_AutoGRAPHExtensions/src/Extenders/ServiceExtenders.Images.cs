using System;
using GarraTix;

namespace AutoGRAPH.Extensions.Extenders
{
    public static partial class ServiceExtenders
    {
        /// <summary>
        /// The URL of an element's main image (its own or its groups'), as the web trees show it; opacity is a percentage.
        /// </summary>
        public static string GetImage(this IGlobalSettings settings, ElementType elementType, Guid uid, IUrlFactory urlFactory, int opacity = 100)
            => urlFactory.GetImage(elementType, settings.GetImage(elementType, uid), opacity);
    }
}
