/*
 * Extends the DevExpress grid view so that subscribers of CheckRowEnabled can mark rows as
 * disabled. Each editor-showing, row-style and cell-style request builds a RowEnabledEventArgs and
 * raises the event. If a subscriber cleared Enabled, the view either cancels the editor or paints
 * the row's text in the disabled colour. That colour is the current skin's control-text colour. It
 * is refreshed when the view is attached to a grid control, when that control loads and when its
 * style changes.
 */
using ZennoDor.UI;
using DevExpress.Skins;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZennoDor.UI.Controls
{
	public class DisableRowGridView : GridView
	{
		public event EventHandler<RowEnabledEventArgs> CheckRowEnabled;

		/// <summary>
		/// Stays black until UpdateDisabledForeColor first reads the skin colour.
		/// </summary>
		private Color disabledForeColor = Color.Black;

		public DisableRowGridView()
		{
			if (!this.DesignMode)
			{
				ShowingEditor += HandleShowingEditor;
				RowStyle += HandleRowStyle;
				RowCellStyle += HandleRowCellStyle;
			}
		}

		protected override void OnGridControlChanged(DevExpress.XtraGrid.GridControl prevControl)
		{
			if (!this.DesignMode)
			{
				if (prevControl != null)
				{
					// Unhooking the previous control stops its Load and StyleChanged events from
					// changing this view's colour after it has been replaced.
					prevControl.Load -= HandleGridControlLoad;
					prevControl.StyleChanged -= HandleGridControlStyleChanged;
				}
				if (base.GridControl != null)
				{
					base.GridControl.Load += HandleGridControlLoad;
					base.GridControl.StyleChanged += HandleGridControlStyleChanged;
				}
				UpdateDisabledForeColor();
			}
			base.OnGridControlChanged(prevControl);
		}

		private void HandleGridControlLoad(object sender, EventArgs e)
		{
			UpdateDisabledForeColor();
		}

		private void HandleGridControlStyleChanged(object sender, EventArgs e)
		{
			UpdateDisabledForeColor();
		}

		private void UpdateDisabledForeColor()
		{
			var skin = DevExpress.Skins.CommonSkins.GetSkin(base.LookAndFeel);
			disabledForeColor = skin.Colors[CommonColors.ControlText];
		}

		private void HandleShowingEditor(object sender, CancelEventArgs e)
		{
			// Uses the focused row because the editor opens on the focused cell; cancelling keeps
			// the cells of disabled rows read-only.
			RowEnabledEventArgs rowEnabledEventArgs = new RowEnabledEventArgs(base.FocusedRowHandle);
			OnCheckRowEnabled(rowEnabledEventArgs);
			e.Cancel = !rowEnabledEventArgs.Enabled;
		}

		private void HandleRowStyle(object sender, RowStyleEventArgs e)
		{
			RowEnabledEventArgs rowEnabledEventArgs = new RowEnabledEventArgs(e.RowHandle);
			OnCheckRowEnabled(rowEnabledEventArgs);
			if (!rowEnabledEventArgs.Enabled)
			{
				e.Appearance.ForeColor = disabledForeColor;
			}
		}

		private void HandleRowCellStyle(object sender, RowCellStyleEventArgs e)
		{
			RowEnabledEventArgs rowEnabledEventArgs = new RowEnabledEventArgs(e.RowHandle);
			OnCheckRowEnabled(rowEnabledEventArgs);
			if (!rowEnabledEventArgs.Enabled)
			{
				e.Appearance.ForeColor = disabledForeColor;
			}
		}

		protected virtual void OnCheckRowEnabled(RowEnabledEventArgs e)
		{
			// Copying the delegate first means a subscriber that is removed between the null check
			// and the call cannot cause a null invocation.
			var handler = CheckRowEnabled;
			if (handler != null)
			{
				handler(this, e);
			}
		}
	}

	public class RowEnabledEventArgs : DevExpress.XtraGrid.Views.Base.RowEventArgs
	{
		private bool enabled;

		public bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				enabled = value;
			}
		}

		public RowEnabledEventArgs(int rowHandle) : base(rowHandle)
		{
			// Rows count as enabled unless a subscriber sets Enabled to false, so with no handler
			// no row is disabled.
			Enabled = true;
		}
	}
}
