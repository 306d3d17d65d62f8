/*
 * Shows one camera's image in a zoomed picture control, with a caption label and a timestamp
 * label, and a right-click menu for rotation, file actions and capture requests. The host pushes
 * each new image through the internal RefreshImage, which keeps an unrotated clone in
 * OriginalImage and displays a copy rotated by the shared rotation field. When the rotation menu
 * changes that field, it re-renders from the clone and then raises OnSettingsChanged. ImagePath
 * controls the file actions: they act only when it is non-empty and the file exists. The capture
 * items send a "GetCameraPicture" message through _ShellResource, which must be assigned before
 * they are clicked.
 */
using System.Runtime.CompilerServices;
using GarraTix;
using DevExpress.XtraBars;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
[assembly: InternalsVisibleTo("AutoGRAPH_027_UI")]
namespace AutoGRAPHPhotoViewer
{
    public class CameraViewUC : UserControl
    {
        /// <summary>
        /// Raised only by the rotation handler, after rotation and the displayed image have been
        /// updated.
        /// </summary>
        public event OnSettingsChangedDelegate OnSettingsChanged;

        [Translatable]
        public string str_Camera = "摄像机";
        /// <summary>
        /// Used only to build the caption text when the control loads.
        /// </summary>
        public int CameraNum;

        /// <summary>
        /// Empty means no image file is known; the menu visibility and every file action test this
        /// first.
        /// </summary>
        private string ImagePath = string.Empty;

        /// <summary>
        /// Whether the timestamp label may be shown; both RefreshImage and ShowImageTimeText read
        /// it.
        /// </summary>
        private bool timeONOFF = false;
        internal IZennoDor _ShellResource;
        internal Guid ModuleGuid;
        /// <summary>
        /// Degrees of clockwise rotation; only 0, 90, 180 and 270 have an effect, and any other
        /// value displays images unrotated.
        /// </summary>
        internal int rotation;
        /// <summary>
        /// Unrotated copy of the last image, kept so that a rotation change can be applied again
        /// from scratch.
        /// </summary>
        private Image OriginalImage;
        private IContainer components = null;
        private DevExpress.XtraEditors.PictureEdit picCamera;
        private DevExpress.XtraEditors.LabelControl lblCameraText;
        private DevExpress.XtraEditors.LabelControl lbl_DateTime;
        private PopupMenu popupMenu_PictureEdit;
        private BarButtonItem barButton_View;
        private BarButtonItem barButton_OpenWorkspace;
        private BarButtonItem barButton_CopyWorkspace;
        private BarButtonItem barButton_CopyPath;
        private BarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private BarSubItem barButtonSubItem;
        private BarButtonItem barButton_CaptureCameraPhoto;
        private BarButtonItem barButton_CaptureScreenCameraPhoto;
        private BarSubItem barSub_Rotation;
        private BarCheckItem barChk_Rotation0;
        private BarCheckItem barChk_Rotation90;
        private BarCheckItem barChk_Rotation180;
        private BarCheckItem barChk_Rotation270;

