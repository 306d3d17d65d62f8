/*
 * DotLiquid Drop holding one parameter's group caption, value, caption, unit and description for
 * hint templates; deriving from Drop is what lets a template read these public properties. The
 * three-argument constructor sets group caption, caption and unit, leaving Value and Description
 * null until assigned; StageHintRenderer fills Value before each render.
 */
using GarraTix;
using ZennoDor.Modules.DeviceDataHandler;
using DotLiquid;

namespace ZennoDor.Classes
{
    ///<summary>Объект с данными для рендера в обсерверном режиме</summary>
    public class TemplateItemMapHint : Drop
    {
        private string _Groupcaption;

        ///<summary>Группа параметров</summary>
        public string Groupcaption
        {
            get { return _Groupcaption; }
            set { _Groupcaption = value; }
        }

        private object _Value;
        ///<summary>Значение параметра</summary>
        public object Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        private string _Caption;
        ///<summary>Описание параметра</summary>
        public string Caption
        {
            get { return _Caption; }
            set { _Caption = value; }
        }

        private string _Unit;
        ///<summary>Единица измерения параметра</summary>
        public string Unit
        {
            get { return _Unit; }
            set { _Unit = value; }
        }

        private string _Description;
        ///<summary>Описание</summary>
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
    
        public TemplateItemMapHint() { }
        /// <summary>
        /// The parameter names match the property names, so this. is needed to reach the
        /// properties.
        /// </summary>
        public TemplateItemMapHint(string Groupcaption, string Caption, string Unit)
        {
            this.Groupcaption = Groupcaption;
            this.Caption = Caption;
            this.Unit = Unit;
        }
    }

}
