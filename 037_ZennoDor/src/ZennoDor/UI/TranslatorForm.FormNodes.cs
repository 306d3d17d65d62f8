/*
 * Builds translation trees from an assembly's UI types. Each method creates an instance of every
 * matching UserControl or XtraForm subclass and lets AppendControlNodes fill paired source and
 * translation "assembly" elements and one tree node. These are attached only if at least one entry
 * was produced. Existing and reference elements are optional; when given, their first "assembly"
 * child is passed down. Types that fail to construct are gathered into one report, which is logged
 * and shown in a single dialog after the loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ZennoDor.Classes;
using ZennoDor.Properties;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;

namespace ZennoDor.UI
{
    /// <summary>
    /// Форма для перевода текстов форм и элементов управления приложения
    /// </summary>
    public partial class TranslatorForm : XtraForm
    {
        /// <summary>
        /// Returns the sum of the entry counts AppendControlNodes gives for each filtered
        /// UserControl subclass; the XML and the tree change only when that sum is above zero.
        /// </summary>
        private int AddControlNodes(XmlElement sourceElement, XmlElement translationElement, XmlElement existingElement, TreeNode parentNode, Assembly assembly, Func<Type, bool> typeFilter, XmlElement referenceElement)
        {
            int count = 0;
            // IsSubclassOf excludes UserControl itself, so only derived types are created.
            List<Type> types = assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(UserControl))).ToList();

            if (typeFilter != null)
            {
                types = types.Where(typeFilter).ToList();
            }

            // Sorting before creation makes the child order follow typeComparer rather than
            // reflection order.
            types.Sort(typeComparer);

            if (types.Count > 0)
            {
                XmlElement sourceAssembly = sourceElement.OwnerDocument.CreateElement("assembly");
                XmlElement translationAssembly = translationElement.OwnerDocument.CreateElement("assembly");
                // A null existing or reference element gives a null child, which is passed on as
                // is.
                XmlElement existingAssembly = existingElement != null ? existingElement.SelectSingleNode("assembly") as XmlElement : null;
                XmlElement referenceAssembly = referenceElement != null ? referenceElement.SelectSingleNode("assembly") as XmlElement : null;
                StringBuilder errors = new StringBuilder();
                // The node text is the element name, "assembly", not the assembly's own name.
                TreeNode assemblyNode = new TreeNode(sourceAssembly.Name, 0, 0);

                foreach (Type type in types)
                {
                    try
                    {
                        // Activator.CreateInstance needs a public parameterless constructor; a
                        // missing one or a throwing constructor ends up in the catch. The instance
                        // is disposed as soon as its nodes are read.
                        using (var control = (ContainerControl)Activator.CreateInstance(type))
                        {
                            count += AppendControlNodes(sourceAssembly, translationAssembly, existingAssembly, assemblyNode, control, referenceAssembly);
                        }
                    }
                    catch (Exception ex)
                    {
                        errors.AppendLine(type.FullName + Resources.str0622 + ex.Message);
                    }
                }

                // All failures are reported together, so the user sees one dialog, not one per
                // type.
                if (errors.Length > 0)
                {
                    GlobalSettings.LogError(str_ErrorCreateControls + Environment.NewLine + errors, Array.Empty<object>());
                    XtraMessageBox.Show(
                        UserLookAndFeel.Default, str_ErrorCreateControls + Environment.NewLine + errors, Application.ProductName, 
                        MessageBoxButtons.OK, MessageBoxIcon.Hand
                    );
                }

                // For example, three types where one throws and the others yield 4 and 0 give a
                // count of 4, so the node is attached after the error dialog. With a count of 0
                // the new elements and node are never attached.
                if (count > 0)
                {
                    sourceElement.AppendChild(sourceAssembly);
                    assemblyNode.Tag = new NodeTag(sourceAssembly, translationAssembly, count);
                    translationElement.AppendChild(translationAssembly);
                    ApplyImageIndexes(assemblyNode);
                    parentNode.Nodes.Add(assemblyNode);
                }
            }

            return count;
        }

        private int AddFormNodes(XmlElement sourceElement, XmlElement translationElement, XmlElement existingElement, TreeNode parentNode, Assembly assembly, Func<Type, bool> typeFilter, XmlElement referenceElement)
        {
            int count = 0;
            // Same flow as AddControlNodes, but over XtraForm subclasses and with the forms error
            // text.
            var types = new List<Type>(assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(XtraForm))));
            if (typeFilter != null)
            {
                types = types.Where(typeFilter).ToList();
            }

            types.Sort(typeComparer);

            if (types.Count > 0)
            {
                XmlElement sourceAssembly = sourceElement.OwnerDocument.CreateElement("assembly");
                XmlElement translationAssembly = translationElement.OwnerDocument.CreateElement("assembly");
                XmlElement existingAssembly = existingElement != null ? existingElement.SelectSingleNode("assembly") as XmlElement : null;
                XmlElement referenceAssembly = referenceElement != null ? referenceElement.SelectSingleNode("assembly") as XmlElement : null;
                StringBuilder errors = new StringBuilder();
                TreeNode assemblyNode = new TreeNode(sourceAssembly.Name, 0, 0);

                foreach (Type type in types)
                {
                    try
                    {
                        // The cast to ContainerControl, a base that forms share with user
                        // controls, lets one AppendControlNodes serve both.
                        using (var form = (ContainerControl)Activator.CreateInstance(type))
                        {
                            count += AppendControlNodes(sourceAssembly, translationAssembly, existingAssembly, assemblyNode, form, referenceAssembly);
                        }
                    }
                    catch (Exception ex)
                    {
                        errors.AppendLine(type.FullName + Resources.str0622 + ex.Message);
                    }
                }

                if (errors.Length > 0)
                {
                    GlobalSettings.LogError(str_ErrorCreateForms + Environment.NewLine + errors, Array.Empty<object>());
                    XtraMessageBox.Show(
                        UserLookAndFeel.Default, str_ErrorCreateForms + Environment.NewLine + errors, Application.ProductName, 
                        MessageBoxButtons.OK, MessageBoxIcon.Hand
                    );
                }

                // Without this check, an empty "assembly" element and node would appear in both
                // documents and the tree.
                if (count > 0)
                {
                    sourceElement.AppendChild(sourceAssembly);
                    assemblyNode.Tag = new NodeTag(sourceAssembly, translationAssembly, count);
                    translationElement.AppendChild(translationAssembly);
                    ApplyImageIndexes(assemblyNode);
                    parentNode.Nodes.Add(assemblyNode);
                }
            }

            return count;
        }
    }
}
