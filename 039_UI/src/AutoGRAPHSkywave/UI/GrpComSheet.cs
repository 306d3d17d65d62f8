using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout.Utils;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;

namespace AutoGRAPHSkywave.UI
{
    /// <summary>
    ///     The main message group configuration UI control.
    /// </summary>
    public partial class GrpComSheet : ModuleControl
    {
        [Translatable]
        public string str_Required = "This Field is Required";

        /// <summary>
        /// The numbers are the stored ItemValue and must stay stable; only the names are shown and
        /// translated.
        /// </summary>
        [Translatable] 
        public LookUpEditItem[] Categories =
        {
            new LookUpEditItem(0, "Unknown"),
            new LookUpEditItem(1, "Performing Arts"),
            new LookUpEditItem(2, "GEPAS"),
            new LookUpEditItem(3, "Sigint")
        };


        [Translatable] 
        public LookUpEditItem[] Priorities =
        {
            new LookUpEditItem(1, "Routine"),
            new LookUpEditItem(2, "Urgent"),
            new LookUpEditItem(3, "Immediate")
        };


        /// <summary>
        /// Constructor
        /// </summary>
        public GrpComSheet()
        {
            InitializeComponent();
            AddStationEditors();
        }

        /// <summary>
        ///     Event called when the control needs to update the settings it should populate from
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ControlSettingsEventArgs" /> instance containing the event data.</param>
        private void ModuleControl_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            var settings = e.SettingsObject as GrpComSettings;

            if (settings == null)
                return;
            // ToList gives the grid a list it can add rows to; when Messages is null the grid
            // starts with an empty list instead of failing.
            settingsBindingSource.DataSource = (settings.Messages ?? new MessageItem[0]).ToList();
            LoadStation(settings);
        }

        /// <summary>
        ///     Event called when the control should update the settings it is representing
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ControlSettingsEventArgs" /> instance containing the event data.</param>
        private void ModuleControl_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            var settings = e.SettingsObject as GrpComSettings;

            if (settings == null)
                return;
            // This reads back the list set when settings were loaded, including rows added in the
            // grid. If the source is not a List<MessageItem>, an empty array is saved.
            settings.Messages = (settingsBindingSource.DataSource as List<MessageItem> ?? new List<MessageItem>()).ToArray();
            SaveStation(settings);
        }

        /// <summary>
        /// Saves a unique ID to a new message group line.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridView1_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            if (gridView1.GetRow(e.RowHandle) is MessageItem dr)
            {
                // Each new row gets its own Guid so rows with the same name stay distinct.
                dr.ID = Guid.NewGuid();
                dr.Category = 3;
                dr.AlertCode = 2;
                dr.Priority = 2;
                // The defaults fall inside the editors' ranges: Category 3 is the last Categories
                // entry and InfoType 15 is the InfoType spin editor's maximum.
                dr.InfoType = 15;
            }
        }

        /// <summary>
        /// Ensures the added message group line is valid. If not, user will be prompted to enter required information.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridView1_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            // A name or content made only of whitespace counts as missing, and the grid keeps the
            // row from being committed until both are filled.
            if (gridView1.GetRow(e.RowHandle) is MessageItem dr && 
                (string.IsNullOrWhiteSpace(dr.Name) || string.IsNullOrWhiteSpace(dr.Content)))
            {
                e.Valid = false;
                e.ErrorText = str_Required;
            }
        }

        //Additional UI settings
        private void GrpComSheet_Load(object sender, EventArgs e)
        {
            if (DesignMode)
                return;
            // The handler unsubscribes itself so the lookup sources are assigned only once, even
            // if Load is raised again.
            Load -= GrpComSheet_Load;
            repositoryItemLookUpEditPriority.DataSource = Priorities;
            repositoryItemLookUpEditCategory.DataSource = Categories;
        }
    }
}
