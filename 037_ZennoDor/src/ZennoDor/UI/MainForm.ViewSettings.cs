/*
 * Applies the view settings kept in PanelSettings to the main form. A menu check item writes a
 * setting, then the matching refresh method updates the check items and the bars or panels that
 * setting governs before calling the base refresh. Control bars from installed modules that have
 * one are handled together with the form's own controlBar. When the drag-border option changes,
 * bars that touch along a dock row are recorded first and then packed end to end again.
 * ApplyRightToLeft mirrors the dock panels, and ControlBarState saves or restores the position of
 * controlBar.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Interfaces.Editor;
using ZennoDor.Interfaces.Editor.Device;
using ZennoDor.Interfaces.Editor.Module;
using ZennoDor.Interfaces.ProductType;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Dialogs;
using ZennoDor.UI.Editor;
using ZennoDor.UI.Editor.Tools;
using ZennoDor.UI.ExtensionMethods;
using ZennoDor.UI.Properties;
using DevExpress.Utils;
using DevExpress.Utils.MVVM;
using DevExpress.Utils.MVVM.Services;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI
{
	public partial class MainForm : CustomMainForm, IProgressStatus
	{
		/// <summary>
		/// Root panels are also reordered for the new direction, while hidden and auto-hidden
		/// panels only get the flag. Layout is suspended so that all the changes are laid out in
		/// one pass.
		/// </summary>
		private void ApplyRightToLeft(object sender, EventArgs e)
		{
			SuspendLayout();
			foreach (DockPanel dockPanel in dockManager.RootPanels)
			{
				DockPanelExtenders.SetDockPanelRightToLeft(dockPanel, RightToLeft);
				DockPanelExtenders.ReorderDockPanels(dockPanel);
			}
			foreach (DockPanel dockPanel2 in dockManager.HiddenPanels)
			{
				DockPanelExtenders.SetDockPanelRightToLeft(dockPanel2, RightToLeft);
			}
			foreach (AutoHideContainer autoHideContainer in dockManager.AutoHideContainers)
			{
				for (int i = 0; i < autoHideContainer.Count; i++)
				{
					DockPanelExtenders.SetDockPanelRightToLeft(autoHideContainer[i], RightToLeft);
				}
			}
			ResumeLayout();
		}

		/// <summary>
		/// Each click handler stores the item's checked state first, because the refresh methods
		/// read PanelSettings and not the clicked item.
		/// </summary>
		private void OnShowCaptionsClick(object sender, ItemClickEventArgs e)
		{
			PanelSettings.showCaptions = ((BarCheckItem)e.Item).Checked;
			refreshShowCaptionsDragAndDrop();
		}

		private void OnDragAndDropClick(object sender, ItemClickEventArgs e)
		{
			PanelSettings.dragAndDrop = ((BarCheckItem)e.Item).Checked;
			refreshShowCaptionsDragAndDrop();
		}

		private void OnAutoHidingClick(object sender, ItemClickEventArgs e)
		{
			PanelSettings.autoHiding = ((BarCheckItem)e.Item).Checked;
			refreshAutoHiding();
		}

		private void OnHidingClick(object sender, ItemClickEventArgs e)
		{
			PanelSettings.hiding = ((BarCheckItem)e.Item).Checked;
			refreshHiding();
		}

		private void OnShowControlBarsClick(object sender, ItemClickEventArgs e)
		{
			PanelSettings.showControlBars = ((BarCheckItem)e.Item).Checked;
			refreshShowControlBars();
		}

		private void OnDragControlBarsClick(object sender, ItemClickEventArgs e)
		{
			PanelSettings.dragControlBars = ((BarCheckItem)e.Item).Checked;
			refreshDragControlBars();
		}

		private void OnShowStatusBarClick(object sender, ItemClickEventArgs e)
		{
			PanelSettings.showStatusBar = ((BarCheckItem)e.Item).Checked;
			refreshShowStatusBar();
		}

		internal override void refreshShowCaptionsDragAndDrop()
		{
			ItemSchemeExtra.Checked = PanelSettings.showCaptions;
			ItemSchemeTree.Checked = PanelSettings.dragAndDrop;
			// The drag-and-drop item can be used only while captions are shown.
			ItemSchemeTree.Enabled = PanelSettings.showCaptions;
			base.refreshShowCaptionsDragAndDrop();
		}

		internal override void refreshAutoHiding()
		{
			ItemSchemeProperties.Checked = PanelSettings.autoHiding;
			base.refreshAutoHiding();
		}

		internal override void refreshHiding()
		{
			ItemSchemeLog.Checked = PanelSettings.hiding;
			base.refreshHiding();
		}

		internal override void refreshShowControlBars()
		{
			lockLayoutCheckItem.Checked = PanelSettings.showControlBars;
			bool visible = PanelSettings.showControlBars;
			barManager.BeginUpdate();
			// Modules whose control bar value is null are skipped, and BeginUpdate/EndUpdate group
			// the visibility changes into one update.
			foreach (DevExpress.XtraBars.Bar bar in from i in AppBootstrap.ApplicationHost.installedModules.Select(n => n.operatorGui.controlBar.value).Where(o => o != null)
													select i)
			{
				bar.Visible = visible;
			}
			controlBar.Visible = visible;
			barManager.EndUpdate();
			base.refreshShowControlBars();
		}

		/// <summary>
		/// Walks back from the last pair while the current bar is that pair's second bar, stepping
		/// to its first bar each time. It returns the index where this chain starts, or -1 when the
		/// last pair does not end in bar. For pairs [(A,B),(B,C)] and bar C it returns 0. For bar B
		/// it returns -1, since only the chain at the end of the list is followed.
		/// </summary>
		private int FindPairIndex(DevExpress.XtraBars.Bar bar, List<Tuple<DevExpress.XtraBars.Bar, DevExpress.XtraBars.Bar>> accumulator)
		{
			DevExpress.XtraBars.Bar bar2 = bar;
			int result = -1;
			for (int i = accumulator.Count - 1; i >= 0; i--)
			{
				if (!(bar2 == accumulator[i].Item2))
				{
					break;
				}
				bar2 = accumulator[result = i].Item1;
			}
			return result;
		}

		/// <summary>
		/// Predicts where bar will start once chained pairs are packed: the chain head's offset
		/// plus the widths of every first bar from the chain start to the end of the list. With A
		/// at offset 10 and width 50 and pairs [(A,B)], bar B gets 60.
		/// </summary>
		private int GetHorizontalOffset(DevExpress.XtraBars.Bar bar, List<Tuple<DevExpress.XtraBars.Bar, DevExpress.XtraBars.Bar>> accumulator)
		{
			int i = FindPairIndex(bar, accumulator);
			if (i < 0)
			{
				return bar.Offset;
			}
			int num = accumulator[i].Item1.Offset;
			for (; i < accumulator.Count; i++)
			{
				num += accumulator[i].Item1.Size.Width;
			}
			return num;
		}

		/// <summary>
		/// Same as GetHorizontalOffset, but sums heights for bars docked left or right.
		/// </summary>
		private int GetVerticalOffset(DevExpress.XtraBars.Bar bar, List<Tuple<DevExpress.XtraBars.Bar, DevExpress.XtraBars.Bar>> accumulator)
		{
			int i = FindPairIndex(bar, accumulator);
			if (i < 0)
			{
				return bar.Offset;
			}
			int num = accumulator[i].Item1.Offset;
			for (; i < accumulator.Count; i++)
			{
				num += accumulator[i].Item1.Size.Height;
			}
			return num;
		}

		internal override void refreshDragControlBars()
		{
			dragControlBarsItem.Checked = PanelSettings.dragControlBars;
			bool drawBorder = PanelSettings.dragControlBars;
			barManager.BeginUpdate();
			List<DevExpress.XtraBars.Bar> list = (from i in AppBootstrap.ApplicationHost.installedModules.Select(n => n.operatorGui.controlBar.value).Where(o => o != null)
												  select i).ToList<DevExpress.XtraBars.Bar>();
			list.Add(controlBar);
			List<Tuple<DevExpress.XtraBars.Bar, DevExpress.XtraBars.Bar>> list2 = new List<Tuple<DevExpress.XtraBars.Bar, DevExpress.XtraBars.Bar>>();
			List<Tuple<DevExpress.XtraBars.Bar, DevExpress.XtraBars.Bar>> list3 = new List<Tuple<DevExpress.XtraBars.Bar, DevExpress.XtraBars.Bar>>();
			// Bars are grouped by dock side and only the Top, Bottom, Left and Right groups are
			// examined, so bars with any other dock style get no pairs.
			foreach (IGrouping<BarDockStyle, DevExpress.XtraBars.Bar> grouping in from k in list
																				  group k by k.DockStyle)
			{
				switch (grouping.Key)
				{
					case BarDockStyle.Top:
					case BarDockStyle.Bottom:
						foreach (IGrouping<int, DevExpress.XtraBars.Bar> row in from k in grouping
																				group k by k.DockRow)
						{
							// Within a row, neighbours sorted by column form a pair when the first
							// bar's predicted end reaches the next bar's offset. For example, B
							// predicted at 60 with width 40 ends at 100, so a C at offset 100 or
							// less is paired with B.
							DevExpress.XtraBars.Bar[] array = row.OrderBy(k => k.DockCol).ToArray<DevExpress.XtraBars.Bar>();
							for (int i = 0, j = 1; j < array.Length; i++, j++)
							{
								DevExpress.XtraBars.Bar bar3 = array[i];
								DevExpress.XtraBars.Bar bar4 = array[j];
								if (GetHorizontalOffset(bar3, list2) + bar3.Size.Width >= bar4.Offset)
								{
									list2.Add(new Tuple<DevExpress.XtraBars.Bar, DevExpress.XtraBars.Bar>(bar3, bar4));
								}
							}
						}
						break;
					case BarDockStyle.Left:
					case BarDockStyle.Right:
						foreach (IGrouping<int, DevExpress.XtraBars.Bar> row in from k in grouping
																				group k by k.DockRow)
						{
							DevExpress.XtraBars.Bar[] array = row.OrderBy(k => k.DockCol).ToArray<DevExpress.XtraBars.Bar>();
							for (int i = 0, j = 1; j < array.Length; i++, j++)
							{
								DevExpress.XtraBars.Bar bar5 = array[i];
								DevExpress.XtraBars.Bar bar6 = array[j];
								if (GetVerticalOffset(bar5, list3) + bar5.Size.Height >= bar6.Offset)
								{
									list3.Add(new Tuple<DevExpress.XtraBars.Bar, DevExpress.XtraBars.Bar>(bar5, bar6));
								}
							}
						}
						break;
				}
			}
			// The border flag is set for every bar, including controlBar, inside the update batch.
			foreach (DevExpress.XtraBars.Bar bar2 in list)
			{
				bar2.OptionsBar.DrawDragBorder = drawBorder;
			}
			barManager.EndUpdate();
			// Offsets are rewritten after EndUpdate from the sizes the bars have at that point.
			// Pairs run in the order they were added, so a bar moved as the second of one pair
			// already has its new offset when it is the first of the next.
			foreach (Tuple<DevExpress.XtraBars.Bar, DevExpress.XtraBars.Bar> tuple in list2)
			{
				int offset = tuple.Item1.Offset;
				var ys = tuple.Item1.Size;
				tuple.Item2.Offset = offset + ys.Width;
			}
			foreach (Tuple<DevExpress.XtraBars.Bar, DevExpress.XtraBars.Bar> tuple2 in list3)
			{
				int offset2 = tuple2.Item1.Offset;
				var gs = tuple2.Item1.Size;
				tuple2.Item2.Offset = offset2 + gs.Height;
			}
			base.refreshDragControlBars();
		}

		internal override void refreshShowStatusBar()
		{
			offlineCheckItem.Checked = PanelSettings.showStatusBar;
			statusBar.Visible = PanelSettings.showStatusBar;
			base.refreshShowStatusBar();
		}

		/// <summary>
		/// Each read returns a new BarStore with a snapshot of controlBar's dock position.
		/// Assigning null puts the bar back at Top, column 0, row 0, offset 0.
		/// </summary>
		internal BarStore ControlBarState
		{
			get
			{
				return new BarStore
				{
					DockStyle = controlBar.DockStyle,
					DockCol = controlBar.DockCol,
					DockRow = controlBar.DockRow,
					Offset = controlBar.Offset
				};
			}
			set
			{
				if (value == null)
				{
					controlBar.DockStyle = BarDockStyle.Top;
					controlBar.DockCol = 0;
					controlBar.DockRow = 0;
					controlBar.Offset = 0;
					return;
				}
				controlBar.DockStyle = value.DockStyle;
				controlBar.DockCol = value.DockCol;
				controlBar.DockRow = value.DockRow;
				controlBar.Offset = value.Offset;
			}
		}
	}
}
