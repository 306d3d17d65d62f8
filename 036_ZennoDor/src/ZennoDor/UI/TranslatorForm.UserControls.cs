/*
 * Builds an "engineering" section for the translator from the UserControl types in a given
 * assembly. Matching types, optionally narrowed by a filter and then sorted, are each instantiated
 * and passed to AppendControlNodes, which fills paired source and target XML elements and a tree
 * node and returns how many entries it added. Failures are collected per type and reported once,
 * both logged and shown. The elements and node are attached only when some entry was added.
 */
using ZennoDor.Classes;
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;

namespace ZennoDor.UI
{
    public partial class TranslatorForm : DevExpress.XtraEditors.XtraForm
    {
        int CreateControls(XmlElement sourceElement, XmlElement targetElement, XmlElement existingSource, TreeNode parentNode, Assembly assembly, Func<Type, bool> typeFilter, XmlElement existingTarget)
        {
            int count = 0;

            // IsSubclassOf matches indirect subclasses too but excludes UserControl itself.
            var types = assembly.GetTypes().Where(ar => ar.IsSubclassOf(typeof(System.Windows.Forms.UserControl))).ToList();

            if (typeFilter != null)
                types = types.Where(ar => typeFilter(ar)).ToList();

            types.Sort(this.TypeComparer);

            if (types.Count > 0)
            {
                var sourceEngineering = sourceElement.OwnerDocument.CreateElement("engineering");
                var targetEngineering = targetElement.OwnerDocument.CreateElement("engineering");
                // Either lookup yields null when no existing element is given or it has no such
                // child; AppendControlNodes receives that null as is.
                var existingSourceEngineering = existingSource != null ? existingSource.SelectSingleNode("engineering") as XmlElement : null;
                var existingTargetEngineering = existingTarget != null ? existingTarget.SelectSingleNode("engineering") as XmlElement : null;

                var engineeringNode = new TreeNode(sourceEngineering.Name, 0, 0);

                var errors = new StringBuilder();

                foreach (var type in types)
                {
                    try
                    {
                        // An abstract type or one without a public parameterless constructor
                        // throws here and is recorded rather than ending the loop; using disposes
                        // each instance once its nodes are built.
                        using (var control = Activator.CreateInstance(type) as System.Windows.Forms.ContainerControl)
                        {
                            count += this.AppendControlNodes(sourceEngineering, targetEngineering, existingSourceEngineering, engineeringNode, control, existingTargetEngineering);
                        }
                    }
                    catch (Exception ex)
                    {
                        errors.AppendLine(type.FullName + " : " + ex.Message);
                    }
                }

                if (errors.Length > 0)
                {
                    GlobalSettings.LogError(str_ErrorCreateControls + System.Environment.NewLine + errors?.ToString(), new object[0]);
                    DevExpress.XtraEditors.XtraMessageBox.Show(UserLookAndFeel.Default, str_ErrorCreateControls + System.Environment.NewLine + errors?.ToString(), System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // With zero entries the new elements and node are dropped, so no empty section is
                // added.
                if (count > 0)
                {
                    sourceElement.AppendChild(sourceEngineering);
                    targetElement.AppendChild(targetEngineering);

                    engineeringNode.Tag = new NodeTag(sourceEngineering, targetEngineering, count);

                    AssignNodeImages(engineeringNode);
                    parentNode.Nodes.Add(engineeringNode);
                }
            }

            return count;
        }
    }
}
