/*
 * Rebuilds the stage grid for the switch selected in TreeSelector: it loads that switch's current
 * trip stages, rebuilds the status image list, and filters the stages by the active filter mode
 * before binding them to gridControl. It also refreshes several fields that other parts of the
 * control read afterwards: devParamInfo, selectedFlags, ToggleSize, rowIndexes, selectedGroupName,
 * SelectedAddValueType and filterMode. Selection is restored through bandedGridView while
 * FocusedRowChanged is detached, so these programmatic focus moves do not reach
 * OnFocusedRowChanged. Once the handler is attached again, SyncPositionToFocusedRow is called
 * explicitly to apply the final focused row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;

namespace ZennoDor.UI.Modules.StagesViewer
{
	public partial class StagesViewerControl : UserControl
	{
		#region Обобщение отображаемых ступеней
		/// <summary>
		/// devPrmName and addValueType are used only to find devParamInfo. positionType matters
		/// only when the current stage is not shown and stages are not grouped; it then picks the
		/// first row for Begin and the last row otherwise. position is a preferred row index that
		/// can win over the row found for the current stage.
		/// </summary>
		private void RefreshStageList(bool showCurrentStage, PositionType positionType, int position, string devPrmName, AddValueType addValueType)
		{
			// Stays -1 unless a valid row is focused below; the code after the try block uses it
			// to scroll that row into view.
			int focusedRowHandle = -1;

			devParamInfo = null;
			selectedFlags = null;

			// The focus changes made during the rebuild must not trigger OnFocusedRowChanged; the
			// handler is attached again at the end of the method.
			bandedGridView.FocusedRowChanged -= OnFocusedRowChanged;

			try
			{
				bandedGridView.BeginUpdate();

				// Reset so that only the status images of the newly loaded data decide the image
				// size and the width of the image column.
				ToggleSize = Size.Empty;

				SwitchTreeListNode switchNode = (SwitchTreeListNode)TreeSelector.EditValue;

				// With no node selected, stageData and every array derived from it stay null, and
				// the grid ends up bound to null.
				stageData = switchNode != null ? ((IViewerProvider)ZennoDor.Viewer).GetCurrentTripStages(switchNode.name) : null;

				ImageComboBoxItemCollection imageComboItems = imageComboEdit.Items;
				imageComboItems.BeginUpdate();

				imageComboItems.Clear();
				// The combo items and menuImages are cleared and refilled together. Each item's
				// image index is imageComboItems.Count at the moment it is added, which matches
				// the position of the image added right after it.
				menuImages.Clear();

				GarraTix.DevSwitchPrmStatusInfo[] statusesOnStageInfoArray = stageData?.onStatusesInfo;
				GarraTix.DevSwitchPrmStatusInfo[] statusesOffStageInfoArray = stageData?.offStatusInfo;
				StatusStage[] stages = stageData?.stagesInfoArray;

				if (stageData != null)
				{
					if (stageData.stage != null && stageData.stage.Length > 0)
					{
						// Created only when stage columns exist, so it stays null when there are
						// none.
						selectedFlags = new bool[stageData.stage.Length];

						if (DeviceGroups != null)
						{
							foreach (DevPrmsGroupInfo element in DeviceGroups)
							{
								// A group entry can be a single parameter or a container whose
								// devPrmInfoArray is searched. The first parameter that matches
								// name, addValueType and hasStatuses wins.
								DevPrmInfo devPrm2 = element as DevPrmInfo;
								if (devPrm2 != null)
								{
									if (devPrm2.name == devPrmName && devPrm2.addValueType == addValueType && devPrm2.hasStatuses)
									{
										devParamInfo = devPrm2;
										break;
									}
								}
								else
								{
									DevPrmInfo[] prmInfo = element.devPrmInfoArray;
									foreach (DevPrmInfo element2 in prmInfo)
									{
										if (
											element2.name == devPrmName &&
											element2.addValueType == addValueType &&
											element2.hasStatuses
											)
										{
											devParamInfo = element2;
											break;
										}
									}
								}

								// The inner break leaves only the inner loop, so this check stops
								// the outer scan as well.
								if (devParamInfo != null)
									break;
							}
						}
					}

					if (statusesOnStageInfoArray != null)
					{
						DevSwitchPrmStatusInfoExtender.updateImageSize(statusesOnStageInfoArray, ref ToggleSize);
					}

					// The off-status image is counted, and added to the combo, only while
					// hideOffState is set.
					if (hideOffState)
					{
						if (statusesOffStageInfoArray != null && statusesOffStageInfoArray.Length > 0)
						{
							DevSwitchPrmStatusInfoExtender.updateImageSize(statusesOffStageInfoArray, ref ToggleSize);
						}
					}

					if (ToggleSize != Size.Empty)
					{
						// Nothing is added when no status image produced a size, which leaves the
						// combo empty.
						menuImages.ImageSize = ToggleSize;

						if (statusesOnStageInfoArray != null)
						{
							for (int statusesOnStageInfoIndex = 0; statusesOnStageInfoIndex < statusesOnStageInfoArray.Length; ++statusesOnStageInfoIndex)
							{
								Image[] images = (statusesOnStageInfoArray[statusesOnStageInfoIndex] as GarraTix.UI.DevSwitchPrmStatusInfo)?.smallImages;
								if (images != null && images.Length == 1)
								{
									// The combo value is the 1-based position of the on-status.
									// For example, the third on-status gets value 3, which leaves
									// value 0 free for the off-status added below. Only statuses
									// with exactly one small image get an entry.
									imageComboItems.Add(new ImageComboBoxItem(String.Empty, statusesOnStageInfoIndex + 1, imageComboItems.Count));

									Image image = images[0];
									// The clone is made under a lock on the source image, so
									// menuImages gets its own copy.
									lock (image)
										menuImages.AddImage((Image)image.Clone());
								}
							}
						}

						if (hideOffState)
						{
							if (statusesOffStageInfoArray != null && statusesOffStageInfoArray.Length > 0)
							{
								Image[] images = (statusesOffStageInfoArray[0] as GarraTix.UI.DevSwitchPrmStatusInfo)?.smallImages;

								if (images != null && images.Length == 1)
								{
									imageComboItems.Add(new ImageComboBoxItem(String.Empty, 0, imageComboItems.Count));
									Image image = images[0];
									lock (image)
									{
										menuImages.AddImage((Image)image.Clone());
									}
								}
							}
						}
					}
				}

				imageComboItems.EndUpdate();

				RefreshStatusColors(bandedGridView);

				if (stages != null && statusesOnStageInfoArray != null)
				{
					// Works on a copy so that sorting leaves the provider's status array in its
					// original order.
					GarraTix.DevSwitchPrmStatusInfo[] arr = statusesOnStageInfoArray.ToArray();

					int[] indicesAfterSort = new int[arr.Length];
					for (int indicesIndex = 0, keyIndex = 1; indicesIndex < indicesAfterSort.Length; ++indicesIndex, ++keyIndex)
						indicesAfterSort[indicesIndex] = keyIndex;

					// Sorts the statuses and moves their 1-based numbers along with them. The loop
					// below then records each number's rank. For example, statuses [C, A, B] give
					// numbers [2, 3, 1] after sorting, so rowIndexes[2]=1, rowIndexes[3]=2 and
					// rowIndexes[1]=3.
					Array.Sort(arr, indicesAfterSort);

					// One extra slot so the arrays can be indexed directly by the 1-based status
					// number; slot 0 is never written here.
					rowIndexes = new int[arr.Length + 1];

					for (int orderIndex = 0, orderElement = 1; orderIndex < indicesAfterSort.Length; ++orderIndex, ++orderElement)
						rowIndexes[indicesAfterSort[orderIndex]] = orderElement;
				}
				else
				{
					rowIndexes = null;
				}

				DevPrmInfo selectedDevPrm = lookUpItems.FirstOrDefault(MatchesGroupAndAddValueType)?.Value as DevPrmInfo;

				string oldGroupName = selectedGroupName;

				if (selectedDevPrm != null)
				{
					selectedGroupName = selectedDevPrm.name;
					SelectedAddValueType = selectedDevPrm.addValueType;
					filterMode = selectedDevPrm.returnType;
				}

				// A change of selected group clears the columns editor, so a selection from the
				// previous group is not kept.
				if (oldGroupName != selectedGroupName)
					columnsEditItem.EditValue = null;

				StagesDisplayMode displayMode = ApplyStatusVisibility(selectedDevPrm, stages);

				if (stages != null)
				{
					Array stageValues = null;
					ReturnType returnType = default;
					ArrayGetter arrayGetter = null;

					// The off-state toggle appears only when at least one stage has the StartTrack
					// status.
					showOffStateItem.Visibility = stages.Any(x => x.Status == StageEventStatusType.StartTrack) ? BarItemVisibility.Always : BarItemVisibility.Never;

					if (stageData.offStatusInfo != null && stageData.offStatusInfo.Any())
					{
						showOffStateItem.Caption = String.Format(LngStg("str33365"), str_showOffState, stageData.offStatusInfo[0].description);
					}

					switch (displayMode)
					{
						case StagesDisplayMode.SingleDevice:

							List<object> checkedElements = elementComboBox.GetCheckedItems() as List<object>;

							HashSet<Guid> devicePrmsDataArray = null;

							// Device filtering applies only when the filter is checked and the
							// selected parameter returns Guid or GuidQuadro. stageValues is then
							// the stage column at the parameter's creationIndex.
							if (filterCheckItem.Checked && checkedElements != null)
							{
								if (selectedDevPrm.returnType == ReturnType.Guid || selectedDevPrm.returnType == ReturnType.GuidQuadro)
								{
									if (selectedDevPrm != null && selectedDevPrm.creationIndex >= 0)
									{
										if (stageData.stage != null)
										{
											stageValues = stageData.stage[selectedDevPrm.creationIndex];

											returnType = selectedDevPrm.returnType;
											arrayGetter = ArrayOperations.get[(int)returnType];

											devicePrmsDataArray = new HashSet<Guid>(checkedElements.Count);
											foreach (Guid deviceGuid in checkedElements)
												devicePrmsDataArray.Add(deviceGuid);
										}
									}
								}
							}

							// The loop runs when there is a value filter, or when StartTrack
							// stages must be removed because hideOffState is false. It keeps a
							// stage only if it passes both checks.
							if (stageValues != null || !hideOffState)
							{
								int stagesCount = stages.Length;
								List<StatusStage> stagesTemp = new List<StatusStage>(stagesCount);
								for (int i = 0; i < stagesCount; ++i)
								{
									StatusStage stage = stages[i];

									if (hideOffState || stage.Status != StageEventStatusType.StartTrack)
									{
										if (stageValues != null)
										{
											object deviceGuid = arrayGetter(stageValues, stage.absIndex);

											if (returnType == ReturnType.Guid)
											{
												if (!devicePrmsDataArray.Contains((Guid)deviceGuid))
													continue;
											}
											else if (returnType == ReturnType.GuidQuadro)
											{
												Quadro<Guid> deviceGuids = (Quadro<Guid>)deviceGuid;

												// A GuidQuadro stage is kept when any one of its
												// four GUIDs is among the checked devices.
												if (
														!devicePrmsDataArray.Contains(deviceGuids.q1) &&
														!devicePrmsDataArray.Contains(deviceGuids.q2) &&
														!devicePrmsDataArray.Contains(deviceGuids.q3) &&
														!devicePrmsDataArray.Contains(deviceGuids.q4)
													)
													continue;
											}
										}

										stagesTemp.Add(stage);
									}
								}

								// The original array is kept when nothing was removed, so no copy
								// is made in that case.
								if (stagesCount > stagesTemp.Count)
									stages = stagesTemp.ToArray();
							}

							break;
						case StagesDisplayMode.ThreeDevice:

							List<object> devicesDirections = columnsCheckedCombo.GetCheckedItems() as List<object>;

							HashSet<int> devicePrmsDataDirections = null;

							if (filterCheckItem.Checked && devicesDirections != null)
							{
								if (selectedDevPrm != null && selectedDevPrm.creationIndex >= 0)
								{
									if (stageData.stage != null)
									{
										// Reads the stage column at creationIndex + 5 with getter
										// 2, and matches the values against the checked column
										// items as ints.
										stageValues = stageData.stage[selectedDevPrm.creationIndex + 5];

										arrayGetter = ArrayOperations.get[2];

										devicePrmsDataDirections = new HashSet<int>(devicesDirections.Count);
										foreach (int directionIndex in devicesDirections)
											devicePrmsDataDirections.Add(directionIndex);
									}
								}
							}

							if (stageValues != null || !hideOffState)
							{
								int stagesCount = stages.Length;
								List<StatusStage> stagesTemp = new List<StatusStage>(stagesCount);
								for (int i = 0; i < stagesCount; ++i)
								{
									StatusStage stage = stages[i];

									if (hideOffState || stage.Status != StageEventStatusType.StartTrack)
									{
										if (stageValues != null)
										{
											object deviceDirection = arrayGetter(stageValues, stage.absIndex);
											if (!devicePrmsDataDirections.Contains((int)deviceDirection))
												continue;
										}

										stagesTemp.Add(stage);
									}
								}

								if (stagesCount > stagesTemp.Count)
									stages = stagesTemp.ToArray();
							}

							break;

						default:

							if (filterCheckItem.Checked)
							{
								// Value filtering needs a Bool filter mode or at least one range
								// bound. Arith parameters map their return type through
								// arithmReturnTypes.
								if (filterMode == ReturnType.Bool || FromValue.HasValue || ToValue.HasValue)
								{
									if (selectedDevPrm != null && selectedDevPrm.creationIndex >= 0)
									{
										if (stageData.stage != null)
										{
											stageValues = stageData.stage[selectedDevPrm.creationIndex];

											returnType = selectedDevPrm.addValueType != AddValueType.Arith ? selectedDevPrm.returnType : DevPrmInfo.arithmReturnTypes[(int)selectedDevPrm.returnType];
											arrayGetter = ArrayOperations.get[(int)returnType];
										}
									}
								}
							}

							if (stageValues != null || !hideOffState)
							{
								int stagesCount = stages.Length;
								List<StatusStage> statusesTemp = new List<StatusStage>(stagesCount);
								for (int i = 0; i < stagesCount; ++i)
								{
									StatusStage stage = stages[i];

									if (hideOffState || stage.Status != StageEventStatusType.StartTrack)
									{
										if (stageValues != null)
										{
											object deviceValueObject = arrayGetter(stageValues, stage.absIndex);
											double deviceValueDouble = 0;

											// Every value is turned into a double. TimeSpan
											// becomes total seconds, and Guid, GuidQuadro and
											// String become 1 when non-empty and 0 otherwise.
											switch (returnType)
											{
												case ReturnType.Double:
													deviceValueDouble = (double)deviceValueObject;
													break;
												case ReturnType.TimeSpan:
													deviceValueDouble = ((TimeSpan)deviceValueObject).TotalSeconds;
													break;
												case ReturnType.Guid:
													deviceValueDouble = ((Guid)deviceValueObject != Guid.Empty) ? 1 : 0;
													break;
												case ReturnType.GuidQuadro:
													deviceValueDouble = ((Quadro<Guid>)deviceValueObject != Quadro<Guid>.Empty) ? 1 : 0;
													break;
												case ReturnType.String:
													deviceValueDouble = !String.IsNullOrEmpty((string)deviceValueObject) ? 1 : 0;
													break;
												default:
													deviceValueDouble = System.Convert.ToDouble(deviceValueObject);
													break;
											}

											if (filterMode == ReturnType.Bool)
											{
												if (filterBool.HasValue && filterBool.Value != deviceValueDouble)
													continue;
											}
											else
											{
												// Both bounds are inclusive. For example, with
												// From=2 and To=5, a value of 5 is kept and a value
												// of 5.1 is dropped.
												if (FromValue.HasValue && FromValue.Value > deviceValueDouble)
													continue;

												if (ToValue.HasValue && deviceValueDouble > ToValue.Value)
													continue;
											}
										}

										statusesTemp.Add(stage);
									}
								}

								if (stagesCount > statusesTemp.Count)
									stages = statusesTemp.ToArray();
							}

							break;
					}
				}
				else
					showOffStateItem.Visibility = BarItemVisibility.Never;

				// The grid is bound to the filtered array, which may be null.
				gridControl.DataSource = stages;

				if (ExpandToggle.Checked)
					bandedGridView.ExpandAllGroups();
				else
					bandedGridView.CollapseAllGroups();

				if (stages != null)
				{
					// int.MinValue is never a valid row handle, so if no case below picks a row,
					// the focus is left as it is.
					int rowHandleToSelect = int.MinValue;

					if (showCurrentStage)
					{
						if (stagePosition.FileId >= 0)
						{
							int rowIndex = FindStageIndex(stages, stagePosition.FileId, stagePosition.DateTime, PositionType.View);

							rowHandleToSelect = bandedGridView.GetRowHandle(rowIndex);

							// The given position wins when it comes before the row found for the
							// current stage and the current stage's time is no later than that
							// stage's end.
							if (!GroupStages && 0 <= position && position < rowHandleToSelect)
							{
								if (stagePosition.DateTime <= stages[position].endDateTime)
									rowHandleToSelect = position;
							}
						}
						else if (GroupStages)
						{
							if (stagePosition.StatusId >= 0)
								rowHandleToSelect = kxh(stagePosition.StatusId);
						}
					}
					else if (!GroupStages)
					{
						if (stages.Length > 0)
							rowHandleToSelect = (positionType == PositionType.Begin) ?
								0 :
								stages.Length - 1;
					}

					if (bandedGridView.IsValidRowHandle(rowHandleToSelect))
					{
						focusedRowHandle = rowHandleToSelect;

						bandedGridView.ClearSelection();

						bandedGridView.FocusedRowHandle = focusedRowHandle;

						bandedGridView.SelectRow(focusedRowHandle);
					}
				}
			}
			finally
			{
				// Placed in finally so the grid always leaves update mode, even if the rebuild
				// throws.
				bandedGridView.EndUpdate();
			}

			// The image column is ToggleSize.Width plus 4 pixels, but never narrower than 23. For
			// example, 16-pixel images give 23 and 24-pixel images give 28.
			int imagesColumnWidth = Math.Max(ToggleSize.Width > 0 ? ToggleSize.Width + 4 : 0, 23);
			GroupColumn.Width = imagesColumnWidth;
			// The image column is shown only for ungrouped stages that have status images;
			// otherwise the value column takes the whole TotalWidth.
			GroupColumn.Visible = !GroupStages && ToggleSize.Width > 0;
			ValueColumn.Width = TotalWidth - (GroupColumn.Visible ? imagesColumnWidth : 0);

			RootBand.Width = TotalWidth;

			if (bandedGridView.IsValidRowHandle(focusedRowHandle))
				bandedGridView.MakeRowVisible(focusedRowHandle);

			bandedGridView.FocusedRowChanged += OnFocusedRowChanged;

			// Needed because the focus changes made above happened while the handler was detached.
			SyncPositionToFocusedRow();
		}
		#endregion
	}
}
