/*
 * Event handlers for the designer panel's parameter tree. They edit the focused expression's
 * multi-language description, keep parameter names to letters, digits and underscore, choose the
 * Name cell editor for each node, map keyboard shortcuts to copy, paste and move, and set up the
 * right-click menu for the node's group type. Every handler resolves a tree node to its parameter
 * through GetParamForNode. Description editing and group-specific menu items work only when that
 * parameter is a DesignerParamExpression. Whether paste is enabled depends on what the clipboard
 * holds when the menu opens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Extenders;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DryIoc;
using BrariNo;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DesignerPanel : ModuleControl
    {
        /// <summary>
        /// Builds a DeviceMultiCaption from the expression's field and stored description and hands
        /// it to the caption dialog. If the dialog reports a change, the result is serialized back
        /// through CreateStore. The description box then shows the text for the current locale,
        /// which is resolved from the DryIoc container.
        /// </summary>
        private void OnDescriptionButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            var selectedExpression = GetParamForNode(paramTree.FocusedNode) as DesignerParamExpression;
            // With no focused node, or a focused node that is not an expression, no dialog opens.
            if (selectedExpression == null) return;

            var multiCaption = new DeviceMultiCaption(selectedExpression.ParamField);
            multiCaption.LoadMultiCaption(selectedExpression.Description);

            var form = new ConstructorEditCaptionForm
            {
                RightToLeft = RightToLeft
            };

            form.TranslateForm();
            form.multiCaption = multiCaption;
            form.ShowDialog(this);

            // When the dialog is closed without changes, the stored description and the edit box
            // are left as they were.
            if (!form.modified) return;

            selectedExpression.Description = multiCaption.CreateStore();

            // The change handler is detached while the box is refreshed, so this update in code is
            // not treated as a user edit and written into ParamDescription.
            descriptionEdit.EditValueChanged -= OnDescriptionEditValueChanged;
            descriptionEdit.EditValue = selectedExpression.Description.get(
                selectedExpression.ParamField, GlobalSettings.Container.Resolve<ILocale>().Locale);
            descriptionEdit.EditValueChanged += OnDescriptionEditValueChanged;
        }

        /// <summary>
        /// Copies whatever is typed in the description box into the focused expression's
        /// ParamDescription; a null EditValue leaves it unchanged.
        /// </summary>
        private void OnDescriptionEditValueChanged(object sender, EventArgs e)
        {
            var selectedExpression = GetParamForNode(paramTree.FocusedNode) as DesignerParamExpression;

            if (selectedExpression == null) return;

            if (descriptionEdit.EditValue != null)
                selectedExpression.ParamDescription = descriptionEdit.EditValue.ToString();
        }

        /// <summary>
        /// Setting Handled to true drops the keystroke. Control characters such as Backspace pass,
        /// as do letters, digits and underscore. For example, 'a' and '_' are accepted and '-' or a
        /// space is rejected.
        /// </summary>
        private void OnParamKeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !char.IsControl(e.KeyChar) && //  не контрольный
                        !char.IsLetterOrDigit(e.KeyChar) && // не буква/цифра
                        e.KeyChar != '_'; // не знак подчеркивания       
        }
             
        /// <summary>
        /// Catches values that arrive without per-key filtering, such as pasted text. A non-string
        /// value, or any character other than a letter, digit or underscore, cancels the change.
        /// "my_var1" passes, while "my var" is refused. An empty string passes, because All over no
        /// characters returns true.
        /// </summary>
        private void OnNameChanging(object sender, ChangingEventArgs e)
        {
            e.Cancel = !(e.NewValue is string) ||
                       !((string) e.NewValue).All(ss => ss.Equals('_') || char.IsLetterOrDigit(ss));
        }

        private void OnGetCustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            // Only the Name column gets a custom editor; every other column keeps the tree's
            // default.
            if (e.Column != NameColumn) //проверка какой колонки
                return;

            var propSel = GetParamForNode(e.Node); 
            
            // A non-Const expression gets focusedNodeButtonEdit only on the focused node, and a
            // null editor on every other row. A Const expression always gets buttonRepository.
            if (propSel is DesignerParamExpression)
            {
                if (propSel.ParamGroupType != ParamGroupType.Const)
                    e.RepositoryItem = e.Node == paramTree.FocusedNode ? focusedNodeButtonEdit : null;
                else
                    e.RepositoryItem = buttonRepository;
                return;
            }

            // A parameter that is not an expression gets actionButtonEdit unless it is Const;
            // Const or unresolved nodes get buttonRepository.
            if (propSel != null && propSel.ParamGroupType != ParamGroupType.Const)
                e.RepositoryItem = actionButtonEdit;
            else
                e.RepositoryItem = buttonRepository;
        }

        /// <summary>
        /// Ctrl+C copies, Ctrl+V pastes, Ctrl+Shift+V pastes linked, and Alt+Up or Alt+Down moves
        /// the selected parameter. HasFlag only requires the modifier to be present, so Ctrl+Alt+C
        /// still copies. Handled is set only when a shortcut ran, so unmodified arrows and letters
        /// keep their normal tree behaviour.
        /// </summary>
        private void OnTreeKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.C:
                    if (!e.Modifiers.HasFlag(Keys.Control)) break;
                    // The menu click handlers are called directly, so both arguments are null.
                    OnCopyItemClick(null, null);
                    e.Handled = true;
                    break;
                case Keys.V:
                    if (!e.Modifiers.HasFlag(Keys.Control)) break;
                    if (e.Modifiers.HasFlag(Keys.Shift)) OnPasteLinkedItemClick(null, null);
                    else OnPasteItemClick(null, null);
                    e.Handled = true;
                    break;
                case Keys.Up:
                    if (!e.Modifiers.HasFlag(Keys.Alt)) break;
                    MoveSelectedParamUp();
                    e.Handled = true;
                    break;
                case Keys.Down:
                    if (!e.Modifiers.HasFlag(Keys.Alt)) break;
                    MoveSelectedParamDown();
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Only a right click opens the menu. Edit, edit-param and paste are switched off and the
        /// add menu is hidden first, so each popup starts from the same state.
        /// </summary>
        private void OnTreeMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            var hitInfo = paramTree.CalcHitInfo(e.Location);

            // выключить все
            editItem.Enabled = false;
            editParamItem.Enabled = false;
            pasteMenuItem.Enabled = false;
            addMenu.Visibility = BarItemVisibility.Never;

            // A hit on a cell focuses that node before its parameter is read. A click on empty
            // space or a header still shows the menu, with editing off and the add menu hidden.
            if (hitInfo.HitInfoType == HitInfoType.Cell)
            {
                editItem.Enabled = true;
                paramTree.FocusedNode = hitInfo.Node;

                // editItem ends up enabled only when the clicked node is an expression.
                var freeExpr = GetParamForNode(hitInfo.Node) as DesignerParamExpression;

                editItem.Enabled = freeExpr != null;
                if (freeExpr != null)
                {
                    // Each group type shows its own set of items, and copyItem is hidden in every
                    // case listed. Group types not listed here, such as Const, change no item
                    // visibility, so those items keep whatever visibility they had before.
                    switch (freeExpr.ParamGroupType)
                    {
                        case ParamGroupType.ConditionalConstant:
                            {
                                calcWizardItem.Visibility = BarItemVisibility.Never;
                                cutItem.Visibility = BarItemVisibility.Always;
                                duplicateItem.Visibility = BarItemVisibility.Always;
                                moveDownItem.Visibility = BarItemVisibility.Always;
                                copyItem.Visibility = BarItemVisibility.Never;
                                insertItem.Visibility = BarItemVisibility.Never;
                                refreshItem.Visibility = BarItemVisibility.Never;

                                addMenu.Visibility = BarItemVisibility.Always;
                            }
                            break;
                        
                        case ParamGroupType.ConditionalStep:
                            {
                                calcWizardItem.Visibility = BarItemVisibility.Always;
                                cutItem.Visibility = BarItemVisibility.Never;
                                duplicateItem.Visibility = BarItemVisibility.Always;
                                moveDownItem.Visibility = BarItemVisibility.Always;
                                copyItem.Visibility = BarItemVisibility.Never;
                                insertItem.Visibility = BarItemVisibility.Never;
                                refreshItem.Visibility = BarItemVisibility.Never;

                                addMenu.Visibility = BarItemVisibility.Always;
                            }
                            break;
                        
                        case ParamGroupType.Step:
                            {
                                calcWizardItem.Visibility = BarItemVisibility.Always;
                                cutItem.Visibility = BarItemVisibility.Always;
                                duplicateItem.Visibility = BarItemVisibility.Never;
                                moveDownItem.Visibility = BarItemVisibility.Always;
                                copyItem.Visibility = BarItemVisibility.Never;
                                insertItem.Visibility = BarItemVisibility.Never;
                                refreshItem.Visibility = BarItemVisibility.Never;

                                addMenu.Visibility = BarItemVisibility.Always;
                            }
                            break;
                        
                        case ParamGroupType.MasterStep:
                            {
                                calcWizardItem.Visibility = BarItemVisibility.Always;
                                cutItem.Visibility = BarItemVisibility.Always;
                                duplicateItem.Visibility = BarItemVisibility.Always;
                                moveDownItem.Visibility = BarItemVisibility.Never;
                                copyItem.Visibility = BarItemVisibility.Never;
                                insertItem.Visibility = BarItemVisibility.Never;
                                refreshItem.Visibility = BarItemVisibility.Never;

                                addMenu.Visibility = BarItemVisibility.Always;
                            }
                            break;
                        
                        case ParamGroupType.FunctionStep:
                            {
                                calcWizardItem.Visibility = BarItemVisibility.Never;
                                cutItem.Visibility = BarItemVisibility.Never;
                                duplicateItem.Visibility = BarItemVisibility.Never;
                                moveDownItem.Visibility = BarItemVisibility.Never;
                                copyItem.Visibility = BarItemVisibility.Never;
                                insertItem.Visibility = BarItemVisibility.Always;
                                refreshItem.Visibility = BarItemVisibility.Always;

                                // insertItem is enabled only while no ContinousStep expression
                                // exists, and refreshItem only while no RangeStep expression
                                // exists.
                                insertItem.Enabled = !(designerParams.GetExpressionListByType(ParamGroupType.ContinousStep).Any());
                                refreshItem.Enabled = !(designerParams.GetExpressionListByType(ParamGroupType.RangeStep).Any());
                                addMenu.Visibility = BarItemVisibility.Always;
                            }
                            break;
                        
                        case ParamGroupType.ContinousStep:
                            {
                                calcWizardItem.Visibility = BarItemVisibility.Never;
                                cutItem.Visibility = BarItemVisibility.Never;
                                duplicateItem.Visibility = BarItemVisibility.Never;
                                moveDownItem.Visibility = BarItemVisibility.Never;
                                copyItem.Visibility = BarItemVisibility.Never;
                                insertItem.Visibility = BarItemVisibility.Never;
                                refreshItem.Visibility = BarItemVisibility.Never;

                                // The same enabling rules are applied here although insertItem is
                                // hidden for this group type.
                                insertItem.Enabled = !(designerParams.GetExpressionListByType(ParamGroupType.ContinousStep).Any());
                                refreshItem.Enabled = !(designerParams.GetExpressionListByType(ParamGroupType.RangeStep).Any());
                                addMenu.Visibility = BarItemVisibility.Always;
                            }
                            break;
                        
                        case ParamGroupType.RangeStep:
                            {
                                calcWizardItem.Visibility = BarItemVisibility.Never;
                                cutItem.Visibility = BarItemVisibility.Never;
                                duplicateItem.Visibility = BarItemVisibility.Never;
                                moveDownItem.Visibility = BarItemVisibility.Never;
                                copyItem.Visibility = BarItemVisibility.Never;
                                insertItem.Visibility = BarItemVisibility.Never;
                                refreshItem.Visibility = BarItemVisibility.Always;

                                insertItem.Enabled = !(designerParams.GetExpressionListByType(ParamGroupType.ContinousStep).Any());
                                refreshItem.Enabled = !(designerParams.GetExpressionListByType(ParamGroupType.RangeStep).Any());
                                addMenu.Visibility = BarItemVisibility.Always;
                            }
                            break;
                    }                    
                }
            }

            // nameof on a constructed generic type yields only the plain type name, so the format
            // string is "CopyPaste", without the type argument.
            const string dataFormat = nameof(CopyPaste<List<CopyDesignerItem>>);
            
            // Both paste items depend on the clipboard holding data in that format. The check runs
            // again each time the menu opens, so copying elsewhere is picked up on the next right
            // click.
            editParamItem.Enabled = CopyPaste<List<CopyDesignerItem>>.CheckDataFormat(dataFormat);
            pasteMenuItem.Enabled = CopyPaste<List<CopyDesignerItem>>.CheckDataFormat(dataFormat);

            // The click point is in tree coordinates and is converted to screen coordinates for
            // the popup.
            contextMenu.ShowPopup(paramTree.PointToScreen(e.Location));
        }
    }
}
