using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using ZennoDor.Classes;

namespace ZennoDor.UI.Classes
{
    public partial class LocalizationStorage
    {
        /// <summary>
        /// Loads the program's own dictionary (the language file GlobalSettings reads its options from,
        /// Language_&lt;lng&gt;.xml, unless the document is given): its forms and user controls, found by the
        /// program's types, as LoadLibrariesDictionary does for each library.
        /// </summary>
        public bool LoadProgramDictionary(string lng, XmlDocument document)
        {
            if (document == null)
            {
                string path = Path.Combine(GlobalSettings.intLanguagesFolder ?? "", $"Language_{lng.ToLower()}.xml");
                if (!File.Exists(path))
                    return false;
                document = new XmlDocument();
                document.Load(path);
            }
            Type[] types = Assembly.GetExecutingAssembly().GetTypes();
            if (document.SelectSingleNode("/Language/Forms") is XmlElement forms)
            {
                FormXmlElements ??= new Dictionary<string, XmlElement>();
                foreach (Type type in types.Where(t => typeof(Form).IsAssignableFrom(t)))
                    if (forms.SelectSingleNode(type.Name) is XmlElement form)
                        FormXmlElements[type.FullName] = form;
            }
            if (document.SelectSingleNode("/Language/UserControls") is XmlElement controls)
            {
                UserControlXmlElements ??= new Dictionary<string, XmlElement>();
                foreach (Type type in types.Where(t => typeof(UserControl).IsAssignableFrom(t)))
                    if (controls.SelectSingleNode(type.Name) is XmlElement control)
                        UserControlXmlElements[type.FullName] = control;
            }
            return true;
        }
    }
}
