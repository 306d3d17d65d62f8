using System;
using System.Collections.Generic;
using System.Linq;
using KML;

namespace ZennoDor
{
    /// <summary>
    /// A geofence read from a legacy scheme's KML file (036's OldSchemeStorage): its shape and style are kept until
    /// <see cref="TransferKml"/> puts them into the device data handler's settings, after the stored settings are set,
    /// as the element serializer does for a geofence of the current format.
    /// </summary>
    public partial class ElementStore
    {
        [NonSerialized]
        private readonly KMLBaseObject kmlObject;

        [NonSerialized]
        private readonly KMLStyle kmlStyle;

        public ElementStore(KMLBaseObject kmlObject, KMLStyle kmlStyle)
        {
            this.kmlObject = kmlObject;
            this.kmlStyle = kmlStyle;
        }

        public void TransferKml()
        {
            var grpComSettings = GrpComSettings?.ToList() ?? new List<CustomStoreModuleClass>();
            if (kmlStyle != null)
                TransferKmlStyleToSettings(kmlStyle, grpComSettings);
            var elmComSettings = ElmComSettings?.ToList() ?? new List<CustomStoreModuleClass>();
            if (kmlObject != null)
                TransferKmlObjectToSettings(kmlObject, elmComSettings);
            GrpComSettings = grpComSettings.ToArray();
            ElmComSettings = elmComSettings.ToArray();
        }
    }
}
