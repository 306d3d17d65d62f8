/*
 * Renders a small mock report in which each panel is drawn with a FastReport style from the shared
 * agStyleCollection, and lets the user edit, recolour, copy or delete that collection. The
 * constructor tags every panel with an AGStyles value and then hooks click, double-click and paint
 * handlers down the control tree. Clicking selects the control, which tells the owner through
 * OnChangeSelected. Editing goes through FDStyleOptions, the colour editors write base colours
 * straight into the collection, and Delete and Copy are handed to the owner's delegates. The
 * parameterless constructor hooks no paint handlers, so no styles are drawn.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FastReport;
using DevExpress.XtraEditors;
using FastReport.Utils;
using GarraTix;
using DevExpress.XtraBars;

namespace AutoGraphReports
{
    public partial class UCStylePainter : UserControl
    {
        public OnDeleteDelegate OnDelete;
        public OnChangeSelectedDelegate OnChangeSelected;
        public OnCloneDelegate OnClone;

        /// <summary>
        /// panel_Paint picks an entry by the position of the matching style in
        /// agStyleCollection.Styles, so this order must follow that list.
        /// </summary>
        [Translatable]
        public string[] TextSamples = new string[] { "Text", "Text", "Text", "Caption", "Header Text", "Data", "TextText", "Page Number", "" };

        [Translatable]
        public string str_Confirmation = "Подтверждение";
        [Translatable]
        public string str_SureConfirmation = "Вы уверены?";

        public AGStyleCollection agStyleCollection;

        private bool _isBase = false;
        private bool _selected;

        /// <summary>
        /// A base style set hides Options, Delete and both colour editors, leaving Copy as the only
        /// active toolbar button.
        /// </summary>
        public bool isBase { get { return _isBase; } 
            set 
            { 
                _isBase = value; 

                barButton_Options.Visibility =
                barButton_Delete.Visibility =
                barEditItem_Background.Visibility =
                barEditItem_Base_AltRowColor.Visibility = (value) ? BarItemVisibility.Never : BarItemVisibility.Always;
            } }

        public UCStylePainter()
        {
            InitializeComponent();
        }
        public UCStylePainter(AGStyleCollection _styleCollection, bool _isBase = false)
        {
            InitializeComponent();

            agStyleCollection = _styleCollection;

            isBase = _isBase;

            // The handlers are detached while the editors are seeded from the collection, so
            // loading the initial colours does not run barEditItem_EditValueChanged.
            barEditItem_Background.EditValueChanged -= new EventHandler(barEditItem_EditValueChanged);
            barEditItem_Base_AltRowColor.EditValueChanged -= new EventHandler(barEditItem_EditValueChanged);

            barEditItem_Background.EditValue = agStyleCollection.base_BGColor;
            barEditItem_Base_AltRowColor.EditValue = agStyleCollection.base_AltRowColor;

            barEditItem_Background.EditValueChanged += new EventHandler(barEditItem_EditValueChanged);
            barEditItem_Base_AltRowColor.EditValueChanged += new EventHandler(barEditItem_EditValueChanged);
            
            // Each tag names the style its panel previews, and panel_Paint ignores any panel whose
            // Tag is not an AGStyles value. Several panels share a style, and panelW_Header uses
            // AG_Group.
            panelW_Fill.Tag = AGStyles.AG_Fill;
            panelW_Caption.Tag = AGStyles.AG_Report_Caption;
            panelW_SubCaption.Tag = AGStyles.AG_Report_SubCaption;
            panelW_DataHeader1.Tag = AGStyles.AG_Data_Caption;
            panelW_DataHeader2.Tag = AGStyles.AG_Data_Caption;
            panelW_DataHeader3.Tag = AGStyles.AG_Data_Caption;
            panelW_Header.Tag = AGStyles.AG_Group;
            panelW_Data1.Tag =
            panelW_Data2.Tag =
            panelW_Data3.Tag =
            panelW_Data4.Tag =
            panelW_Data5.Tag =
            panelW_Data6.Tag = AGStyles.AG_Data;
            panelW_EvenData1.Tag =
            panelW_EvenData2.Tag =
            panelW_EvenData3.Tag =
            panelW_EvenData4.Tag =
            panelW_EvenData5.Tag =
            panelW_EvenData6.Tag = AGStyles.AG_Even_Data;
            panelW_Group.Tag =
            panelW_Group1.Tag =
            panelW_Group2.Tag = AGStyles.AG_Group;
            panelW_ReportFooter1.Tag =
            panelW_ReportFooter2.Tag =
            panelW_ReportFooter3.Tag = AGStyles.AG_Report_Footer;
            panelW_PageFooter.Tag = AGStyles.AG_Page_Footer;

            // Base styles get no double-click editing, either here or on the child controls hooked
            // in ResetForm.
            if (!isBase)
            {
                this.DoubleClick += new EventHandler(panel_DoubleClick);
            }

            // Starting at panelControl1 also reaches panelW_Caption and panelW_SubCaption, which
            // sit inside panelW_Fill.
            ResetForm(panelControl1);                                             
        }

        public bool Selected
        {
            get
            {

                return this._selected;

            }
            // Setting true raises OnChangeSelected every time, even if the control is already
            // selected; setting false notifies no one.
            set
            {
                _selected = value;
                if (value)
                {
                    if (OnChangeSelected != null)
                        OnChangeSelected(this);
                }

                simpleButton1.Visible = value;
            }
        }

        /// <summary>
        /// Recurses through all child controls, so every nested panel both selects the control on
        /// click and paints its own sample.
        /// </summary>
        private void ResetForm(Control c)
        {
            c.Click += new EventHandler(control_Click);

            if (!isBase)
            {
                c.DoubleClick += new EventHandler(panel_DoubleClick);
            }

            if (c is PanelControl || c is Panel)
            {
                c.Paint += new PaintEventHandler(panel_Paint);
            }

            foreach (Control control in c.Controls)
            {
                ResetForm(control);
            }

        }

        private void panel_Paint(Object sender, PaintEventArgs e)
        {
            Panel p = sender as Panel;
            if (p == null) return;

            if (!(p.Tag is AGStyles)) return;

            var styleName = (AGStyles)p.Tag;
            // Styles are looked up by the enum name; when no style has that name the panel is left
            // blank.
            var ind = agStyleCollection.Styles.IndexOf(styleName.ToString());

            // Most panels draw one pixel smaller than their size, so a 90x20 data cell gets an
            // 89x19 sample, while the caption panels use their full size.
            int dif = 1;

            if (p == panelW_SubCaption || p == panelW_Caption) dif = 0;

            if (ind != -1)
            {
                TextObject sample = new TextObject();
                sample.Text = TextSamples[ind];

                // Group panels show a combined sample: "Caption" plus ": " plus "TextText" lowered
                // gives "Caption: texttext".
                if (p == panelW_Group || p == panelW_Group1 || p == panelW_Group2)
                {
                    sample.Text = TextSamples[3] + ": " + TextSamples[6].ToLower();
                }


                Style stm = agStyleCollection.Styles[ind];
                sample.ApplyStyle(stm);

                sample.Bounds = new RectangleF(0, 0, p.Width - dif, p.Height - dif);
                sample.HorzAlign = HorzAlign.Center;
                sample.VertAlign = VertAlign.Center;

                // The cache is disposed right after the sample is drawn at scale 1, 1.
                using (GraphicCache cache = new GraphicCache())
                {
                    sample.Draw(new FRPaintEventArgs(e.Graphics, 1, 1, cache));
                }
            }
        }

        void panel_DoubleClick(object sender, EventArgs e)
        {
            // The dialog works on the current style list, and only OK replaces the whole list and
            // repaints every preview panel.
            FDStyleOptions fDStyleOptions = new FDStyleOptions(agStyleCollection.Styles);

            if (fDStyleOptions.ShowDialog() == DialogResult.OK)
            {
                agStyleCollection.Styles = fDStyleOptions.NewList;
                panelControl1.Refresh();
            }

        }
        private void barEditItem_EditValueChanged(object sender, EventArgs e)
        {
            // Both colour editors share this handler, and sender decides which base colour is
            // written before the preview repaints.
            if (sender == barEditItem_Background) agStyleCollection.base_BGColor = (Color)barEditItem_Background.EditValue;

            if (sender == barEditItem_Base_AltRowColor) agStyleCollection.base_AltRowColor = (Color)barEditItem_Base_AltRowColor.EditValue;

            panelControl1.Refresh();
        }

        private void control_Click(object sender, EventArgs e)
        {
            Selected = true;
        }

        private void barButton_Options_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Reuses the double-click path so both ways of editing behave the same.
            panel_DoubleClick(null, EventArgs.Empty);
        }

        private void barButton_Delete_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Answering No cancels, and only Yes passes this control to OnDelete.
            if (XtraMessageBox.Show(str_SureConfirmation, str_Confirmation,
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

            if (OnDelete != null) OnDelete(this);
        }

        private void barButton_Copy_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The owner receives the style collection, not the control.
            if (OnClone != null) OnClone(agStyleCollection);
        }



        private void UCStylePainter_Enter(object sender, EventArgs e)
        {

        }

        private void UCStylePainter_Leave(object sender, EventArgs e)
        {

        }
    }
}
