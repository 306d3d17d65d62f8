/*
 * Keeps the unit, ordinate and trip editors of the parameter property sheet in step with the
 * focused tree node and their check boxes. It also edits the unit and ordinate multi-language
 * captions through a modal dialog. The three Refresh methods share one rule: a focused visible
 * node whose tag is a DeviceParameter with byDesigner set locks its controls, while a group node
 * or no focus leaves them editable. Edits in the totals grid are written back to the row object
 * and then into the TotalSettings behind TotalsBindingSource. The parameter combo is rebuilt from
 * the visible tree nodes each time its handler runs.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Nodes;
using DryIoc;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
	public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl
	{
		private void RefreshUnitControls()
		{
			bool focusedVisible = this.parametersTree.FocusedNode != null && this.parametersTree.FocusedNode.Visible;
			DeviceParametersGroup group = ((!focusedVisible) ? null : ((DeviceParametersGroup)this.parametersTree.FocusedNode.Tag));
			DeviceParameter parameter = group as DeviceParameter;
			// A null parameter (no focus, a hidden node or a plain group) counts as editable; only
			// a designer-made parameter is locked.
			bool editable = parameter == null || !parameter.byDesigner;
			// Example: with editable true and UnitCheck cleared, the spins and labels are
			// disabled, but UnitCheck itself stays enabled so it can be ticked again.
			bool enabled = editable && this.UnitCheck.Checked;
			this.UnitStepSpin.Enabled = enabled;
			this.UnitSpin.Enabled = enabled;
			this.UnitCheck.Enabled = editable;
			this.UnitLabel.Enabled = enabled;
			this.UnitHintLabel.Enabled = enabled;
			// This follows only the check state, not the designer lock, so it can stay enabled on
			// a designer-made parameter.
			this.UnitDependentCheck.Enabled = this.UnitCheck.Checked;
		}

		private void RefreshOrdinateControls()
		{
			bool focusedVisible = this.parametersTree.FocusedNode != null && this.parametersTree.FocusedNode.Visible;
			DeviceParametersGroup group = ((!focusedVisible) ? null : ((DeviceParametersGroup)this.parametersTree.FocusedNode.Tag));
			DeviceParameter parameter = group as DeviceParameter;
			bool editable = parameter == null || !parameter.byDesigner;
			bool enabled = editable && this.OrdinateCheck.Checked;
			this.OrdinateTextEdit.Enabled = enabled;
			this.OrdinateLabel.Enabled = enabled;
			this.OrdinateCheck.Enabled = editable;
		}

		private void RefreshTripControls()
		{
			bool focusedVisible = this.parametersTree.FocusedNode != null && this.parametersTree.FocusedNode.Visible;
			DeviceParametersGroup group = ((!focusedVisible) ? null : ((DeviceParametersGroup)this.parametersTree.FocusedNode.Tag));
			DeviceParameter parameter = group as DeviceParameter;
			bool editable = parameter == null || !parameter.byDesigner;
			bool enabled = editable && this.TripCheck.Checked;
			this.TripLabel.Enabled = enabled;
			this.TripSpin.Enabled = enabled;
			this.TripCheck.Enabled = editable;
			// As in the unit block, the dependent check ignores the designer lock.
			this.TripDependentCheck.Enabled = this.TripCheck.Checked;
		}

		private void EditUnitCaption(object sender, ButtonPressedEventArgs e)
		{
			DeviceParameter deviceParameter = this.GetFocusedParameter();
			if (deviceParameter != null)
			{
				// The dialog works on a copy loaded from the stored unit, so the parameter is
				// overwritten only when the dialog reports a change.
				DeviceMultiCaption myMC = new DeviceMultiCaption(string.Empty);
				myMC.LoadMultiCaption(deviceParameter.unit);
				ConstructorEditCaptionForm mcEditForm = new ConstructorEditCaptionForm
				{
					RightToLeft = base.RightToLeft
				};
				TranslateExtendersUi.TranslateForm(mcEditForm);
				mcEditForm.multiCaption = myMC;
				mcEditForm.ShowDialog(this);
				if (!mcEditForm.modified)
				{
					return;
				}
				deviceParameter.unit = myMC.CreateStore();
				// The change handler is detached while the shown text is set, so this update from
				// code is not handled as a user edit, and it is attached again right after.
				this.UnitCaptionEdit.EditValueChanged -= this.OnUnitCaptionChanged;
				// The current locale is resolved from the container's current scope, and
				// resolution throws if no ILocale is registered.
				this.UnitCaptionEdit.EditValue = MultiCaptionExtenders.get(deviceParameter.unit, string.Empty, Resolver.Resolve<ILocale>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope), IfUnresolved.Throw).Locale);
				this.UnitCaptionEdit.EditValueChanged += this.OnUnitCaptionChanged;
				// The caption and ordinate validators are rerun with their editors as sender after
				// the unit changes.
				this.OnCaptionTextValidated(this.CaptionTextEdit, EventArgs.Empty);
				this.OnOrdinateTextValidated(this.OrdinateTextEdit, EventArgs.Empty);
			}
		}

		private void EditOrdinateCaption(object sender, ButtonPressedEventArgs e)
		{
			DeviceParameter deviceParameter = this.GetFocusedParameter();
			if (deviceParameter != null)
			{
				DeviceMultiCaption myMC = new DeviceMultiCaption(string.Empty);
				myMC.LoadMultiCaption(deviceParameter.ordinate);
				ConstructorEditCaptionForm mcEditForm = new ConstructorEditCaptionForm
				{
					RightToLeft = base.RightToLeft
				};
				TranslateExtendersUi.TranslateForm(mcEditForm);
				mcEditForm.multiCaption = myMC;
				mcEditForm.ShowDialog(this);
				if (!mcEditForm.modified)
				{
					return;
				}
				// Unlike the unit path, no validators are rerun after the ordinate changes.
				deviceParameter.ordinate = myMC.CreateStore();
				this.OrdinateCaptionEdit.EditValueChanged -= this.OnOrdinateCaptionChanged;
				this.OrdinateCaptionEdit.EditValue = MultiCaptionExtenders.get(deviceParameter.ordinate, string.Empty, Resolver.Resolve<ILocale>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope), IfUnresolved.Throw).Locale);
				this.OrdinateCaptionEdit.EditValueChanged += this.OnOrdinateCaptionChanged;
			}
		}

		private void ValidateGridFocus(object sender, CancelEventArgs e)
		{
			// While the focused cell value is null, validation is cancelled and focus cannot leave
			// the grid view.
			e.Cancel = ((GridView)sender).FocusedValue == null;
		}

		private void OnTotalCellChanged(object sender, CellValueChangedEventArgs e)
		{
			GridView gridView = (GridView)sender;
			PrmTotalAddInfo prmTotalAddInfo = (PrmTotalAddInfo)gridView.GetRow(e.RowHandle);
			if (e.Column == this.TripColumn)
			{
				// A null Trip stays null, so a check box edit on such a row is dropped; Final
				// below follows the same rule.
				if (prmTotalAddInfo.Trip != null)
				{
					prmTotalAddInfo.Trip = (bool)e.Value;
				}
			}
			else if (e.Column == this.FinalColumn)
			{
				if (prmTotalAddInfo.Final != null)
				{
					prmTotalAddInfo.Final = (bool)e.Value;
				}
			}
			else if (e.Column == this.RowColumn)
			{
				prmTotalAddInfo.Row = (ValueRow)e.Value;
			}
			((TotalSettings)this.TotalsBindingSource.DataSource).addToTrip = this.AddToTotalMode;
			((TotalSettings)this.TotalsBindingSource.DataSource).addToFinal = this.SecondaryAddToTotal;
			((TotalSettings)this.TotalsBindingSource.DataSource).firstValRow = this.addGridControlArray[0].Row;
			((TotalSettings)this.TotalsBindingSource.DataSource).lastValRow = this.addGridControlArray[1].Row;
			((TotalSettings)this.TotalsBindingSource.DataSource).diffValRow = this.addGridControlArray[2].Row;
			// Before this line, every TotalSettings field is rewritten from AddToTotalMode,
			// SecondaryAddToTotal and entries 0, 1 and 2 of addGridControlArray as the first, last
			// and diff rows. The parent row is then redrawn to show the edited child.
			gridView.RefreshRow(gridView.GetParentRowHandle(e.RowHandle));
		}

		private void PopulateParameterCombo(object sender, CancelEventArgs e)
		{
			ComboBoxItemCollection items = ((ComboBoxEdit)sender).Properties.Items;
			// BeginUpdate and EndUpdate batch the clear and refill into a single refresh.
			items.BeginUpdate();
			items.Clear();
			// The two fixed entries always come first, so parameter entries start at index 2.
			items.Add(GlobalCaptions.captionUnitDefault);
			items.Add(GlobalCaptions.captionNone);
			// Only top-level nodes and their direct children are walked, and only visible ones
			// whose tag is a DeviceParameter are kept. Each adds two entries: a parameter named P
			// gives the digital caption followed by "P)" and the analog caption followed by "P".
			foreach (DeviceParameter deviceParameter in this.parametersTree.Nodes.Concat(this.parametersTree.Nodes.SelectMany((TreeListNode node) => node.Nodes)).Where((TreeListNode node) => node.Visible).Select((TreeListNode node) => node.Tag as DeviceParameter).Where((DeviceParameter parameter) => parameter != null))
			{
				items.Add(GlobalCaptions.captionDigitalEmmit + deviceParameter.name + ")");
				items.Add(GlobalCaptions.captionAnalogEmmitV + deviceParameter.name);
			}
			items.EndUpdate();
		}

		private void OnFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			// The delete button is always refreshed for MainGridView, whatever view raised the
			// event.
			UpdateDeleteButtonState(this.MainGridView);
		}
	}
}
