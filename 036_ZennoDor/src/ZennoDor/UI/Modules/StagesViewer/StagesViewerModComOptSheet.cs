using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using GarraTix;

namespace ZennoDor.UI.Modules.StagesViewer
{
    /// <summary>
    /// The stages viewer's common options: the colours of its four colour slots (a grid of the colour items, edited by a
    /// colour editor) and, beside them, the scale, the left border fill, the kind of value the stages are coloured by and
    /// whether the scales show. The sheet reads and writes the colours (DeviceConfigGet/DeviceConfigSet).
    /// </summary>
    public partial class StagesViewerModComOptSheet
    {
        private void InitializeComponent()
        {
            this.colorGridControl = new DevExpress.XtraGrid.GridControl();
            this.colorGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colorGroupColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colorDescriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colorValueColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colorColorEdit = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.tableLayoutPanel6 = new TableLayoutPanel();
            this.labelScale = new DevExpress.XtraEditors.LabelControl();
            this.scaleEdit = new DevExpress.XtraEditors.TextEdit();
            this.fillBorderLeft = new DevExpress.XtraEditors.CheckEdit();
            this.colorPrmTypeLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.showScalesCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.SuspendLayout();
            // the colour grid: the items' group, description and colour
            this.colorGroupColumn.FieldName = "Group";
            this.colorGroupColumn.GroupIndex = 0;
            this.colorGroupColumn.Visible = true;
            this.colorDescriptionColumn.FieldName = "Description";
            this.colorDescriptionColumn.OptionsColumn.AllowEdit = false;
            this.colorDescriptionColumn.Visible = true;
            this.colorDescriptionColumn.VisibleIndex = 0;
            this.colorColorEdit.StoreColorAsInteger = true;
            this.colorValueColumn.FieldName = "Color";
            this.colorValueColumn.ColumnEdit = this.colorColorEdit;
            this.colorValueColumn.Visible = true;
            this.colorValueColumn.VisibleIndex = 1;
            this.colorGridView.Columns.AddRange(new[] { this.colorGroupColumn, this.colorDescriptionColumn, this.colorValueColumn });
            this.colorGridView.GridControl = this.colorGridControl;
            this.colorGridView.OptionsView.ShowGroupPanel = false;
            this.colorGridControl.MainView = this.colorGridView;
            this.colorGridControl.RepositoryItems.Add(this.colorColorEdit);
            this.colorGridControl.ViewCollection.Add(this.colorGridView);
            this.colorGridControl.DataSource = this.colorItems;
            this.colorGridControl.Dock = DockStyle.Fill;
            this.colorGridControl.Name = "colorGridControl";
            // the other options
            this.labelScale.Name = "labelScale";
            this.scaleEdit.Name = "scaleEdit";
            this.fillBorderLeft.Name = "fillBorderLeft";
            this.colorPrmTypeLookUpEdit.Name = "colorPrmTypeLookUpEdit";
            this.colorPrmTypeLookUpEdit.Properties.DataSource = this.colorPrmTypeLookUpEditItems;
            this.colorPrmTypeLookUpEdit.Properties.DisplayMember = "Display";
            this.colorPrmTypeLookUpEdit.Properties.ValueMember = "Value";
            this.colorPrmTypeLookUpEdit.Properties.Columns.Add(new LookUpColumnInfo("Display"));
            this.showScalesCheckEdit.Name = "showScalesCheckEdit";
            this.tableLayoutPanel6.ColumnCount = 2;
            this.tableLayoutPanel6.Controls.Add(this.labelScale, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.scaleEdit, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.fillBorderLeft, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.colorPrmTypeLookUpEdit, 1, 1);
            this.tableLayoutPanel6.Controls.Add(this.showScalesCheckEdit, 0, 2);
            this.tableLayoutPanel6.Dock = DockStyle.Bottom;
            this.tableLayoutPanel6.Height = 84;
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // the sheet
            this.Controls.Add(this.colorGridControl);
            this.Controls.Add(this.tableLayoutPanel6);
            this.Name = "StagesViewerModComOptSheet";
            this.Size = new Size(480, 360);
            this.SetControlSettings += this.DeviceConfigSet;
            this.GetControlSettings += this.DeviceConfigGet;
            this.ResumeLayout(false);
        }
    }
}
