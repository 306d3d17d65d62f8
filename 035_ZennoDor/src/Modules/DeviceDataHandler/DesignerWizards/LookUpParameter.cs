/*
 * Describes one device parameter for a look-up list in the designer wizards, filled from a
 * DevPrmInfo record with a display caption, the alias as its name, and the designer and required
 * flags. ToString returns the caption, so list controls that show items by ToString display that
 * text.
 */
using System;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards
{
    public class LookUpParameter
    {
        private const string measureUnit = "DateTime";

        private string caption;

        private string name;

        private bool isByDesigner;

        private bool isRequired;

        public LookUpParameter(DevPrmInfo prmInfo)
        {
            // The unit is appended only when it is non-empty and the record's name is exactly
            // "DateTime"; caption "Period" with unit "d" becomes "Period (d)", while any other
            // name keeps the bare caption.
            var text = prmInfo.caption;
            if (!string.IsNullOrEmpty(prmInfo.unit))
            {
                if (prmInfo.name == "DateTime")
                {
                    text = string.Format("{0} ({1})", text, prmInfo.unit);
                }
            }

            this.Caption = text;
            // Name takes the alias rather than prmInfo.name, so the name tested above and the
            // stored Name can differ.
            this.Name = prmInfo.@alias;
            this.IsByDesigner = prmInfo.byDesigner;
            this.IsRequired = prmInfo.@required;
        }

        public string Caption
        {
            get
            {
                return caption;
            }

            set
            {
                caption = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        public bool IsByDesigner
        {
            get
            {
                return isByDesigner;
            }

            private set
            {
                isByDesigner = value;
            }
        }

        public bool IsRequired
        {
            get
            {
                return isRequired;
            }

            private set
            {
                isRequired = value;
            }
        }

        public override string ToString()
        {
            return Caption;
        }
    }
}
