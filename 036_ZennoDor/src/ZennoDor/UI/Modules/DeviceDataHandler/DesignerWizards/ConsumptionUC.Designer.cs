using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards;
using ZennoDor.Properties;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
	public class ConsumptionUC : BasicItemUC
	{
		private IContainer components;

		private LabelControl labelControl3;

		private LabelControl labelControl4;

		private ValueOrReestrPopupContainer valueOrReestrPopupContainerEdit1;

		private ValueOrReestrPopupContainer valueOrReestrPopupContainerEdit2;

		private LabelControl lblKoeff;

		public ConsumptionUC()
		{
			this.InitializeComponent();
		}

		public ConsumptionUC(GarraTix.UI.IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam) : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
		{
			this.InitializeComponent();
		}

		private void ConsumptionUC_Load(object sender, EventArgs e)
		{
			this.paramTreeList.DataSource = global::ZennoDor.Modules.DeviceDataHandler.Extenders.GetCountersDS(this.ParamsList, (GarraTix.IZennoDor)this.baseShellProvider, this.CurrParam?.ParamGuid);
			base.OnSelectBaseParam += new OnSelectBaseParamDelegate(this.ShowHideControls);
		}

		private void ShowHideControls()
		{
			if (this.CurrParam != null)
			{
				this.panelMain.Visible = (this.CurrParam.paramType == ParamType.BaseParam);
			}
		}

		public override BasicSettings GetSettings()
		{
			ConsumptionSettings consumptionSetting = new ConsumptionSettings
			{
				Operator = (Operators)this.LookUpEditor.EditValue
			};
			if (this.CurrParam != null)
			{
				consumptionSetting.IsBaseParam = this.CurrParam.paramType;
			}
			if (this.CurrParam != null)
			{
				if (this.CurrParam.paramType != ParamType.BaseParam)
				{
					consumptionSetting.ExpressionGuid = this.CurrParam.ParamGuid;
				}
				else
				{
					consumptionSetting.BaseParamField = this.CurrParam.ParamField;
				}
			}
			consumptionSetting.ValueOrReestrParam1 = this.firstValueParam;
			consumptionSetting.NumberOfImpulsesPerUnitVoRP = (ValueOrReestrParam)this.valueOrReestrPopupContainerEdit1.EditValue;
			consumptionSetting.CoefficientVoRP = (ValueOrReestrParam)this.valueOrReestrPopupContainerEdit2.EditValue;
			this.valueOrReestrPopupContainerEdit2.Refresh();
			consumptionSetting.ValueOrReestrParam2 = this.secondValueParam;
			return consumptionSetting;
		}

		public override void RestoreSettings(BasicSettings settings)
		{
			SettingsHolder holder = new SettingsHolder();
			this.valueOrReestrPopupContainerEdit1.setAGParams(this.baseShellProvider, this.CurrGuid, PropType.Double, false);
			this.valueOrReestrPopupContainerEdit2.setAGParams(this.baseShellProvider, this.CurrGuid, PropType.Double, false);
			this.valueOrReestrPopupContainerEdit1.setDefaultValue(200);
			this.valueOrReestrPopupContainerEdit2.setDefaultValue(1);
			holder.Settings = (settings as ConsumptionSettings);
			if (holder.Settings == null)
			{
				return;
			}
			this.LookUpEditor.EditValue = settings.Operator;
			DesignerParamExpression currParam;
			if (holder.Settings.IsBaseParam != ParamType.BaseParam)
			{
				currParam = Enumerable.FirstOrDefault<DesignerParamExpression>(Enumerable.OfType<DesignerParamExpression>(global::ZennoDor.Modules.DeviceDataHandler.Extenders.GetCountersDS(this.ParamsList, (GarraTix.IZennoDor)this.baseShellProvider, this.CurrParam?.ParamGuid)), holder.MatchesExpressionGuid);
			}
			else
			{
				currParam = Enumerable.FirstOrDefault<DesignerParamExpression>(Enumerable.OfType<DesignerParamExpression>(global::ZennoDor.Modules.DeviceDataHandler.Extenders.GetCountersDS(this.ParamsList, (GarraTix.IZennoDor)this.baseShellProvider, this.CurrParam?.ParamGuid)), holder.MatchesBaseParamField);
			}
			if (currParam != null)
			{
				this.CurrParam = currParam;
			}
			this.firstValueParam = holder.Settings.ValueOrReestrParam1;
			this.secondValueParam = holder.Settings.ValueOrReestrParam2;
			if (this.CurrParam != null)
			{
				this.panelMain.Visible = (this.CurrParam.paramType == ParamType.BaseParam);
			}
			this.valueOrReestrPopupContainerEdit1.EditValue = holder.Settings.NumberOfImpulsesPerUnitVoRP;
			this.valueOrReestrPopupContainerEdit1.Refresh();
			this.valueOrReestrPopupContainerEdit2.EditValue = holder.Settings.CoefficientVoRP;
			this.valueOrReestrPopupContainerEdit2.Refresh();
			this.UpdateParamDisplay();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.labelControl3 = new LabelControl();
			this.labelControl4 = new LabelControl();
			this.valueOrReestrPopupContainerEdit1 = new ValueOrReestrPopupContainer();
			this.valueOrReestrPopupContainerEdit2 = new ValueOrReestrPopupContainer();
			this.lblKoeff = new LabelControl();
			((ISupportInitialize)this.panelLeft).BeginInit();
			((ISupportInitialize)this.panelBaseParam).BeginInit();
			((Control)this.panelBaseParam).SuspendLayout();
			((ISupportInitialize)this.panelMain).BeginInit();
			((Control)this.panelMain).SuspendLayout();
			((ISupportInitialize)this.ContainerEditParam.Properties).BeginInit();
			((RepositoryItem)this.valueOrReestrPopupContainerEdit1.Properties).BeginInit();
			((RepositoryItem)this.valueOrReestrPopupContainerEdit2.Properties).BeginInit();
			base.SuspendLayout();
			this.labelControl3.Location = new Point(7, 1);
			this.labelControl3.Margin = new Padding(4, 3, 4, 3);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new Size(86, 13);
			this.labelControl3.TabIndex = 0;
			this.labelControl3.Text = "Колличество:";
			this.labelControl4.Location = new Point(7, 1);
			this.labelControl4.Margin = new Padding(4, 3, 4, 3);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new Size(119, 13);
			this.labelControl4.TabIndex = 0;
			this.labelControl4.Text = "Тариф (1 м³)";
			this.valueOrReestrPopupContainerEdit1.Location = new Point(7, 15);
			this.valueOrReestrPopupContainerEdit1.Margin = new Padding(4, 3, 4, 3);
			this.valueOrReestrPopupContainerEdit1.Name = "valueOrReestrPopupContainerEdit1";
			this.valueOrReestrPopupContainerEdit1.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			this.valueOrReestrPopupContainerEdit1.Properties.IsFloat = true;
			this.valueOrReestrPopupContainerEdit1.Properties.MaxValue = 9999999.0;
			this.valueOrReestrPopupContainerEdit1.Properties.MinValue = 0.0001;
			this.valueOrReestrPopupContainerEdit1.Properties.PopupFormSize = new Size(205, 210);
			this.valueOrReestrPopupContainerEdit1.Properties.ShowPopupCloseButton = false;
			this.valueOrReestrPopupContainerEdit1.Size = new Size(99, 20);
			this.valueOrReestrPopupContainerEdit1.TabIndex = 1;
			this.valueOrReestrPopupContainerEdit2.Location = new Point(139, 15);
			this.valueOrReestrPopupContainerEdit2.Margin = new Padding(4, 3, 4, 3);
			this.valueOrReestrPopupContainerEdit2.Name = "valueOrReestrPopupContainerEdit2";
			this.valueOrReestrPopupContainerEdit2.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			this.valueOrReestrPopupContainerEdit2.Properties.IsFloat = true;
			this.valueOrReestrPopupContainerEdit2.Properties.MaxValue = 9999999.0;
			this.valueOrReestrPopupContainerEdit2.Properties.MinValue = 0.0001;
			this.valueOrReestrPopupContainerEdit2.Properties.PopupFormSize = new Size(205, 210);
			this.valueOrReestrPopupContainerEdit2.Properties.ShowPopupCloseButton = false;
			this.valueOrReestrPopupContainerEdit2.Size = new Size(85, 20);
			this.valueOrReestrPopupContainerEdit2.TabIndex = 2;
			this.lblKoeff.Location = new Point(139, 1);
			this.lblKoeff.Margin = new Padding(4, 3, 4, 3);
			this.lblKoeff.Name = "lblKoeff";
			this.lblKoeff.Size = new Size(56, 13);
			this.lblKoeff.TabIndex = 13;
			this.lblKoeff.Text = "Тариф (1 м³)";
			this.panelLeft.Margin = new Padding(5, 3, 5, 3);
			this.panelLeft.Size = new Size(107, 43);
			this.panelLeft.Visible = false;
			base.AutoScaleDimensions = new SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			base.Margin = new Padding(6, 3, 6, 3);
			base.Name = "ConsumptionUC";
			this.panelBaseParam.Controls.Add(this.labelControl4);
			this.panelBaseParam.Location = new Point(107, 0);
			this.panelBaseParam.Margin = new Padding(5, 3, 5, 3);
			this.panelBaseParam.Size = new Size(258, 43);
			((Control)this.panelBaseParam).Controls.SetChildIndex(this.lblDataSource, 0);
			((Control)this.panelBaseParam).Controls.SetChildIndex(this.ContainerEditParam, 0);
			((Control)this.panelBaseParam).Controls.SetChildIndex(this.labelControl4, 0);
			this.panelMain.Controls.Add(this.valueOrReestrPopupContainerEdit2);
			this.panelMain.Controls.Add(this.valueOrReestrPopupContainerEdit1);
			this.panelMain.Controls.Add(this.labelControl3);
			this.panelMain.Controls.Add(this.lblKoeff);
			this.panelMain.Location = new Point(365, 0);
			this.panelMain.Margin = new Padding(5, 3, 5, 3);
			this.panelMain.Size = new Size(240, 43);
			this.ContainerEditParam.Location = new Point(7, 15);
			this.ContainerEditParam.Margin = new Padding(5, 3, 5, 3);
			this.ContainerEditParam.Size = new Size(244, 20);
			this.ContainerEditParam.TabIndex = 1;
			this.lblDataSource.Location = new Point(6, 1);
			this.lblDataSource.Visible = false;
			base.Size = new Size(659, 64);
			base.Load += new EventHandler(this.ConsumptionUC_Load);
			((ISupportInitialize)this.panelLeft).EndInit();
			((ISupportInitialize)this.panelBaseParam).EndInit();
			((Control)this.panelBaseParam).ResumeLayout(false);
			((Control)this.panelBaseParam).PerformLayout();
			((ISupportInitialize)this.panelMain).EndInit();
			((Control)this.panelMain).ResumeLayout(false);
			((Control)this.panelMain).PerformLayout();
			((ISupportInitialize)this.ContainerEditParam.Properties).EndInit();
			((RepositoryItem)this.valueOrReestrPopupContainerEdit1.Properties).EndInit();
			((RepositoryItem)this.valueOrReestrPopupContainerEdit2.Properties).EndInit();
			base.ResumeLayout(false);
		}

		private sealed class SettingsHolder
		{
			public ConsumptionSettings Settings;

			internal bool MatchesBaseParamField(DesignerParamExpression expression)
			{
				return expression.ParamField == this.Settings.BaseParamField;
			}

			internal bool MatchesExpressionGuid(DesignerParamExpression expression)
			{
				return expression.ParamGuid == this.Settings.ExpressionGuid;
			}
		}
	}
}