        public CameraViewUC()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// InitializeComponent must run first because it creates the check items set below.
        /// </summary>
        public CameraViewUC(int CameraNum, int rotation)
        {
            this.InitializeComponent();
            this.CameraNum = CameraNum;
            this.rotation = rotation;
            // For example, 180 checks the 180° item; an unlisted value such as 45 leaves the
            // designer's default 0° item checked while rotation stays 45.
            switch (this.rotation)
            {
                case 0:
                    this.barChk_Rotation0.Checked = true;
                    break;

                case 90:
                    this.barChk_Rotation90.Checked = true;
                    break;

                case 180:
                    this.barChk_Rotation180.Checked = true;
                    break;

                case 270:
                    this.barChk_Rotation270.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// For CameraNum 3 the caption becomes "[" + str_Camera + "-3]"; the timestamp text is
        /// cleared until the first image arrives.
        /// </summary>
        private void CameraViewUC_Load(object sender, EventArgs e)
        {
            this.lblCameraText.Text = "[" + this.str_Camera + "-" + this.CameraNum + "]";
            this.lbl_DateTime.Text = string.Empty;
        }

        /// <summary>
        /// The path and timestamp text are updated even when Image is null, in which case the
        /// previous picture stays on screen.
        /// </summary>
        internal void RefreshImage(Image Image, string ImagePath, DateTime Date, TimeSpan time)
        {
            this.ImagePath = ImagePath;
            if (Image != null)
            {
                // RotateFlip changes the bitmap in place, so the clone is taken first to keep the
                // unrotated pixels; the passed image itself is rotated and displayed.
                this.OriginalImage = (Image)Image.Clone();
                switch (this.rotation)
                {
                    case 90:
                        Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                        break;

                    case 180:
                        Image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                        break;

                    case 270:
                        Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                        break;
                }
                this.picCamera.Image = Image;
            }
            this.picCamera.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            // Uses the default string forms of the DateTime and the TimeSpan, followed by "(s)".
            this.lbl_DateTime.Text = Date + " " + time + "(s)";
            // This only ever shows the label; hiding it is left to ShowImageTimeText and
            // ResetCamera.
            if (this.timeONOFF)
            {
                this.lbl_DateTime.Visible = true;
            }
        }

        /// <summary>
        /// Re-renders the stored image at the current rotation; with no image stored it does
        /// nothing, and the new rotation applies to the next pushed image.
        /// </summary>
        private void RefreshImage()
        {
            if (this.OriginalImage != null)
            {
                // A fresh clone on each call means the rotations do not add up: choosing 90 and
                // then 180 shows a 180° turn, not 270°.
                Image originalImage = (Image)this.OriginalImage.Clone();
                switch (this.rotation)
                {
                    case 90:
                        originalImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
                        break;

                    case 180:
                        originalImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
                        break;

                    case 270:
                        originalImage.RotateFlip(RotateFlipType.Rotate270FlipNone);
                        break;
                }
                this.picCamera.Image = originalImage;
            }
        }

        /// <summary>
        /// Clearing the path hides the file items on the next right-click and turns the file
        /// actions into no-ops.
        /// </summary>
        internal void ResetCamera()
        {
            this.ImagePath = string.Empty;
            this.OriginalImage = null;
            this.picCamera.Image = null;
            this.lbl_DateTime.Visible = false;
        }

        /// <summary>
        /// Opens the image file with its shell-associated program.
        /// </summary>
        private void panelControl1_DoubleClick(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.ImagePath) && System.IO.File.Exists(this.ImagePath))
            {
                Process process = Process.Start(this.ImagePath);
            }
        }

        internal void ShowText(bool flag)
        {
            this.lblCameraText.Visible = flag;
        }

        internal void ShowImageTimeText(bool flag)
        {
            this.timeONOFF = flag;
            // Visible only when the display is enabled and an image path is set.
            this.lbl_DateTime.Visible = (this.timeONOFF && !string.IsNullOrEmpty(this.ImagePath)) ? true : false;
        }

        private void barButton_View_ItemClick(object sender, ItemClickEventArgs e)
        {
            if ((!string.IsNullOrEmpty(this.ImagePath) && System.IO.File.Exists(this.ImagePath)) && System.IO.File.Exists(this.ImagePath))
            {
                // The /select switch makes Explorer open the folder with this file highlighted;
                // the quotes keep paths with spaces intact.
                Process process = Process.Start("explorer.exe", "/n,/select," + "\"" + this.ImagePath + "\"");
            }
        }

