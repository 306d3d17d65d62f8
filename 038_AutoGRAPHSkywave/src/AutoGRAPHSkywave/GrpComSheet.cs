/*
 * Edits a list of MessageItem rows in a grid and carries that list to and from a GrpComSettings
 * object through the settings events. The get handler loads the stored array into the binding
 * source as a List, and the set handler writes that list back as an array. New rows get a fresh
 * Guid and preset codes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using System.Collections.Generic;

namespace AutoGRAPHSkywave
{
	public partial class GrpComSheet : ModuleControl 
	{
		public GrpComSheet()
		{
			InitializeComponent();
		}

		void ctrlGrpCom_GetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			GrpComSettings settings = e.SettingsObject as GrpComSettings;
			if (settings == null)
				return;

			bindingSource.DataSource = (settings.Messages ?? new MessageItem[0]).ToList();
		}

		void ctrlGrpCom_SetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			GrpComSettings settings = e.SettingsObject as GrpComSettings;
			if (settings == null)
				return;

			// If the data source is not a List<MessageItem>, an empty array is saved, replacing
			// any messages held before.
			settings.Messages = (bindingSource.DataSource as List<MessageItem> ?? new List<MessageItem>()).ToArray();
		}

		private void gridViewMessages_InitNewRow(object sender, InitNewRowEventArgs e)
		{
			MessageItem item = viewMessages.GetRow(e.RowHandle) as MessageItem;
			if (item == null)
				return;

			item.ID = Guid.NewGuid();
			item.AlertCode = 2;
			item.Priority = 2;
			item.Category = 3;
			item.InfoType = 15;
		}

		private void viewMessages_ValidateRow(object sender, ValidateRowEventArgs e)
		{
			MessageItem item = viewMessages.GetRow(e.RowHandle) as MessageItem;
			if (item == null)
				return;

			// A name or content made only of whitespace counts as blank and blocks the row.
			if (string.IsNullOrWhiteSpace(item.Name) || string.IsNullOrWhiteSpace(item.Content))
			{
				e.Valid = false;
				e.ErrorText = str_Required;
			}
		}

		private void GrpComSheet_Load(object sender, EventArgs e)
		{
			if (DesignMode)
				return;
			Load -= GrpComSheet_Load;

			memoExPriority.DataSource = Categories;
			memoExFleet.DataSource = Priorities;
		}
	}
}
