using System.Drawing;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.PropertiesRegistry
{
    public partial class DescriptionsAndUsingsUC
    {
        /// <summary>
        /// The sheet's grid of the registry's properties (written from its fields and handlers): the actions column (its
        /// editor chosen by row), the property's name, its description (a button opens the caption editor), and its
        /// property and element kinds, all filled by the view's unbound column data.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colActions = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPropertyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPropertyType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colElementType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemTparEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemTparSet = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.svgImageCollection1 = new DevExpress.Utils.SvgImageCollection();
            this.SuspendLayout();
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repositoryItemButtonEdit1, this.repositoryItemCheckEdit1, this.repositoryItemTparEdit, this.repositoryItemTparSet });
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView1 });
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.colActions, this.colPropertyName, this.colDescription, this.colPropertyType, this.colElementType });
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.CustomRowCellEdit += this.gridView1_CustomRowCellEdit;
            this.gridView1.CustomUnboundColumnData += this.gridView1_CustomColumnData;
            this.gridView1.CustomDrawCell += this.gridView1_CustomDrawCell;
            var columns = new[] { this.colActions, this.colPropertyName, this.colDescription, this.colPropertyType, this.colElementType };
            var names = new[] { "colActions", "colPropertyName", "colDescription", "colPropertyType", "colElementType" };
            for (int i = 0; i < columns.Length; i++)
            {
                columns[i].Name = names[i];
                columns[i].FieldName = names[i];
                columns[i].UnboundType = DevExpress.Data.UnboundColumnType.Object;
                columns[i].Visible = true;
                columns[i].VisibleIndex = i;
            }
            this.colActions.Width = 30;
            this.colDescription.ColumnEdit = this.repositoryItemButtonEdit1;
            this.repositoryItemButtonEdit1.ButtonClick += this.buttonEdit1_ButtonClick;
            this.repositoryItemTparEdit.ButtonClick += this.repositoryItemTparEdit_ButtonClick;
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.gridControl1);
            this.Name = "DescriptionsAndUsingsUC";
            this.Size = new Size(600, 400);
            this.Load += this.DescriptionsAndUsingsUC_Load;
            this.SetControlSettings += this.DescriptionsAndUsingsUC_ModuleControlSettingsSaving;
            this.GetControlSettings += this.DescriptionsAndUsingsUC_ModuleControlSettingsShown;
            this.ResumeLayout(false);
        }
    }
}
