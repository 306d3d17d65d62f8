/*
 * Manages pinning of bands in the trip selector's banded grid. A menu click whose item Tag holds a
 * GridBand either unpins the band or pins it left or right. It updates both the band's Fixed style
 * and the fixedBands list, which is keyed by band caption. After each change, the whole list is
 * written into the global module settings through the shell. The file also resizes the band panel
 * when the layout changes, exports data entries to DBF, and disposes components.
 */
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using ZennoDor.Classes.Exporters;
using ZennoDor.Extenders;
using ZennoDor.Modules.TripsSelector;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ZennoDor.UI.Modules.TripsSelector
{
	public partial class TripsSelectorPanel : ModuleControl
	{
		private void OnFixBandItemClick(object sender, ItemClickEventArgs e)
		{
			BarItem item = e.Item;
			// Items whose Tag is not a GridBand are ignored.
			GridBand gridBand = ((item != null) ? (item.Tag as GridBand) : null);
			if (gridBand == null)
			{
				return;
			}
			switch (e.Item.Name)
			{
			case "miReset":
				// A band that is already unpinned is skipped, so no settings write happens.
				if (gridBand.Fixed == FixedStyle.None)
				{
					break;
				}
				// Entries are matched by caption, so bands sharing a caption share one entry.
				fixedBands.Remove(fixedBands.FirstOrDefault((FixedPrm m) => m.CaptionStr == gridBand.Caption));
				gridBand.Fixed = FixedStyle.None;
				SyncFixedBandSettings();
				break;
			case "miFixedToLeftPersistent":
			{
				if (gridBand.Fixed == FixedStyle.Left)
				{
					break;
				}
				// An existing entry is updated in place rather than added again, keeping one entry
				// per caption.
				FixedPrm fixedPrm = fixedBands.FirstOrDefault((FixedPrm m) => m.CaptionStr == gridBand.Caption);
				if (fixedPrm != null)
				{
					fixedPrm.FixedStyle = AGFixedStyle.Left;
				}
				else
				{
					fixedBands.Add(new FixedPrm(gridBand.Caption, AGFixedStyle.Left));
				}
				gridBand.Fixed = FixedStyle.Left;
				SyncFixedBandSettings();
				break;
			}
			case "miFixedToRight":
			{
				if (gridBand.Fixed == FixedStyle.Right)
				{
					break;
				}
				FixedPrm fixedPrm2 = fixedBands.FirstOrDefault((FixedPrm m) => m.CaptionStr == gridBand.Caption);
				if (fixedPrm2 != null)
				{
					fixedPrm2.FixedStyle = AGFixedStyle.Right;
				}
				else
				{
					fixedBands.Add(new FixedPrm(gridBand.Caption, AGFixedStyle.Right));
				}
				gridBand.Fixed = FixedStyle.Right;
				SyncFixedBandSettings();
				break;
			}
			}
		}

		private void SyncFixedBandSettings()
		{
			IAutoGRAPHSettings[] mySettings = ((GarraTix.IZennoDor)Shell).GetMySettings(SettingsType.AutoGraphTripSelectorModIndSettings, ElementType.Global, default(Guid), InheritType.Inherit);
			ModIndSettings modIndSettings;
			// Only the first settings object is updated, and only if it is a ModIndSettings;
			// otherwise nothing is saved.
			if (mySettings != null && mySettings.Length >= 1)
			{
				modIndSettings = mySettings[0] as ModIndSettings;
				if (modIndSettings != null)
				{
					modIndSettings.FixedBands = fixedBands.CloneObject();
					((GarraTix.IZennoDor)Shell).SetMySettings(mySettings, SettingsType.AutoGraphTripSelectorModIndSettings, ElementType.Global, default(Guid));
				}
			}
		}

		private void OnBandLayoutChanged(object sender, BandEventArgs e)
		{
			// The height is recomputed from the view and the compactBands flag.
			BandedView.BandPanelRowHeight = ViewDisplayExtenders.GetBandPanelHeight(BandedView, compactBands);
		}

		private void ExportBandsToDbf()
		{
			// The null check is on ArrayBuffers, although the entries are built from dataArrays.
			if (ArrayBuffers == null)
			{
				return;
			}
			List<AGListFields> list = new List<AGListFields>();
			string text = null;
			((ITripsSelectorProvider)((GarraTix.IZennoDor)Shell).TripsSelector).AddClassicDataEntries2(list, dataArrays);
			text = string.Format("TripSelectorPanel_miExportToDbf_ItemClick_Export_because_{0}{1}_", Path.GetTempPath(), DateTime.Now);
			list.ExportToDbf(typeof(AGListFields), text);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
