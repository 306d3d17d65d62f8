/*
 * Shows a read-only grid that pairs each user login with each device serial the user lists, and
 * fills in the device name and group path from a cache keyed by serial. The caller must assign
 * userItems and elementCache before the form loads. The Load handler then turns them into
 * MatrixItem rows, sorts them by serial and then by device name, and binds them to the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DataLoader;
using GarraTix;

namespace AlnoVik
{

    public class DeviceUserMatrix : XtraForm
    {
        #region Private Variables

        /// <summary>
        /// Only the values are read here, and each value adds one row for every entry in its
        /// Serials.
        /// </summary>
        internal Dictionary<String, ResponseUser> userItems;

        /// <summary>
        /// Maps a masked serial to the element whose Name and GroupPath fill the two device
        /// columns.
        /// </summary>
        internal Dictionary<Int32, GroupOrElementInfo> elementCache;

        private System.ComponentModel.IContainer components;

        private GridControl gridControl;

        private GridView gridView;

        private GridColumn colSerial;

        private GridColumn colDeviceName;

        private GridColumn colDeviceGroup;

        private GridColumn colUser;

        #endregion

        #region Constructor

        public DeviceUserMatrix()
        {
            InitializeComponent();
        }

        #endregion

        #region Private Methods
        private void DeviceUserMatrix_Load(Object sender, EventArgs e)
        {
            if (DesignMode)
                return;
            // Each user and serial pair becomes its own row, so a serial listed by several users
            // gives several rows. With cell merging on, equal neighbouring values in a column are
            // drawn as one merged cell.
            this.gridControl.DataSource = (from userKvp in userItems
                                         from serial in userKvp.Value.Serials
                                         select new MatrixItem(userKvp.Value, serial, elementCache)).OrderBy(i => i.Serial).ThenBy(i => i.DeviceName).ToArray();

        }

        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gridControl = new GridControl();
            this.gridView = new GridView();
            this.colSerial = new GridColumn();
            this.colDeviceName = new GridColumn();
            this.colDeviceGroup = new GridColumn();
            this.colUser = new GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.Dock = DockStyle.Fill;
            this.gridControl.Location = new Point(0, 0);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new Size(838, 455);
            this.gridControl.TabIndex = 0;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                this.gridView});
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new GridColumn[] {
                this.colSerial,
                this.colDeviceName,
                this.colDeviceGroup,
                this.colUser});
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsView.AllowCellMerge = true;
            this.gridView.OptionsView.ShowAutoFilterRow = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowIndicator = false;
            // 
            // colSerial
            // 
            this.colSerial.AppearanceCell.Options.UseTextOptions = true;
            this.colSerial.AppearanceCell.TextOptions.VAlignment = VertAlignment.Top;
            this.colSerial.Caption = "Serial";
            this.colSerial.FieldName = "Serial";
            this.colSerial.Name = "colSerial";
            this.colSerial.Visible = true;
            this.colSerial.VisibleIndex = 2;
            // 
            // colDeviceName
            // 
            this.colDeviceName.AppearanceCell.Options.UseTextOptions = true;
            this.colDeviceName.AppearanceCell.TextOptions.VAlignment = VertAlignment.Top;
            this.colDeviceName.Caption = "Device name";
            this.colDeviceName.FieldName = "DeviceName";
            this.colDeviceName.Name = "colDeviceName";
            this.colDeviceName.OptionsFilter.AutoFilterCondition = AutoFilterCondition.Contains;
            this.colDeviceName.Visible = true;
            this.colDeviceName.VisibleIndex = 1;
            // 
            // colDeviceGroup
            // 
            this.colDeviceGroup.AppearanceCell.Options.UseTextOptions = true;
            this.colDeviceGroup.AppearanceCell.TextOptions.VAlignment = VertAlignment.Top;
            this.colDeviceGroup.Caption = "Device group";
            this.colDeviceGroup.FieldName = "DeviceGroup";
            this.colDeviceGroup.Name = "colDeviceGroup";
            this.colDeviceGroup.OptionsFilter.AutoFilterCondition = AutoFilterCondition.Contains;
            this.colDeviceGroup.Visible = true;
            this.colDeviceGroup.VisibleIndex = 0;
            // 
            // colUser
            // 
            this.colUser.AppearanceCell.Options.UseTextOptions = true;
            this.colUser.AppearanceCell.TextOptions.VAlignment = VertAlignment.Top;
            this.colUser.Caption = "User";
            this.colUser.FieldName = "User";
            this.colUser.Name = "colUser";
            this.colUser.Visible = true;
            this.colUser.VisibleIndex = 3;
            // 
            // DeviceUserMatrix
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(838, 455);
            this.Controls.Add(this.gridControl);
            this.Name = "DeviceUserMatrix";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Devices and users";
            this.Load += new EventHandler(this.DeviceUserMatrix_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
    public class MatrixItem
    {
        #region Private Variables

        private Int32 _serial;

        private String _deviceName;

        private String _deviceGroup;

        private String _user;

        #endregion

        #region Constructor

        internal MatrixItem(ResponseUser user, Int32 serial, Dictionary<Int32, GroupOrElementInfo> elementCache)
        {
            // Clears the sign bit before the value is stored and looked up. For example, -5
            // (0xFFFFFFFB) becomes 2147483643, and 0x80000007 becomes 7.
            Serial = serial & Int32.MaxValue;
            User = user.Login;
            // A serial that is not in the cache leaves DeviceName and DeviceGroup null, so that
            // row shows blank device cells.
            if (elementCache.ContainsKey(Serial))
            {
                var element = elementCache[Serial];
                this.DeviceName = element.Name;
                this.DeviceGroup = element.GroupPath;                
            }
        }
        #endregion

        #region Public Properties
        public Int32 Serial {
            get { return _serial; }
            private set { _serial = value; }
        }

        public String DeviceName {
            get { return _deviceName; }
            private set { _deviceName = value; }
        }

        public String DeviceGroup {
            get { return _deviceGroup; }
            private set { _deviceGroup = value; }
        }

        public String User {
            get { return _user; }
            private set { _user = value; }
        }
        #endregion
    }
}
