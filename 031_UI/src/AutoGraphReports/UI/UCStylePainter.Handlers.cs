using System;
using System.Drawing;
using System.Windows.Forms;
using FastReport;
using FastReport.Utils;
using static AutoGraphReports.BasicReportGenerator;

namespace AutoGraphReports.UI
{
    // The sample's drawing and editing handlers the painter wires and no file holds (as its older twin in
    // 030 has them: each tagged panel shows the text sample of its style, drawn with that style).
    public partial class UCStylePainter
    {
        /// <summary>Draws the panel's sample with the style its tag names; a style the set lacks leaves it blank.</summary>
        private void draw(object sender, PaintEventArgs e)
        {
            if (!(sender is Control panel) || !(panel.Tag is AGStyles styleName) || agStyleCollection == null) return;
            int index = agStyleCollection.Styles.IndexOf(styleName.ToString());
            if (index == -1) return;
            TextObject sample = new TextObject();
            sample.Text = index < TextSamples.Length ? TextSamples[index] : string.Empty;
            sample.ApplyStyle(agStyleCollection.Styles[index]);
            sample.Bounds = new RectangleF(0, 0, panel.Width - 1, panel.Height - 1);
            sample.HorzAlign = HorzAlign.Center;
            sample.VertAlign = VertAlign.Center;
            using (GraphicCache cache = new GraphicCache())
                sample.Draw(new FRPaintEventArgs(e.Graphics, 1, 1, cache));
        }

        /// <summary>Edits the fill of the style under the double-clicked sample (FastReport's style editor is not
        /// here: a colour dialog); the set is redrawn.</summary>
        private void dblClicked(object sender, EventArgs e)
        {
            if (agStyleCollection == null || !((sender as Control)?.Tag is AGStyles styleName)) return;
            Style style = AGStyleCollection.GetStyleByName(agStyleCollection.Styles, styleName.ToString());
            using (ColorDialog dialog = new ColorDialog { Color = (style.Fill as SolidFill)?.Color ?? Color.White })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                style.Fill = new SolidFill(dialog.Color);
            }
            panel1.Refresh();
        }
    }

    public partial class UCStylesSelector
    {
        /// <summary>A copy of the cloned set is added as the user's own set, selected.</summary>
        private void UCStylesSelector_OnClone(AGStyleCollection styleCollection)
        {
            UCStylePainter usp = new UCStylePainter(new AGStyleCollection(styleCollection), false);
            ZennoDor.TranslateForm(usp);
            usp.OnClone += UCStylesSelector_OnClone;
            usp.OnDelete += UCStylePainter_OnDelete;
            usp.OnChangeSelected += UCStylesSelector_OnChangeSelected;
            flowLayoutPanel1.Controls.Add(usp);
            usp.Selected = true;
            flowLayoutPanel1.ScrollControlIntoView(usp);
        }
    }
}
