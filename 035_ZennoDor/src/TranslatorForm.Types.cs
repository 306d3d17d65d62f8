using ZennoDor.Classes;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraLayout;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;

namespace ZennoDor.UI
{
    public partial class TranslatorForm : XtraForm
    {
#if ZENNODOR035 // 035's members of this form (an older twin): the program builds 036's (TranslatorForm*.cs)
        bool ShouldTranslate(FileInfo file)
        {
            return string.Equals(Path.GetFileNameWithoutExtension(file.Name), wvj.ModuleName);
        }

        bool ShouldTranslate(Type type)
        {
            return wwh.IsAssignableFrom(type) && !wwi.IsAssignableFrom(type) && !type.HasNonTranslatableAttribute();
        }

#endif
        sealed class ConvertTreeContext
        {
            public readonly XmlElement fileElement;
            public readonly XmlElement fillingElement;
            public int totalCount = 0;
            public int translatedCount = 0;
            public int translatableCount;

            public ConvertTreeContext(XmlElement fileElement, XmlElement fillingElement, int translatableCount)
            {
                this.fileElement = fileElement;
                this.fillingElement = fillingElement;
                this.translatableCount = translatableCount;
            }
        }

        internal sealed class AttributeEditorInfo
        {
            public readonly string attributeName;
            public readonly GroupControl groupControl;
            public readonly CopyAttributeHandler copyAttribute;
            public readonly MissingAttributeHandler missingAttribute;

            public AttributeEditorInfo(string attributeName, GroupControl groupControl, CopyAttributeHandler copyAttribute, MissingAttributeHandler missingAttribute)
            {
                this.attributeName = attributeName;
                this.groupControl = groupControl;
                this.copyAttribute = copyAttribute;
                this.missingAttribute = missingAttribute;
            }

            public delegate void CopyAttributeHandler(XmlAttribute sampleAttribute, XmlAttribute translAttribute);

            public delegate void MissingAttributeHandler(string attributeName, XmlElement translElement);
        }
    }
#if ZENNODOR035 // 035's LangItem: the program builds 036's (TranslatorForm.NestedTypes.cs)

    /// <summary>
    /// Класс, для хранения информации об одном из языков. Используется для сохранения и загрузки конкретного языка в панели перевода.
    /// </summary>
    public sealed class LangItem
    {
        string _caption;

        public LangItem() { }

        public LangItem(string language, string fileName, string moduleName = null, string caption = null, bool isReport = false)
        {
            this.Language = language;
            this.FileName = fileName;
            this.ModuleName = moduleName;
            this.Caption = caption;
            this.IsReport = isReport;
        }
        
        public string Language { get; set; }

        public string FileName { get; set; }

        public bool Exists
        {
            get { return File.Exists(FileName); }
        }

        public bool Modified { get; set; }

        public bool IsReport { get; set; }

        public string ModuleName { get; set; }

        public string Caption
        {
            get
            {
                if (Exists && !Modified)
                {
                    return _caption;
                }

                return _caption + @"*";
            }

            set { _caption = value; }
        }

        public string VisibleFileName
        {
            get
            {
                if (Exists && !Modified)
                {
                    return FileName;
                }

                return FileName + @"*";
            }

            set
            {
                this.Caption = value;
            }
        }

    }
#endif

}
