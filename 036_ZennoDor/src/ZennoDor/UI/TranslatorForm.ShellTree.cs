using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using GarraTix;
using GarraTix.Localization;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using DryIoc;

namespace ZennoDor.UI
{
    public partial class TranslatorForm
    {
        /// <summary>
        /// The tree of the shell's own translation (BuildTreeNodes, for the program's language): its settings (name,
        /// reading order, flag image, fonts), then the strings of the program's forms, controls, localization, common
        /// fields and modules; firstIncompleteNode gets the settings node when they lack a translation.
        /// As 037's twin (BuildTranslationTree) builds it, over 036's builders and filters.
        /// </summary>
        private TreeNode BuildShellTree(out XmlDocument sourceDocument, out XmlDocument translationDocument, ref TreeNode firstIncompleteNode)
        {
            AssemblyMatcher holder = new AssemblyMatcher();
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
            holder.Assembly = Assembly.GetExecutingAssembly();
            AssemblyName assemblyName = holder.Assembly.GetName();
            sourceDocument.AppendChild(sourceDocument.CreateComment(string.Format(ResourceStrings.DecryptString("", 59061), assemblyName.Name, assemblyName.Version.Format(), ResourceStrings.DecryptString("", 61097).getCultureInfoByTwoLetter().EnglishName)));
            ILocale locale = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>();
            translationDocument.AppendChild(translationDocument.CreateComment(string.Format(ResourceStrings.DecryptString("", 59061), assemblyName.Name, assemblyName.Version.Format(), locale.Locale.getCultureInfoByTwoLetter().EnglishName)));

            XmlElement sourceRoot = sourceDocument.CreateElement(ResourceStrings.DecryptString("", 61389));
            XmlElement translationRoot = translationDocument.CreateElement(ResourceStrings.DecryptString("", 61389));
            XmlElement existingRoot = existingDocument?.SelectSingleNode(ResourceStrings.DecryptString("", 61389)) as XmlElement;
            TreeNode rootNode = new TreeNode(sourceRoot.Name, 0, 0);
            int totalCount = 0;

            XmlElement sourceSettings = sourceDocument.CreateElement(ResourceStrings.DecryptString("", 59659));
            XmlElement translationSettings = translationDocument.CreateElement(ResourceStrings.DecryptString("", 59659));
            XmlElement existingSettings = existingRoot?.SelectSingleNode(ResourceStrings.DecryptString("", 59659)) as XmlElement;
            TreeNode settingsNode = new TreeNode(sourceSettings.Name, 0, 0);
            int settingsCount = 0;
            sourceSettings.SetAttribute(ResourceStrings.DecryptString("", 58997), ResourceStrings.DecryptString("", 59112));
            sourceSettings.SetAttribute(ResourceStrings.DecryptString("", 57929), RightToLeft.No.ToString());
            sourceSettings.SetAttribute(ResourceStrings.DecryptString("", 61751), ResourceStrings.DecryptString("", 60188));
            totalCount++;
            if (existingSettings != null)
            {
                string nameValue = existingSettings.GetAttribute(ResourceStrings.DecryptString("", 58997));
                if (!string.IsNullOrWhiteSpace(nameValue))
                    translationSettings.SetAttribute(ResourceStrings.DecryptString("", 58997), nameValue);
                if (Enum.TryParse(existingSettings.GetAttribute(ResourceStrings.DecryptString("", 57929)), true, out RightToLeft rightToLeft))
                    translationSettings.SetAttribute(ResourceStrings.DecryptString("", 57929), rightToLeft.ToString());
                XmlAttribute imageAttribute = existingSettings.GetAttributeNode(ResourceStrings.DecryptString("", 61751));
                if (imageAttribute != null)
                {
                    try
                    {
                        using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(imageAttribute.Value)))
                        using (Bitmap image = new Bitmap(stream))
                        {
                            if (image.Width <= 16 && image.Height <= 16)
                                translationSettings.SetAttribute(ResourceStrings.DecryptString("", 61751), imageAttribute.Value);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            if (sourceSettings.Attributes.Count > translationSettings.Attributes.Count)
                firstIncompleteNode = settingsNode;
            settingsCount += AppendNamedNode(sourceSettings, translationSettings, existingSettings, settingsNode, ResourceStrings.DecryptString("", 61052));
            settingsCount += AppendNamedNode(sourceSettings, translationSettings, existingSettings, settingsNode, ResourceStrings.DecryptString("", 57897));
            sourceRoot.AppendChild(sourceSettings);
            translationRoot.AppendChild(translationSettings);
            settingsNode.Tag = new NodeTag(sourceSettings, translationSettings, settingsCount);
            AssignNodeImages(settingsNode);
            rootNode.Nodes.Add(settingsNode);
            totalCount += settingsCount;

            ModuleListFilter filter = new ModuleListFilter();
            XmlElement sourceStrings = sourceDocument.CreateElement(ResourceStrings.DecryptString("", 58647));
            XmlElement translationStrings = translationDocument.CreateElement(ResourceStrings.DecryptString("", 58647));
            XmlElement existingStrings = existingRoot?.SelectSingleNode(ResourceStrings.DecryptString("", 58647)) as XmlElement;
            TreeNode stringsNode = new TreeNode(sourceStrings.Name, 0, 0);
            filter.Modules = new List<ModuleClassInfo>(GlobalSettingsConstructor.availableModules.Where(holder.IsFromAssembly));
            filter.Modules.Sort(new ModuleClassInfoByTypeNameComparer());
            int stringsCount = AppendAssemblyFormNodes(sourceStrings, translationStrings, existingStrings, stringsNode, holder.Assembly, filter.IsNotInModules, null)
                + CreateControls(sourceStrings, translationStrings, existingStrings, stringsNode, holder.Assembly, filter.IsNotInModulesNamespace, null)
                + AppendLocalizationNodes(sourceStrings, translationStrings, existingStrings, stringsNode)
                + AppendObjectNodes(sourceStrings, translationStrings, existingStrings, stringsNode, new CommonFields(), ResourceStrings.DecryptString("", 57734), ResourceStrings.DecryptString("", 57734), 0)
                + BuildModuleTree(sourceStrings, translationStrings, existingStrings, stringsNode, holder.Assembly, filter.Modules, CharCountCache.Shared.IsNamespaceMatch, existingStrings);
            if (stringsCount > 0)
            {
                sourceRoot.AppendChild(sourceStrings);
                translationRoot.AppendChild(translationStrings);
                stringsNode.Tag = new NodeTag(sourceStrings, translationStrings, stringsCount);
                AssignNodeImages(stringsNode);
                rootNode.Nodes.Add(stringsNode);
                totalCount += stringsCount;
            }
            sourceDocument.AppendChild(sourceRoot);
            translationDocument.AppendChild(translationRoot);
            rootNode.Tag = new NodeTag(sourceRoot, translationRoot, totalCount);
            AssignNodeImages(rootNode);
            return rootNode;
        }
    }
}
