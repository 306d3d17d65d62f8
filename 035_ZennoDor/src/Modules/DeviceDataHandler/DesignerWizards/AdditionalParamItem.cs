/*
 * Pairs a display string with an AdditionalParamType value in a plain holder whose properties only
 * read and write their backing fields. The parameterless constructor leaves Display null and the
 * type at its default value; the other constructor assigns both through the setters.
 */
namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards
{
    public class AdditionalParamItem
    {
        private string display;
        private AdditionalParamType _additionalParamType;

        public string Display
        {
            get { return this.display; }
            set { this.display = value; }
        }

        public AdditionalParamType additionalParamType
        {
            get { return this._additionalParamType; }
            set { this._additionalParamType = value; }
        }


        public AdditionalParamItem() { }

        public AdditionalParamItem(string _Display, AdditionalParamType _AdditionalParamType)
        {
            this.Display = _Display;
            this.additionalParamType = _AdditionalParamType;
        }
    }
}
