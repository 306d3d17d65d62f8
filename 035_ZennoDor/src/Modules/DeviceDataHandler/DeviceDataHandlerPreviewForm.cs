/*
 * Shows the device parameters of cprms_set in a read-only grid, then fills in the exception texts
 * they collect while a background worker builds their valuators. Load computes two highlight
 * colors from the skin, fills the level lookup, builds the row list, binds it and only then starts
 * the worker. The worker calls createValuators with LoadContext and corr_params. On completion,
 * each row's exceptions are joined into its descrip and counted into the status bar. CalcParams
 * and ExceptionTexts must be set before the form loads, since Load and completion read them
 * without null checks.
 */
using GarraTix;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerPreviewForm : XtraForm
    {
        internal CalcPrmsSettings cprms_set;
        internal CorrByPrmsSettings corr_params;
        internal Dictionary<string, string> exceptions_strs;

        /// <summary>The settings the preview calculates, as the parameters sheet gives them.</summary>
        public CalcPrmsSettings CalcParams { get => cprms_set; set => cprms_set = value; }

        public CorrByPrmsSettings CorrParams { get => corr_params; set => corr_params = value; }

        /// <summary>The texts of the exceptions, by their keys.</summary>
        public Dictionary<string, string> ExceptionTexts { get => exceptions_strs; set => exceptions_strs = value; }

        /// <summary>Where the calculations are compiled into.</summary>
        public System.Runtime.Loader.AssemblyLoadContext LoadContext { get; set; }

        /// <summary>
        /// The weight passed to ColorTools.Mix for both row highlight colors.
        /// </summary>
        private const int _factor = 40;
        /// <summary>
        /// Used for highlighted rows that are selected; _rejectColor is used for highlighted rows
        /// that are not.
        /// </summary>
        private Color _acceptColor;
        private Color _rejectColor;

        public DeviceDataHandlerPreviewForm()
        {
            InitializeComponent();
        }

        private void DevPrmsPreviewForm_Load(object sender, EventArgs e)
        {
            Skin skin = CommonSkins.GetSkin(grdDevPrmExceptions.LookAndFeel);
            Color gridlineColor = skin.Colors.GetColor(CommonColors.HighlightText);
            _acceptColor = ColorTools.Mix(gridlineColor, SystemColors.Highlight, _factor);
            // If the grid row skin gives no back color, WindowText stands in as the base of
            // _rejectColor.
            Color gridGridlineColor = GridSkins.GetSkin(grdDevPrmExceptions.LookAndFeel)[GridSkins.SkinGridRow].Color.BackColor;
            if (gridGridlineColor == Color.Empty)
            {
                gridGridlineColor = skin.Colors.GetColor(CommonColors.WindowText);
            }
            _rejectColor = ColorTools.Mix(gridGridlineColor, SystemColors.Highlight, _factor);

            ccbx_IdxLev.FillEnumItems(listLookUpEditItems);
            // With six items, the drop-down shows six rows, so the whole list is visible without
            // scrolling.
            ccbx_IdxLev.DropDownRows = listLookUpEditItems.Length;

            DeviceParameter[] corr_prms, corr_prms_ind, corr_prms_dep, calc_prms, cor_calc_prms;
            List<DeviceParameterPresort> list_presorted = cprms_set.separateParameters(
                out corr_prms,
                out corr_prms_ind,
                out corr_prms_dep,
                out calc_prms,
                out cor_calc_prms,
                true).ToList();
            // Only DeviceParameter entries whose sepList is the default type pass this filter.
            // Each one gets its own row at level None, and an exceptions entry so that completion
            // also writes a description for it.
            IEnumerable<DeviceParametersGroup> regular_groups = cprms_set.parameters.Where(p => p is DeviceParameter prm && prm.sepList == default(DevPrmsType));
            if (regular_groups.Any())
            {
                foreach (DeviceParameter regular_prm in regular_groups)
                {
                    regular_prm.exceptions.Add("", "Без обработ.");
                    DeviceParameterPresort presorted = new DeviceParameterPresort(regular_prm);
                    presorted.descrip = "Без обработ.";
                    presorted.assgnmt_idx_lev = DevPrmsOrderedType.None;
                    list_presorted.Add(presorted);
                }
            }
            // Completion casts DataSource back to DeviceParameterPresort[], so it must stay an
            // array; this replaces the designer's bsDevPrmExceptions source.
            grdDevPrmExceptions.DataSource = list_presorted.ToArray();
            grdvwDevPrmExceptions.BestFitColumns();
            // Started last, so every row exists before completion writes into it.
            bckwrksCalcPrm.RunWorkerAsync();
        }

        private void grdvwDevPrmExceptions_RowCellCustomDraw(object sender, RowCellCustomDrawEventArgs e)
        {
            GridView gridView = (GridView)sender;
            DeviceParameterPresort current_prm = gridView.GetRow(e.RowHandle) as DeviceParameterPresort;

            if (current_prm == null) { return; }
            // Highlight corr_prm rows
            if (current_prm.NName == cprms_set.alineTrack?.parameter ||
                current_prm.NName == cprms_set.registerMovement?.parameter)
            {
                // A row is highlighted when its NName names the parameter of alineTrack or
                // registerMovement.
                e.Appearance.BackColor = gridView.IsRowSelected(e.RowHandle) ? _acceptColor : _rejectColor;
            }

            // Adjust color of scan_interval
            if (e.Column == colscan_interval)
            {
                // graphColor is an ARGB int, and alpha 0 skips the tint. For example, opaque red
                // (255,255,0,0) gives BackColor2 of (50,255,0,0).
                Color prior_color = Color.FromArgb(current_prm.prm.graphColor);
                if (prior_color.A != 0)
                {
                    e.Appearance.BackColor2 = Color.FromArgb(50, prior_color);
                    e.Appearance.BorderColor = Color.Transparent;
                }
            }
        }

        private void bckwrksCalcPrm_DoWork(object sender, DoWorkEventArgs e)
        {
            cprms_set.createValuators(LoadContext, null, corr_params, false, null);
            // Cancellation is checked only after createValuators returns, so closing the form does
            // not interrupt the call; it only marks the result as cancelled.
            if (bckwrksCalcPrm.CancellationPending) { e.Cancel = true; }
        }

        private void bckwrksLoadDevPrms_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled run leaves every row's descrip as Load set it.
            if (e.Cancelled == true) { return; }
            int errors = 0;
            foreach (DeviceParameterPresort presorted in (DeviceParameterPresort[])grdDevPrmExceptions.DataSource)
            {
                StringBuilder buff = new StringBuilder();
                if (presorted.prm.exceptions.Any())
                {
                    foreach (KeyValuePair<string, string> exp_pair in presorted.prm.exceptions)
                    {
                        // Each entry becomes the text from exceptions_strs for its key, then a
                        // newline, then its value.
                        _ = buff.Append($"{exceptions_strs[exp_pair.Key]}\n{exp_pair.Value}");
                    }
                    presorted.descrip = buff.ToString().Trim();
                    errors += presorted.prm.exceptions.Count;
                }
            }

            // descrip was changed on the row objects directly, so the grid must be told to redraw.
            grdvwDevPrmExceptions.RefreshData();
            int abs_errors = Math.Abs(errors);
            // The word is chosen by the last digit and the tens. 1 gives str_oneError; 21 gives
            // str_error1; 3 gives str_error2_4; 12 (dif 10) and 25 give str_error5_0; 0 gives
            // str_NoErrors. The count and the word are joined with no space.
            int stat_lbl_cnt = abs_errors % 10;
            int stat_lbl_dif = abs_errors % 100 - stat_lbl_cnt;
            lbl_Status.Caption = errors != 0 ? $"{errors}{(0 < stat_lbl_cnt && stat_lbl_cnt < 5 ? stat_lbl_dif == 10 ? str_error5_0 : stat_lbl_cnt == 1 ? abs_errors == 1 ? str_oneError : str_error1 : str_error2_4 : str_error5_0)}" : str_NoErrors;

        }

        private void DevPrmsPreviewFormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The worker sees this only after createValuators returns.
            bckwrksCalcPrm.CancelAsync();
        }

        /// <summary>
        /// Maps each DevPrmsOrderedType to its caption for ccbx_IdxLev, in drop-down order.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] listLookUpEditItems = new LookUpEditItem[]
        {
            new LookUpEditItem(DevPrmsOrderedType.TabularCrdInd, "Табличный индж."),
            new LookUpEditItem(DevPrmsOrderedType.TabularCrdDep, "Табличный завис."),
            new LookUpEditItem(DevPrmsOrderedType.TabularTskDep, "Ассок. с распред."),
            new LookUpEditItem(DevPrmsOrderedType.TotalTrip, "Парам.-строки"),
            new LookUpEditItem(DevPrmsOrderedType.TotalFinal, "Итоговый"),
            new LookUpEditItem(DevPrmsOrderedType.None, "Без обработ.")
        };

        #region str__errorNs

        /// <summary>
        /// The status texts chosen in completion; the error words are picked by the count's last
        /// digits.
        /// </summary>
        [Translatable]
        public string str_NoErrors = "Ошибок не обнаружено";

        [Translatable]
        public string str_oneError = "ошибка";

        [Translatable]
        public string str_error1 = "ошибок";

        [Translatable]
        public string str_error2_4 = "ошибок";

        [Translatable]
        public string str_error5_0 = "ошибок";

        #endregion
    }
}
