/*
 * Handles the events of an administrative settings form built around a DevExpress tree list of
 * installed modules. When loading finishes, it may run a pending save, clears the modified flags
 * in the scheme lookup, resets the progress bar and may close the form. A focus change in the tree
 * finds the module item under the focused node and column, updates the group caption and restarts
 * a 300 ms timer. The bottom panel shows either that item's control or an exception view. Cell
 * drawing frames each three-column group using pens and colors indexed by a security level, and a
 * skin change recolors those pens and switches toolbar images between light and dark sets.
 */
#region using ...
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Drawing;
	using DevExpress.Utils;
	using DevExpress.XtraEditors;
	using DevExpress.XtraTreeList;
	using DevExpress.XtraTreeList.Columns;
	using DevExpress.XtraTreeList.Nodes;
	using ZennoDor.UI.Classes;
	using ZennoDor.UI.Extenders;
	using AG = ZennoDor.Classes.GlobalSettings;
	using AGE = GarraTix.Extenders.ColorExtenders;
	using AGI = GarraTix;
	using AGUI = GarraTix.UI;
#endregion

namespace ZennoDor.UI
	{
		public partial class AdministrativeForm : CustomSetupForm
			{
			#region Обработчики событий ...

			void OnLoadWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
				{
				// A save requested during loading runs here. When TrySaveSettings returns true,
				// the handler stops at once, so the flags are not cleared and the form does not
				// close.
				if(this.hasPendingSave)
					{
					this.hasPendingSave = false;
					if(this.TrySaveSettings()) return;
					}
				SortedSet<LookUpItem> dataSource = (SortedSet<LookUpItem>)this.schemeLookUp.DataSource;
				// The set is detached and reattached so the lookup rebinds after its items' flags
				// are changed in place.
				this.schemeLookUp.DataSource = null;
				foreach(var item in dataSource)
					{
					item.IsModified = false;
					}
				this.schemeLookUp.DataSource = dataSource;
				AppBootstrap.AppSettings.progressBar.Max = 0;
				AppBootstrap.AppSettings.progressBar.Text = AG.CommonFields.str_Ready;
				if(this.closeOnFinish) this.Close();
				}

			void OnFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
				{
				this.UpdateCurrentSelection();
				}

			void OnFocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
				{
				this.UpdateCurrentSelection();
				}

			void UpdateCurrentSelection()
				{
				string path = string.Empty;
				this.currentModuleItem = null;
				TreeListNode tln = moduleTree.FocusedNode;
				if(tln != null)
					{
					// Each node's Tag pairs the module with its item list. Level 0 nodes show
					// common options, level 1 nodes show individual options, and deeper levels
					// leave the caption empty.
					InstalledModule module = ((Tuple<InstalledModule, List<ModuleItem>>)tln.Tag).Item1;
				
					int level = tln.Level;
					if(level == 0) path = AG.CommonFields.str_CommonOptions + ": " + module.ModuleInfo.ModuleName;
					else if(level == 1) path = AG.CommonFields.str_IndividualOptions + ": " + module.Caption;

					TreeListColumn tlc = moduleTree.FocusedColumn;
					if(tlc != null)
						{
						var structures = ((Tuple<InstalledModule, List<ModuleItem>>)tln.Tag).Item2;
						int index;
						// Columns from index 2 onward come in groups of three, one group per item.
						// For example, column 7 gives (7-2)/3 = 1, the second item. Because C#
						// integer division truncates, columns 0 and 1 also map to item 0, and an
						// index past the list leaves the item null.
						if((index = (tlc.AbsoluteIndex - 2) / 3) < structures.Count) this.currentModuleItem = structures[index];
						}
					}
				if(this.clipboardSettings != this.currentModuleItem)
					{
					if(this.infoGroup.Text != path) this.infoGroup.Text = path;
					// Each focus change restarts the countdown, so a quick run of changes ends in
					// a single tick.
					this.ResetRefreshTimer();
					this.loadingPanel.Visible = true;
					}
				}

			private void ResetRefreshTimer()
				{
				// Stopping and restarting an existing timer resets its interval. The Tick handler
				// is attached only when the timer is created, so it is never subscribed twice.
				if(this.refreshTimer != null)
					{
					this.refreshTimer.Stop();
					}
				else
					{
					this.refreshTimer = new Timer();
					this.refreshTimer.Tick += new EventHandler(OnRefreshTimerTick);
					this.refreshTimer.Interval = 300;
					this.refreshTimer.Start();
					return;
					}
				this.refreshTimer.Start();
				}

			private void DisposeRefreshTimer()
				{
				if(this.refreshTimer != null)
					{
					this.refreshTimer.Stop();
					// Removing a freshly built delegate works because delegates for the same
					// method and target compare equal.
					this.refreshTimer.Tick -= new EventHandler(OnRefreshTimerTick);
					this.refreshTimer = null;
					}
				}

			private void ShowModuleControl(ModuleItem item)
				{
				if(item == null)
					{
					this.captionLabel.Visible = true;
					this.bottomPanel.Visible = false;
					this.bottomPanel.Controls.Clear();
					return;
					}
				this.bottomPanel.Controls.Clear();
				GarraTix.ModuleControl bar = item.Module;
				
				try
					{
					// A null Module means an earlier attempt failed, so the stored message and
					// stack trace are shown instead.
					if(bar != null) this.bottomPanel.Controls.Add(bar);
					else this.ShowException(item.exceptionMessage, item.exceptionStackTrace);
					}
				catch(Exception ex)
					{
					// On failure the module is dropped and its error is stored, so the next call
					// for this item takes the exception branch.
					bar.Dispose();
					item.Module = null;
					this.bottomPanel.Controls.Remove(bar);
					this.ShowException(ex.Message, ex.StackTrace);
					item.exceptionMessage = ex.Message;
					item.exceptionStackTrace = ex.StackTrace;
					}
				this.bottomPanel.Visible = true;
				this.captionLabel.Visible = false;
				}

			private void ShowException(string message, string stackTrace)
				{
				ExceptionControl res = new ExceptionControl();
				TranslateExtendersUi.TranslateForm(res);
				res.messageMemo.Text = message;
				res.stackTraceMemo.Text = stackTrace;
				res.Dock = DockStyle.Fill;
				// The error view copies the form's RightToLeft setting so it matches the form's
				// layout.
				res.RightToLeft = this.RightToLeft;
				this.bottomPanel.Controls.Add(res);
				}
			#endregion

			#region Внутренние функции ...

			private void OnCustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
				{
				int index;
				object view;
				if(e.CellValue == null) return;
				if(e.Column == this.blankColumn) return;
				if(e.Column != this.valueColumn)
					{
					Rectangle bounds = e.Bounds;
					if(bounds.IsEmpty || e.Graphics == null) return;
					TreeList trv = (TreeList)sender;
					index = (e.Column.AbsoluteIndex - 2) / 3;
					// The third column of each group holds the SecurityLevel that indexes the pens
					// and colors. For example, column 6 has index 1 and reads column 7. Cells
					// without such a value are left undrawn.
					if(((view = e.Node.GetValue(trv.Columns[2 + index * 3 + 2])) is AGI.Classes.SecurityLevel) == false) return;
					// The focused pen is used only when the node is focused and the focused column
					// is in the same group.
					int focusIndex = trv.FocusedColumn == null ? -1 : (trv.FocusedColumn.AbsoluteIndex - 2) / 3;
					Pen pen = e.Node.Focused && index == focusIndex ? focusedLinePens[(int)view] : linePens[(int)view];
					int r = e.Bounds.Right - 1;
					int b = e.Bounds.Bottom - 1;
					// The position within the group picks the edge: 0 draws the left side, 2 draws
					// the right side, and the middle cell gets only top and bottom lines, so the
					// three cells form one rectangle.
					switch((e.Column.AbsoluteIndex - 2) % 3)
						{
						case 0:
							{
							e.Graphics.DrawLine(pen, e.Bounds.Left, e.Bounds.Top, e.Bounds.Left, b);
							break;
							}
						case 2:
							{
							e.Graphics.DrawLine(pen, r, e.Bounds.Top, r, b);
							break;
							}
						}
					e.Graphics.DrawLine(pen, e.Bounds.Left, e.Bounds.Top, r, e.Bounds.Top);
					e.Graphics.DrawLine(pen, e.Bounds.Left, b, r, b);
					e.Appearance.BackColor = moduleColors[(int)view];
					}
				}
			
			private void ApplySkinColors(DevExpress.LookAndFeel.UserLookAndFeel sender)
				{
				DevExpress.Skins.Skin s = DevExpress.Skins.GridSkins.GetSkin(sender);
				Color c1 = s[DevExpress.Skins.GridSkins.SkinGridRow].Color.ForeColor;
				Color c2 = s[DevExpress.Skins.GridSkins.SkinGridRow].Color.BackColor;
				// If the grid row's text color is not white, the common window colors are used
				// instead.
				if(c1 != Color.White)
					{
					var ds = DevExpress.Skins.CommonSkins.GetSkin(sender);
					c1 = ds.Colors[DevExpress.Skins.CommonColors.WindowText];
					c2 = ds.Colors[DevExpress.Skins.CommonColors.Window];
					}
				// v is 0 for a light background (all channels at 128 or above) and 2 otherwise. It
				// shifts every image index, so saveBarItem uses image 6 on light skins and 8 on
				// dark ones.
				var v = c2.R >= 128 && c2.G >= 128 && c2.B >= 128 ? 0 : 2;
				// The pens at positions 0, 1 and 2 match the security-level indexes used in cell
				// drawing.
				focusedLinePens[0].Color = AGE.mixedColor(c1, Color.Red, 50);
				focusedLinePens[1].Color = AGE.mixedColor(c1, Color.Orange, 50);
				focusedLinePens[2].Color = AGE.mixedColor(c1, Color.Lime, 50);
				this.saveBarItem.ImageIndex = 6 + v;
				this.reloadBarItem.ImageIndex = 10 + v;
				this.exportBarItem.ImageIndex = 14 + v;
				this.printBarItem.ImageIndex = 18 + v;
				this.buildItem.ImageIndex = 22 + v;
				this.exitBarItem.ImageIndex = 26 + v;
				this.iconEditor.Items[0].ImageIndex = 6 + v;
				this.iconEditor.Items[1].ImageIndex = 7 + v;
				this.iconEditor.Items[2].ImageIndex = 10 + v;
				this.iconEditor.Items[3].ImageIndex = 11 + v;
				this.iconEditor.Items[4].ImageIndex = 14 + v;
				this.iconEditor.Items[5].ImageIndex = 15 + v;
				this.iconEditor.Items[6].ImageIndex = 18 + v;
				this.iconEditor.Items[7].ImageIndex = 19 + v;
				this.iconEditor.Items[8].ImageIndex = 22 + v;
				this.iconEditor.Items[9].ImageIndex = 23 + v;
				this.iconEditor.Items[10].ImageIndex = 26 + v;
				this.iconEditor.Items[11].ImageIndex = 27 + v;
				}
			#endregion
			}
		}
