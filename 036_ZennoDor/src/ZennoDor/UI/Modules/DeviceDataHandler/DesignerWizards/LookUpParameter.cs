using System;

using GarraTix;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards {
    public class LookUpParameter {
        private const string DateTimeParameterName = "DateTime";

        private string _Caption;
        /// <summary>
        /// Наименование параметра поиска.
        /// </summary>
        public string Caption { get { return _Caption; } set { _Caption = value; } }

        private string _Name;
        /// <summary>
        /// Идентификатор параметра поиска.
        /// </summary>
        public string Name { get { return _Name; } set { _Name = value; } }

        private bool _IsByDesigner;
        /// <summary>
        /// Признак, говорящий о том, что параметр поиска был выбран дизайнером.
        /// </summary>
        public bool IsByDesigner { get { return _IsByDesigner; } private set { _IsByDesigner = value; } }

        private bool _IsRequired;
        /// <summary>
        /// Признак, говорящий о том, что параметр поиска обязателен для заполнения.
        /// </summary>
        public bool IsRequired { get { return _IsRequired; } private set { _IsRequired = value; } }

        public LookUpParameter(DevPrmInfo prmInfo) {
            var prmCaption = prmInfo.caption;
            if (!String.IsNullOrWhiteSpace(prmInfo.unit) && prmInfo.name != DateTimeParameterName)
                prmCaption += " (" + prmInfo.unit;
            Caption = prmCaption;
            Name = prmInfo.alias;
            IsByDesigner = prmInfo.byDesigner;
            IsRequired = prmInfo.required;
        }

        public override string ToString() {
            return Caption;
        }
    }
}
