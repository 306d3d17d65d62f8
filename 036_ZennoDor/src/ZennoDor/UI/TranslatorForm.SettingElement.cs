/*
 * Builds one translatable entry for a settings source in two parallel XML trees and the tree view.
 * Descriptions come from one settings object or an array of them and are joined into the element
 * under parent, while the twin element under element gets any earlier text found in oldLanguage. A
 * tree node tagged with both elements links them to the view, and the return value counts entries
 * added.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using GarraTix;
using DevExpress.XtraEditors;

namespace ZennoDor.UI
{
    public partial class TranslatorForm : XtraForm
    {
        #region XMLЯзык

        private int AppendSettingElement(object source, string tagName, XmlElement parent, XmlElement element, XmlElement oldLanguage, TreeNode currentNode)
        {
            var descriptions = new List<string>();
            switch (source)
            {
                case IAutoGRAPHSettings settings:
                    if (settings.Descriptions != null)
                        descriptions.AddRange(settings.Descriptions);
                    break;
                case IAutoGRAPHSettings[] settingsArray:
                    foreach (var item in settingsArray)
                    {
                        if (item.Descriptions != null)
                            descriptions.AddRange(item.Descriptions);
                    }
                    break;
            }

            // Sources with no descriptions, or of any other type, add nothing and return 0.
            if (!descriptions.Any())
                return 0;

            // For example, descriptions A and B become A, a newline, then B.
            var descriptionString = descriptions.Aggregate((current, next) => current + "\n" + next);

            var xmlElement = parent.OwnerDocument.CreateElement(tagName);
            var xmlElement1 = element.OwnerDocument.CreateElement(tagName);
            var oldDescriptionElement = oldLanguage?.SelectSingleNode(tagName) as XmlElement;

            xmlElement.SetAttribute(global::ResourceStrings.DecryptString("", 60343), descriptionString);

            // Earlier text is copied only when it is not blank; otherwise the element under
            // element has no such attribute.
            if (oldDescriptionElement != null)
            {
                var oldDescriptionString = oldDescriptionElement.GetAttribute(global::ResourceStrings.DecryptString("", 60343));
                if (!string.IsNullOrWhiteSpace(oldDescriptionString))
                    xmlElement1.SetAttribute(global::ResourceStrings.DecryptString("", 60343), oldDescriptionString);
            }

            parent.AppendChild(xmlElement);
            var node = new TreeNode(xmlElement.Name, 2, 2);

            element.AppendChild(xmlElement1);
            node.Tag = new NodeTag(xmlElement, xmlElement1, 1);
            AssignNodeImages(node);
            currentNode.Nodes.Add(node);

            return 1;
        }

        #endregion
    }
}
