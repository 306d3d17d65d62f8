/*
 * Rebuilds the bands and columns of the trips grid's banded view and passes the supplied trip data
 * back out through the out parameters. Every output and the shared group fields are reset first,
 * then any old subscription is disposed. Inside one BeginUpdate/EndUpdate pair it removes bands
 * and columns that are not kept, adds a fixed trips band with one sub-band per visible sharer, and
 * searches the groups for the parameter matching prmName and addValueType. It then adds parameter
 * columns and applies fixed styles. After EndUpdate it sets the band panel height and the row
 * height.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;

using GarraTix;
using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
using ZennoDor.Modules.TripsSelector;
using ZennoDor.UI;
using BrariNo;

namespace ZennoDor.UI.Modules.TripsSelector
{
	public partial class TripsSelectorPanel : ModuleControl
	{
		private void LayoutTripsGrid(
			IZennoDor shell,
			GridControl gridControl,
			int startIndex,
			int endIndex,
			bool rebuildColumns,
			bool keepLayout,
			DevPrmsGroupInfo[] groups,
			DataArrays dataArrays,
			SortedDictionary<string, DevSwitchPrmStatusInfo[]> switchStatuses,
			DevSwitchPrmStatusInfo[] switchPrmStatuses,
			AddressDisplayPriority addressPriority,
			bool extraFlag,
			SharerInfo[] sharers,
			Array[] tripArrays,
			Array tripsData,
			SharedTripInfo[] sharedTrips,
			Array sharedTripsData,
			string[,] textTable,
			ImplementInfo[] implements,
			ImplementInfo[] secondaryImplements,
			string[] extraNames,
			out DataArrays outDataArrays,
			out SortedDictionary<string, DevSwitchPrmStatusInfo[]> outSwitchStatuses,
			out DevSwitchPrmStatusInfo[] outSwitchPrmStatuses,
			out AddressDisplayPriority outAddressPriority,
			out bool outExtraFlag,
			out SharerInfo[] outSharers,
			out Array[] outTripArrays,
			out Array outTripsData,
			out SharedTripInfo[] outSharedTrips,
			out Array outSharedTripsData,
			out string[,] outTextTable,
			out ImplementInfo[] outImplements,
			out ImplementInfo[] outSecondaryImplements,
			out string[] outExtraNames,
			out DevPrmInfo foundPrm,
			string prmName,
			AddValueType addValueType,
			out bool[] outFlags,
			ref Size rowSize)
		{
			// Every out parameter gets a default first, so the early return when no banded view is
			// found still leaves each one assigned, as C# requires.
			outDataArrays = null;

			outSwitchStatuses = null;

			outSwitchPrmStatuses = null;

			outSharers = null;

			outTripArrays = null;

			outTripsData = null;

			outSharedTrips = null;

			outSharedTripsData = null;

			outTextTable = null;

			outImplements = null;

			outSecondaryImplements = null;

			outExtraNames = null;

			outAddressPriority = AddressDisplayPriority.Address;

			outExtraFlag = false;

			foundPrm = null;

			outFlags = null;

			// These shared fields are cleared before the view is checked, so a failed lookup
			// leaves no stale groups or values behind.
			DevPrmGroups = null;
			groupValues = null;

			// A new subscription is created later only when there are trip arrays and
			// dataArrays.searchAddrTrip is set.
			if (Subscription != null)
			{
				Subscription.Dispose();
				Subscription = null;
			}

			// The bitwise OR evaluates both sides. keepColumns is false only when rebuildColumns
			// is true and keepLayout is false: true/false rebuilds, while false/false and
			// true/true keep the current columns.
			bool keepColumns = !rebuildColumns | keepLayout;

			if (!keepColumns)
			{
				// rowSize is cleared so the column helpers build it up from scratch. Its Height
				// becomes RowHeight at the end.
				rowSize = Size.Empty;
			}

			// The advanced banded view is tried first. isAdvanced records the result, because
			// rowCountColumn and the vertical lines are updated only for that view.
			BandedGridView bgv = gridControl.FocusedView as AdvBandedGridView;
			bool isAdvanced = bgv != null;

			if (!isAdvanced)
			{
				bgv = gridControl.FocusedView as BandedGridView;
			}

			// Without a banded view nothing is laid out, and all outputs keep their defaults.
			if (bgv == null)
			{
				return;
			}

			try
			{
				// BeginUpdate defers repainting while bands and columns change. The finally block
				// makes sure EndUpdate runs even if building throws.
				bgv.BeginUpdate();

				DevPrmGroups = groups;

				groupValues = tripsData;

				#region Формирование колонок

				if (!keepColumns)
				{
					// The set starts with the selected band's caption, and the trips band caption
					// is added below.
					HiddenBandCaptions = new HashSet<string>();
					HiddenBandCaptions.Add(SelectedBand.Caption);

					// Both loops run backwards so RemoveAt does not shift indexes still to be
					// visited. Only names found in keptBandNames or keptColumnNames survive.
					for (int index = bgv.Bands.Count - 1; index >= 0; index--)
					{
						if (!keptBandNames.Contains(bgv.Bands[index].Name))
						{
							bgv.Bands.RemoveAt(index);
						}
					}

					for (int index = bgv.Columns.Count - 1; index >= 0; index--)
					{
						if (!keptColumnNames.Contains(bgv.Columns[index].Name))
						{
							bgv.Columns.RemoveAt(index);
						}
					}
				}

				#region Пояс агрегатов

				// Sharer bands are built only when columns are rebuilt. outSharers and the skin
				// colors are applied for any non-empty sharers array.
				if (sharers != null)
				{
					if (sharers.Any())
					{
						if (!keepColumns)
						{
							var visibleSharers = new List<Tuple<SharerInfo, int>>(sharers.Length);

							for (int index = 0; index < sharers.Length; index++)
							{
								if (sharers[index].visible)
								{
									// The number is the position plus one in the full sharers
									// array, not among the visible ones. For example, hiding
									// sharer 2 still gives the third sharer fields ending in 3.
									visibleSharers.Add(new Tuple<SharerInfo, int>(sharers[index], index + 1));
								}
							}

							if (visibleSharers.Any())
							{
								var tripsBand = bgv.Bands.AddBand(str_Trips);

								HiddenBandCaptions.Add(tripsBand.Caption);
								tripsBand.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
								tripsBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
								tripsBand.Fixed = FixedStyle.Left;
								tripsBand.OptionsBand.AllowMove = false;

								// lastDataNumber is the highest visible number, taken in order,
								// whose sssDateTime property exists on the element type, and the
								// scan stops at the first one missing. For visible numbers 1, 2
								// and 4 with only sssDateTime1 and sssDateTime2 present, it
								// becomes 2. If sharedTripsData is null it stays 0, so no date
								// columns are added.
								int lastDataNumber = 0;
								if (sharedTripsData != null)
								{
									var elementType = sharedTripsData.GetType().GetElementType();

									foreach (var w in visibleSharers)
									{
										if (elementType.GetProperty("sssDateTime" + w.Item2) == null)
										{
											break;
										}

										lastDataNumber = w.Item2;
									}
								}

								bool showAll = ShowAllItem.Checked;

								bool showSelected = ShowSelectedItem.Checked;

								int groupIndex = 0;

								foreach (var w in visibleSharers)
								{
									SharerInfo sharer = w.Item1;
									int number = w.Item2;

									var sharerBand = tripsBand.Children.AddBand(sharer.description);
									sharerBand.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
									sharerBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
									sharerBand.OptionsBand.AllowMove = false;
									sharerBand.Fixed = FixedStyle.Left;

									BandedGridColumn numberColumn = bgv.Columns.AddField("sssNumber" + number);
									numberColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
									numberColumn.Caption = sharer.description;
									numberColumn.Width = sharer.width;
									numberColumn.RowCount = 2;
									numberColumn.Tag = new SharerState(sharer);
									numberColumn.OptionsColumn.ShowCaption = false;
									numberColumn.OptionsColumn.AllowMove = false;
									numberColumn.Fixed = FixedStyle.Left;
									sharerBand.Columns.Add(numberColumn);

									// A sharer beyond lastDataNumber gets only an always-visible
									// number column. It gets no date column, no grouping and no
									// showSelected visibility.
									if (number > lastDataNumber)
									{
										numberColumn.Visible = true;
										continue;
									}

									BandedGridColumn dateColumn = bgv.Columns.AddField("sssDateTime" + number);
									dateColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
									dateColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
									dateColumn.Caption = sharer.description;
									dateColumn.Width = sharer.width;
									dateColumn.RowCount = 2;
									// The date column shares the number column's SharerState
									// object rather than getting its own.
									dateColumn.Tag = numberColumn.Tag;
									dateColumn.OptionsColumn.ShowCaption = false;
									dateColumn.OptionsColumn.AllowMove = false;
									dateColumn.Fixed = FixedStyle.Left;
									sharerBand.Columns.Add(dateColumn);

									// With show-all checked, each date column becomes the next
									// grouping level (0, 1, 2, and so on) in band order.
									if (showAll)
									{
										dateColumn.GroupIndex = groupIndex++;
									}

									numberColumn.Visible = showSelected;
									sharerBand.Visible = showSelected;
								}
							}
						}

						outSharers = sharers;

						ApplySkinColors(bgv);
					}
				}

				#endregion

				// The inputs are passed through only when there is at least one trip array.
				// Otherwise the outputs stay null. outFlags gets one false entry per trip array.
				if (tripArrays != null && tripArrays.Length != 0)
				{
					outDataArrays = dataArrays;
					outSwitchStatuses = switchStatuses;
					outSwitchPrmStatuses = switchPrmStatuses;
					outTripArrays = tripArrays;
					outTripsData = tripsData;
					outSharedTrips = sharedTrips;
					outSharedTripsData = sharedTripsData;
					outTextTable = textTable;
					outImplements = implements;
					outSecondaryImplements = secondaryImplements;
					outExtraNames = extraNames;
					outAddressPriority = addressPriority;
					outExtraFlag = extraFlag;
					outFlags = new bool[tripArrays.Length];

					if (dataArrays != null && dataArrays.searchAddrTrip)
					{
						Subscription = shell.CreateAga2Obj(false);
					}

					// The first entry in group order that matches the name and add-value type and
					// has statuses wins. A DevPrmInfo is checked directly, and any other group
					// through its devPrmInfoArray. The inner break leaves only the inner loop,
					// which is why the check below also ends the outer loop.
					if (groups != null)
					{
						foreach (var w in groups)
						{
							if (w is DevPrmInfo)
							{
								DevPrmInfo prm = (DevPrmInfo)w;

								if (prm.name == prmName)
								{
									if (prm.addValueType == addValueType)
									{
										if (prm.hasStatuses)
										{
											foundPrm = prm;
											break;
										}
									}
								}
							}
							else
							{
								foreach (var item in w.devPrmInfoArray)
								{
									if (item.name == prmName)
									{
										if (item.addValueType == addValueType)
										{
											if (item.hasStatuses)
											{
												foundPrm = item;
												break;
											}
										}
									}
								}
							}

							if (foundPrm != null)
							{
								break;
							}
						}
					}
				}

				if (!keepColumns)
				{
					// rowCount starts at 1 and the helpers raise it through ref.
					int rowCount = 1;

					if (rebuildColumns)
					{
						AddFixedBandColumns(bgv.Bands, bgv.Columns, fixedBands, ref rowCount, ref rowSize);
						// When the helpers leave rowCount at 1, only untagged columns become
						// single-row. Sharer columns carry a SharerState tag and keep RowCount 2.
						if (rowCount == 1)
						{
							foreach (BandedGridColumn w in bgv.Columns.Where(z => z.Tag == null))
							{
								w.RowCount = 1;
							}
						}
					}
					else
					{
						if (groups != null)
						{
							AddValueType lastAddValueType = default;
							string lastName = null;
							GridBand lastBand = null;

							// lastAddValueType, lastName and lastBand go by ref so
							// AddParameterColumn can carry state from one parameter to the next.
							// lastBand is cleared before and after each group so it never crosses
							// a group boundary.
							foreach (var w in groups)
							{
								if (w is DevPrmInfo)
								{
									AddParameterColumn(
										(DevPrmInfo)w,
										bgv.Bands,
										bgv.Columns,
										ref rowCount,
										ref lastAddValueType,
										ref lastName,
										ref lastBand,
										ref rowSize);
								}
								else if (w.devPrmInfoArray.Any(z => z.hasStatuses))
								{
									// A group becomes a band only if at least one of its
									// parameters has statuses. The band's Tag holds the group
									// name.
									var groupBand = bgv.Bands.AddBand(w.caption);
									groupBand.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
									groupBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
									groupBand.Tag = w.name;
									lastBand = null;

									foreach (var z in w.devPrmInfoArray)
									{
										AddParameterColumn(
											z,
											groupBand.Children,
											bgv.Columns,
											ref rowCount,
											ref lastAddValueType,
											ref lastName,
											ref lastBand,
											ref rowSize);
									}

									lastBand = null;
								}
							}
						}

						// In this branch a single-row layout resets every column, tagged ones
						// included.
						if (rowCount == 1)
						{
							foreach (BandedGridColumn w in bgv.Columns)
							{
								w.RowCount = 1;
							}
						}
					}

					#region Задание политик вывода колонок

					// An entry with a non-blank name and a non-default style pins the first
					// top-level band whose caption equals that name. The AGFixedStyle value is
					// cast directly to FixedStyle.
					foreach (var fixedPrm in FixedBands)
					{
						if (!String.IsNullOrWhiteSpace(fixedPrm.PrmOrGroupName))
						{
							if (fixedPrm.FixedStyle != AGFixedStyle.Default)
							{
								var band = bgv.Bands.FirstOrDefault(
									w => w.Caption == fixedPrm.PrmOrGroupName);

								if (band != null)
								{
									band.Fixed = (FixedStyle)fixedPrm.FixedStyle;
								}
							}
						}
					}

					if (isAdvanced)
					{
						// The advanced view shows vertical lines only when parameters span more
						// than one row.
						rowCountColumn.RowCount = rowCount;
						bgv.OptionsView.ShowVerticalLines = rowCount > 1 ? DefaultBoolean.True : DefaultBoolean.False;
					}

					#endregion
				}

				#endregion
			}
			finally
			{
				bgv.EndUpdate();
			}

			#region Внешний вид

			// The band panel height is recalculated after EndUpdate on every call, so it reflects
			// the final bands even when the columns were kept.
			bgv.BandPanelRowHeight = GridLayoutExtenders.CalcBandPanelHeight(bgv, BandHeightFlag);

			if (!keepColumns)
			{
				// RowHeight changes only after a rebuild. When columns are kept, the caller's
				// rowSize is left untouched and the current RowHeight stays.
				bgv.RowHeight = rowSize.Height;
			}

			#endregion
		}
	}
}
