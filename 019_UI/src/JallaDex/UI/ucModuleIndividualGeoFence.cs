/*
 * A settings page for geofence display: it moves values between a setModuleIndividual object and
 * its radio groups, check boxes and font track bar, and shows a font-size preview.
 * GetControlSettings rebuilds the private st from the incoming object and fills the controls.
 * SetControlSettings writes the control values back into the object it is given. The track bar
 * value is stored in st and drives DrawHeight, which paints into the bitmap and Graphics created
 * in the constructor.
 */
using GarraTix;
using GarraTix.UI;
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JallaDex.UI;

public class ucModuleIndividualGeoFence : ModuleControl
{
	[Translatable]
	public string strExample = "Example";

	private setModuleIndividual st = new setModuleIndividual();

	/// <summary>
	/// Centre of the preview bitmap, used to centre the sample text.
	/// </summary>
	private float HalfHeight;

	private float HalfWidth;

	/// <summary>
	/// Draws into the bitmap shown by pcbExampleText and is reused by every DrawHeight call.
	/// </summary>
	private Graphics graph;

	private IContainer components;

	private LabelControl labelControl1;

	private RadioGroup lishb;

	private CheckEdit chbHideText;

	private RadioGroup lisDAGF;

	private LabelControl labelControl3;

	private CheckEdit chbDisableOptDraw;

	private TrackBarControl tbChangeFont;

	private LabelControl labelControl2;

	private PictureEdit pcbExampleText;

	private CheckEdit chbLastView;

	public ucModuleIndividualGeoFence()
	{
		InitializeComponent();
		// This must run after InitializeComponent, which sets pcbExampleText to 120x32, giving
		// HalfWidth 60 and HalfHeight 16.
		Bitmap bitmap = new Bitmap(pcbExampleText.Width, pcbExampleText.Height);
		graph = Graphics.FromImage(bitmap);
		pcbExampleText.Image = bitmap;
		HalfWidth = bitmap.Width / 2f;
		HalfHeight = bitmap.Height / 2f;
	}

	private void ucModuleIndividualGeoFence_GetControlSettings(object sender, ControlSettingsEventArgs e)
	{
		setModuleIndividual setModuleIndividual = e.SettingsObject as setModuleIndividual;
		setModuleIndividual setModuleIndividual2 = setModuleIndividual;
		if (setModuleIndividual2 != null)
		{
			st = new setModuleIndividual(setModuleIndividual2);
			lishb.SelectedIndex = (int)st.geoFenceNameStatus;
			chbHideText.Checked = st.IsChpTextTopMost;
			// If both flags are true, index 1 wins.
			lisDAGF.SelectedIndex = (st.EnableAdjustScaleGeoFence ? 1 : (st.EnableAdjustScaleGeoFences ? 2 : 0));
			chbDisableOptDraw.Checked = st.IsDisableOptimalDrawingGfLine;
			tbChangeFont.EditValue = st.chpSizeFontName;
			chbLastView.Checked = st.IsPreviousViewGeoFence;
		}
	}

	private void ucModuleIndividualGeoFence_SetControlSettings(object sender, ControlSettingsEventArgs e)
	{
		setModuleIndividual setModuleIndividual = e.SettingsObject as setModuleIndividual;
		setModuleIndividual setModuleIndividual2;
		if ((setModuleIndividual2 = setModuleIndividual) == null)
		{
			return;
		}
		// The index and the enum are cast both ways, so the item order here must stay in step with
		// GetControlSettings.
		setModuleIndividual2.geoFenceNameStatus = (GeoFenceNameStatus)lishb.SelectedIndex;
		setModuleIndividual2.IsChpTextTopMost = chbHideText.Checked;
		int selectedIndex = lisDAGF.SelectedIndex;
		// Index 1 and 2 each set exactly one flag. Any other index, including -1 for no selection,
		// clears both.
		if (selectedIndex == 1)
		{
			setModuleIndividual2.EnableAdjustScaleGeoFence = true;
			setModuleIndividual2.EnableAdjustScaleGeoFences = false;
		}
		else
		{
			if (selectedIndex == 2)
			{
				setModuleIndividual2.EnableAdjustScaleGeoFence = false;
				setModuleIndividual2.EnableAdjustScaleGeoFences = true;
			}
			else
			{
				setModuleIndividual2.EnableAdjustScaleGeoFence = false;
				setModuleIndividual2.EnableAdjustScaleGeoFences = false;
			}
		}
		setModuleIndividual2.IsDisableOptimalDrawingGfLine = chbDisableOptDraw.Checked;
		setModuleIndividual2.chpSizeFontName = (int)tbChangeFont.EditValue;
		setModuleIndividual2.IsPreviousViewGeoFence = chbLastView.Checked;
	}

