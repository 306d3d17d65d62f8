/*
 * Event handlers and sync logic for a palette editor control. Most handlers read one editor's
 * value, write it into the palette entry focused in the polygon, polyline or pointer grid view,
 * and redraw a preview where one applies. ApplyPaletteInfos merges loaded palette descriptions
 * into existing entries, or rebuilds them when they no longer line up. UpdateControls works the
 * other way: it copies the entry focused in the polygon grid into the editors, then redraws the
 * previews. The save and open handlers pass the chosen path on to SaveToFile and LoadFromFile.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JallaDex;
using GarraTix.UI;
using System.IO;
using Maler;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using System.Drawing.Drawing2D;

namespace JallaDex.UI
{
    public partial class ucModuleCommonPaletteVecMaps : ModuleControl
    {
        private void SecondWidthChanged(object obj, EventArgs ea)
        {
            classPaletteVectorMaps cpvm = GetFocusedPalette(PolylineGridView);
            // Value is a decimal, and Convert.ToInt32 rounds it to the nearest integer with ties
            // going to even, so 2.5 gives 2 and 3.5 gives 4.
            cpvm.oTwoWidth = Convert.ToInt32(PolygonWidthEdit.Value);
            DrawLinePreview(cpvm);
        }

        /// <summary>
        /// Sets the first custom color slot to the color now chosen, so that color stays offered in
        /// the picker; the cast assumes the sender is a ColorEdit.
        /// </summary>
        private void ColorEditCustomColorsChanged(object o, System.ComponentModel.CancelEventArgs cea)
        {
            ColorEdit ce = o as ColorEdit;
            ce.Properties.CustomColors[0] = ce.Color;
        }

        private void YesNoCheckedChanged(object obj, EventArgs ea)
        {
            GetFocusedPalette(PolygonGridView).oYesNo = PolygonVisibleCheckEdit.Checked;
        }

        private void LineTypeChanged(object obj, EventArgs ea)
        {
            classPaletteVectorMaps cpvm = GetFocusedPalette(PolylineGridView);
            // The combo items and DashStyles must stay in the same order, because the selected
            // index is used directly as an index into DashStyles, and UpdateControls maps back
            // with Array.IndexOf.
            cpvm.oTypeLine = DashStyles[PolygonTypeComboBox.SelectedIndex];
            DrawLinePreview(cpvm);
        }

        private void TwoLineTypeChanged(object obj, EventArgs ea)
        {
            classPaletteVectorMaps cpvm = GetFocusedPalette(PolylineGridView);
            cpvm.oTwoTypeLine = DashStyles[PolylineTypeComboBox.SelectedIndex];
            DrawLinePreview(cpvm);
        }

        private void ItalicChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps cpvm = GetFocusedPalette(PolylineGridView);
            cpvm.olfItalic = PolygonItalicCheckEdit.Checked;
            // Only the secondary preview text is redrawn here; the line preview is left as it is.
            RenderSecondaryPreviewText(cpvm);
        }

        private void YesNoToggled(object obj, EventArgs ea)
        {
            GetFocusedPalette(PolylineGridView).oYesNo = PolylineVisibleCheckEdit.Checked;
        }

        private void UnderlineChanged(object obj, EventArgs ea)
        {
            classPaletteVectorMaps cpvm = GetFocusedPalette(PointerGridView);
            cpvm.olfUnderline = FontBoldCheckEdit.Checked;
            RenderTertiaryPreviewText(cpvm);
        }

        private void FontColorChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps cpvm = GetFocusedPalette(PointerGridView);
            // The color is stored as a packed ARGB integer, and UpdateControls turns it back into
            // a Color with Color.FromArgb.
            cpvm.oFontColor = FontColorEdit.Color.ToArgb();
            RenderTertiaryPreviewText(cpvm);
        }

        private void TextSizeChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps cpvm = GetFocusedPalette(PointerGridView);
            cpvm.oTextSize = Convert.ToInt32(FontStyleSpinEdit.Value);
            RenderTertiaryPreviewText(cpvm);
        }

        private void TypeFontChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps cpvm = GetFocusedPalette(PointerGridView);
            // Unboxing with (int) needs EditValue to hold a boxed int, so the look-up's value
            // member must be an integer field.
            cpvm.olfTypeFont = (int)(FontLookUpEdit.EditValue);
            RenderTertiaryPreviewText(cpvm);
        }

        /// <summary>
        /// The three zoom handlers only store the chosen zoom type; none of them redraws a preview.
        /// </summary>
        private void TertiaryZoomChanged(object sender, EventArgs e)
        {
            GetFocusedPalette(PolygonGridView).oZoomType = (int)ZoomLookUpEdit.EditValue;
        }

        private void PrimaryZoomChanged(object sender, EventArgs e)
        {
            GetFocusedPalette(PolylineGridView).oZoomType = (int)PolylineZoomLookUpEdit.EditValue;
        }

        private void SecondaryZoomChanged(object sender, EventArgs e)
        {
            GetFocusedPalette(PointerGridView).oZoomType = (int)PointerZoomLookUpEdit.EditValue;
        }

        private void SaveFileClicked(object sender, EventArgs e)
        {
            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                // Keeps the chosen file's folder so the dialog opens there next time.
                saveDialog.InitialDirectory = Path.GetDirectoryName(saveDialog.FileName);
                SaveToFile(saveDialog.FileName);
            }
        }

        private void OpenFileClicked(object sender, EventArgs e)
        {
            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                openDialog.InitialDirectory = Path.GetDirectoryName(openDialog.FileName);
                LoadFromFile(openDialog.FileName);
            }
        }

        /// <summary>
        /// Returns epvm itself, updated in place, when it lines up entry by entry with part.
        /// Otherwise it returns the array built by CreatePalettes. For example, 5 entries against 6
        /// infos rebuilds at once. With equal lengths, a type mismatch at index 3 also rebuilds,
        /// but entries 0 to 2 of epvm have already been updated by then. Only text, type and image
        /// fields are copied, so colors, widths and font settings of the kept entries survive.
        /// </summary>
        private classPaletteVectorMaps[] ApplyPaletteInfos(classPaletteVectorMaps[] epvm, PaletteInfo[] part)
        {
            if (epvm.Length != part.Length) return CreatePalettes(part);
            // The language check decides which strings are shown: the plain object strings, or the
            // English variants in the else branch.
            if (CurrentLanguage == StringTable.Lookup(31011))
            {
                for (int i = 0; i < epvm.Length; i++)
                {
                    // Entries are matched by position, so the same index must carry the same
                    // object type in both arrays.
                    if (epvm[i].oTypeInt != part[i].objectTypeInt) return CreatePalettes(part);
                    epvm[i].sType = part[i].objectType;
                    epvm[i].sString = part[i].objectString;
                    epvm[i].sTypeGroup = part[i].objectTypeGroup;
                    epvm[i].oImage = part[i].objectImage;
                }
            }
            else
            {
                for (int i = 0; i < epvm.Length; i++)
                {
                    if (epvm[i].oTypeInt != part[i].objectTypeInt) return CreatePalettes(part);
                    epvm[i].sType = part[i].objectType;
                    epvm[i].sString = part[i].objectStringEngl;
                    epvm[i].sTypeGroup = part[i].objectTypeGroupEngl;
                    epvm[i].oImage = part[i].objectImage;
                }
            }
            return epvm;
        }

        private void UpdateControls()
        {
            classPaletteVectorMaps cpvm = GetFocusedPalette(PolygonGridView);
            // A null entry means no row is focused; all four groups are hidden, so no editor can
            // be used without an entry behind it.
            if (cpvm == null)
            {
                this.ColorGroup.Visible = false;
                PointerGroup.Visible = false; PolylineStyleGroup.Visible = false; PolylineGroup.Visible = false;
                return;
            }
            this.ColorGroup.Visible = true;
            PointerGroup.Visible = true; PolylineStyleGroup.Visible = true; PolylineGroup.Visible = true;

            // Each editor's handler is detached before its value is set and attached again
            // afterwards. Without this, loading a value would raise the change event and write it
            // straight back into the entry, triggering extra redraws. Removing works with a new
            // delegate because delegates to the same method on the same instance compare equal.
            PolylineColorEdit.EditValueChanged -= new EventHandler(OnPolylineColorChanged);
            PolylineColorEdit.Color = Color.FromArgb(cpvm.oColor);
            PolylineColorEdit.EditValueChanged += new EventHandler(OnPolylineColorChanged);

            PolylineTwoColorEdit.EditValueChanged -= new EventHandler(OnPolylineTwoColorChanged);
            PolylineTwoColorEdit.Color = Color.FromArgb(cpvm.oTwoColor);
            PolylineTwoColorEdit.EditValueChanged += new EventHandler(OnPolylineTwoColorChanged);

            PolylineWidthEdit.EditValueChanged -= new EventHandler(OnPolylineWidthChanged);
            PolylineWidthEdit.Value = cpvm.oWidth;
            PolylineWidthEdit.EditValueChanged += new EventHandler(OnPolylineWidthChanged);

            PointerFontColorEdit.EditValueChanged -= new EventHandler(OnPointerFontColorChanged);
            PointerFontColorEdit.Color = Color.FromArgb(cpvm.oFontColor);
            PointerFontColorEdit.EditValueChanged += new EventHandler(OnPointerFontColorChanged);

            PointerBoldCheckEdit.CheckedChanged -= new EventHandler(OnPointerBoldChanged);
            PointerBoldCheckEdit.Checked = cpvm.olfWeight;
            PointerBoldCheckEdit.CheckedChanged += new EventHandler(OnPointerBoldChanged);

            PointerItalicCheckEdit.CheckedChanged -= new EventHandler(OnPointerItalicChanged);
            PointerItalicCheckEdit.Checked = cpvm.olfItalic;
            PointerItalicCheckEdit.CheckedChanged += new EventHandler(OnPointerItalicChanged);

            PointerUnderlineCheckEdit.CheckedChanged -= new EventHandler(OnPointerUnderlineChanged);
            PointerUnderlineCheckEdit.Checked = cpvm.olfUnderline;
            PointerUnderlineCheckEdit.CheckedChanged += new EventHandler(OnPointerUnderlineChanged);

            PointerLookUpEdit.EditValueChanged -= new EventHandler(OnPointerLookUpChanged);
            PointerLookUpEdit.EditValue = cpvm.olfTypeFont;
            PointerLookUpEdit.EditValueChanged += new EventHandler(OnPointerLookUpChanged);

            FontSizeEdit.EditValueChanged -= new EventHandler(OnFontSizeChanged);
            FontSizeEdit.Value = cpvm.oTextSize;
            FontSizeEdit.EditValueChanged += new EventHandler(OnFontSizeChanged);

            TypeLineComboBox.SelectedIndexChanged -= new EventHandler(OnPolylineTypeChanged);
            // Array.IndexOf returns -1 when the stored style is not in DashStyles, which leaves
            // the combo with no selection instead of showing a wrong style.
            TypeLineComboBox.SelectedIndex = Array.IndexOf(DashStyles, cpvm.oTypeLine);
            TypeLineComboBox.SelectedIndexChanged += new EventHandler(OnPolylineTypeChanged);

            PolygonVisibleCheckEdit.CheckedChanged -= new EventHandler(YesNoCheckedChanged);
            PolygonVisibleCheckEdit.Checked = cpvm.oYesNo;
            PolygonVisibleCheckEdit.CheckedChanged += new EventHandler(YesNoCheckedChanged);

            ZoomLookUpEdit.EditValueChanged -= new EventHandler(TertiaryZoomChanged);
            ZoomLookUpEdit.EditValue = cpvm.oZoomType;
            ZoomLookUpEdit.EditValueChanged += new EventHandler(TertiaryZoomChanged);

            // The previews are drawn once, after all editors are filled, so each one is drawn from
            // a consistent state rather than once per editor.
            RenderPreviewText(cpvm);
            DrawShapePreview(cpvm);
        }
    }
}
