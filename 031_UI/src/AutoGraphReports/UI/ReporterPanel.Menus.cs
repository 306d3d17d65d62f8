/*
 * Moves a time span selection to and from the clipboard, fills the export submenu with report
 * types, flips visibility and operative flags across the shared ReportsList.reports, and shifts
 * the selected date range by its own length. Copy and Paste work as a pair: Copy serializes an
 * object with SharpSerializer using serializerXmlSettings and stores the XML as a UTF-8 string
 * under a named data format, and Paste reverses each step. The bulk menu handlers set a flag on
 * every report, then refresh the list, and the operative ones also invoke operativeListChanged.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using GarraTix;
using GarraTix.Classes;
using GarraTix.UI;

using Polenter.Serialization;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using DevExpress.XtraBars;

namespace AutoGraphReports.UI
{

    /// <summary>
    /// Род панельки со списком отчётов
    /// </summary>
    public partial class ReporterPanel : ModuleControl
    {
        #region Serialization
        /// <summary>
        /// Получение настроек сериализации
        /// </summary>
        /// <returns>Настройки сериализации</returns>
        public static SharpSerializerXmlSettings getSerializerXmlSettings() =>
          new SharpSerializerXmlSettings
          {
              IncludeAssemblyVersionInTypeName = false,
              IncludeCultureInTypeName = false,
              IncludePublicKeyTokenInTypeName = false,
              // Excluding xml attributes
              AdvancedSettings =
                {
                    TypeNameConverter = new GarraTix.AgTypeNameConverter(false, false, false),
                    AttributesToIgnore = { typeof(System.Xml.Serialization.XmlIgnoreAttribute)},
                }
          };

        /// <summary>
        /// Копирование объекта в буфер обмена
        /// </summary>
        /// <typeparam name="T">Тип объекта</typeparam>
        /// <param name="obj">Объект</param>
        /// <param name="dataFormatName">Имя формата сериализации</param>
        public void Copy<T>(T obj, string dataFormatName)
        {
            // Any serialization or clipboard failure is logged and swallowed, so the caller gets
            // no signal and the clipboard keeps its previous content.
            try
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    new SharpSerializer(serializerXmlSettings).Serialize(obj, stream);
                    // The XML bytes are decoded as UTF-8 into a string, and Paste turns it back
                    // with Encoding.UTF8.GetBytes, so both sides must use the same encoding.
                    Clipboard.SetDataObject(new DataObject(dataFormatName, Encoding.UTF8.GetString(stream.ToArray())));
                }
            }
            catch (Exception err)
            {
                Shell.Logger.LogError("Ошибка сериализации в буфер обмена", err);
            }
        }

        /// <summary>
        /// Вставка объекта из буфера обмена
        /// </summary>
        /// <typeparam name="T">Тип объекта</typeparam>
        /// <param name="dataFormatName">Имя формата сериализации</param>
        /// <returns>Объект или NULL</returns>
        public T Paste<T>(string dataFormatName)
        {
            // Without data in this format the method returns default(T), which is null for
            // reference types such as TimeSpanSelectorCopyItem, and the caller must check for
            // that.
            T res = default(T); if (!Clipboard.ContainsData(dataFormatName)) { Shell.Logger.LogWarn("Нет данных в формате AG"); return res; }
            try
            {
                IDataObject ido = Clipboard.GetDataObject();
                if (ido == null) { Shell.Logger.LogWarn("Нет данных в формате AG"); return res; }
                // The string cast matches what Copy stores; a payload of another type throws here,
                // the catch block logs it, and default(T) is returned.
                string value = (string)ido.GetData(dataFormatName);
                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(value)))
                {
                    // If the serialized object is not a T, this cast throws and the catch below
                    // logs it, leaving res at default(T).
                    res = (T)new SharpSerializer(serializerXmlSettings).Deserialize(stream);
                }
            }
            catch (Exception err)
            {
                Shell.Logger.LogError("Ошибка при разборе буфера обмена", err);
            }
            return res;
        }
        #endregion

        #region setup

        /// <summary>
        /// Вызов перерисовки списка с удалением всех выделений
        /// </summary>
        void RebuildReportsMenu()
        {
            exportSubItem.BeginUpdate();
            // Links are always removed from the front until none remain; each item's click handler
            // is detached and the item is removed from barManager, so repeated rebuilds neither
            // pile up items nor attach btnTypeClick twice.
            while (exportSubItem.ItemLinks.Count > 0)
            {
                BarItem item = exportSubItem.ItemLinks[0].Item;
                item.ItemClick -= btnTypeClick;
                exportSubItem.ItemLinks.RemoveAt(0);
                barManager.Items.Remove(item);
            }

            // Dashboard reports are left out here; the single Dashboard-typed entry created below,
            // captioned str_RootGroup, stands for them at the top of the submenu.
            var reportTypes = ReportsList.reports.Where(a => a.reportType != ReportType.Dashboard);

            // The synthetic item goes into the button's Tag, just as each real report does, so
            // btnTypeClick reads every button the same way.
            ReportItem defaultReportType = new ReportItem(outputFolder, string.Empty, str_RootGroup, true, string.Empty, ReportType.Dashboard);
            BarButtonItem btn = new BarButtonItem
            {
                Manager = barManager,
                Caption = str_RootGroup,
                Tag = defaultReportType
            };
            btn.ItemClick += btnTypeClick;
            barManager.Items.Add(btn);
            exportSubItem.AddItem(btn);

            foreach (var rt in reportTypes)
            {
                btn = new BarButtonItem();
                btn.Manager = barManager;
                btn.Caption = rt.ReportName;
                btn.Tag = rt;
                btn.ItemClick += btnTypeClick;
                barManager.Items.Add(btn);
                exportSubItem.AddItem(btn);
            }

            // Closes the BeginUpdate at the top, so the submenu redraws once after all removals
            // and additions.
            exportSubItem.EndUpdate();
        }

        /// <summary>
        /// Delegates to DesignSelectedReport; it does not call RebuildReportsMenu.
        /// </summary>
        private void OnRebuildMenuClick(object sender, ItemClickEventArgs e) => DesignSelectedReport();

        private void ShowAllReports(object sender, ItemClickEventArgs e)
        {
            foreach (ReportItem ri in ReportsList.reports)
                ri.ReportVisible = true;
            // The visibility handlers pass 1 to tlReportsListRefresh, while the operative handlers
            // below pass 0.
            tlReportsListRefresh(1);
        }

        private void HideAllReports(object sender, ItemClickEventArgs e)
        {
            foreach (ReportItem ri in ReportsList.reports)
                ri.ReportVisible = false;
            tlReportsListRefresh(1);
        }

        private void ShowNonRootReports(object sender, ItemClickEventArgs e)
        {
            foreach (ReportItem ri in ReportsList.reports)
                ri.ReportVisible = ri.reportType != ReportType.Dashboard;
            tlReportsListRefresh(1);
        }

        private void ShowRootReportsOnly(object sender, ItemClickEventArgs e)
        {
            foreach (ReportItem ri in ReportsList.reports)
                ri.ReportVisible = ri.reportType == ReportType.Dashboard;
            tlReportsListRefresh(1);
        }

        private void ClearOperativeReports(object sender, ItemClickEventArgs e)
        {
            foreach (ReportItem ri in ReportsList.reports)
                ri.IsOperativeReport = false;
            tlReportsListRefresh(0);
            // Listeners are notified once per bulk change, after the list has been refreshed, not
            // once per report.
            operativeListChanged.Invoke();
        }

        private void MarkNonRootAsOperative(object sender, ItemClickEventArgs e)
        {
            foreach (ReportItem ri in ReportsList.reports)
                ri.IsOperativeReport = ri.reportType != ReportType.Dashboard;
            tlReportsListRefresh(0);
            operativeListChanged.Invoke();
        }

        private void MarkRootReportsAsOperative(object sender, ItemClickEventArgs e)
        {
            foreach (ReportItem ri in ReportsList.reports)
                ri.IsOperativeReport = ri.reportType == ReportType.Dashboard;
            tlReportsListRefresh(0);
            operativeListChanged.Invoke();
        }
        #endregion

        #region timeSpanSelector

        private void OnTimeSpanButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // Only the Left and Right buttons are handled; any other button kind falls through and
            // does nothing.
            switch (e.Button.Kind)
            {
                case ButtonPredefines.Right:
                case ButtonPredefines.Left:
                    // The current mode is applied first, so the span length is measured on the
                    // range the mode gives.
                    ApplyTimeSpanMode();
                    // Example: start at day 10 and end at day 17 give ts of 7 days, so Right sets
                    // days 17 to 24 and Left sets days 3 to 10, and the window moves by exactly
                    // its own length.
                    TimeSpan ts = timeSpan.endDateTime - timeSpan.startDateTime;
                    switch (e.Button.Kind)
                    {
                        case ButtonPredefines.Right:
                            SetDateRange(timeSpan.endDateTime, timeSpan.endDateTime.Add(ts));
                            break;
                        case ButtonPredefines.Left:
                            SetDateRange(timeSpan.startDateTime.Subtract(ts), timeSpan.startDateTime);
                            break;
                    }
                    // Copies the shifted range from the editors back into timeSpan.
                    ReadTimeSpanFromEditors();
                    // OnModeChanged is detached while the mode is set to Variable, so this change
                    // made in code does not run that handler, and the shifted dates stay as they
                    // are.
                    modeEdit.EditValueChanged -= OnModeChanged;
                    modeEdit.EditValue = TimeSpanMode.Variable;
                    modeEdit.EditValueChanged += OnModeChanged;
                    break;
            }
        }

        private void OnCopyClick(object sender, ItemClickEventArgs e)
        {
            // EditValue must hold a TimeSpanMode for this unboxing cast; the mode is stored as an
            // int in the copy item.
            TimeSpanSelectorCopyItem ds = new TimeSpanSelectorCopyItem((int)(TimeSpanMode)modeEdit.EditValue, timeSpan.startDateTime, timeSpan.endDateTime);
            Copy(ds, clipboardFormat);
        }

        private void OnPasteClick(object sender, ItemClickEventArgs e)
        {
            TimeSpanSelectorCopyItem ds = Paste<TimeSpanSelectorCopyItem>(clipboardFormat);
            // Paste gives null when the clipboard has no data in this format or when
            // deserialization failed, and in that case nothing changes.
            if (ds == null) return;

            // Unlike the arrow handler, this assignment leaves OnModeChanged attached.
            modeEdit.EditValue = (TimeSpanMode)ds.TimeSpanMode;
            // Explicit start and end dates are applied only when the stored mode value is 0; for
            // any other mode only the mode editor is set.
            if (ds.TimeSpanMode == 0)
            {
                SetDateRange(ds.StartDateTime, ds.EndDateTime);
            }
            ReadTimeSpanFromEditors();
        }

        /// <summary>
        /// Paste is enabled only while the clipboard holds data in clipboardFormat, and this is
        /// checked again each time the event fires.
        /// </summary>
        private void UpdatePasteAvailability(object sender, CancelEventArgs e) =>
            pasteButton.Enabled = Clipboard.ContainsData(clipboardFormat);
        #endregion

        /// <summary>
        /// Освобождение ресурсов
        /// </summary>
        /// <param name="disposing">Признак явного вызова Dispose</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose call, not on
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Keeps currentIndex equal to the index of the selected tab page.
        /// </summary>
        private void OnTabPageChanged(object sender, TabPageChangedEventArgs e) => currentIndex = tabControl.SelectedTabPageIndex;
    }
}
