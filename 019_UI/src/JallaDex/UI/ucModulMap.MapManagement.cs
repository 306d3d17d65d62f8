/*
 * Chooses which map the viewer shows and keeps the map selection list, the toolbar and the status
 * caption in step with that choice. LoadMapLists rebuilds mapRows from the local and online map
 * lists in the settings object. It carries the IsLoaded flag of vector rows across rebuilds, then
 * sorts the rows and binds them to the lookup. FindMapByPath and FindMapItemByName match a file
 * name case-insensitively, and ShowMap picks the handle array by map type and index before calling
 * mapViewer.ApplyMapType. Most display paths end by refreshing the caption through
 * UpdateStatusCaption, and PlaceFormOnScreen moves a control into a borderless maximized form on a
 * chosen monitor.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using GarraTix;
using GarraTix.UI;

using JallaDex;
using JallaDex.UI.Classes;

namespace JallaDex.UI
{
    /// <summary>
    /// Юзер контрол представляет собой основной модуль приложения и является контейнером для всех остальных элементов пользовательского интерфейса(ПИ)
    /// </summary>
    public partial class ucModulMap : ModuleControl
    {
        #region Методы управления картами.
        /// <summary>
        /// Метод ищет используемую карту по полному имени файла и отображает её.
        /// </summary>
        /// <param name="fullFileName">Полное имя карты.</param>
        private ClassWithGeneralInformationMap FindMapByPath(string fullFileName, setModuleCommon myParams)
        {
            // Lower-casing both sides makes the match case-insensitive; the loops check the
            // vector, raster and internet arrays in that order, so the first match whose map has
            // bUseMap set wins.
            fullFileName = fullFileName.ToLower();

        	foreach (var item in myParams.arrayVectorMaps)
	        {
                if (fullFileName == item.AbsFileName.ToLower())
	            {
                    // For vector and raster entries, item.Index points into LocalListMaps; a
                    // matching file whose map is switched off is skipped and the search goes on.
                    if (myParams.LocalListMaps[item.Index].bUseMap)
                    {
                        // Labels are shown only when IndexBorderMap equals 2, and any other value
                        // hides them.
                        mapViewer.MapSource.ShowLabels = myParams.LocalListMaps[item.Index].IndexBorderMap == 2;

                        ClassWithGeneralInformationMap map = myParams.LocalListMaps[item.Index];
            			mapViewer.ApplyMapType(AGMapType.Vector, item.objectMap, map);
                        this.UpdateStatusFor(map);

            			return map;
		            }
	            }
            }

        	foreach (var item in myParams.arrayRasterMaps)
	        {
                if (fullFileName == item.AbsFileName.ToLower())
                {
                    if (myParams.LocalListMaps[item.Index].bUseMap)
                    {
                        mapViewer.MapSource.ShowLabels = myParams.LocalListMaps[item.Index].IndexBorderMap == 2;

                        ClassWithGeneralInformationMap map = myParams.LocalListMaps[item.Index];
                        mapViewer.ApplyMapType(AGMapType.Raster, item.objectMap, map);
                        this.UpdateStatusFor(map);

                        return map;
                    }
                }
            }

            // Internet entries index OnLineListMap instead of LocalListMaps and leave ShowLabels
            // as it was.
            foreach (var item in myParams.arrayInternetMaps)
	        {
                if (fullFileName == item.AbsFileName.ToLower())
	            {
                    if (myParams.OnLineListMap[item.Index].bUseMap)
                    {
            			ClassWithGeneralInformationMap mp1 = myParams.OnLineListMap[item.Index];
            			mapViewer.ApplyMapType(AGMapType.Internet, item.objectMap, mp1);
                        this.UpdateStatusFor(mp1);

            			return mp1;
		            }
	            }
            }

	        // When nothing matches, the status is updated for a null map, which UpdateStatusFor
	        // reports as NotLoaded, and the caller gets null.
	        this.UpdateStatusFor(null);
	        return null;
        }

        /// <summary>
        /// Searches mapRows, using the current choice Classes[Index] of each row. A NotLoaded map
        /// starts its worker and is then shown, and an Unknown map is shown directly. Any other
        /// type returns null without showing anything. After showing, the lists are rebuilt through
        /// LoadMapLists.
        /// </summary>
        private ClassWithGeneralInformationMap FindMapItemByName(string fullFileName, setModuleCommon myParams)
        {
            fullFileName = fullFileName.ToLower();

            ClassWithGeneralInformationMap temp;
            foreach (MapCandidate cg in this.mapRows)
            {
                temp = cg.Classes[cg.Index];
                if (temp.AbsFileName.ToLower() == fullFileName)
                {
                    if (temp.typeMapFile == AGMapType.NotLoaded)
                    {
                        this.StartMapWorker(temp);
                    }
                    else if (temp.typeMapFile != AGMapType.Unknown)
                    {
                        return null;
                    }

                    this.ShowMap(temp.typeMapFile, temp, myParams);
                    this.LoadMapLists(myParams);

                    return temp;
                }
            }

            return null;
        }

        /// <summary>
        /// Uses map.IndexArrayHandle as the index into the array for layOverType. For example,
        /// Raster with IndexArrayHandle 3 needs arrayRasterMaps.Count of at least 4; with a Count
        /// of 3 the code falls through to the not-found branch.
        /// </summary>
        private void ShowMap(AGMapType layOverType, ClassWithGeneralInformationMap map, setModuleCommon baseParams)
        {
            // Without settings nothing changes, not even the status caption.
            if (baseParams == null) return;

            int itemRasterMap = map.IndexArrayHandle;

            if (layOverType == AGMapType.Vector)
            {
                if (baseParams.arrayVectorMaps.Count > itemRasterMap)
                {
                    mapViewer.MapSource.ShowLabels = map.IndexBorderMap == 2;

                    mapViewer.ApplyMapType(layOverType, baseParams.arrayVectorMaps[itemRasterMap].objectMap, map);
                    this.UpdateStatusFor(map);
                    return;
                }
            }
            else if (layOverType == AGMapType.Internet)
            {
                if (baseParams.arrayInternetMaps.Count > itemRasterMap)
                {
                    mapViewer.ApplyMapType(layOverType, baseParams.arrayInternetMaps[itemRasterMap].objectMap, map);
                    this.UpdateStatusFor(map);
                    return;
                }
            }
            else if (layOverType == AGMapType.Raster)
            {
                if (baseParams.arrayRasterMaps.Count > itemRasterMap)
                {
                    mapViewer.MapSource.ShowLabels = map.IndexBorderMap == 2;

                    mapViewer.ApplyMapType(layOverType, baseParams.arrayRasterMaps[itemRasterMap].objectMap, map);
                    this.UpdateStatusFor(map);
                    return;
                }
            }
            else
            {
                // Types other than vector, internet or raster, such as NotLoaded, Unknown or
                // Group, are applied with no map object.
                mapViewer.ApplyMapType(layOverType, null, null);
                this.UpdateStatusCaption(null, layOverType);
                return;
            }

            // выдать ошибку - карта не найдена
            mapViewer.ApplyMapType(AGMapType.NotLoaded, null, null);
            // Reached only when the index is past the end of its array; the viewer is reset to
            // NotLoaded while the caption is built for the requested type.
            this.UpdateStatusCaption(null, layOverType);
        }

        /// <summary>
        /// Метод переносит элемент управления в отдельную развёрнутую форму на указанном мониторе.
        /// </summary>
        /// <param name="control">Переносимый элемент управления.</param>
        /// <param name="toMonitor">Номер монитора.</param>
        private void PlaceFormOnScreen(Control control, int toMonitor)
        {
            Screen[] screens;
            // The handler that is hooked to mapForm.FormClosing stores the control's old location,
            // dock, parent and hosting form.
            FormClosingHandler tempParams = new FormClosingHandler();

            tempParams.panel = control;

            // ------------------------------ Указываем форму, которая будет показана при активации окна карт ---------
            mapForm = new Form();
            mapForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            mapForm.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            mapForm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            mapForm.ShowInTaskbar = false;

            screens = Screen.AllScreens;

            #region Проверка для размещения во многодисплейном режиме
            // A monitor number past the last screen falls back to the primary screen; for example,
            // toMonitor 2 with two screens uses the primary.
            if (toMonitor > (screens.Length - 1))
            {
                mapForm.Location = Screen.PrimaryScreen.Bounds.Location;
            }
            else
            {
                mapForm.Location = screens[toMonitor].Bounds.Location;
            }
            #endregion

            // These values must be saved before the Parent change below, since reparenting and
            // Fill docking overwrite them.
            tempParams.location = tempParams.panel.Location;
            tempParams.dock = tempParams.panel.Dock;
            tempParams.parentPanel = tempParams.panel.Parent;
            tempParams.popup = tempParams.parentPanel;

            // Walks up from the old parent to the nearest Form, which is the window hidden once
            // the map form is up.
            while (!(tempParams.popup is Form))
            {
                tempParams.popup = tempParams.popup.Parent;
                Thread.Sleep(1);
            }

            // Moving the control into mapForm takes it out of its old parent, and Fill docking
            // makes it cover the new form.
            tempParams.panel.Parent = mapForm;
            tempParams.panel.Location = Point.Empty;
            tempParams.panel.Dock = System.Windows.Forms.DockStyle.Fill;

            // ------------------------------ Событие закрытия окна --------------------------------------------------
            mapForm.FormClosing += tempParams.OnFormClosing;

            // KeyPreview lets mapForm receive key presses before the docked control does.
            mapForm.KeyPreview = true;
            mapForm.Show();

            // The original window is hidden only after mapForm is shown, and then focus goes to
            // the viewer.
            tempParams.popup.Hide();
            mapViewer.Focus();
        }

        /// <summary>
        /// Метод обновляет имена в комбо для текущих карт.
        /// </summary>
        /// <param name="myParams"></param>
        void UpdateShortFileNames(setModuleCommon myParams)
        {
            // Rewrites ShortFileName for each row according to currentView. It uses either the
            // file-name part of the stored name, or the name read from the vector or raster map
            // object at the row's IndexArrayHandle.
            for (int j = 0; j < mapRows.Count; j++)
            {
                string tempStr;
                switch (currentView)
                {
                    case ViewLookUp.viewShortFileName:
                        tempStr = Path.GetFileName(mapRows[j].ShortFileName);
                        break;
                    case ViewLookUp.viewActiveAGMapName:
                        int indexBit = mapRows[j].Classes[mapRows[j].Index].IndexArrayHandle;
                        AGMapType typeMapFile = mapRows[j].Classes[mapRows[j].Index].typeMapFile;

                        if (typeMapFile == AGMapType.Vector)
                        {
                            tempStr = CheckedItemHelper.GetMapName(myParams.arrayVectorMaps[indexBit].objectMap);
                        }
                        else if (typeMapFile == AGMapType.Raster)
                        {
                            tempStr = OverviewPanel.GetMapName(myParams.arrayRasterMaps[indexBit].objectMap);
                        }
                        else
                        {
                            tempStr = string.Empty;
                        }
                        break;
                    default:
                        tempStr = string.Empty;
                        break;
                }

                // An empty result leaves the previous name in place, so rows of other map types
                // keep their shortened path.
                if (string.IsNullOrEmpty(tempStr))
                {
                    continue;
                }
                else
                {
                    mapRows[j].ShortFileName = tempStr;
                }
            }
        }
        /// <summary>
        /// Refreshes the toolbar items first. The caption uses string 1543 plus strMilliSeconds
        /// when UpdateMenuCaptions returns false or map is null; otherwise it formats string 1540
        /// with map.timeLoadMap and strMilliSeconds.
        /// </summary>
        private void UpdateStatusCaption(ClassWithGeneralInformationMap map, AGMapType layOverType)
        {
            this.mapViewer.MapSource.EnableToolbarItems(this);

            this.geofenceStatus.Caption = !this.mapViewer.MapSource.UpdateMenuCaptions(this, this.arrayProjection, this.arrayAGMapType, this.statusGraph, layOverType) || map == null ? StringTable.Lookup(1543) + strMilliSeconds : string.Format(StringTable.Lookup(1540), map.timeLoadMap, strMilliSeconds);
        }

        private void UpdateStatusFor(ClassWithGeneralInformationMap map)
        {
            // A null map is reported as NotLoaded.
            AGMapType layOverType = map != null ? map.typeMapFile : AGMapType.NotLoaded;

            this.UpdateStatusCaption(map, layOverType);
        }

        /// <summary>
        /// Acts only when isDirty is set. Shows the first row whose current map is not a Group and
        /// puts its path in mapFileEdit. It returns true if that map already had a loaded type, and
        /// false if its worker was just started. If every row is a group, the first row is shown
        /// and true is returned.
        /// </summary>
        private bool ApplyCurrentSelection()
        {
            bool result = false;

            if (!this.isDirty)
            {
                return result;
            }

            for (int i = 0; i < mapRows.Count; i++)
            {
                ClassWithGeneralInformationMap map = mapRows[i].Classes[mapRows[i].Index];
                if (map.typeMapFile == AGMapType.Group)
                {
                    continue;
                }

                if (map.typeMapFile == AGMapType.NotLoaded)
                {
                    this.StartMapWorker(map);
                }
                else
                {
                    result = true;
                }

                mapFileEdit.EditValue = map.AbsFileName;
                this.ShowMap(map.typeMapFile, map, moduleCommon);
                // The loop returns on the first non-group row, so later rows are not visited.
                return result;
            }

            ClassWithGeneralInformationMap tempMap = mapRows[0].Classes[mapRows[0].Index];
            mapFileEdit.EditValue = tempMap.AbsFileName;
            this.ShowMap(tempMap.typeMapFile, tempMap, moduleCommon);
            return true;
        }

        /// <summary>
        /// Метод заполняет список <see cref="mapRows"/> текущими картами, отсортированными по имени.
        /// Метод также заполняет список <see cref="AllMapRows"/> используемыми векторными картами.
        /// </summary>
        /// <param name="myParams">Параметры.</param>
        private bool LoadMapLists(setModuleCommon myParams)
        {
            int tempStart;

            // The AllMapRows of the previous build move into filteredMapRows so that the IsLoaded
            // flag can be carried over to matching new rows; filteredMapRows is cleared again once
            // the new lists are built.
            mapRows.Clear();
            if (AllMapRows.Count > 0)
            {
                filteredMapRows.AddRange(AllMapRows);
            }
            AllMapRows.Clear();

            internetLayerIndices.Clear();
            tempStart = 0;

            if (myParams != null)
            {
                if (myParams.LocalListMaps != null)
                {
                    for (int i = 0; i < myParams.LocalListMaps.Count; i++)
                    {
                        if (!myParams.LocalListMaps[i].bUseMap) continue;

                        // The type name is looked up in arrayAGMapType by the integer value of the
                        // enum.
                        string tempStr = arrayAGMapType[(int)myParams.LocalListMaps[i].typeMapFile];
                        string tempAbsFN = myParams.LocalListMaps[i].AbsFileName;
                        // The displayed path is shortened to fit the edit's width minus 10 pixels,
                        // measured in the edit's font.
                        string tempMinAbsFN = JallaDex.UI.Classes.InterfaceFunctions.MinimizingPath(tempAbsFN, barManager.Form.CreateGraphics(), mapFileEdit.Font, mapFileEdit.Width - 10);

                        MapCandidate temp = new MapCandidate(tempAbsFN, i, tempMinAbsFN, myParams.LocalListMaps, tempStr, myParams.LocalListMaps[i].MasterName);
                        mapRows.Add(temp);

                        if (myParams.LocalListMaps[i].IsVectorMap)
                        {
                            // Finding the same row in the previous vector list keeps its IsLoaded
                            // flag set.
                            int index = filteredMapRows.IndexOf(temp);
                            if (index > -1)
                            {
                                if (filteredMapRows[index].IsLoaded)
                                {
                                    temp.IsLoaded = true;
                                }
                            }

                            AllMapRows.Add(temp);
                        }

                        // tempStart counts the local maps in use and decides below whether the
                        // tools are enabled.
                        tempStart++;
                    }
                }

                if (myParams.OnLineListMap != null)
                {
                    for (int i = 0; i < myParams.OnLineListMap.Count; i++)
                    {
                        // Online maps that are switched off or not loaded are left out.
                        if (!myParams.OnLineListMap[i].bUseMap || myParams.OnLineListMap[i].typeMapFile == AGMapType.NotLoaded) continue;

                        int tempInt = myParams.OnLineListMap[i].TypeOnLineMap;

                        // Online maps that are not a parent map type get no row; their
                        // TypeOnLineMap value is collected in internetLayerIndices instead.
                        if (!BackgroundMapPanel.IsParentMapType(tempInt))
                        {
                            internetLayerIndices.Add(tempInt);
                            continue;
                        }

                        string tempAbsFN = myParams.OnLineListMap[i].AbsFileName;

                        string tempStr = arrayAGMapType[(int)myParams.OnLineListMap[i].typeMapFile];
                        string tempSerFN = myParams.OnLineListMap[i].UnSerializationFileName;
                        tempSerFN = JallaDex.UI.Classes.InterfaceFunctions.MinimizingPath(tempSerFN, barManager.Form.CreateGraphics(), mapFileEdit.Font, mapFileEdit.Width - 10);

                        // Online rows show the shortened UnSerializationFileName rather than the
                        // absolute path.
                        mapRows.Add(new MapCandidate(tempAbsFN, i, tempSerFN, myParams.OnLineListMap, tempStr, myParams.OnLineListMap[i].MasterName));
                    }
                }

                UpdateShortFileNames(myParams);
            }

            this.filteredMapRows.Clear();

            // Only local maps count here, so a list made of online rows alone leaves the tools
            // disabled.
            if (tempStart > 0)
            {
                this.SetToolsEnabled(true);
            }
            else
            {
                this.SetToolsEnabled(false);
            }

            UpdateArrayMaps(myParams);
            RefreshRouteList();

            mapLookUp.DataSource = null;
            if (mapRows.Count > 0)
            {
                // Sorting runs after UpdateShortFileNames, so the order follows the names that are
                // shown; OrderBy builds a new list, which replaces mapRows before it is bound.
                this.mapRows = this.mapRows.OrderBy(x => x.ShortFileName).ToList();
                mapLookUp.DataSource = this.mapRows;

                // The dropdown height is clamped to between 5 and 20 rows: 3 maps show 5 rows, 12
                // show 12, and 30 show 20.
                this.mapLookUp.DropDownRows = this.mapRows.Count > 20 ? 20 : (this.mapRows.Count < 5 ? 5 : this.mapRows.Count);

                return true;
            }

            // A false result means there are no rows and the lookup stays unbound.
            return false;
        }
        #endregion
    }
}
