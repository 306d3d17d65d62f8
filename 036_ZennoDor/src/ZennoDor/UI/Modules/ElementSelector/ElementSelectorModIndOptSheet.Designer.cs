namespace ZennoDor.UI.Modules.ElementSelector
{
	partial class ElementSelectorModIndOptSheet : GarraTix.ModuleControl
	{
		//Required designer variable.
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.CheckEdit checkEditEmpyFiles;
		private DevExpress.XtraEditors.CheckEdit checkEditNeverUploaded;
		private DevExpress.XtraEditors.CheckEdit checkEditIsFrozen;
		private DevExpress.XtraEditors.CheckEdit checkEditDateFromIsAfterMeasurementDateTo;
		private DevExpress.XtraEditors.CheckEdit checkEditExtendingBeforeTheTest;
		private DevExpress.XtraEditors.CheckEdit checkEditExtendingAfterTheTest;
		private DevExpress.XtraEditors.CheckEdit checkEditMergeAdjacentFiles;
		private DevExpress.XtraEditors.CheckEdit checkEditExtendingGivenTime;
		private DevExpress.XtraEditors.CheckEdit checkEditIgnoreFilters;
		private DevExpress.XtraEditors.CheckEdit checkEditIgnoreSelection;
		private DevExpress.XtraEditors.CheckEdit checkEditSelectFiles;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditSelectFiles;
		private DevExpress.XtraEditors.LabelControl labelControlSortFiles;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditSortFiles;
		private DevExpress.XtraEditors.CheckEdit checkEditExtendToTransportFiles;
		private DevExpress.XtraEditors.PanelControl panelControlSortFiles;
		private DevExpress.XtraEditors.CheckEdit checkEditMergeFiles;
		private DevExpress.XtraEditors.CheckEdit checkEditExtendingHours;
		private DevExpress.XtraEditors.CheckEdit checkEditExtendingMonth;
		private DevExpress.XtraEditors.CheckEdit checkEditFileNotReadable;
		private DevExpress.XtraEditors.PanelControl panelControlExtendingHours;
		private DevExpress.XtraEditors.SpinEdit spinEditExtendingHours;
		private DevExpress.XtraEditors.PanelControl panelControlExtendingMonth;
		private DevExpress.XtraEditors.SpinEdit spinEditExtendingMonth;
		private DevExpress.XtraEditors.LabelControl labelControlExtendingHours;
		private DevExpress.XtraEditors.LabelControl labelControlExtendingMonth;

		[GarraTix.Translatable]
		public GarraTix.LookUpEditItem[] hideFilesComboBoxItems = new GarraTix.LookUpEditItem[]
		{
			new GarraTix.LookUpEditItem(1, ResourceStrings.DecryptString("", 62300)),
			new GarraTix.LookUpEditItem(2, ResourceStrings.DecryptString("", 61152)),
			new GarraTix.LookUpEditItem(3, ResourceStrings.DecryptString("", 58744)),
			new GarraTix.LookUpEditItem(4, ResourceStrings.DecryptString("", 58518)),
			new GarraTix.LookUpEditItem(5, ResourceStrings.DecryptString("", 62733)),
		};

		[GarraTix.Translatable]
		public GarraTix.LookUpEditItem[] sortFilesComboBoxItems = new GarraTix.LookUpEditItem[]
		{
			new GarraTix.LookUpEditItem(global::ZennoDor.Modules.ElementSelector.Sort.ByCreationDate, ResourceStrings.DecryptString("", 61939)),
			new GarraTix.LookUpEditItem(global::ZennoDor.Modules.ElementSelector.Sort.ByMeasurementDate, ResourceStrings.DecryptString("", 59215)),
		};

		public ElementSelectorModIndOptSheet()
		{
			InitializeComponent();
		}

		public ElementSelectorModIndOptSheet(GarraTix.ElementType elementType)
			: this()
		{
			if (elementType == GarraTix.ElementType.AvsElements || elementType == GarraTix.ElementType.AVSTasksElements)
			{
				checkEditIsFrozen.Visible = false;
			}

			if (elementType == GarraTix.ElementType.TasksElements || elementType == GarraTix.ElementType.AVSTasksElements || elementType == GarraTix.ElementType.AVSPoints)
			{
				panelControlExtendingHours.Visible = panelControlExtendingMonth.Visible = false;
			}

			if (elementType == GarraTix.ElementType.AvsElements || elementType == GarraTix.ElementType.AVSTasksElements || elementType == GarraTix.ElementType.AVSPoints)
			{
				checkEditDateFromIsAfterMeasurementDateTo.Visible =
					checkEditExtendingBeforeTheTest.Visible =
					checkEditExtendingAfterTheTest.Visible =
					checkEditMergeAdjacentFiles.Visible =
					checkEditExtendingGivenTime.Visible =
					checkEditIgnoreFilters.Visible =
					checkEditIgnoreSelection.Visible =
					panelControlSortFiles.Visible =
					checkEditSelectFiles.Visible =
					lookUpEditSelectFiles.Visible =
					labelControlSortFiles.Visible =
					lookUpEditSortFiles.Visible =
					checkEditMergeFiles.Visible = false;
			}
		}

		#region Designer event handlers
		private void checkEditFilter_CheckedChanged(object sender, System.EventArgs e)
		{
			checkEditIgnoreSelection.Enabled = !checkEditIgnoreFilters.Checked;
			bool selectionEnabled = !checkEditIgnoreFilters.Checked && !checkEditIgnoreSelection.Checked;
			checkEditSelectFiles.Enabled = selectionEnabled;
			lookUpEditSelectFiles.Enabled = selectionEnabled && checkEditSelectFiles.Checked;
			labelControlSortFiles.Enabled = selectionEnabled;
			lookUpEditSortFiles.Enabled = selectionEnabled;
		}

		private void checkEditExtendingHours_CheckedChanged(object sender, System.EventArgs e)
		{
			spinEditExtendingHours.Enabled = !checkEditExtendingHours.Checked;
			labelControlExtendingHours.Enabled = !checkEditExtendingHours.Checked;
		}
		private void checkEditExtendingMonth_CheckedChanged(object sender, System.EventArgs e)
		{
			spinEditExtendingMonth.Enabled = !checkEditExtendingMonth.Checked;
			labelControlExtendingMonth.Enabled = !checkEditExtendingMonth.Checked;
		}
		#endregion
		#region Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
			  if(components != null)
			  {
				components.Dispose();
			  }
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.checkEditEmpyFiles = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditNeverUploaded = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditIsFrozen = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditDateFromIsAfterMeasurementDateTo = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditExtendingBeforeTheTest = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditExtendingAfterTheTest = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditMergeAdjacentFiles = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditExtendingGivenTime = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditIgnoreFilters = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditIgnoreSelection = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditSelectFiles = new DevExpress.XtraEditors.CheckEdit();
			this.lookUpEditSelectFiles = new DevExpress.XtraEditors.LookUpEdit();
			this.labelControlSortFiles = new DevExpress.XtraEditors.LabelControl();
			this.lookUpEditSortFiles = new DevExpress.XtraEditors.LookUpEdit();
			this.checkEditExtendToTransportFiles = new DevExpress.XtraEditors.CheckEdit();
			this.panelControlSortFiles = new DevExpress.XtraEditors.PanelControl();
			this.checkEditMergeFiles = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditExtendingHours = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditExtendingMonth = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditFileNotReadable = new DevExpress.XtraEditors.CheckEdit();
			this.panelControlExtendingHours = new DevExpress.XtraEditors.PanelControl();
			this.labelControlExtendingHours = new DevExpress.XtraEditors.LabelControl();
			this.spinEditExtendingHours = new DevExpress.XtraEditors.SpinEdit();
			this.panelControlExtendingMonth = new DevExpress.XtraEditors.PanelControl();
			this.labelControlExtendingMonth = new DevExpress.XtraEditors.LabelControl();
			this.spinEditExtendingMonth = new DevExpress.XtraEditors.SpinEdit();
			((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditEmpyFiles.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditNeverUploaded.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditIsFrozen.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDateFromIsAfterMeasurementDateTo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditExtendingBeforeTheTest.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditExtendingAfterTheTest.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditMergeAdjacentFiles.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditExtendingGivenTime.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditIgnoreFilters.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditIgnoreSelection.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditSelectFiles.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditSelectFiles.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditSortFiles.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditExtendToTransportFiles.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControlSortFiles)).BeginInit();
			this.panelControlSortFiles.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditMergeFiles.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditExtendingHours.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditExtendingMonth.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditFileNotReadable.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControlExtendingHours)).BeginInit();
			this.panelControlExtendingHours.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinEditExtendingHours.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControlExtendingMonth)).BeginInit();
			this.panelControlExtendingMonth.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinEditExtendingMonth.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// checkEditEmpyFiles
			// 
			this.checkEditEmpyFiles.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.DecryptString("", 58737), this.bs, ResourceStrings.DecryptString("", 62377), true));
			this.checkEditEmpyFiles.Dock = System.Windows.Forms.DockStyle.Top;
			this.checkEditEmpyFiles.Location = new System.Drawing.Point(0, 0);
			this.checkEditEmpyFiles.Margin = new System.Windows.Forms.Padding(0);
			this.checkEditEmpyFiles.Name = ResourceStrings.DecryptString("", 58654);
			this.checkEditEmpyFiles.Properties.Caption = ResourceStrings.DecryptString("", 60538);
			this.checkEditEmpyFiles.Size = new System.Drawing.Size(420, 20);
			this.checkEditEmpyFiles.TabIndex = 0;
			// 
			// checkEditNeverUploaded
			// 
			this.checkEditNeverUploaded.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.DecryptString("", 58737), this.bs, ResourceStrings.DecryptString("", 57365), true));
			this.checkEditNeverUploaded.Dock = System.Windows.Forms.DockStyle.Top;
			this.checkEditNeverUploaded.Location = new System.Drawing.Point(0, 20);
			this.checkEditNeverUploaded.Margin = new System.Windows.Forms.Padding(0);
			this.checkEditNeverUploaded.Name = ResourceStrings.DecryptString("", 61412);
			this.checkEditNeverUploaded.Properties.Caption = ResourceStrings.DecryptString("", 57420);
			this.checkEditNeverUploaded.Size = new System.Drawing.Size(420, 20);
			this.checkEditNeverUploaded.TabIndex = 1;
			// 
			// checkEditIsFrozen
			// 
			this.checkEditIsFrozen.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.DecryptString("", 58737), this.bs, ResourceStrings.DecryptString("", 58945), true));
			this.checkEditIsFrozen.Dock = System.Windows.Forms.DockStyle.Top;
			this.checkEditIsFrozen.Location = new System.Drawing.Point(0, 40);
			this.checkEditIsFrozen.Margin = new System.Windows.Forms.Padding(0);
			this.checkEditIsFrozen.Name = ResourceStrings.DecryptString("", 59696);
			this.checkEditIsFrozen.Properties.Caption = ResourceStrings.DecryptString("", 62908);
			this.checkEditIsFrozen.Size = new System.Drawing.Size(420, 20);
			this.checkEditIsFrozen.TabIndex = 2;
			// 
			// checkEditDateFromIsAfterMeasurementDateTo
			// 
			this.checkEditDateFromIsAfterMeasurementDateTo.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.DecryptString("", 58737), this.bs, ResourceStrings.DecryptString("", 59787), true));
			this.checkEditDateFromIsAfterMeasurementDateTo.Dock = System.Windows.Forms.DockStyle.Top;
			this.checkEditDateFromIsAfterMeasurementDateTo.Location = new System.Drawing.Point(0, 80);
			this.checkEditDateFromIsAfterMeasurementDateTo.Margin = new System.Windows.Forms.Padding(0);
			this.checkEditDateFromIsAfterMeasurementDateTo.Name = ResourceStrings.DecryptString("", 62976);
			this.checkEditDateFromIsAfterMeasurementDateTo.Properties.Caption = ResourceStrings.DecryptString("", 62822);
			this.checkEditDateFromIsAfterMeasurementDateTo.Size = new System.Drawing.Size(420, 20);
			this.checkEditDateFromIsAfterMeasurementDateTo.TabIndex = 4;
			// 
			// checkEditExtendingBeforeTheTest
			// 
			this.checkEditExtendingBeforeTheTest.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.DecryptString("", 58737), this.bs, ResourceStrings.DecryptString("", 58213), true));
			this.checkEditExtendingBeforeTheTest.Dock = System.Windows.Forms.DockStyle.Top;
			this.checkEditExtendingBeforeTheTest.Location = new System.Drawing.Point(0, 100);
			this.checkEditExtendingBeforeTheTest.Margin = new System.Windows.Forms.Padding(0);
			this.checkEditExtendingBeforeTheTest.Name = ResourceStrings.DecryptString("", 60766);
			this.checkEditExtendingBeforeTheTest.Properties.Caption = ResourceStrings.DecryptString("", 63264);
			this.checkEditExtendingBeforeTheTest.Size = new System.Drawing.Size(420, 20);
			this.checkEditExtendingBeforeTheTest.TabIndex = 5;
			// 
			// checkEditExtendingAfterTheTest
			// 
			this.checkEditExtendingAfterTheTest.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.DecryptString("", 58737), this.bs, ResourceStrings.DecryptString("", 62900), true));
			this.checkEditExtendingAfterTheTest.Dock = System.Windows.Forms.DockStyle.Top;
			this.checkEditExtendingAfterTheTest.Location = new System.Drawing.Point(0, 120);
			this.checkEditExtendingAfterTheTest.Margin = new System.Windows.Forms.Padding(0);
			this.checkEditExtendingAfterTheTest.Name = ResourceStrings.DecryptString("", 58435);
			this.checkEditExtendingAfterTheTest.Properties.Caption = ResourceStrings.DecryptString("", 59592);
			this.checkEditExtendingAfterTheTest.Size = new System.Drawing.Size(420, 20);
			this.checkEditExtendingAfterTheTest.TabIndex = 6;
			// 
			// checkEditMergeAdjacentFiles
			// 
			this.checkEditMergeAdjacentFiles.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.DecryptString("", 58737), this.bs, ResourceStrings.DecryptString("", 57413), true));
			this.checkEditMergeAdjacentFiles.Dock = System.Windows.Forms.DockStyle.Top;
			this.checkEditMergeAdjacentFiles.Location = new System.Drawing.Point(0, 140);
			this.checkEditMergeAdjacentFiles.Margin = new System.Windows.Forms.Padding(0);
			this.checkEditMergeAdjacentFiles.Name = ResourceStrings.DecryptString("", 62914);
			this.checkEditMergeAdjacentFiles.Properties.Caption = ResourceStrings.DecryptString("", 58685);
			this.checkEditMergeAdjacentFiles.Size = new System.Drawing.Size(420, 20);
			this.checkEditMergeAdjacentFiles.TabIndex = 7;
			// 
			// checkEditExtendingGivenTime
			// 
			this.checkEditExtendingGivenTime.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.DecryptString("", 58737), this.bs, ResourceStrings.DecryptString("", 59340), true));
			this.checkEditExtendingGivenTime.Dock = System.Windows.Forms.DockStyle.Top;
			this.checkEditExtendingGivenTime.Location = new System.Drawing.Point(0, 160);
			this.checkEditExtendingGivenTime.Margin = new System.Windows.Forms.Padding(0);
			this.checkEditExtendingGivenTime.Name = ResourceStrings.DecryptString("", 60441);
			this.checkEditExtendingGivenTime.Properties.Caption = ResourceStrings.DecryptString("", 58953);
			this.checkEditExtendingGivenTime.Size = new System.Drawing.Size(420, 20);
			this.checkEditExtendingGivenTime.TabIndex = 8;
			// 
			// checkEditIgnoreFilters
			// 
			this.checkEditIgnoreFilters.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.DecryptString("", 58737), this.bs, ResourceStrings.DecryptString("", 59976), true));
			this.checkEditIgnoreFilters.Dock = System.Windows.Forms.DockStyle.Top;
			this.checkEditIgnoreFilters.Location = new System.Drawing.Point(0, 180);
			this.checkEditIgnoreFilters.Margin = new System.Windows.Forms.Padding(0);
			this.checkEditIgnoreFilters.Name = ResourceStrings.DecryptString("", 61142);
			this.checkEditIgnoreFilters.Properties.Caption = ResourceStrings.DecryptString("", 58559);
			this.checkEditIgnoreFilters.Size = new System.Drawing.Size(420, 20);
			this.checkEditIgnoreFilters.TabIndex = 9;
			this.checkEditIgnoreFilters.CheckedChanged += new System.EventHandler(this.checkEditFilter_CheckedChanged);
			// 
			// checkEditIgnoreSelection
			// 
			this.checkEditIgnoreSelection.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.DecryptString("", 58737), this.bs, ResourceStrings.DecryptString("", 59473), true));
			this.checkEditIgnoreSelection.Dock = System.Windows.Forms.DockStyle.Top;
			this.checkEditIgnoreSelection.Location = new System.Drawing.Point(0, 200);
			this.checkEditIgnoreSelection.Margin = new System.Windows.Forms.Padding(0);
			this.checkEditIgnoreSelection.Name = ResourceStrings.DecryptString("", 60779);
			this.checkEditIgnoreSelection.Properties.Caption = ResourceStrings.DecryptString("", 61159);
			this.checkEditIgnoreSelection.Size = new System.Drawing.Size(420, 20);
			this.checkEditIgnoreSelection.TabIndex = 10;
			this.checkEditIgnoreSelection.CheckedChanged += new System.EventHandler(this.checkEditFilter_CheckedChanged);
			// 
			// checkEditSelectFiles
			// 
			this.checkEditSelectFiles.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.DecryptString("", 58737), this.bs, ResourceStrings.DecryptString("", 58176), true));
			this.checkEditSelectFiles.Location = new System.Drawing.Point(0, 8);
			this.checkEditSelectFiles.Margin = new System.Windows.Forms.Padding(0);
			this.checkEditSelectFiles.Name = ResourceStrings.DecryptString("", 60888);
			this.checkEditSelectFiles.Properties.Caption = ResourceStrings.DecryptString("", 60856);
			this.checkEditSelectFiles.Size = new System.Drawing.Size(216, 20);
			this.checkEditSelectFiles.TabIndex = 0;
			this.checkEditSelectFiles.CheckedChanged += new System.EventHandler(this.checkEditFilter_CheckedChanged);
			// 
			// lookUpEditSelectFiles
			// 
			this.lookUpEditSelectFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lookUpEditSelectFiles.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.DecryptString("", 58737), this.bs, ResourceStrings.DecryptString("", 62949), true));
			this.lookUpEditSelectFiles.Enabled = false;
			this.lookUpEditSelectFiles.Location = new System.Drawing.Point(225, 8);
			this.lookUpEditSelectFiles.Margin = new System.Windows.Forms.Padding(0);
			this.lookUpEditSelectFiles.Name = ResourceStrings.DecryptString("", 60109);
			this.lookUpEditSelectFiles.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lookUpEditSelectFiles.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.DecryptString("", 62196), ResourceStrings.DecryptString("", 58430), 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
			this.lookUpEditSelectFiles.Properties.DisplayMember = ResourceStrings.DecryptString("", 62196);
			this.lookUpEditSelectFiles.Properties.NullText = "";
			this.lookUpEditSelectFiles.Properties.PopupFormMinSize = new System.Drawing.Size(23, 0);
			this.lookUpEditSelectFiles.Properties.ShowFooter = false;
			this.lookUpEditSelectFiles.Properties.ShowHeader = false;
			this.lookUpEditSelectFiles.Properties.ValueMember = ResourceStrings.DecryptString("", 60073);
			this.lookUpEditSelectFiles.Size = new System.Drawing.Size(192, 20);
			this.lookUpEditSelectFiles.TabIndex = 1;
			// 
			// labelControlSortFiles
			// 
			this.labelControlSortFiles.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.labelControlSortFiles.Location = new System.Drawing.Point(0, 34);
			this.labelControlSortFiles.Margin = new System.Windows.Forms.Padding(0);
			this.labelControlSortFiles.Name = ResourceStrings.DecryptString("", 61313);
			this.labelControlSortFiles.Size = new System.Drawing.Size(216, 23);
			this.labelControlSortFiles.TabIndex = 2;
		    this.labelControlSortFiles.Text = ResourceStrings.DecryptString("", 61933);
			// 
			// lookUpEditSortFiles
			// 
			this.lookUpEditSortFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lookUpEditSortFiles.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.DecryptString("", 58737), this.bs, ResourceStrings.DecryptString("", 59267), true));
			this.lookUpEditSortFiles.Location = new System.Drawing.Point(225, 34);
			this.lookUpEditSortFiles.Margin = new System.Windows.Forms.Padding(0);
			this.lookUpEditSortFiles.Name = ResourceStrings.DecryptString("", 58176);
			this.lookUpEditSortFiles.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lookUpEditSortFiles.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.DecryptString("", 62196), ResourceStrings.DecryptString("", 57623), 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
			this.lookUpEditSortFiles.Properties.DisplayMember = ResourceStrings.DecryptString("", 62196);
			this.lookUpEditSortFiles.Properties.NullText = "";
			this.lookUpEditSortFiles.Properties.PopupFormMinSize = new System.Drawing.Size(23, 0);
			this.lookUpEditSortFiles.Properties.ShowFooter = false;
			this.lookUpEditSortFiles.Properties.ShowHeader = false;
			this.lookUpEditSortFiles.Properties.ValueMember = ResourceStrings.DecryptString("", 60073);
			this.lookUpEditSortFiles.Size = new System.Drawing.Size(192, 20);
			this.lookUpEditSortFiles.TabIndex = 3;
			// 
			// checkEditExtendToTransportFiles
			// 
			this.checkEditExtendToTransportFiles.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.DecryptString("", 58737), this.bs, ResourceStrings.DecryptString("", 59539), true));
			this.checkEditExtendToTransportFiles.Dock = System.Windows.Forms.DockStyle.Top;
			this.checkEditExtendToTransportFiles.Location = new System.Drawing.Point(0, 60);
			this.checkEditExtendToTransportFiles.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.checkEditExtendToTransportFiles.Name = ResourceStrings.DecryptString("", 63210);
			this.checkEditExtendToTransportFiles.Properties.Caption = ResourceStrings.DecryptString("", 61142);
			this.checkEditExtendToTransportFiles.Size = new System.Drawing.Size(420, 20);
			this.checkEditExtendToTransportFiles.TabIndex = 3;
			// 
			// panelControlSortFiles
			// 
			this.panelControlSortFiles.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControlSortFiles.Controls.Add(this.lookUpEditSortFiles);
			this.panelControlSortFiles.Controls.Add(this.labelControlSortFiles);
			this.panelControlSortFiles.Controls.Add(this.lookUpEditSelectFiles);
			this.panelControlSortFiles.Controls.Add(this.checkEditSelectFiles);
			this.panelControlSortFiles.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControlSortFiles.Location = new System.Drawing.Point(0, 282);
			this.panelControlSortFiles.Margin = new System.Windows.Forms.Padding(0);
			this.panelControlSortFiles.Name = ResourceStrings.DecryptString("", 59719);
			this.panelControlSortFiles.Size = new System.Drawing.Size(420, 62);
			this.panelControlSortFiles.TabIndex = 13;
			// 
			// checkEditMergeFiles
			// 
			this.checkEditMergeFiles.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.DecryptString("", 58737), this.bs, ResourceStrings.DecryptString("", 59657), true));
			this.checkEditMergeFiles.Dock = System.Windows.Forms.DockStyle.Top;
			this.checkEditMergeFiles.Location = new System.Drawing.Point(0, 344);
			this.checkEditMergeFiles.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.checkEditMergeFiles.Name = ResourceStrings.DecryptString("", 63682);
			this.checkEditMergeFiles.Properties.Caption = ResourceStrings.DecryptString("", 61201);
			this.checkEditMergeFiles.Size = new System.Drawing.Size(420, 20);
			this.checkEditMergeFiles.TabIndex = 14;
			// 
			// checkEditExtendingHours
			// 
			this.checkEditExtendingHours.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.checkEditExtendingHours.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.DecryptString("", 58737), this.bs, ResourceStrings.DecryptString("", 62816), true));
			this.checkEditExtendingHours.Location = new System.Drawing.Point(0, 9);
			this.checkEditExtendingHours.Margin = new System.Windows.Forms.Padding(0);
			this.checkEditExtendingHours.Name = ResourceStrings.DecryptString("", 59854);
			this.checkEditExtendingHours.Properties.Caption = ResourceStrings.DecryptString("", 58952);
			this.checkEditExtendingHours.Size = new System.Drawing.Size(225, 20);
			this.checkEditExtendingHours.TabIndex = 0;
			this.checkEditExtendingHours.CheckedChanged += new System.EventHandler(this.checkEditExtendingHours_CheckedChanged);
			// 
			// checkEditExtendingMonth
			// 
			this.checkEditExtendingMonth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.checkEditExtendingMonth.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.DecryptString("", 58737), this.bs, ResourceStrings.DecryptString("", 60594), true));
			this.checkEditExtendingMonth.Location = new System.Drawing.Point(0, 2);
			this.checkEditExtendingMonth.Margin = new System.Windows.Forms.Padding(0);
			this.checkEditExtendingMonth.Name = ResourceStrings.DecryptString("", 60801);
			this.checkEditExtendingMonth.Properties.Caption = ResourceStrings.DecryptString("", 61913);
			this.checkEditExtendingMonth.Size = new System.Drawing.Size(225, 20);
			this.checkEditExtendingMonth.TabIndex = 0;
			this.checkEditExtendingMonth.CheckedChanged += new System.EventHandler(this.checkEditExtendingMonth_CheckedChanged);
			// 
			// checkEditFileNotReadable
			// 
			this.checkEditFileNotReadable.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.DecryptString("", 58737), this.bs, ResourceStrings.DecryptString("", 58791), true));
			this.checkEditFileNotReadable.Dock = System.Windows.Forms.DockStyle.Top;
			this.checkEditFileNotReadable.Location = new System.Drawing.Point(0, 364);
			this.checkEditFileNotReadable.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.checkEditFileNotReadable.Name = ResourceStrings.DecryptString("", 62234);
			this.checkEditFileNotReadable.Properties.Caption = ResourceStrings.DecryptString("", 57999);
			this.checkEditFileNotReadable.Size = new System.Drawing.Size(420, 20);
			this.checkEditFileNotReadable.TabIndex = 15;
			// 
			// panelControlExtendingHours
			// 
			this.panelControlExtendingHours.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControlExtendingHours.Controls.Add(this.labelControlExtendingHours);
			this.panelControlExtendingHours.Controls.Add(this.spinEditExtendingHours);
			this.panelControlExtendingHours.Controls.Add(this.checkEditExtendingHours);
			this.panelControlExtendingHours.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControlExtendingHours.Location = new System.Drawing.Point(0, 220);
			this.panelControlExtendingHours.Name = ResourceStrings.DecryptString("", 58712);
			this.panelControlExtendingHours.Size = new System.Drawing.Size(420, 34);
			this.panelControlExtendingHours.TabIndex = 11;
			// 
			// labelControlExtendingHours
			// 
			this.labelControlExtendingHours.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelControlExtendingHours.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.labelControlExtendingHours.Location = new System.Drawing.Point(297, 9);
			this.labelControlExtendingHours.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.labelControlExtendingHours.Name = ResourceStrings.DecryptString("", 59698);
			this.labelControlExtendingHours.Size = new System.Drawing.Size(120, 20);
			this.labelControlExtendingHours.TabIndex = 2;
			this.labelControlExtendingHours.Text = ResourceStrings.DecryptString("", 59783);
			// 
			// spinEditExtendingHours
			// 
			this.spinEditExtendingHours.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.spinEditExtendingHours.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.DecryptString("", 58737), this.bs, ResourceStrings.DecryptString("", 60641), true));
			this.spinEditExtendingHours.EditValue = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.spinEditExtendingHours.Location = new System.Drawing.Point(225, 9);
			this.spinEditExtendingHours.Margin = new System.Windows.Forms.Padding(0);
			this.spinEditExtendingHours.Name = ResourceStrings.DecryptString("", 59676);
			this.spinEditExtendingHours.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.spinEditExtendingHours.Properties.IsFloatValue = false;
			this.spinEditExtendingHours.Properties.MaskSettings.Set(ResourceStrings.DecryptString("", 62499), ResourceStrings.DecryptString("", 59812));
			this.spinEditExtendingHours.Properties.MaxLength = 1;
			this.spinEditExtendingHours.Properties.MaxValue = new decimal(new int[] {
			4,
			0,
			0,
			0});
			this.spinEditExtendingHours.Size = new System.Drawing.Size(60, 20);
			this.spinEditExtendingHours.TabIndex = 1;
			// 
			// panelControlExtendingMonth
			// 
			this.panelControlExtendingMonth.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControlExtendingMonth.Controls.Add(this.labelControlExtendingMonth);
			this.panelControlExtendingMonth.Controls.Add(this.spinEditExtendingMonth);
			this.panelControlExtendingMonth.Controls.Add(this.checkEditExtendingMonth);
			this.panelControlExtendingMonth.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControlExtendingMonth.Location = new System.Drawing.Point(0, 254);
			this.panelControlExtendingMonth.Name = ResourceStrings.DecryptString("", 61515);
			this.panelControlExtendingMonth.Size = new System.Drawing.Size(420, 28);
			this.panelControlExtendingMonth.TabIndex = 12;
			// 
			// labelControlExtendingMonth
			// 
			this.labelControlExtendingMonth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelControlExtendingMonth.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.labelControlExtendingMonth.Location = new System.Drawing.Point(297, 2);
			this.labelControlExtendingMonth.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.labelControlExtendingMonth.Name = ResourceStrings.DecryptString("", 58080);
			this.labelControlExtendingMonth.Size = new System.Drawing.Size(120, 20);
			this.labelControlExtendingMonth.TabIndex = 2;
			this.labelControlExtendingMonth.Text = ResourceStrings.DecryptString("", 59783);
			// 
			// spinEditExtendingMonth
			// 
			this.spinEditExtendingMonth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.spinEditExtendingMonth.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.DecryptString("", 58737), this.bs, ResourceStrings.DecryptString("", 60481), true));
			this.spinEditExtendingMonth.EditValue = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.spinEditExtendingMonth.Location = new System.Drawing.Point(225, 2);
			this.spinEditExtendingMonth.Margin = new System.Windows.Forms.Padding(0);
			this.spinEditExtendingMonth.Name = ResourceStrings.DecryptString("", 63562);
			this.spinEditExtendingMonth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.spinEditExtendingMonth.Properties.IsFloatValue = false;
			this.spinEditExtendingMonth.Properties.MaskSettings.Set(ResourceStrings.DecryptString("", 62499), ResourceStrings.DecryptString("", 59812));
			this.spinEditExtendingMonth.Properties.MaxLength = 1;
			this.spinEditExtendingMonth.Properties.MaxValue = new decimal(new int[] {
			3,
			0,
			0,
			0});
			this.spinEditExtendingMonth.Size = new System.Drawing.Size(60, 20);
			this.spinEditExtendingMonth.TabIndex = 1;
			// 
			// ElementSelectorModIndOptSheet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.checkEditFileNotReadable);
			this.Controls.Add(this.checkEditMergeFiles);
			this.Controls.Add(this.panelControlSortFiles);
			this.Controls.Add(this.panelControlExtendingMonth);
			this.Controls.Add(this.panelControlExtendingHours);
			this.Controls.Add(this.checkEditIgnoreSelection);
			this.Controls.Add(this.checkEditIgnoreFilters);
			this.Controls.Add(this.checkEditExtendingGivenTime);
			this.Controls.Add(this.checkEditMergeAdjacentFiles);
			this.Controls.Add(this.checkEditExtendingAfterTheTest);
			this.Controls.Add(this.checkEditExtendingBeforeTheTest);
			this.Controls.Add(this.checkEditDateFromIsAfterMeasurementDateTo);
			this.Controls.Add(this.checkEditExtendToTransportFiles);
			this.Controls.Add(this.checkEditIsFrozen);
			this.Controls.Add(this.checkEditNeverUploaded);
			this.Controls.Add(this.checkEditEmpyFiles);
			this.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
			this.Name = ResourceStrings.DecryptString("", 59008);
			this.Size = new System.Drawing.Size(420, 428);
			this.Text = ResourceStrings.DecryptString("", 59177);
			this.Load += new System.EventHandler(this.ElementSelectorModIndOptSheet_Load);
			((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditEmpyFiles.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditNeverUploaded.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditIsFrozen.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDateFromIsAfterMeasurementDateTo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditExtendingBeforeTheTest.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditExtendingAfterTheTest.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditMergeAdjacentFiles.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditExtendingGivenTime.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditIgnoreFilters.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditIgnoreSelection.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditSelectFiles.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditSelectFiles.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditSortFiles.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditExtendToTransportFiles.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControlSortFiles)).EndInit();
			this.panelControlSortFiles.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.checkEditMergeFiles.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditExtendingHours.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditExtendingMonth.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditFileNotReadable.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControlExtendingHours)).EndInit();
			this.panelControlExtendingHours.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spinEditExtendingHours.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControlExtendingMonth)).EndInit();
			this.panelControlExtendingMonth.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spinEditExtendingMonth.Properties)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