	private void ucModuleIndividualGeoFence_Load(object sender, EventArgs e)
	{
		// This makes the first preview use the track bar's current value, whose designer default
		// is 8.
		st.chpSizeFontName = (int)tbChangeFont.EditValue;
		DrawHeight();
	}

	private void tbChangeFont_EditValueChanged(object sender, EventArgs e)
	{
		st.chpSizeFontName = (int)tbChangeFont.EditValue;
		DrawHeight();
	}

	/// <summary>
	/// Example: sample text measuring 40x14 in the 120x32 bitmap is placed at x=40, y=9. Invalidate
	/// is needed because the bitmap changes in place, so without it the picture edit would not
	/// repaint.
	/// </summary>
	private void DrawHeight()
	{
		graph.Clear(Color.Transparent);
		Font font = new Font("Times New Roman", st.chpSizeFontName);
		SizeF size = graph.MeasureString(strExample, font);
		float y = HalfHeight - size.Height / 2f;
		float x = HalfWidth - size.Width / 2f;
		graph.FillRectangle(Brushes.Red, x, y, size.Width, size.Height);
		graph.DrawString(strExample, font, Brushes.White, x, y);
		pcbExampleText.Invalidate();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// This also wires ValueChanged, Load and the settings Get/Set handlers.
	/// </summary>
	private void InitializeComponent()
	{
		this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
		this.lishb = new DevExpress.XtraEditors.RadioGroup();
		this.chbLastView = new DevExpress.XtraEditors.CheckEdit();
		this.chbHideText = new DevExpress.XtraEditors.CheckEdit();
		this.lisDAGF = new DevExpress.XtraEditors.RadioGroup();
		this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
		this.chbDisableOptDraw = new DevExpress.XtraEditors.CheckEdit();
		this.tbChangeFont = new DevExpress.XtraEditors.TrackBarControl();
		this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
		this.pcbExampleText = new DevExpress.XtraEditors.PictureEdit();
		((System.ComponentModel.ISupportInitialize)this.lishb.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)this.chbLastView.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)this.chbHideText.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)this.lisDAGF.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)this.chbDisableOptDraw.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)this.tbChangeFont).BeginInit();
		((System.ComponentModel.ISupportInitialize)this.tbChangeFont.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)this.pcbExampleText.Properties).BeginInit();
		base.SuspendLayout();
		this.labelControl1.Location = new System.Drawing.Point(3, 3);
		this.labelControl1.Name = "labelControl1";
		this.labelControl1.Size = new System.Drawing.Size(59, 13);
		this.labelControl1.TabIndex = 0;
		this.labelControl1.Text = "Показывать";
		this.lishb.EditValue = 1;
		this.lishb.Location = new System.Drawing.Point(3, 22);
		this.lishb.Name = "lrgShowNameBorderGF";
		this.lishb.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
		this.lishb.Properties.Appearance.Options.UseBackColor = true;
		this.lishb.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		this.lishb.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[3]
		{
			new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "не показывать"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "сверху"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "сбоку")
		});
		this.lishb.Size = new System.Drawing.Size(540, 74);
		this.lishb.TabIndex = 1;
		this.chbLastView.Location = new System.Drawing.Point(3, 289);
		this.chbLastView.Name = "chbLastView";
		this.chbLastView.Properties.Caption = "Запоминать предыдущий вид геозоны";
		this.chbLastView.Size = new System.Drawing.Size(517, 20);
		this.chbLastView.TabIndex = 9;
		this.chbHideText.Location = new System.Drawing.Point(3, 102);
		this.chbHideText.Name = "chbHideText";
		this.chbHideText.Properties.Caption = "Скрывать текст, при перекрывании";
		this.chbHideText.Size = new System.Drawing.Size(282, 20);
		this.chbHideText.TabIndex = 2;
		this.lisDAGF.EditValue = 0;
		this.lisDAGF.Location = new System.Drawing.Point(3, 184);
		this.lisDAGF.Name = "lrgDAGF";
		this.lisDAGF.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
		this.lisDAGF.Properties.Appearance.Options.UseBackColor = true;
		this.lisDAGF.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		this.lisDAGF.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[3]
		{
			new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "геозона не адаптируется"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "адаптировать геозону"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "адаптировать несколько геозон")
		});
		this.lisDAGF.Size = new System.Drawing.Size(540, 74);
		this.lisDAGF.TabIndex = 3;
		this.labelControl3.Location = new System.Drawing.Point(3, 165);
		this.labelControl3.Name = "labelControl3";
		this.labelControl3.Size = new System.Drawing.Size(37, 13);
		this.labelControl3.TabIndex = 4;
		this.labelControl3.Text = "Карты:";
		this.chbDisableOptDraw.Location = new System.Drawing.Point(3, 264);
		this.chbDisableOptDraw.Name = "chbDisableOptDraw";
		this.chbDisableOptDraw.Properties.Caption = "Отключить опт. прорисовку линий геозон";
		this.chbDisableOptDraw.Size = new System.Drawing.Size(517, 20);
		this.chbDisableOptDraw.TabIndex = 5;
		this.tbChangeFont.EditValue = 8;
		this.tbChangeFont.Location = new System.Drawing.Point(78, 127);
		this.tbChangeFont.Name = "tbChangeFont";
		this.tbChangeFont.Properties.AutoSize = false;
		this.tbChangeFont.Properties.LabelAppearance.Options.UseTextOptions = true;
		this.tbChangeFont.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		this.tbChangeFont.Properties.LargeChange = 1;
		this.tbChangeFont.Properties.Maximum = 15;
		this.tbChangeFont.Properties.Minimum = 6;
		this.tbChangeFont.Size = new System.Drawing.Size(132, 32);
		this.tbChangeFont.TabIndex = 6;
		this.tbChangeFont.Value = 8;
		this.tbChangeFont.ValueChanged += new System.EventHandler(tbChangeFont_EditValueChanged);
		this.labelControl2.Location = new System.Drawing.Point(3, 137);
		this.labelControl2.Name = "labelControl2";
		this.labelControl2.Size = new System.Drawing.Size(47, 13);
		this.labelControl2.TabIndex = 7;
		this.labelControl2.Text = "Шрифт:";
		this.pcbExampleText.Location = new System.Drawing.Point(216, 127);
		this.pcbExampleText.Name = "pcbExampleText";
		this.pcbExampleText.Properties.ReadOnly = true;
		this.pcbExampleText.Size = new System.Drawing.Size(120, 32);
		this.pcbExampleText.TabIndex = 8;
		base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		base.Controls.Add(this.chbLastView);
		base.Controls.Add(this.pcbExampleText);
		base.Controls.Add(this.labelControl2);
		base.Controls.Add(this.tbChangeFont);
		base.Controls.Add(this.chbDisableOptDraw);
		base.Controls.Add(this.labelControl3);
		base.Controls.Add(this.lisDAGF);
		base.Controls.Add(this.chbHideText);
		base.Controls.Add(this.lishb);
		base.Controls.Add(this.labelControl1);
		base.Name = "ucModuleGstb";
		base.SettingsGroupIndex = 1;
		this.Text = "Общее";
		base.Size = new System.Drawing.Size(546, 426);
		base.GetControlSettings += new GarraTix.ControlSettingsEventHandler(ucModuleIndividualGeoFence_GetControlSettings);
		base.SetControlSettings += new GarraTix.ControlSettingsEventHandler(ucModuleIndividualGeoFence_SetControlSettings);
		base.Load += new System.EventHandler(ucModuleIndividualGeoFence_Load);
		((System.ComponentModel.ISupportInitialize)this.lishb.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)this.chbLastView.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)this.chbHideText.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)this.lisDAGF.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)this.chbDisableOptDraw.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)this.tbChangeFont.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)this.tbChangeFont).EndInit();
		((System.ComponentModel.ISupportInitialize)this.pcbExampleText.Properties).EndInit();
		base.ResumeLayout(false);
		base.PerformLayout();
	}
}
