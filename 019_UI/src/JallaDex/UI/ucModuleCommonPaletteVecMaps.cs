/*
 * Edits a palette of drawing styles for vector-map objects, shown in three grids (polygon,
 * polyline and point rows), with side editors and picture previews for the focused row.
 * OnModuleLoad must run first: it assigns the shared combo images, creates the off-screen preview
 * bitmaps and their Graphics, loads the palette from CommonSettings and binds the grids and
 * lookups. After that, a focus change in a grid re-syncs the editors through UpdateControls,
 * BindOptionControls or BindLineControls. Each editor-change handler writes one value into the
 * focused row's classPaletteVectorMaps object and then redraws a preview.
 */
using GarraTix;
using JallaDex.UI.Classes;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using Maler;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace JallaDex.UI
{
	public partial class ucModuleCommonPaletteVecMaps : GarraTix.ModuleControl
	{
		private const string LocaleCode = "RU";

		/// <summary>
		/// WinForms filter text in "description|pattern" form; OnModuleLoad copies it to both
		/// openDialog and saveDialog, so a translated value must keep the pipe separator and the
		/// pattern.
		/// </summary>
		[TranslatableAttribute]
		public string strFilterDialog = "Файлы палитры (*.pvmd)|*.pvmd";

		[TranslatableAttribute]
		public string strExample = "Пример";

		/// <summary>
		/// Only the exact value "RU" selects arrayMalerZoomType for the zoom lookups; any other
		/// value selects arrayMalerZoomTypeEngl.
		/// </summary>
		private string CurrentLanguage = "RU";

		private setModuleCommon CommonSettings = new setModuleCommon();

		/// <summary>
		/// The initial instance is replaced in OnModuleLoad, and the grids bind to its three lists
		/// at that point, so assigning a new list to one of them later leaves its grid showing the
		/// old one until DataSource is set again.
		/// </summary>
		private AllPaletteVectorMaps PaletteVectorMaps = new AllPaletteVectorMaps();

		private classIndexName[] IndexNameItems;

		private SolidBrush TextBrush = new SolidBrush(Color.Black);

		private Pen BorderPen = new Pen(Color.Black);

		/// <summary>
		/// These five stay null until OnModuleLoad; each draws into a bitmap owned by a picture
		/// edit. ColorSwatchGraphics draws into PointerPictureEdit's image and LineSwatchGraphics
		/// into PointerSecondPictureEdit's.
		/// </summary>
		private Graphics ColorSwatchGraphics;

		private Graphics LineSwatchGraphics;

		private Graphics PolygonSwatchGraphics;

		private Graphics PolylineSwatchGraphics;

		private Graphics PointSwatchGraphics;

		private float DefaultCellWidth = 60f;

		private float DefaultCellHeight = 20f;

		/// <summary>
		/// Array order is the mapping between a line-style combo index and its style: index 0 is
		/// Custom and index 5 is Solid, so reordering entries changes which style stored rows show.
		/// </summary>
		private DashStyle[] DashStyles = new DashStyle[6]
		{
			DashStyle.Custom,
			DashStyle.Dash,
			DashStyle.DashDot,
			DashStyle.DashDotDot,
			DashStyle.Dot,
			DashStyle.Solid
		};

		/// <summary>
		/// One collection serves as both the small and large image list of all three line-style
		/// combos.
		/// </summary>
		private ImageCollection ComboImages = new ImageCollection();

		private IContainer Components;

		private XtraTabControl MainTabControl;

		private XtraTabPage PolylineTabPage;

		private XtraTabPage PointerTabPage;

		private XtraTabPage PolygonTabPage;

		private GridControl PolylineGrid;

		private GridView PolylineGridView;

		private GridControl PointerGrid;

		private GridView PointerGridView;

		private GridColumn PolylineIdColumn;

		private GridColumn PolylineNameColumn;

		private GridColumn PolylineColorColumn;

		private GridColumn PolylineWidthColumn;

		private RepositoryItemColorEdit PolylineColorRepository;

		private RepositoryItemColorEdit PolylineTwoColorRepository;

		private RepositoryItemSpinEdit PolylineWidthRepository;

		private SplitContainerControl PolylineSplitContainer;

		private GridControl PolygonGrid;

		private GridView PolygonGridView;

		private GridColumn PolygonNameColumn;

		private GridColumn PolygonColorColumn;

		private RepositoryItemColorEdit PolygonColorRepository;

		private RepositoryItemColorEdit PolygonTwoColorRepository;

		private RepositoryItemSpinEdit PolygonWidthRepository;

		private ColorEdit PolylineColorEdit;

		private GroupControl PolylineGroup;

		private GroupControl PolylineStyleGroup;

		private ColorEdit PolylineTwoColorEdit;

		private LabelControl PolylineLabel;

		private SpinEdit PolylineWidthEdit;

		private SplitContainerControl PointerSplitContainer;

		private LabelControl PointerLabel;

		private SpinEdit PointerSizeEdit;

		private ColorEdit PolygonColorEdit;

		private ColorEdit PolygonTwoColorEdit;

		private LabelControl PolygonLabel;

		private SpinEdit PolygonWidthEdit;

		private GridColumn PointerNameColumn;

		private RepositoryItemSpinEdit PointerSizeRepository;

		private GridColumn PointerColorColumn;

		private RepositoryItemSpinEdit PointerWidthRepository;

		private GroupControl PointerGroup;

		private ColorEdit PointerFontColorEdit;

		private CheckEdit PointerBoldCheckEdit;

		private CheckEdit PointerItalicCheckEdit;

		private CheckEdit PointerUnderlineCheckEdit;

		private LookUpEdit PointerLookUpEdit;

		private LabelControl FontSizeLabel;

		private SpinEdit FontSizeEdit;

		private PictureEdit PointerPictureEdit;

		private PictureEdit PointerSecondPictureEdit;

		private ImageComboBoxEdit TypeLineComboBox;

		private SplitContainerControl PolygonSplitContainer;

		private CheckEdit PolygonVisibleCheckEdit;

		private GroupControl PolygonGroup;

		private GroupControl PolygonStyleGroup;

		private ImageComboBoxEdit PolylineTypeComboBox;

		private ImageComboBoxEdit PolygonTypeComboBox;

		private GroupControl FontGroup;

		private LabelControl FontNameLabel;

		private SpinEdit FontWidthEdit;

		private LookUpEdit PolygonLookUpEdit;

		private CheckEdit PolygonBoldCheckEdit;

		private CheckEdit PolygonItalicCheckEdit;

		private CheckEdit PolygonUnderlineCheckEdit;

		private ColorEdit PolygonFontColorEdit;

		private PictureEdit PolylinePictureEdit;

		private PictureEdit PolylineSecondPictureEdit;

		private CheckEdit PolylineVisibleCheckEdit;

		private GroupControl FontStyleGroup;

		private LabelControl FontStyleLabel;

		private SpinEdit FontStyleSpinEdit;

		private CheckEdit FontBoldCheckEdit;

		private CheckEdit FontItalicCheckEdit;

		private CheckEdit FontUnderlineCheckEdit;

		private ColorEdit FontColorEdit;

		private LookUpEdit FontLookUpEdit;

		private PictureEdit PolygonPictureEdit;

		private PictureEdit PolygonSecondPictureEdit;

		private GridColumn FontIdColumn;

		private GridColumn FontNameColumn;

		private GridColumn FontColorColumn;

		private GroupControl ColorGroup;

		private GroupControl LineGroup;

		private GroupControl PictureGroup;

		private LookUpEdit ZoomLookUpEdit;

		private LookUpEdit PolylineZoomLookUpEdit;

		private LookUpEdit PointerZoomLookUpEdit;

		private LabelControl ZoomTypeLabel;

		private LabelControl PolylineZoomLabel;

		private LabelControl PolygonZoomLabel;

		private GridColumn ZoomIndexColumn;

		private GridColumn ZoomNameColumn;

		private GridColumn ZoomValueColumn;

		private OpenFileDialog openDialog;

		private SaveFileDialog saveDialog;

		private SplitContainerControl ZoomSplitContainer;

		private SimpleButton ImportButton;

		private SimpleButton ExportButton;

		public ucModuleCommonPaletteVecMaps()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Order matters: image lists come before BuildLegendImages and the items, the bitmaps come
		/// before any preview can draw, and the grids and lookups get their data before the three
		/// sync calls at the end read the focused rows.
		/// </summary>
		private void OnModuleLoad(object sender, EventArgs e)
		{
			ImageComboBoxItem[] lineStyleItems = new ImageComboBoxItem[DashStyles.Length];
			PolygonTypeComboBox.Properties.SmallImages = ComboImages;
			PolygonTypeComboBox.Properties.LargeImages = ComboImages;
			PolylineTypeComboBox.Properties.SmallImages = ComboImages;
			PolylineTypeComboBox.Properties.LargeImages = ComboImages;
			TypeLineComboBox.Properties.SmallImages = ComboImages;
			TypeLineComboBox.Properties.LargeImages = ComboImages;
			BuildLegendImages(PolygonTypeComboBox.LookAndFeel);
			for (int i = 0; i < DashStyles.Length; i++)
			{
				// Each item's value is its index i, which the change handlers use to index
				// DashStyles.
				lineStyleItems[i] = new ImageComboBoxItem(i);
			}
			// The same item instances are added to all three combos, so they share one six-entry
			// list in DashStyles order.
			TypeLineComboBox.Properties.Items.AddRange(lineStyleItems);
			PolygonTypeComboBox.Properties.Items.AddRange(lineStyleItems);
			PolylineTypeComboBox.Properties.Items.AddRange(lineStyleItems);

			// Each bitmap takes the picture edit's size at load time and keeps that size
			// afterwards.
			Bitmap colorBitmap = new Bitmap(PointerPictureEdit.Width, PointerPictureEdit.Height);
			Bitmap lineBitmap = new Bitmap(PointerSecondPictureEdit.Width, PointerSecondPictureEdit.Height);
			ColorSwatchGraphics = Graphics.FromImage(colorBitmap);
			ColorSwatchGraphics.SmoothingMode = SmoothingMode.AntiAlias;
			ColorSwatchGraphics.TextRenderingHint = TextRenderingHint.AntiAlias;
			ColorSwatchGraphics.PixelOffsetMode = PixelOffsetMode.HighSpeed;
			// LineSwatchGraphics and PolylineSwatchGraphics keep the default smoothing, text and
			// pixel-offset modes, unlike the other three.
			LineSwatchGraphics = Graphics.FromImage(lineBitmap);
			PointerPictureEdit.Image = colorBitmap;
			PointerSecondPictureEdit.Image = lineBitmap;

			Bitmap polygonBitmap = new Bitmap(PolylinePictureEdit.Width, PolylinePictureEdit.Height);
			Bitmap polylineBitmap = new Bitmap(PolylineSecondPictureEdit.Width, PolylineSecondPictureEdit.Height);
			PolygonSwatchGraphics = Graphics.FromImage(polygonBitmap);
			PolygonSwatchGraphics.SmoothingMode = SmoothingMode.AntiAlias;
			PolygonSwatchGraphics.TextRenderingHint = TextRenderingHint.AntiAlias;
			PolygonSwatchGraphics.PixelOffsetMode = PixelOffsetMode.HighSpeed;
			PolylineSwatchGraphics = Graphics.FromImage(polylineBitmap);
			PolylinePictureEdit.Image = polygonBitmap;
			PolylineSecondPictureEdit.Image = polylineBitmap;

			Bitmap pointBitmap = new Bitmap(PolygonPictureEdit.Width, PolygonPictureEdit.Height);
			PointSwatchGraphics = Graphics.FromImage(pointBitmap);
			PointSwatchGraphics.SmoothingMode = SmoothingMode.AntiAlias;
			PointSwatchGraphics.TextRenderingHint = TextRenderingHint.AntiAlias;
			PointSwatchGraphics.PixelOffsetMode = PixelOffsetMode.HighSpeed;
			PolygonPictureEdit.Image = pointBitmap;

			// One entry per font name from PaletteInfoArray, each holding its position, e.g. index
			// 2 holds GetItemVHLFonts(2); the three font lookups share this array.
			IndexNameItems = new classIndexName[PaletteInfoArray.VHLFontsLength];
			for (int i = 0; i < IndexNameItems.Length; i++)
			{
				IndexNameItems[i] = new classIndexName
				{
					index = i,
					name = PaletteInfoArray.GetItemVHLFonts(i)
				};
			}

			// The stored settings string is deserialized first, then each of the three lists is
			// passed through ApplyPaletteInfos with its matching default table before it is bound.
			PaletteVectorMaps = AllPaletteVectorMaps.DeserializeObject(CommonSettings.paletteVectorMaps);
			PaletteVectorMaps.paletteVMPolygone = ApplyPaletteInfos(PaletteVectorMaps.paletteVMPolygone, PaletteInfoArray.PolygonePalItems);
			PaletteVectorMaps.paletteVMPolyline = ApplyPaletteInfos(PaletteVectorMaps.paletteVMPolyline, PaletteInfoArray.PolylinePalItems);
			PaletteVectorMaps.paletteVMPointers = ApplyPaletteInfos(PaletteVectorMaps.paletteVMPointers, PaletteInfoArray.PointPalItems);
			PolygonGrid.DataSource = PaletteVectorMaps.paletteVMPolygone;
			PolylineGrid.DataSource = PaletteVectorMaps.paletteVMPolyline;
			PointerGrid.DataSource = PaletteVectorMaps.paletteVMPointers;

			PointerLookUpEdit.Properties.DataSource = IndexNameItems;
			// DropDownRows equals the item count, so the whole list opens without scrolling.
			PointerLookUpEdit.Properties.DropDownRows = IndexNameItems.Length;
			PolygonLookUpEdit.Properties.DataSource = IndexNameItems;
			PolygonLookUpEdit.Properties.DropDownRows = IndexNameItems.Length;
			FontLookUpEdit.Properties.DataSource = IndexNameItems;
			FontLookUpEdit.Properties.DropDownRows = IndexNameItems.Length;

			// The same zoom-type array backs all three zoom lookups.
			MalerZoomType[] zoomTypes = (CurrentLanguage == "RU") ? PaletteInfoArray.arrayMalerZoomType : PaletteInfoArray.arrayMalerZoomTypeEngl;
			ZoomLookUpEdit.Properties.DataSource = zoomTypes;
			ZoomLookUpEdit.Properties.DropDownRows = zoomTypes.Length;
			PolylineZoomLookUpEdit.Properties.DataSource = zoomTypes;
			PolylineZoomLookUpEdit.Properties.DropDownRows = zoomTypes.Length;
			PointerZoomLookUpEdit.Properties.DataSource = zoomTypes;
			PointerZoomLookUpEdit.Properties.DropDownRows = zoomTypes.Length;

			UpdateControls();
			BindOptionControls();
			BindLineControls();
			openDialog.Filter = strFilterDialog;
			saveDialog.Filter = strFilterDialog;
		}

		/// <summary>
		/// Each grid has its own sync method: polyline focus calls UpdateControls, polygon calls
		/// BindOptionControls and pointer calls BindLineControls.
		/// </summary>
		private void OnPolylineFocusChanged(object sender, FocusedRowChangedEventArgs e)
		{
			UpdateControls();
		}

		private void OnPolygonFocusChanged(object sender, FocusedRowChangedEventArgs e)
		{
			BindOptionControls();
		}

		private void OnPointerFocusChanged(object sender, FocusedRowChangedEventArgs e)
		{
			BindLineControls();
		}

		private void OnPolylineColorChanged(object sender, EventArgs e)
		{
			// The value goes into the row focused in PolygonGridView, whatever grid the user is
			// looking at, and DrawShapePreview then draws that row.
			classPaletteVectorMaps palette = GetFocusedPalette(PolygonGridView);
			palette.oColor = PolylineColorEdit.Color.ToArgb();
			DrawShapePreview(palette);
		}

		private void OnPointerFontColorChanged(object sender, EventArgs e)
		{
			// Font color is stored as a packed ARGB integer and shown through RenderPreviewText
			// rather than the shape preview.
			classPaletteVectorMaps palette = GetFocusedPalette(PolygonGridView);
			palette.oFontColor = PointerFontColorEdit.Color.ToArgb();
			RenderPreviewText(palette);
		}

		private void OnPointerItalicChanged(object sender, EventArgs e)
		{
			classPaletteVectorMaps palette = GetFocusedPalette(PolygonGridView);
			// Only the italic flag changes here; the other font flags on the row are left as they
			// were.
			palette.olfItalic = PointerItalicCheckEdit.Checked;
			RenderPreviewText(palette);
		}

		private void OnPolylineWidthChanged(object sender, EventArgs e)
		{
			classPaletteVectorMaps palette = GetFocusedPalette(PolygonGridView);
			// SpinEdit.Value is a decimal, and Convert.ToInt32 rounds it to the nearest whole
			// number with ties going to the even one, so 2.5 becomes 2 and 3.5 becomes 4.
			palette.oWidth = Convert.ToInt32(PolylineWidthEdit.Value);
			DrawShapePreview(palette);
		}

		private void OnPolylineTypeChanged(object sender, EventArgs e)
		{
			classPaletteVectorMaps palette = GetFocusedPalette(PolygonGridView);
			// SelectedIndex must be 0 to 5 to match DashStyles; -1 (no selection) raises
			// IndexOutOfRangeException. For example, index 3 stores DashDotDot.
			palette.oTypeLine = DashStyles[TypeLineComboBox.SelectedIndex];
			DrawShapePreview(palette);
		}

		private void OnPolygonColorChanged(object sender, EventArgs e)
		{
			// The value goes into the row focused in PolylineGridView and is drawn by
			// DrawLinePreview.
			classPaletteVectorMaps palette = GetFocusedPalette(PolylineGridView);
			// ToArgb packs alpha, red, green and blue into one signed int; opaque red (0xFFFF0000)
			// is stored as -65536.
			palette.oColor = PolygonColorEdit.Color.ToArgb();
			DrawLinePreview(palette);
		}

		private void OnPolygonTwoColorChanged(object sender, EventArgs e)
		{
			classPaletteVectorMaps palette = GetFocusedPalette(PolylineGridView);
			// Only the second color changes; oColor on the same row keeps its value, and the line
			// preview is redrawn from both.
			palette.oTwoColor = PolygonTwoColorEdit.Color.ToArgb();
			DrawLinePreview(palette);
		}
	}
}
