/*
 * Holds one item's group caption, caption, unit, value and description for rendering by a
 * DotLiquid template; deriving from Drop is what exposes the public properties to the template.
 */
using DotLiquid;

namespace JallaDex.UI.Classes
{
    public class TemplateItemMapHint : DotLiquid.Drop
    {
        private string _groupcaption;

        /// <summary>
        /// Leaves every field null until the setters are called.
        /// </summary>
        public TemplateItemMapHint()
        {
        }

        /// <summary>
        /// Arguments are stored as given, with no checks or conversions; Value stays an object so
        /// any type can be passed.
        /// </summary>
        public TemplateItemMapHint(string Groupcaption, string Caption, string Unit, object Value, string Description)
        {
            this.Groupcaption = Groupcaption;
            this._caption = Caption;
            this._unit = Unit;
            this._value = Value;
            this._description = Description;
        }

        public string Groupcaption
        {
            get => _groupcaption;
            set => _groupcaption = value;
        }

        private string _caption;

        public object Value
        {
            get => _value;
            set => _value = value;
        }

        public string Caption
        {
            get => _caption;
            set => _caption = value;
        }

        private object _value;
        private string _unit;

        public string Unit
        {
            get => _unit;
            set => _unit = value;
        }

        private string _description;

        public string Description
        {
            get => _description;
            set => _description = value;
        }
    }
}
