using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ZennoDor.Classes;

namespace ZennoDor.UI
{
    public partial class TranslatorForm
    {
        /// <summary>
        /// The tree of a report's translation (BuildTreeNodes, for a report language): the report's own file read as it
        /// stands, its nodes copied through XmlNodeResolver; null when the file can't be read. As 037's twin (BuildRootNode) builds it.
        /// </summary>
        private TreeNode BuildReportTree(out XmlDocument sourceDocument, out XmlDocument translationDocument)
        {
            string existingName = null;
            XmlNodeResolver state = new XmlNodeResolver { Owner = this };
            sourceDocument = new XmlDocument();
            translationDocument = new XmlDocument();
            XmlDocument existingDocument = new XmlDocument { XmlResolver = null };
            try
            {
                existingDocument.Load(CurrentLanguage.FileName);
            }
            catch
            {
                return null;
            }
            int count = 0;
            state.Root = sourceDocument.CreateElement(ResourceStrings.DecryptString("", 62301));
            state.Parent = translationDocument.CreateElement(ResourceStrings.DecryptString("", 62301));
            state.Node = new TreeNode(state.Root.Name, 2, 2);
            if (existingDocument.LastChild is XmlElement existingRoot)
                existingName = existingRoot.GetAttribute(ResourceStrings.DecryptString("", 59197));
            state.Root.SetAttribute(ResourceStrings.DecryptString("", 59197), string.Empty);
            if (!string.IsNullOrWhiteSpace(existingName))
                state.Parent.SetAttribute(ResourceStrings.DecryptString("", 59197), existingName);
            count++;
            try
            {
                count += existingDocument.LastChild.Cast<XmlNode>().Sum(state.ResolveNode);
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError(ResourceStrings.DecryptString("", 62454) + CurrentLanguage.ModuleName + ResourceStrings.DecryptString("", 60658) + ex.Message, ex, null);
            }
            sourceDocument.AppendChild(state.Root);
            translationDocument.AppendChild(state.Parent);
            state.Node.Tag = new NodeTag(state.Root, state.Parent, count);
            AssignNodeImages(state.Node);
            return state.Node;
        }
    }
}
