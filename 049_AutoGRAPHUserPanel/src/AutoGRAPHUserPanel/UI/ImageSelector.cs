using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.WinExplorer;
using DevExpress.XtraGrid.Views.WinExplorer.ViewInfo;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using GarraTix.Extenders;

namespace AutoGRAPHUserPanel.UI;

/// <summary>
/// Диалог выбора изображения
/// 
/// </summary>
public class ImageSelector : XtraForm
{
    private readonly Size maxSize;

    /// <summary>
    /// Максимальный размер, используемый для рисования
    /// </summary>
    public Size MaxSize => maxSize;

    private Image selectedImage;
    private IContainer components;
    private SimpleButton btnOk;
    private SimpleButton btnCancel;
    private GridControl gridControl1;
    private WinExplorerView winExplorerView1;

    /// <summary>
    /// Выбранная картинка
    /// </summary>
    public Image SelectedImage { get => selectedImage; private set => selectedImage = value; }

    [Obsolete("Используй с параметром", true)]
    public ImageSelector()
    {
        InitializeComponent();
    }

    public ImageSelector(System.Collections.Generic.IList<Image> images, Size maxSize)
    {
        InitializeComponent();
        this.maxSize = maxSize;
        // Items are drawn at up to this size; the designer default of 32x32 applies only until
        // this line runs.
        winExplorerView1.OptionsViewStyles.Medium.ImageSize = MaxSize;
        // Each row is the Image itself, so row objects can be cast back to Image.
        gridControl1.DataSource = images;
    }

    private void winExplorerView1_CustomDrawItem(object sender, WinExplorerViewCustomDrawItemEventArgs e)
    {
        // Draws the default item first, and the image is then drawn on top of it.
        e.Draw();
        Image image = (Image)e.ItemInfo.Row.RowKey;
        Size imageSize = image.Size;
        // Centres the image at its own pixel size inside the item's image area.
        Rectangle imageBounds = e.ImageBounds.GetCenteredRectangleUnscale(imageSize.Width, imageSize.Height);
        e.Graphics.DrawImage(image, imageBounds);
        // Stops the view drawing the item a second time over the custom image.
        e.Handled = true;
    }

    private void btnOk_Click(object sender, System.EventArgs e)
    {
        // Uses the first selected row; with no selection the dialog stays open.
        int[] selectedRows = winExplorerView1.GetSelectedRows();
        if (selectedRows.Length == 0)
            return;
        SelectedImage = (Image)winExplorerView1.GetRow(selectedRows[0]);
        DialogResult = DialogResult.OK;
        Close();
    }

    private void btnCancel_Click(object sender, System.EventArgs e)
    {
        // Cancel always leaves SelectedImage null, so callers can test it instead of DialogResult.
        SelectedImage = null;
        DialogResult = DialogResult.Cancel;
        Close();
    }

    private void winExplorerView1_DoubleClick(object sender, System.EventArgs e)
    {
        DXMouseEventArgs ea = (DXMouseEventArgs)e;
        if (sender is not WinExplorerView view)
            return;
        // A double-click on empty space is ignored; only a hit on an item confirms, going through
        // the same path as OK.
        if (GetItemInPoint(view, ea.Location) != null)
            btnOk.PerformClick();
    }

