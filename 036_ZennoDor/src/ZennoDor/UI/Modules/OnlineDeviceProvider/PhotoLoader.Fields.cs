namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
    // the controls its designer (PhotoLoaderUC.Components.cs) makes and lays out, declared in no file
    public partial class PhotoLoaderUC
    {
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem LoadPhotoBtn;
        private DevExpress.XtraBars.BarEditItem requestTypeEditItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraBars.BarButtonItem CancelFileTransferBtn;
        private DevExpress.XtraBars.BarEditItem ProgressBar;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemBaseProgressBar1;
        private DevExpress.XtraBars.Bar loadRecordingBar;
        private DevExpress.XtraBars.BarButtonItem RefreshFileListBtn;
        private DevExpress.XtraBars.BarButtonItem DeleteFilesBtn;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem11;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit TransferModePhotoSelcector1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn editColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckBoxTrue;
        private DevExpress.XtraGrid.Columns.GridColumn NameCol;
        private DevExpress.XtraGrid.Columns.GridColumn SizeCol;
        private DevExpress.XtraGrid.Columns.GridColumn statusColumn;
        private DevExpress.XtraGrid.Columns.GridColumn RecordingNo;
        private DevExpress.XtraGrid.Columns.GridColumn SizeInt;
        private DevExpress.XtraEditors.SplitterControl GripBarUp;
    }

    // the binding source its designer initializes, declared and made in no file
    public partial class PhotoLoaderPanel
    {
        private System.Windows.Forms.BindingSource bindingSource1 = new System.Windows.Forms.BindingSource();
    }
}