        private void barButton_OpenWorkspace_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.ImagePath) && System.IO.File.Exists(this.ImagePath))
            {
                // Opens the folder that contains the image.
                Process.Start(System.IO.Path.GetDirectoryName(this.ImagePath));
            }
        }

        private void barButton_CopyWorkspace_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.ImagePath) && System.IO.File.Exists(this.ImagePath))
            {
                Clipboard.SetText(System.IO.Path.GetDirectoryName(this.ImagePath));
            }
        }

        private void barButton_CopyPath_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.ImagePath) && System.IO.File.Exists(this.ImagePath))
            {
                Clipboard.SetText(this.ImagePath);
            }
        }

        private void picCamera_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The four file items depend only on the path being non-empty; whether the file
                // exists is checked later, when an item is clicked.
                this.barButton_View.Visibility = this.barButton_CopyPath.Visibility = this.barButton_OpenWorkspace.Visibility = this.barButton_CopyWorkspace.Visibility = !string.IsNullOrEmpty(this.ImagePath) ? BarItemVisibility.Always : BarItemVisibility.Never;
                this.popupMenu_PictureEdit.ShowPopup(this.picCamera.PointToScreen(e.Location));
            }
        }

        private void barButton_CaptureCameraPhoto_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.SendCaptureCameraSignalToOtherAPIProvider(CameraType.Photo);
        }

        private void barButton_CaptureScreenCameraPhoto_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.SendCaptureCameraSignalToOtherAPIProvider(CameraType.Screen);
        }

        /// <summary>
        /// For each module GUID that the shell returns for the IDeviceProvider filter, it runs a
        /// delegate in that provider's context. The delegate sends "GetCameraPicture" with this
        /// control and the requested type, and its result is discarded.
        /// </summary>
        private void SendCaptureCameraSignalToOtherAPIProvider(CameraType type)
        {
            foreach (Guid moduleGUID in this._ShellResource.GetModulesGuidArray((IAutoGRAPHModule a) => (a is IDeviceProvider)))
            {
                object obj2 = this._ShellResource.ExecuteByAnotherProvider(delegate (IZennoDor _shell) {
                    _shell.SendMessage(this, "GetCameraPicture", type);
                    return null;
                }, moduleGUID);
            }
        }

        /// <summary>
        /// All four items are detached first so that the Checked assignments below do not call this
        /// handler again; they are attached again at the end.
        /// </summary>
        private void barChk_Rotation_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            this.barChk_Rotation0.CheckedChanged -= new ItemClickEventHandler(this.barChk_Rotation_CheckedChanged);
            this.barChk_Rotation90.CheckedChanged -= new ItemClickEventHandler(this.barChk_Rotation_CheckedChanged);
            this.barChk_Rotation180.CheckedChanged -= new ItemClickEventHandler(this.barChk_Rotation_CheckedChanged);
            this.barChk_Rotation270.CheckedChanged -= new ItemClickEventHandler(this.barChk_Rotation_CheckedChanged);
            // Clears all four items and then checks only the sender's item, so the items act as a
            // radio group. Clicking the item that is already checked leaves it checked.
            bool flag = this.barChk_Rotation180.Checked = this.barChk_Rotation270.Checked = false;
            bool flag2 = this.barChk_Rotation90.Checked = flag;
            this.barChk_Rotation0.Checked = flag2;
            if (sender == this.barChk_Rotation0)
            {
                this.barChk_Rotation0.Checked = true;
                this.rotation = 0;
            }
            else if (sender == this.barChk_Rotation90)
            {
                this.barChk_Rotation90.Checked = true;
                this.rotation = 90;
            }
            else if (sender == this.barChk_Rotation180)
            {
                this.barChk_Rotation180.Checked = true;
                this.rotation = 180;
            }
            else if (sender == this.barChk_Rotation270)
            {
                this.barChk_Rotation270.Checked = true;
                this.rotation = 270;
            }
            // The image is re-rendered before listeners are notified, so they see the new rotation
            // already applied.
            this.RefreshImage();
            OnSettingsChangedDelegate onSettingsChanged = this.OnSettingsChanged;
            if (onSettingsChanged != null)
            {
                onSettingsChanged();
            }
            this.barChk_Rotation0.CheckedChanged += new ItemClickEventHandler(this.barChk_Rotation_CheckedChanged);
            this.barChk_Rotation90.CheckedChanged += new ItemClickEventHandler(this.barChk_Rotation_CheckedChanged);
            this.barChk_Rotation180.CheckedChanged += new ItemClickEventHandler(this.barChk_Rotation_CheckedChanged);
            this.barChk_Rotation270.CheckedChanged += new ItemClickEventHandler(this.barChk_Rotation_CheckedChanged);
        }

        /// <summary>
        /// The components container owns the popup menu, the bar manager and the image collection,
        /// so disposing it releases them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the popup with the capture submenu, the rotation submenu and the four file items.
        /// Rotation items 0°, 90°, 180° and 270° use image indices 1 to 4, the capture submenu uses
        /// index 0, and all four rotation items are wired to one shared CheckedChanged handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CameraViewUC));
            this.picCamera = new DevExpress.XtraEditors.PictureEdit();
            this.lblCameraText = new DevExpress.XtraEditors.LabelControl();
            this.lbl_DateTime = new DevExpress.XtraEditors.LabelControl();
            this.popupMenu_PictureEdit = new PopupMenu(this.components);
            this.barButtonSubItem = new BarSubItem();
            this.barButton_CaptureCameraPhoto = new BarButtonItem();
            this.barButton_CaptureScreenCameraPhoto = new BarButtonItem();
            this.barSub_Rotation = new BarSubItem();
            this.barChk_Rotation0 = new BarCheckItem();
            this.barChk_Rotation90 = new BarCheckItem();
            this.barChk_Rotation180 = new BarCheckItem();
            this.barChk_Rotation270 = new BarCheckItem();
            this.barButton_View = new BarButtonItem();
            this.barButton_OpenWorkspace = new BarButtonItem();
            this.barButton_CopyWorkspace = new BarButtonItem();
            this.barButton_CopyPath = new BarButtonItem();
            this.barManager1 = new BarManager(this.components);
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.picCamera.Properties.BeginInit();
            this.popupMenu_PictureEdit.BeginInit();
            this.barManager1.BeginInit();
            this.imageCollection1.BeginInit();

            this.SuspendLayout();

            // 
            // picCamera
            // 
            this.picCamera.Dock = DockStyle.Fill;
            this.picCamera.Location = new System.Drawing.Point(0, 0);
            this.picCamera.Name = "picCamera";
            this.picCamera.Properties.AllowScrollOnMouseWheel = DevExpress.Utils.DefaultBoolean.False;
            this.picCamera.Properties.AllowZoomOnMouseWheel = DevExpress.Utils.DefaultBoolean.False;
            this.picCamera.Properties.ShowMenu = false;
            this.picCamera.Properties.ShowZoomSubMenu = DevExpress.Utils.DefaultBoolean.False;
            this.picCamera.Size = new Size(0x15b, 0x12e);
            this.picCamera.TabIndex = 0;
            this.picCamera.DoubleClick += new EventHandler(this.panelControl1_DoubleClick);
            this.picCamera.MouseClick += new MouseEventHandler(this.picCamera_MouseClick);
            // 
            // lblCameraText
            // 
            this.lblCameraText.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblCameraText.Location = new System.Drawing.Point(3, 3);
            this.lblCameraText.Name = "lblCameraText";
            this.lblCameraText.Size = new Size(0x2d, 0xf);
            this.lblCameraText.TabIndex = 1;
            this.lblCameraText.Text = "@@";
            // 
            // lbl_DateTime
            // 
            this.lbl_DateTime.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lbl_DateTime.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lbl_DateTime.Location = new System.Drawing.Point(3, 0x11c);
            this.lbl_DateTime.Name = "lbl_DateTime";
            this.lbl_DateTime.Size = new Size(5, 15);
            this.lbl_DateTime.TabIndex = 2;
            this.lbl_DateTime.Tag = "";
            this.lbl_DateTime.Text = " ";
            this.lbl_DateTime.Visible = false;
            // 
            // popupMenu_PictureEdit
            // 
            this.popupMenu_PictureEdit.LinksPersistInfo.AddRange(new LinkPersistInfo[] { 
                new LinkPersistInfo(this.barButtonSubItem), 
                new LinkPersistInfo(this.barSub_Rotation, true), 
                new LinkPersistInfo(this.barButton_View, true), 
                new LinkPersistInfo(this.barButton_CopyPath), 
                new LinkPersistInfo(this.barButton_OpenWorkspace), 
                new LinkPersistInfo(this.barButton_CopyWorkspace) });
            this.popupMenu_PictureEdit.Manager = this.barManager1;
            this.popupMenu_PictureEdit.Name = "popupMenu_PictureEdit";
            // 
            // barButtonSubItem
            // 
            this.barButtonSubItem.Caption = "排遗";
            this.barButtonSubItem.Id = 7;
            this.barButtonSubItem.ImageIndex = 0;
            this.barButtonSubItem.LinksPersistInfo.AddRange(new LinkPersistInfo[] { 
                new LinkPersistInfo(this.barButton_CaptureCameraPhoto), 
                new LinkPersistInfo(this.barButton_CaptureScreenCameraPhoto) });
            this.barButtonSubItem.Name = "barButtonSubItem";
            //
            // barButton_CaptureCameraPhoto
            // 
            this.barButton_CaptureCameraPhoto.Caption = "拍照";
            this.barButton_CaptureCameraPhoto.Id = 8;
            this.barButton_CaptureCameraPhoto.Name = "barButton_CaptureCameraPhoto";
            this.barButton_CaptureCameraPhoto.ItemClick += new ItemClickEventHandler(this.barButton_CaptureCameraPhoto_ItemClick);
            //
            // barButton_CaptureScreenCameraPhoto
            // 
            this.barButton_CaptureScreenCameraPhoto.Caption = "截图";
            this.barButton_CaptureScreenCameraPhoto.Id = 9;
            this.barButton_CaptureScreenCameraPhoto.Name = "barButton_CaptureScreenCameraPhoto";
            this.barButton_CaptureScreenCameraPhoto.ItemClick += new ItemClickEventHandler(this.barButton_CaptureScreenCameraPhoto_ItemClick);
            // 
            // barSub_Rotation
            // 
            this.barSub_Rotation.Caption = "旋转";
            this.barSub_Rotation.Id = 10;
            this.barSub_Rotation.LinksPersistInfo.AddRange(new LinkPersistInfo[] { 
                new LinkPersistInfo(this.barChk_Rotation0), 
                new LinkPersistInfo(this.barChk_Rotation90), 
                new LinkPersistInfo(this.barChk_Rotation180), 
                new LinkPersistInfo(this.barChk_Rotation270) });
            this.barSub_Rotation.Name = "barSub_Rotation";
            //
            // barChk_Rotation0
            // 
            this.barChk_Rotation0.BindableChecked = true;
            this.barChk_Rotation0.Caption = "0°";
            this.barChk_Rotation0.Checked = true;
            this.barChk_Rotation0.Id = 0x10;
            this.barChk_Rotation0.ImageIndex = 1;
            this.barChk_Rotation0.Name = "barChk_Rotation0";
            this.barChk_Rotation0.CheckedChanged += new ItemClickEventHandler(this.barChk_Rotation_CheckedChanged);
            //
            // barChk_Rotation90
            // 
            this.barChk_Rotation90.Caption = "90°";
            this.barChk_Rotation90.Id = 0x11;
            this.barChk_Rotation90.ImageIndex = 2;
            this.barChk_Rotation90.Name = "barChk_Rotation90";
            this.barChk_Rotation90.CheckedChanged += new ItemClickEventHandler(this.barChk_Rotation_CheckedChanged);
            //
            // barChk_Rotation180
            // 
            this.barChk_Rotation180.Caption = "180°";
            this.barChk_Rotation180.Id = 0x12;
            this.barChk_Rotation180.ImageIndex = 3;
            this.barChk_Rotation180.Name = "barChk_Rotation180";
            this.barChk_Rotation180.CheckedChanged += new ItemClickEventHandler(this.barChk_Rotation_CheckedChanged);
            //
            // barChk_Rotation270
            // 
            this.barChk_Rotation270.Caption = "270°";
            this.barChk_Rotation270.Id = 0x13;
            this.barChk_Rotation270.ImageIndex = 4;
            this.barChk_Rotation270.Name = "barChk_Rotation270";
            this.barChk_Rotation270.CheckedChanged += new ItemClickEventHandler(this.barChk_Rotation_CheckedChanged);
            //
            // barButton_View
            // 
            this.barButton_View.Caption = "查看";
            this.barButton_View.Id = 0;
            this.barButton_View.Name = "barButton_View";
            this.barButton_View.ItemClick += new ItemClickEventHandler(this.barButton_View_ItemClick);
            // 
            // barButton_OpenWorkspace
            // 
            this.barButton_OpenWorkspace.Caption = "打开所在文件夹";
            this.barButton_OpenWorkspace.Id = 1;
            this.barButton_OpenWorkspace.Name = "barButton_OpenWorkspace";
            this.barButton_OpenWorkspace.ItemClick += new ItemClickEventHandler(this.barButton_OpenWorkspace_ItemClick);
            // 
            // barButton_CopyWorkspace
            // 
            this.barButton_CopyWorkspace.Caption = "复制所在文件夹";
            this.barButton_CopyWorkspace.Id = 2;
            this.barButton_CopyWorkspace.Name = "barButton_CopyWorkspace";
            this.barButton_CopyWorkspace.ItemClick += new ItemClickEventHandler(this.barButton_CopyWorkspace_ItemClick);
            // 
            // barButton_CopyPath
            // 
            this.barButton_CopyPath.Caption = "复制路径";
            this.barButton_CopyPath.Id = 3;
            this.barButton_CopyPath.Name = "barButton_CopyPath";
            this.barButton_CopyPath.ItemClick += new ItemClickEventHandler(this.barButton_CopyPath_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageCollection1;
            this.barManager1.Items.AddRange(new BarItem[] { 
                this.barButton_View, this.barButton_OpenWorkspace, this.barButton_CopyWorkspace, this.barButton_CopyPath, this.barButtonSubItem, 
                this.barButton_CaptureCameraPhoto, this.barButton_CaptureScreenCameraPhoto, this.barSub_Rotation, this.barChk_Rotation0, this.barChk_Rotation90, 
                this.barChk_Rotation180, this.barChk_Rotation270 });
            this.barManager1.MaxItemId = 20;
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new Size(0x15b, 0);
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 0x12e);
            this.barDockControlBottom.Size = new Size(0x15b, 0);
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new Size(0, 0x12e);
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(0x15b, 0);
            this.barDockControlRight.Size = new Size(0, 0x12e);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream 
                = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));           
            this.imageCollection1.Images.SetKeyName(0, "memory.png");
            this.imageCollection1.Images.SetKeyName(1, "0.png");
            this.imageCollection1.Images.SetKeyName(2, "90.png");
            this.imageCollection1.Images.SetKeyName(3, "180.png");
            this.imageCollection1.Images.SetKeyName(4, "270.png");
            // 
            // this
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbl_DateTime);            
            this.Controls.Add(this.lblCameraText);
            this.Controls.Add(this.picCamera);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "panelControl1";
            this.Size = new Size(0x15b, 0x12e);
            this.Load += new EventHandler(this.CameraViewUC_Load);
           
            this.picCamera.Properties.EndInit();
            this.popupMenu_PictureEdit.EndInit();
            this.barManager1.EndInit();
            this.imageCollection1.EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
