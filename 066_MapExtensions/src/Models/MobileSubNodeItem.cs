/*
 * Builds a list item for either a vehicle or a container node, carrying name, icon, state and last
 * known position. The vehicle constructor copies identity and image data first. It returns early
 * for restricted vehicles; otherwise it fills state, time and address from the last point when one
 * exists. The other two constructors set only id, name and child count and leave IsCar false.
 */
namespace Map.Extensions.Models
{
    using GarraTix;
    using GarraTix.Classes;
    using AutoGRAPH;
    using AutoGRAPH.Extensions;
    using DBLayer;
    using Map.Extensions.Extenders;
    using NLog;
    using Shared;
    using System;
    using System.Drawing;
    using System.IO;
    using BrariNo;

    public sealed class MobileSubNodeItem : JCarBase, INameItem
    {
        internal Guid UID;
        internal readonly int IDC;

        public int ID { get; set; }
        public string Name { get; set; }
        public int TotalObjects { get; set; }
        public bool IsCar { get; set; }
        public int Serial { get; set; }
        public int State { get; set; }
        public int StateColor { get; set; }
        public string Icon { get; set; }
        public DateTime? LastDT { get; set; }
        public string DTDiff { get; set; }
        public string LastAddr { get; set; }

        [Obsolete]
        public int LastAddrDist { get; set; }

        [Obsolete]
        public string LastAddrSource { get; set; } = "";

        public double? Lat { get; set; }
        public double? Lng { get; set; }
        public double Speed { get; set; }
        public string Color { get; set; }

        public string VRN { get; set; }

        public int r { get; set; }

        public string Img { get; set; }

        public string ImgFull { get; set; }

        public JStageModuleInfo[] Stages { get; set; }

        public NameItem[] Splitters { get; set; }

        [Obsolete("ONLY FOR DESERIALIZE")]
        public MobileSubNodeItem() : base(null)
        {
        }

        /// <summary>
        /// Restricted vehicles still get id, name, images and plate number, but State stays 100 and
        /// no position or time is set.
        /// </summary>
        public MobileSubNodeItem(JCarNode p, ILocale locale, string serverUrl) : base(p.OnlineInfo)
        {
            this.ID = p.Item.ID;

            this.IDC = p.Item.IDC;
            this.Speed = p.LastSpeed;
            this.UID = p.Item.UID;

            this.Icon = Path.GetFileNameWithoutExtension(p.ImageProps?.image ?? "");
            this.Img = ImageUrl.CarImage(p.ImageProps, 64, false);
            // ImgFull joins the server address and the relative image path with one slash.
            this.ImgFull = serverUrl + "/" + this.Img;
            this.Color = ImageUrl.ToHtmlColor(p.ImageProps, true);
            this.Name = p.ForceName ?? p.Item.Name;
            this.IsCar = true;
            this.Serial = p.Item.IDDEV;
            this.TotalObjects = 0;
            this.r = p.restricted ? 1 : 0;
            this.State = 100;

            if (p.PropsDictionary.TryGetValue("VehicleRegNumber", out string vehicleRegNumber))
            {
                this.VRN = vehicleRegNumber;
            }

            if (p.restricted)
            {
                this.LastAddr = Localizer.Common.DisabledByBilling;
                this.statuses = null;
                return;
            }

            if (p.LastPoint != null)
            {
                this.State = (int)p.State;
                try
                {
                    // A state color that fails to parse is ignored, leaving StateColor at 0.
                    this.StateColor = ColorTranslator.FromHtml("#" + p.StateColor).ToArgb();
                }
                catch (Exception)
                {
                }

                // Shifts the shown time back 1.2 minutes (72 seconds). MinValue is left unshifted,
                // because subtracting from it would throw.
                this.LastDT = p.LastPoint.DT > DateTime.MinValue ? p.LastPoint.DT.AddMinutes(-1.2) : p.LastPoint.DT;

                // The elapsed text is measured from the unshifted point time.
                this.DTDiff = DateTime.UtcNow.Subtract(p.LastPoint.DT).ToCustomString(locale.LocalizationStorage.CommonFields, true);

                // The address is used only when the location has an address or geofences;
                // otherwise, or when it is null, it becomes a dash.
                this.LastAddr = ((p.LastLocation.HasAddress || p.LastLocation.HasGeoFences) ? p.LastAddr : null) ?? "-";

                // Any locale other than RU gets the address transliterated.
                if (locale.Locale != "RU")
                {
                    this.LastAddr = this.LastAddr.ToTranslit();
                }

                this.Lat = p.LastPoint.Lat;
                this.Lng = p.LastPoint.Lng;

                return;
            }
            else
            {
                // A vehicle with no last point keeps State 100 and gets an empty address.
                this.LastAddr = "";
            }
        }

        /// <summary>
        /// Non-vehicle nodes pass null to the base and set only id, name and child count.
        /// </summary>
        public MobileSubNodeItem(SimpleObjectItem p, int childCount) : base(null)
        {
            this.ID = p.ID;
            this.Name = p.Name;
            this.TotalObjects = childCount;
        }

        public MobileSubNodeItem(JNodeEx p) : base(null)
        {
            this.ID = p.OID;
            this.Name = p.Name;
            this.TotalObjects = p.ChildCount;
        }
    }
}
