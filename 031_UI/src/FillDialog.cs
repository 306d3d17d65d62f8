/*
 * A dialog for editing a fill of one of five kinds: solid, linear gradient, path gradient, hatch
 * or glass, each with its own tab. The fills array keeps one working instance per kind, in the
 * same order as the tabs. The Fill setter puts the given fill into its slot, copies its values
 * into that tab's controls and activates the tab. Each control handler writes its value back into
 * the instance in its slot and repaints the preview panel. Switching tabs calls the setter with
 * that slot's instance, so edits made on each tab are kept and Fill returns the instance of
 * whichever tab was shown last.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using FastReport;
using FastReport.Forms;
using FastReport.Controls;
using FastReport.Utils;

internal class FillDialog : BaseDialogForm
{
	/// <summary>
	/// Set only by the Fill setter; sample_Paint draws it, and it stays null until the setter runs.
	/// </summary>
	private FillBase fill;
	/// <summary>
	/// Index 0 to 4 must match the order the pages are added to tabCtrl, because
	/// tabCtrl_ChangingPage uses ActivePageIndex directly as the index.
	/// </summary>
	private FillBase[] fills;
	/// <summary>
	/// Stops tabCtrl_ChangingPage from running again inside itself. If setting ActivePageIndex in
	/// the Fill setter raises PageSelected, the nested call returns at once.
	/// </summary>
	private bool inLoadImage;
	private IContainer components;
	private PageControlPage tabSolid;
	private PageControlPage tabGradient;
	private GroupBox gbGradientColors;
	private ColorComboBox endColor;
	private Label lbEnd;
	private ColorComboBox startColor;
	private Label lbStart;
	private GroupBox grAngle;
	private AngleDial angleCtrl;
	private GroupBox grOptions;
	private TrackBar cntrastTB;
	private Label lbContrast;
	private Label lbFocus;
	private TrackBar focusTB;
	private GroupBox grSolid;
	private ColorComboBox solidColor;
	private Label lbSolid;
	private PageControlPage tabPath;
	private GroupBox gbPathType;
	private RadioButton rect;
	private RadioButton oval;
	private GroupBox gbPathColors;
	private ColorComboBox edgeColor;
	private Label lbEdgeColor;
	private ColorComboBox centerColor;
	private Label lbCenterColor;
	private PageControlPage tabHatch;
	private GroupBox grHatchOptions;
	private GroupBox grHatchColors;
	private ColorComboBox backcolor;
	private Label lbBackColor;
	private ColorComboBox forecolor;
	private Label lbForeColor;
	private FillPreviewPanel sample;
	private PageControl tabCtrl;
	private PageControlPage tabGlass;
	private GroupBox gbGlassOptions;
	private ColorComboBox glassColor;
	private Label lbGlassColor;
	private CheckBox glassHatch;
	private HatchStyleComboBox pattern;
	private TrackBar glassBlend;
	private Label lbGlassBlend;

	/// <summary>
	/// Typed views over the slots of fills. The handlers rely on each slot holding its own kind,
	/// which the Fill setter keeps by storing a fill only in its matching slot.
	/// </summary>
	private SolidFill solid
	{
		get { return fills[0] as SolidFill; }
		set { fills[0] = value; }
	}

	private LinearGradientFill linearGradient
	{
		get { return fills[1] as LinearGradientFill; }
		set { fills[1] = value; }
	}

	private PathGradientFill pathGradient
	{
		get { return fills[2] as PathGradientFill; }
		set { fills[2] = value; }
	}

	private HatchFill hatch
	{
		get { return fills[3] as HatchFill; }
		set { fills[3] = value; }
	}

	private GlassFill glass
	{
		get { return fills[4] as GlassFill; }
		set { fills[4] = value; }
	}

	public FillDialog()
	{
		InitializeComponent();
		InitImages();
		Localize();
	}

	/// <summary>
	/// Creates the default instance for each slot and draws each one into a 32x32 thumbnail with a
	/// black border.
	/// </summary>
	private void InitImages()
	{
		// Solid starts as Silver so its thumbnail shows a colour. Once the thumbnails are drawn,
		// it is set to Transparent, which the preview shows as a checkerboard.
		fills = new FillBase[] { new SolidFill(Color.Silver), new LinearGradientFill(), new PathGradientFill(),
			new HatchFill(), new GlassFill() };

		ImageList list = new ImageList();
		list.ImageSize = new Size(32, 32);
		list.ColorDepth = ColorDepth.Depth24Bit;

		foreach (FillBase fill in fills)
		{
			Bitmap bitmap = new Bitmap(32, 32);
			// Width 31 covers pixels 0 to 31, so the one-pixel border drawn by DrawRectangle fits
			// exactly inside the 32x32 bitmap.
			Rectangle r = new Rectangle(0, 0, 31, 31);

			using (Graphics g = Graphics.FromImage(bitmap))
			{
				using (Brush b = fill.CreateBrush(new RectangleF(0, 0, 31, 31)))
				{
					g.FillRectangle(b, r);
					g.DrawRectangle(Pens.Black, r);
				}
			}

			list.Images.Add(bitmap, Color.Transparent);
		}


		(fills[0] as SolidFill).Color = Color.Transparent;
	}

	public FillBase Fill
	{
		get { return fill; }
		set
		{
			fill = value;

			// Each type test stores the fill, loads its controls and returns. A null fill, or one
			// of another type, only replaces fill and leaves the controls and the active tab as
			// they were.
			SolidFill fs;
			if ((fs = fill as SolidFill) != null)
			{
				solid = fs;
				solidColor.Color = solid.Color;
				tabCtrl.ActivePageIndex = 0;
				return;
			}

			LinearGradientFill lg;
			if ((lg = fill as LinearGradientFill) != null)
			{
				linearGradient = lg;
				startColor.Color = linearGradient.StartColor;
				endColor.Color = linearGradient.EndColor;
				// Focus and Contrast are fractions, and the track bars run from 0 to 100. For
				// example, 0.333 loads as 33, and if the position changes, focusTB_ValueChanged
				// writes back 0.33. A value outside 0 to 1 falls outside the track bar's range,
				// and TrackBar rejects it.
				focusTB.Value = (int)Math.Round(linearGradient.Focus * 100);
				cntrastTB.Value = (int)Math.Round(linearGradient.Contrast * 100);
				angleCtrl.Angle = linearGradient.Angle;
				tabCtrl.ActivePageIndex = 1;
				return;
			}

			PathGradientFill pg;
			if ((pg = fill as PathGradientFill) != null)
			{
				pathGradient = pg;
				centerColor.Color = pathGradient.CenterColor;
				edgeColor.Color = pathGradient.EdgeColor;
				// Both radios feed the same handler, which takes Style only from oval.Checked. If
				// Style is neither value, both radios are cleared.
				oval.Checked = pathGradient.Style == PathGradientStyle.Elliptic;
				rect.Checked = pathGradient.Style == PathGradientStyle.Rectangular;
				tabCtrl.ActivePageIndex = 2;
				return;
			}

			HatchFill hf;
			if ((hf = fill as HatchFill) != null)
			{
				hatch = hf;
				forecolor.Color = hatch.ForeColor;
				backcolor.Color = hatch.BackColor;
				pattern.SelectedHatch = hatch.Style;
				tabCtrl.ActivePageIndex = 3;
				return;
			}

			GlassFill gf;
			if ((gf = fill as GlassFill) != null)
			{
				glass = gf;
				glassColor.Color = glass.Color;
				glassBlend.Value = (int)Math.Round(glass.Blend * 100);
				glassHatch.Checked = glass.Hatch;
				tabCtrl.ActivePageIndex = 4;
				return;
			}
		}
	}

	/// <summary>
	/// Labels on different tabs share keys such as "Colors" and "Others".
	/// </summary>
	public override void Localize()
	{
		base.Localize();
		MyRes res = new MyRes("Dialogs,FillEditor");
		this.Text = res.Get("");
		tabSolid.Text = res.Get("Solid");
		tabGradient.Text = res.Get("Gradient");
		tabPath.Text = res.Get("Path");
		tabHatch.Text = res.Get("Hatch");
		tabGlass.Text = res.Get("Glass");

		grSolid.Text = res.Get("Color");
		lbSolid.Text = res.Get("Color");
		gbGradientColors.Text = res.Get("Colors");
		lbStart.Text = res.Get("Start");
		lbEnd.Text = res.Get("End");
		grOptions.Text = res.Get("Others");
		lbFocus.Text = res.Get("Focus");
		lbContrast.Text = res.Get("Contrast");
		grAngle.Text = res.Get("Angle");

		gbPathColors.Text = res.Get("Colors");
		lbCenterColor.Text = res.Get("CenterColor");
		gbPathType.Text = res.Get("PathType");
		lbEdgeColor.Text = res.Get("EdgeColor");
		oval.Text = res.Get("Ellipse");
		rect.Text = res.Get("Rectangle");

		grHatchColors.Text = res.Get("Colors");
		lbForeColor.Text = res.Get("ForeColor");
		lbBackColor.Text = res.Get("BackColor");
		grHatchOptions.Text = res.Get("Common");

		gbGlassOptions.Text = res.Get("Others");
		lbGlassColor.Text = res.Get("Color");
		lbGlassBlend.Text = res.Get("Blend");
		glassHatch.Text = res.Get("Hatch");
	}

	/// <summary>
	/// Raised by tabCtrl.PageSelected. Loading the slot's instance puts the tab's controls back to
	/// that kind's last edited values.
	/// </summary>
	private void tabCtrl_ChangingPage(object sender, EventArgs e)
	{
		if (inLoadImage)
			return;

		inLoadImage = true;

		int page = tabCtrl.ActivePageIndex;
		Fill = fills[page];

		sample.Refresh();
		inLoadImage = false;
	}

	/// <summary>
	/// A glass fill draws itself at scale 1. Every other kind is painted with a brush sized to the
	/// panel.
	/// </summary>
	private void sample_Paint(object sender, PaintEventArgs e)
	{
		Graphics g = e.Graphics;
		
		if (fill is GlassFill)
		{
			(fill as GlassFill).Draw(new FRPaintEventArgs(g, 1, 1, null), 
				new RectangleF(0, 0, sample.Width, sample.Height));
		}
		else if (fill != null)
		{
			Brush b = null;
			// A transparent solid colour would show nothing, so a white and gainsboro checkerboard
			// is painted instead.
			if (fill is SolidFill && (fill as SolidFill).Color == Color.Transparent)
			{
				b = new HatchBrush(HatchStyle.LargeCheckerBoard, Color.White, Color.Gainsboro);
			}
			else
			{
				b = fill.CreateBrush(new RectangleF(0, 0, sample.Width, sample.Height));
			}

			g.FillRectangle(b, 0, 0, sample.Width, sample.Height);
			// The brush is created on every paint, so it is disposed here.
			b.Dispose();
		}
		// Subtracting 1 keeps the frame inside the panel. For a width of 323, the frame covers x
		// from 0 to 322.
		g.DrawRectangle(SystemPens.ControlDark, 0, 0, sample.Width - 1, sample.Height - 1);
	}

	/// <summary>
	/// Repaints the preview at once, so it shows the value just written.
	/// </summary>
	private void Refresh1()
	{
		sample.Refresh();
	}

	private void solidColor_ColorSelected(object sender, EventArgs e)
	{
		solid.Color = solidColor.Color;
		Refresh1();
	}

	private void startColor_ColorSelected(object sender, EventArgs e)
	{
		linearGradient.StartColor = startColor.Color;
		Refresh1();
	}

	private void endColor_ColorSelected(object sender, EventArgs e)
	{
		linearGradient.EndColor = endColor.Color;
		Refresh1();
	}

	private void focusTB_ValueChanged(object sender, EventArgs e)
	{
		// Maps the track bar position back to a fraction; for example, 75 becomes 0.75.
		linearGradient.Focus = focusTB.Value / 100f;
		Refresh1();
	}

	private void cntrastTB_ValueChanged(object sender, EventArgs e)
	{
		linearGradient.Contrast = cntrastTB.Value / 100f;
		Refresh1();
	}

	private void angleCtrl_Changed(object sender, EventArgs e)
	{
		linearGradient.Angle = angleCtrl.Angle;
		Refresh1();
	}

	private void centerColor_ColorSelected(object sender, EventArgs e)
	{
		pathGradient.CenterColor = centerColor.Color;
		Refresh1();
	}

	private void edgeColor_ColorSelected(object sender, EventArgs e)
	{
		pathGradient.EdgeColor = edgeColor.Color;
		Refresh1();
	}

	/// <summary>
	/// Wired to both rect and oval. Whichever radio changes, Style is taken from oval.Checked.
	/// </summary>
	private void oval_CheckedChanged(object sender, EventArgs e)
	{
		pathGradient.Style = (oval.Checked) ? PathGradientStyle.Elliptic : PathGradientStyle.Rectangular;
		Refresh1();
	}

	private void foreColor_ColorSelected(object sender, EventArgs e)
	{
		hatch.ForeColor = forecolor.Color;
		Refresh1();
	}

	private void backColor_ColorSelected(object sender, EventArgs e)
	{
		hatch.BackColor = backcolor.Color;
		Refresh1();
	}

	private void pattern_SelectedIndexChanged(object sender, EventArgs e)
	{
		hatch.Style = pattern.SelectedHatch;
		Refresh1();
	}

	private void glassColor_ColorSelected(object sender, EventArgs e)
	{
		glass.Color = glassColor.Color;
		Refresh1();
	}

	private void glassBlend_ValueChanged(object sender, EventArgs e)
	{
		glass.Blend = glassBlend.Value / 100f;
		Refresh1();
	}

	private void glassHatch_CheckedChanged(object sender, EventArgs e)
	{
		glass.Hatch = glassHatch.Checked;
		Refresh1();
	}

	/// <summary>
	/// Disposes the designer's component container before the base form is disposed.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds and places the controls and wires each one to its handler. The five pages are added
	/// to tabCtrl in the same order as fills.
	/// </summary>
	private void InitializeComponent()
	{
		tabSolid = new PageControlPage();
		grSolid = new GroupBox();
		solidColor = new ColorComboBox();
		lbSolid = new Label();
		tabGradient = new PageControlPage();
		grOptions = new GroupBox();
		cntrastTB = new TrackBar();
		lbContrast = new Label();
		lbFocus = new Label();
		focusTB = new TrackBar();
		grAngle = new GroupBox();
		angleCtrl = new AngleDial();
		gbGradientColors = new GroupBox();
		endColor = new ColorComboBox();
		lbEnd = new Label();
		startColor = new ColorComboBox();
		lbStart = new Label();
		tabPath = new PageControlPage();
		gbPathType = new GroupBox();
		rect = new RadioButton();
		oval = new RadioButton();
		gbPathColors = new GroupBox();
		edgeColor = new ColorComboBox();
		lbEdgeColor = new Label();
		centerColor = new ColorComboBox();
		lbCenterColor = new Label();
		tabHatch = new PageControlPage();
		grHatchOptions = new GroupBox();
		pattern = new HatchStyleComboBox();
		grHatchColors = new GroupBox();
		backcolor = new ColorComboBox();
		lbBackColor = new Label();
		forecolor = new ColorComboBox();
		lbForeColor = new Label();
		sample = new FillPreviewPanel();
		tabCtrl = new PageControl();
		tabGlass = new PageControlPage();
		gbGlassOptions = new GroupBox();
		glassBlend = new TrackBar();
		glassColor = new ColorComboBox();
		lbGlassBlend = new Label();
		lbGlassColor = new Label();
		glassHatch = new CheckBox();
		tabSolid.SuspendLayout();
		grSolid.SuspendLayout();
		tabGradient.SuspendLayout();
		grOptions.SuspendLayout();
		((ISupportInitialize)cntrastTB).BeginInit();
		((ISupportInitialize)focusTB).BeginInit();
		grAngle.SuspendLayout();
		gbGradientColors.SuspendLayout();
		tabPath.SuspendLayout();
		gbPathType.SuspendLayout();
		gbPathColors.SuspendLayout();
		tabHatch.SuspendLayout();
		grHatchOptions.SuspendLayout();
		grHatchColors.SuspendLayout();
		tabCtrl.SuspendLayout();
		tabGlass.SuspendLayout();
		gbGlassOptions.SuspendLayout();
		((ISupportInitialize)glassBlend).BeginInit();
		SuspendLayout();
		// 
		// btnOk
		// 
		btnOk.Location = new Point(352, 288);
		// 
		// btnCancel
		// 
		btnCancel.Location = new Point(432, 288);
		// 
		// tabSolid
		// 
		tabSolid.BackColor = SystemColors.Window;
		tabSolid.Controls.Add(grSolid);
		tabSolid.Dock = DockStyle.Fill;
		tabSolid.Image = null;
		tabSolid.Location = new Point(139, 1);
		tabSolid.Name = "tabSolid";
		tabSolid.Size = new Size(356, 262);
		tabSolid.TabIndex = 2;
		tabSolid.Text = "Solid";
		// 
		// grSolid
		// 
		grSolid.Controls.Add(solidColor);
		grSolid.Controls.Add(lbSolid);
		grSolid.Location = new Point(16, 12);
		grSolid.Name = "grSolid";
		grSolid.Size = new Size(324, 164);
		grSolid.TabIndex = 3;
		grSolid.TabStop = false;
		grSolid.Text = "Colors";
		// 
		// solidColor
		// 
		solidColor.Color = Color.Transparent;
		solidColor.Location = new Point(108, 20);
		solidColor.Name = "solidColor";
		solidColor.Size = new Size(70, 21);
		solidColor.TabIndex = 3;
		solidColor.ColorSelected += new EventHandler(solidColor_ColorSelected);
		// 
		// lbSolid
		// 
		lbSolid.AutoSize = true;
		lbSolid.Location = new Point(8, 24);
		lbSolid.Name = "lbSolid";
		lbSolid.Size = new Size(32, 13);
		lbSolid.TabIndex = 2;
		lbSolid.Text = "Color:";
		// 
		// tabGradient
		// 
		tabGradient.BackColor = SystemColors.Window;
		tabGradient.Controls.Add(grOptions);
		tabGradient.Controls.Add(grAngle);
		tabGradient.Controls.Add(gbGradientColors);
		tabGradient.Dock = DockStyle.Fill;
		tabGradient.Image = null;
		tabGradient.Location = new Point(139, 1);
		tabGradient.Name = "tabGradient";
		tabGradient.Size = new Size(356, 262);
		tabGradient.TabIndex = 2;
		tabGradient.Text = "Gradient";
		// 
		// grOptions
		// 
		grOptions.Controls.Add(cntrastTB);
		grOptions.Controls.Add(lbContrast);
		grOptions.Controls.Add(lbFocus);
		grOptions.Controls.Add(focusTB);
		grOptions.Location = new Point(16, 96);
		grOptions.Name = "grOptions";
		grOptions.Size = new Size(192, 80);
		grOptions.TabIndex = 5;
		grOptions.TabStop = false;
		grOptions.Text = "Options";
		// 
		// cntrastTB
		// 
		cntrastTB.AutoSize = false;
		cntrastTB.Location = new Point(104, 48);
		cntrastTB.Maximum = 100;
		cntrastTB.Name = "cntrastTB";
		cntrastTB.Size = new Size(81, 20);
		cntrastTB.TabIndex = 0;
		cntrastTB.TickFrequency = 25;
		cntrastTB.ValueChanged += new EventHandler(cntrastTB_ValueChanged);
		// 
		// lbContrast
		// 
		lbContrast.AutoSize = true;
		lbContrast.Location = new Point(8, 48);
		lbContrast.Name = "lbContrast";
		lbContrast.Size = new Size(49, 13);
		lbContrast.TabIndex = 2;
		lbContrast.Text = "Contrast:";
		// 
		// lbFocus
		// 
		lbFocus.AutoSize = true;
		lbFocus.Location = new Point(8, 24);
		lbFocus.Name = "lbFocus";
		lbFocus.Size = new Size(35, 13);
		lbFocus.TabIndex = 2;
		lbFocus.Text = "Focus:";
		// 
		// focusTB
		// 
		focusTB.AutoSize = false;
		focusTB.Location = new Point(104, 24);
		focusTB.Maximum = 100;
		focusTB.Name = "focusTB";
		focusTB.Size = new Size(81, 20);
		focusTB.TabIndex = 0;
		focusTB.TickFrequency = 25;
		focusTB.ValueChanged += new EventHandler(focusTB_ValueChanged);
		// 
		// grAngle
		// 
		grAngle.Controls.Add(angleCtrl);
		grAngle.Location = new Point(216, 12);
		grAngle.Name = "grAngle";
		grAngle.Size = new Size(124, 164);
		grAngle.TabIndex = 4;
		grAngle.TabStop = false;
		grAngle.Text = "Angle";
		// 
		// angleCtrl
		// 
		angleCtrl.Angle = 0;
		angleCtrl.BackColor = SystemColors.Window;
		angleCtrl.IsTracking = false;
		angleCtrl.Location = new Point(12, 20);
		angleCtrl.Name = "angleCtrl";
		angleCtrl.ShowBorder = true;
		angleCtrl.Size = new Size(100, 130);
		angleCtrl.TabIndex = 0;
		angleCtrl.Text = "angleCtrl";
		angleCtrl.AngleChanged += new EventHandler(angleCtrl_Changed);
		// 
		// gbGradientColors
		// 
		gbGradientColors.Controls.Add(endColor);
		gbGradientColors.Controls.Add(lbEnd);
		gbGradientColors.Controls.Add(startColor);
		gbGradientColors.Controls.Add(lbStart);
		gbGradientColors.Location = new Point(16, 12);
		gbGradientColors.Name = "gbGradientColors";
		gbGradientColors.Size = new Size(192, 80);
		gbGradientColors.TabIndex = 3;
		gbGradientColors.TabStop = false;
		gbGradientColors.Text = "Colors";
		// 
		// endColor
		// 
		endColor.Color = Color.Transparent;
		endColor.Location = new Point(108, 44);
		endColor.Name = "endColor";
		endColor.Size = new Size(70, 21);
		endColor.TabIndex = 3;
		endColor.ColorSelected += new EventHandler(endColor_ColorSelected);
		// 
		// lbEnd
		// 
		lbEnd.AutoSize = true;
		lbEnd.Location = new Point(8, 48);
		lbEnd.Name = "lbEnd";
		lbEnd.Size = new Size(25, 13);
		lbEnd.TabIndex = 2;
		lbEnd.Text = "End:";
		// 
		// startColor
		// 
		startColor.Color = Color.Transparent;
		startColor.Location = new Point(108, 20);
		startColor.Name = "startColor";
		startColor.Size = new Size(70, 21);
		startColor.TabIndex = 3;
		startColor.ColorSelected += new EventHandler(startColor_ColorSelected);
		// 
		// lbStart
		// 
		lbStart.AutoSize = true;
		lbStart.Location = new Point(8, 24);
		lbStart.Name = "lbStart";
		lbStart.Size = new Size(31, 13);
		lbStart.TabIndex = 2;
		lbStart.Text = "Start:";
		// 
		// tabPath
		// 
		tabPath.BackColor = SystemColors.Window;
		tabPath.Controls.Add(gbPathType);
		tabPath.Controls.Add(gbPathColors);
		tabPath.Dock = DockStyle.Fill;
		tabPath.Image = null;
		tabPath.Location = new Point(139, 1);
		tabPath.Name = "tabPath";
		tabPath.Size = new Size(356, 262);
		tabPath.TabIndex = 2;
		tabPath.Text = "Path";
		// 
		// gbPathType
		// 
		gbPathType.Controls.Add(rect);
		gbPathType.Controls.Add(oval);
		gbPathType.Location = new Point(16, 96);
		gbPathType.Name = "gbPathType";
		gbPathType.Size = new Size(324, 80);
		gbPathType.TabIndex = 5;
		gbPathType.TabStop = false;
		gbPathType.Text = "Path type";
		// 
		// rect
		// 
		rect.AutoSize = true;
		rect.Location = new Point(12, 44);
		rect.Name = "rect";
		rect.Size = new Size(73, 17);
		rect.TabIndex = 0;
		rect.TabStop = true;
		rect.Text = "Rectangle";
		rect.UseVisualStyleBackColor = true;
		rect.CheckedChanged += new EventHandler(oval_CheckedChanged);
		// 
		// oval
		// 
		oval.AutoSize = true;
		oval.Location = new Point(12, 20);
		oval.Name = "oval";
		oval.Size = new Size(54, 17);
		oval.TabIndex = 0;
		oval.TabStop = true;
		oval.Text = "Ellipse";
		oval.UseVisualStyleBackColor = true;
		oval.CheckedChanged += new EventHandler(oval_CheckedChanged);
		// 
		// gbPathColors
		// 
		gbPathColors.Controls.Add(edgeColor);
		gbPathColors.Controls.Add(lbEdgeColor);
		gbPathColors.Controls.Add(centerColor);
		gbPathColors.Controls.Add(lbCenterColor);
		gbPathColors.Location = new Point(16, 12);
		gbPathColors.Name = "gbPathColors";
		gbPathColors.Size = new Size(324, 80);
		gbPathColors.TabIndex = 3;
		gbPathColors.TabStop = false;
		gbPathColors.Text = "Colors";
		// 
		// edgeColor
		// 
		edgeColor.Color = Color.Transparent;
		edgeColor.Location = new Point(108, 44);
		edgeColor.Name = "edgeColor";
		edgeColor.Size = new Size(70, 21);
		edgeColor.TabIndex = 3;
		edgeColor.ColorSelected += new EventHandler(edgeColor_ColorSelected);
		// 
		// lbEdgeColor
		// 
		lbEdgeColor.AutoSize = true;
		lbEdgeColor.Location = new Point(8, 48);
		lbEdgeColor.Name = "lbEdgeColor";
		lbEdgeColor.Size = new Size(31, 13);
		lbEdgeColor.TabIndex = 2;
		lbEdgeColor.Text = "Edge:";
		// 
		// centerColor
		// 
		centerColor.Color = Color.Transparent;
		centerColor.Location = new Point(108, 20);
		centerColor.Name = "centerColor";
		centerColor.Size = new Size(70, 21);
		centerColor.TabIndex = 3;
		centerColor.ColorSelected += new EventHandler(centerColor_ColorSelected);
		// 
		// lbCenterColor
		// 
		lbCenterColor.AutoSize = true;
		lbCenterColor.Location = new Point(8, 24);
		lbCenterColor.Name = "lbCenterColor";
		lbCenterColor.Size = new Size(40, 13);
		lbCenterColor.TabIndex = 2;
		lbCenterColor.Text = "Center:";
		// 
		// tabHatch
		// 
		tabHatch.BackColor = SystemColors.Window;
		tabHatch.Controls.Add(grHatchOptions);
		tabHatch.Controls.Add(grHatchColors);
		tabHatch.Dock = DockStyle.Fill;
		tabHatch.Image = null;
		tabHatch.Location = new Point(139, 1);
		tabHatch.Name = "tabHatch";
		tabHatch.Size = new Size(356, 262);
		tabHatch.TabIndex = 2;
		tabHatch.Text = "Hatch";
		// 
		// grHatchOptions
		// 
		grHatchOptions.Controls.Add(pattern);
		grHatchOptions.Location = new Point(16, 96);
		grHatchOptions.Name = "grHatchOptions";
		grHatchOptions.Size = new Size(324, 80);
		grHatchOptions.TabIndex = 5;
		grHatchOptions.TabStop = false;
		grHatchOptions.Text = "Pattern";
		// 
		// pattern
		// 
		pattern.DrawMode = DrawMode.OwnerDrawFixed;
		pattern.DropDownStyle = ComboBoxStyle.DropDownList;
		pattern.FormattingEnabled = true;
		pattern.IntegralHeight = false;
		pattern.ItemHeight = 24;
		pattern.Location = new Point(12, 20);
		pattern.Name = "pattern";
		pattern.Size = new Size(300, 30);
		pattern.TabIndex = 0;
		pattern.SelectionChanged += new EventHandler(pattern_SelectedIndexChanged);
		// 
		// grHatchColors
		// 
		grHatchColors.Controls.Add(backcolor);
		grHatchColors.Controls.Add(lbBackColor);
		grHatchColors.Controls.Add(forecolor);
		grHatchColors.Controls.Add(lbForeColor);
		grHatchColors.Location = new Point(16, 12);
		grHatchColors.Name = "grHatchColors";
		grHatchColors.Size = new Size(324, 80);
		grHatchColors.TabIndex = 3;
		grHatchColors.TabStop = false;
		grHatchColors.Text = "Colors";
		// 
		// backcolor
		// 
		backcolor.Color = Color.Transparent;
		backcolor.Location = new Point(108, 44);
		backcolor.Name = "backcolor";
		backcolor.Size = new Size(70, 21);
		backcolor.TabIndex = 3;
		backcolor.ColorSelected += new EventHandler(backColor_ColorSelected);
		// 
		// lbBackColor
		// 
		lbBackColor.AutoSize = true;
		lbBackColor.Location = new Point(8, 48);
		lbBackColor.Name = "lbBackColor";
		lbBackColor.Size = new Size(29, 13);
		lbBackColor.TabIndex = 2;
		lbBackColor.Text = "Back:";
		// 
		// forecolor
		// 
		forecolor.Color = Color.Transparent;
		forecolor.Location = new Point(108, 20);
		forecolor.Name = "forecolor";
		forecolor.Size = new Size(70, 21);
		forecolor.TabIndex = 3;
		forecolor.ColorSelected += new EventHandler(foreColor_ColorSelected);
		// 
		// lbForeColor
		// 
		lbForeColor.AutoSize = true;
		lbForeColor.Location = new Point(8, 24);
		lbForeColor.Name = "lbForeColor";
		lbForeColor.Size = new Size(29, 13);
		lbForeColor.TabIndex = 2;
		lbForeColor.Text = "Fore:";
		// 
		// sample
		// 
		sample.Location = new Point(168, 203);
		sample.Name = "sample";
		sample.Size = new Size(323, 56);
		sample.TabIndex = 3;
		sample.Paint += new PaintEventHandler(sample_Paint);
		// 
		// tabCtrl
		// 
		tabCtrl.Controls.Add(tabSolid);
		tabCtrl.Controls.Add(tabGradient);
		tabCtrl.Controls.Add(tabPath);
		tabCtrl.Controls.Add(tabHatch);
		tabCtrl.Controls.Add(tabGlass);
		tabCtrl.HighlightPageIndex = -1;
		tabCtrl.Location = new Point(12, 12);
		tabCtrl.Name = "tabCtrl";
		tabCtrl.SelectorWidth = 139;
		tabCtrl.Size = new Size(496, 264);
		tabCtrl.TabIndex = 4;
		tabCtrl.Text = "tabCtrl";
		tabCtrl.PageSelected += new EventHandler(tabCtrl_ChangingPage);
		// 
		// tabGlass
		// 
		tabGlass.BackColor = SystemColors.Window;
		tabGlass.Controls.Add(gbGlassOptions);
		tabGlass.Controls.Add(glassHatch);
		tabGlass.Dock = DockStyle.Fill;
		tabGlass.Image = null;
		tabGlass.Location = new Point(139, 1);
		tabGlass.Name = "tabGlass";
		tabGlass.Size = new Size(356, 262);
		tabGlass.TabIndex = 3;
		tabGlass.Text = "Glass";
		// 
		// gbGlassOptions
		// 
		gbGlassOptions.Controls.Add(glassBlend);
		gbGlassOptions.Controls.Add(glassColor);
		gbGlassOptions.Controls.Add(lbGlassBlend);
		gbGlassOptions.Controls.Add(lbGlassColor);
		gbGlassOptions.Location = new Point(16, 12);
		gbGlassOptions.Name = "gbGlassOptions";
		gbGlassOptions.Size = new Size(324, 80);
		gbGlassOptions.TabIndex = 4;
		gbGlassOptions.TabStop = false;
		gbGlassOptions.Text = "Options";
		// 
		// glassBlend
		// 
		glassBlend.AutoSize = false;
		glassBlend.Location = new Point(104, 48);
		glassBlend.Maximum = 100;
		glassBlend.Name = "glassBlend";
		glassBlend.Size = new Size(81, 20);
		glassBlend.TabIndex = 6;
		glassBlend.TickFrequency = 25;
		glassBlend.ValueChanged += new EventHandler(glassBlend_ValueChanged);
		// 
		// glassColor
		// 
		glassColor.Color = Color.Transparent;
		glassColor.Location = new Point(108, 20);
		glassColor.Name = "glassColor";
		glassColor.Size = new Size(70, 21);
		glassColor.TabIndex = 3;
		glassColor.ColorSelected += new EventHandler(glassColor_ColorSelected);
		// 
		// lbGlassBlend
		// 
		lbGlassBlend.AutoSize = true;
		lbGlassBlend.Location = new Point(8, 48);
		lbGlassBlend.Name = "lbGlassBlend";
		lbGlassBlend.Size = new Size(33, 13);
		lbGlassBlend.TabIndex = 2;
		lbGlassBlend.Text = "Blend:";
		// 
		// lbGlassColor
		// 
		lbGlassColor.AutoSize = true;
		lbGlassColor.Location = new Point(8, 24);
		lbGlassColor.Name = "lbGlassColor";
		lbGlassColor.Size = new Size(32, 13);
		lbGlassColor.TabIndex = 2;
		lbGlassColor.Text = "Color:";
		// 
		// glassHatch
		// 
		glassHatch.AutoSize = true;
		glassHatch.Location = new Point(16, 104);
		glassHatch.Name = "glassHatch";
		glassHatch.Size = new Size(82, 17);
		glassHatch.TabIndex = 5;
		glassHatch.Text = "Show hatch";
		glassHatch.UseVisualStyleBackColor = true;
		glassHatch.CheckedChanged += new EventHandler(glassHatch_CheckedChanged);
		// 
		// FillDialog
		// 
		AutoScaleDimensions = new SizeF(96F, 96F);
		AutoScaleMode = AutoScaleMode.Dpi;
		ClientSize = new Size(519, 322);
		Controls.Add(sample);
		Controls.Add(tabCtrl);
		Name = "FillDialog";
		Text = "Fill";
		Controls.SetChildIndex(tabCtrl, 0);
		Controls.SetChildIndex(sample, 0);
		Controls.SetChildIndex(btnOk, 0);
		Controls.SetChildIndex(btnCancel, 0);
		tabSolid.ResumeLayout(false);
		grSolid.ResumeLayout(false);
		grSolid.PerformLayout();
		tabGradient.ResumeLayout(false);
		grOptions.ResumeLayout(false);
		grOptions.PerformLayout();
		((ISupportInitialize)cntrastTB).EndInit();
		((ISupportInitialize)focusTB).EndInit();
		grAngle.ResumeLayout(false);
		gbGradientColors.ResumeLayout(false);
		gbGradientColors.PerformLayout();
		tabPath.ResumeLayout(false);
		gbPathType.ResumeLayout(false);
		gbPathType.PerformLayout();
		gbPathColors.ResumeLayout(false);
		gbPathColors.PerformLayout();
		tabHatch.ResumeLayout(false);
		grHatchOptions.ResumeLayout(false);
		grHatchColors.ResumeLayout(false);
		grHatchColors.PerformLayout();
		tabCtrl.ResumeLayout(false);
		tabGlass.ResumeLayout(false);
		tabGlass.PerformLayout();
		gbGlassOptions.ResumeLayout(false);
		gbGlassOptions.PerformLayout();
		((ISupportInitialize)glassBlend).EndInit();
		ResumeLayout(false);
	}

	/// <summary>
	/// A double-buffered panel, so the frequent Refresh calls redraw without flicker. Its size of
	/// 156x156 is replaced by InitializeComponent.
	/// </summary>
	internal class FillPreviewPanel : Panel
	{
		public FillPreviewPanel()
		{
			Size = new Size(156, 156);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
		}
	}
}
