using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using ZennoDor.Classes;

namespace ZennoDor.UI
{
    public partial class TranslatorForm
    {
        /// <summary>
        /// The tree of a plug-in library's translation (BuildTreeNodes, for a module's language): the strings of the
        /// modules of the library CurrentLanguage names, under its DLL element, in the layout LocalizationStorage's
        /// LoadLibrariesDictionary reads (DLLs/DLL[@Name]); the strings already translated come from the language's file.
        /// </summary>
        private TreeNode BuildModuleTree(out XmlDocument sourceDocument, out XmlDocument translationDocument)
        {
            sourceDocument = new XmlDocument();
            translationDocument = new XmlDocument();
            XmlDocument existingDocument = new XmlDocument { XmlResolver = null };
            try
            {
                existingDocument.Load(CurrentLanguage.FileName);
            }
            catch
            {
                existingDocument = null;
            }
            List<ModuleClassInfo> modules = GlobalSettingsConstructor.availableModules
                .Where(m => Path.GetFileNameWithoutExtension(m.Assembly.GetName().Name) == CurrentLanguage.ModuleName).ToList();
            modules.Sort(new ModuleClassInfoByTypeNameComparer());
            Assembly assembly = modules.FirstOrDefault()?.Assembly;

            XmlElement sourceRoot = sourceDocument.CreateElement("DLLs");
            XmlElement translationRoot = translationDocument.CreateElement("DLLs");
            XmlElement sourceDll = sourceDocument.CreateElement("DLL");
            XmlElement translationDll = translationDocument.CreateElement("DLL");
            sourceDll.SetAttribute("Name", CurrentLanguage.ModuleName);
            translationDll.SetAttribute("Name", CurrentLanguage.ModuleName);
            XmlElement existingDll = existingDocument?.SelectSingleNode(string.Format(ZennoDor.UI.Classes.LocalizationStorage.XPathIgnoreCaseFilter, CurrentLanguage.ModuleName.ToLower())) as XmlElement;
            TreeNode rootNode = new TreeNode(sourceRoot.Name, 0, 0);
            int count = assembly == null ? 0
                : BuildModuleTree(sourceDll, translationDll, existingDll, rootNode, assembly, modules, CharCountCache.Shared.IsNamespaceMatch, existingDll);
            sourceRoot.AppendChild(sourceDll);
            translationRoot.AppendChild(translationDll);
            sourceDocument.AppendChild(sourceRoot);
            translationDocument.AppendChild(translationRoot);
            rootNode.Tag = new NodeTag(sourceRoot, translationRoot, count);
            AssignNodeImages(rootNode);
            return rootNode;
        }
    }
}