    /// <summary>
    /// <para>Returns a DataRow item in the specified view at the specified point.</para>
    /// </summary>
    /// 
    /// <param name="view">A WinExplorerView object on which to perform the search.</param>
    /// <param name="pointIntoView">The point in the View at which to search.If you use the mouse coordinates, the Point should be converted to View coordinates</param>
    /// 
    /// <returns>A DataRow object that is at the specified point. Null (Nothing in Visual Basic) if no rows are at the specified location.</returns>
    public static object GetItemInPoint(WinExplorerView view, Point pointIntoView)
    {
        // Retrieve the dataRow handle at the point.
        var dataRowHandle = GetRowHandleInPoint(view, pointIntoView);
        if (!dataRowHandle.HasValue)
            return null;
        else
            // Retrieve the data row.
            return view.DataController.GetRow(dataRowHandle.Value);
    }
    /// <summary>
    /// <para>Gets the handle of the row in the specified view that is located at the specified point.</para>
    /// </summary>
    /// 
    /// <param name="view">A WinExplorerView object on which to perform the search.</param>
    /// <param name="pointIntoView">The point in the View at which to search.</param>
    /// 
    /// <returns>Null if nothing was found at the specified location; otherwise, the required row handle.</returns>
    public static int? GetRowHandleInPoint(WinExplorerView view, Point pointIntoView)
    {
        // Retrieve the item hit info information.
        WinExplorerViewHitInfo hitInfo = view.CalcHitInfo(pointIntoView);
        // Clicks between or outside items give no handle, so the caller receives null.
        if (hitInfo.InItem)// Return the row handle.
            return hitInfo.RowHandle;

        return null;
    }

    /// <summary>
    /// Освобождение ресурсов
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    void InitializeComponent()
    {
        this.btnOk = new SimpleButton
        {
            Anchor = AnchorStyles.Bottom | AnchorStyles.Right,
            Location = new Point(269, 294),
            Name = StringResources.LookupString(33963),
            Size = new Size(75, 23),
            TabIndex = 9,
            Text = "Ок",
        };
        this.btnOk.Click += new System.EventHandler(this.btnOk_Click);

        this.btnCancel = new SimpleButton
        {
            Anchor = AnchorStyles.Bottom | AnchorStyles.Right,
            DialogResult = System.Windows.Forms.DialogResult.Cancel,
            Location = new Point(350, 294),
            Name = StringResources.LookupString(33941),
            Size = new Size(75, 23),
            TabIndex = 10,
            Text = "Отмена",
        };

        this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

        this.gridControl1 = new GridControl();
        this.winExplorerView1 = new WinExplorerView();
        ((ISupportInitialize)this.gridControl1).BeginInit();
        ((ISupportInitialize)this.winExplorerView1).BeginInit();
        this.SuspendLayout();

        // 
        // winExplorerView1
        //Настройка View
        // 
        this.winExplorerView1.GridControl = this.gridControl1;
        this.winExplorerView1.Name = StringResources.LookupString(33892);
        this.winExplorerView1.OptionsView.Style = WinExplorerViewStyle.Medium;
        this.winExplorerView1.OptionsViewStyles.Medium.SelectionDrawMode = SelectionDrawMode.Default;
        this.winExplorerView1.OptionsViewStyles.Medium.ImageSize = new Size(32, 32);
        this.winExplorerView1.CustomDrawItem += winExplorerView1_CustomDrawItem;
        this.winExplorerView1.DoubleClick += new System.EventHandler(this.winExplorerView1_DoubleClick);

        // 
        // gridControl1
        //Создание Control
        // 
        this.gridControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.gridControl1.Location = new Point(5, 5);
        this.gridControl1.MainView = this.winExplorerView1;
        this.gridControl1.Name = StringResources.LookupString(33879);
        this.gridControl1.Size = new Size(420, 283);
        this.gridControl1.TabIndex = 0;
        //Привязка View к Control
        this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                this.winExplorerView1});

        // 
        // ImageSelector
        //Форма
        // 
        AcceptButton = this.btnOk;
        AutoScaleDimensions = new SizeF(96F, 96F);
        AutoScaleMode = AutoScaleMode.Dpi;
        CancelButton = this.btnCancel;
        ClientSize = new Size(430, 322);
        this.Controls.Add(this.gridControl1);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnOk);
        this.IconOptions.ShowIcon = false;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringResources.LookupString(33930);
        this.Padding = new System.Windows.Forms.Padding(2);
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = StringResources.LookupString(33912);
        ((ISupportInitialize)this.gridControl1).EndInit();
        ((ISupportInitialize)this.winExplorerView1).EndInit();
        this.ResumeLayout(false);
    }
}
