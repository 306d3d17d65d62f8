/*
 * Supplies the panel's handlers for editing the units, ordinate and description captions and the
 * line thickness of the parameter selected in the tree, plus key filtering, value validation and
 * per-cell editor choice. Each edit handler first looks up the parameter of the focused tree node
 * and does nothing unless it is a DesignerParamExpression. The button handlers load a stored
 * multi-caption into a DeviceMultiCaption and show it in a modal ConstructorEditCaptionForm. If
 * the form reports a change, they write the store back and refresh the text box for the current
 * locale. The text-changed handlers copy typed text into the matching single caption property.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DryIoc;
using System;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.DeviceDataHandler;

public partial class DesignerPanel : ModuleControl
{
	private void EditUnitsCaption(object sender, ButtonPressedEventArgs e)
	{
		if (!(GetParamByNode(paramTree.FocusedNode) is DesignerParamExpression designerParamExpression))
		{
			return;
		}
		DeviceMultiCaption deviceMultiCaption = new DeviceMultiCaption(string.Empty);
		deviceMultiCaption.LoadMultiCaption(designerParamExpression.Units);
		ConstructorEditCaptionForm constructorEditCaptionForm = new ConstructorEditCaptionForm
		{
			RightToLeft = RightToLeft
		};
		TranslateExtendersUi.TranslateForm(constructorEditCaptionForm);
		// The form edits this same DeviceMultiCaption instance, so after the dialog closes
		// CreateStore reflects whatever the user changed.
		constructorEditCaptionForm.multiCaption = deviceMultiCaption;
		constructorEditCaptionForm.ShowDialog(this);
		if (constructorEditCaptionForm.modified)
		{
			designerParamExpression.Units = deviceMultiCaption.CreateStore();
			// UnitsCaptionChanged is detached so that setting the text below does not count as
			// typing and overwrite UnitsCaption with the localized text; it is reattached right
			// after.
			unitsCaptionEdit.EditValueChanged -= UnitsCaptionChanged;
			// The shown text is the caption chosen from the new store for the locale resolved from
			// the container's current scope. Resolution throws if no ILocale is registered.
			unitsCaptionEdit.EditValue = MultiCaptionExtenders.get(designerParamExpression.Units, string.Empty, ((ILocale)GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve(typeof(ILocale), IfUnresolved.Throw)).Locale);
			unitsCaptionEdit.EditValueChanged += UnitsCaptionChanged;
		}
	}

	private void UnitsCaptionChanged(object sender, EventArgs e)
	{
		if (!(GetParamByNode(paramTree.FocusedNode) is DesignerParamExpression designerParamExpression))
		{
			return;
		}
		// A null edit value leaves the previous UnitsCaption in place rather than clearing it.
		if (unitsCaptionEdit.EditValue != null)
		{
			designerParamExpression.UnitsCaption = unitsCaptionEdit.EditValue.ToString();
		}
	}

	private void ThicknessChanged(object sender, EventArgs e)
	{
		if (!(GetParamByNode(paramTree.FocusedNode) is DesignerParamExpression designerParamExpression))
		{
			return;
		}
		// Values are copied only while the editor is visible, so a hidden editor never overwrites
		// Thickness. The int cast truncates, so 2.7 becomes 2.
		if (thicknessEdit.Visible)
		{
			designerParamExpression.Thickness = (int)thicknessEdit.Value;
		}
	}

	private void EditOrdinateCaption(object sender, ButtonPressedEventArgs e)
	{
		if (!(GetParamByNode(paramTree.FocusedNode) is DesignerParamExpression designerParamExpression))
		{
			return;
		}
		DeviceMultiCaption deviceMultiCaption = new DeviceMultiCaption(string.Empty);
		deviceMultiCaption.LoadMultiCaption(designerParamExpression.Ordinate);
		ConstructorEditCaptionForm constructorEditCaptionForm = new ConstructorEditCaptionForm
		{
			RightToLeft = RightToLeft
		};
		TranslateExtendersUi.TranslateForm(constructorEditCaptionForm);
		constructorEditCaptionForm.multiCaption = deviceMultiCaption;
		constructorEditCaptionForm.ShowDialog(this);
		if (constructorEditCaptionForm.modified)
		{
			designerParamExpression.Ordinate = deviceMultiCaption.CreateStore();
			// OrdinateCaptionChanged is detached for the same reason as in the units handler: the
			// programmatic refresh must not be written back as typed text.
			ordinateCaptionEdit.EditValueChanged -= OrdinateCaptionChanged;
			ordinateCaptionEdit.EditValue = MultiCaptionExtenders.get(designerParamExpression.Ordinate, string.Empty, ((ILocale)GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve(typeof(ILocale), IfUnresolved.Throw)).Locale);
			ordinateCaptionEdit.EditValueChanged += OrdinateCaptionChanged;
		}
	}

	private void OrdinateCaptionChanged(object sender, EventArgs e)
	{
		if (!(GetParamByNode(paramTree.FocusedNode) is DesignerParamExpression designerParamExpression))
		{
			return;
		}
		if (ordinateCaptionEdit.EditValue != null)
		{
			designerParamExpression.OrdinateCaption = ordinateCaptionEdit.EditValue.ToString();
		}
	}

	private void EditDescription(object sender, ButtonPressedEventArgs e)
	{
		if (!(GetParamByNode(paramTree.FocusedNode) is DesignerParamExpression designerParamExpression))
		{
			return;
		}
		// The description caption is seeded with the parameter's field name, and that field name
		// is also the fallback text passed when refreshing descriptionEdit.
		DeviceMultiCaption deviceMultiCaption = new DeviceMultiCaption(designerParamExpression.ParamField);
		deviceMultiCaption.LoadMultiCaption(designerParamExpression.Description);
		ConstructorEditCaptionForm constructorEditCaptionForm = new ConstructorEditCaptionForm
		{
			RightToLeft = RightToLeft
		};
		TranslateExtendersUi.TranslateForm(constructorEditCaptionForm);
		constructorEditCaptionForm.multiCaption = deviceMultiCaption;
		constructorEditCaptionForm.ShowDialog(this);
		if (constructorEditCaptionForm.modified)
		{
			designerParamExpression.Description = deviceMultiCaption.CreateStore();
			descriptionEdit.EditValueChanged -= DescriptionChanged;
			descriptionEdit.EditValue = MultiCaptionExtenders.get(designerParamExpression.Description, designerParamExpression.ParamField, ((ILocale)GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve(typeof(ILocale), IfUnresolved.Throw)).Locale);
			descriptionEdit.EditValueChanged += DescriptionChanged;
		}
	}

	private void DescriptionChanged(object sender, EventArgs e)
	{
		if (!(GetParamByNode(paramTree.FocusedNode) is DesignerParamExpression designerParamExpression))
		{
			return;
		}
		if (descriptionEdit.EditValue != null)
		{
			// Typed text goes to ParamDescription, while the multi-caption store stays in
			// Description.
			designerParamExpression.ParamDescription = descriptionEdit.EditValue.ToString();
		}
	}

	private void FilterKeyPress(object sender, KeyPressEventArgs e)
	{
		// Handled set to true swallows the key. Control keys, letters, digits and underscore pass,
		// so '-' or a space is dropped.
		e.Handled = !char.IsControl(e.KeyChar) && !char.IsLetterOrDigit(e.KeyChar) && e.KeyChar != '_';
	}

	private void ValidateNewValue(object sender, ChangingEventArgs e)
	{
		// The change is cancelled if the new value is not a string or contains any character that
		// is not a letter or digit. For example, "ab1" is accepted but "ab_1" is cancelled; an
		// empty string passes because All is true for no characters.
		e.Cancel = !(e.NewValue is string) || !((string)e.NewValue).All(char.IsLetterOrDigit);
	}

	private void ChooseCellEditor(object sender, GetCustomNodeCellEditEventArgs e)
	{
		// Only the color column gets a per-node editor; other columns keep their configured
		// editors.
		if (e.Column == ColorColumn)
		{
			DesignerParam designerParam = GetParamByNode(e.Node);
			if (designerParam is DesignerParamExpression)
			{
				if (designerParam.ParamGroupType != ParamGroupType.None)
				{
					// Grouped expression rows get the expression editor only on the focused node.
					// Other rows get null, which falls back to the column's own editor.
					e.RepositoryItem = ((e.Node == paramTree.FocusedNode) ? expressionEditor : null);
				}
				else
				{
					e.RepositoryItem = defaultEditor;
				}
			}
			else if (designerParam != null && designerParam.ParamGroupType != ParamGroupType.None)
			{
				// A non-expression parameter that belongs to a group gets the button editor. A
				// missing or ungrouped parameter falls through to the default editor.
				e.RepositoryItem = buttonEditRepository;
			}
			else
			{
				e.RepositoryItem = defaultEditor;
			}
		}
	}
}
