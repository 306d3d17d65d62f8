/*
 * Edits a task: an ordered list of geofences, each with optional visit times, plus a header with
 * name, description, begin and end times and three flags. Geofences come in by drag and drop from
 * the shell's element tree, from a .kmz file, or from a .ka archive; each is looked up in the
 * shell and stored as a clone. The menu commands turn the header and the list into a .kmz document
 * and a .th header, zip both into a .ka archive, and either save it or hand it to every chat
 * module. The grid is bound directly to lstOfGF, so every change to the list is followed by
 * RefreshData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using GarraTix;
using KML;
using TaskInfo;
using System.IO;
using Ionic.Zip;

namespace AutoGRAPHTasksEditor
{
    public partial class ucMainForm : ModuleControl
    {
        #region Члены-данные

        /// <summary>
        /// Host gateway, not set in this class; it is used to find chat modules, look up elements
        /// by GUID and get the module caption, so it must be assigned before any loading or sending
        /// command runs.
        /// </summary>
        internal IZennoDor Shell;
        char[] chInvalidChars = Path.GetInvalidFileNameChars();  //Массив запрещенных символов для Task'a

        #region Локализуемые Elements

        /// <summary>
        /// Message shown once after a KML load when one or more items had no matching element in
        /// the shell.
        /// </summary>
        [Translatable]
        public string strNoAllAddGF = "N";
        /// <summary>
        /// Message shown when the task name holds a character that is forbidden in file names.
        /// </summary>
        [Translatable]
        public string strContainsInvalidChars = "A";

        #endregion

        #endregion


        /// <summary>
        /// Geofences of the task in visit order; this is the grid's data source and also the order
        /// written to the exported document. A plain List raises no change events, so each edit
        /// calls gvGF.RefreshData.
        /// </summary>
        List<GFItem> lstOfGF = new List<GFItem>();

        #region Элемент списка геозон

        /// <summary>
        /// Геозона в составе задачи
        /// </summary>
        private class GFItem
        {
            /// <summary>
            /// GUID of the parent group of the source element in the shell.
            /// </summary>
            internal Guid parentGUID;
            /// <summary>
            /// GUID of the source element in the shell; Refresh uses it to fetch the current
            /// version of the element.
            /// </summary>
            internal Guid gfGUID;
            internal KMLBaseObject GFItemKML;
            internal KMLStyle GFItemStyle;

            /// <summary>
            /// Reads visit times from the StartTime and EndTime metadata; DateTime.Parse yields an
            /// unspecified kind, which ToLocalTime treats as UTC, so a stored 07:00:00 appears as
            /// 10:00 on a UTC+3 machine.
            /// </summary>
            internal GFItem(KMLBaseObject kmlObject, KMLStyle kmlStyle, Guid parentGuid, Guid gfGuid)
            {
                GFItemKML = kmlObject;
                GFItemStyle = kmlStyle;
                parentGUID = parentGuid;
                gfGUID = gfGuid;
                nameGeoFence = kmlObject.Name;

                KMLMetaItem metaItem;
                if (kmlObject.Metadata.TryGetValue("StartTime", out metaItem))
                    dtItemBeginTime = DateTime.Parse(metaItem.Value).ToLocalTime();
                if (kmlObject.Metadata.TryGetValue("EndTime", out metaItem))
                    dtItemEndTime = DateTime.Parse(metaItem.Value).ToLocalTime();
            }

            /// <summary>
            /// The three properties are bound to the grid columns by FieldName.
            /// </summary>
            public string nameGeoFence { get; set; }

            public DateTime? dtItemBeginTime { get; set; }

            public DateTime? dtItemEndTime { get; set; }
        }

        #endregion

        #region Конструкторы

        public ucMainForm()
        {
            InitializeComponent();

            // Binds the list object itself; replacing lstOfGF later would leave the grid showing
            // the old list.
            this.gCtrlGF.DataSource = this.lstOfGF;

            DateTime dtNow = DateTime.Now;          //Текущее время компьютера пользователя
            // Defaults cover the whole current day: begin 00:00 and end 23:59.
            DateTime dt0 = new DateTime(dtNow.Year, dtNow.Month, dtNow.Day, 0, 0, 0, DateTimeKind.Local);      //Начало текущих суток
            dtNow = new DateTime(dtNow.Year, dtNow.Month, dtNow.Day, 23, 59, 0, DateTimeKind.Local);        //Конец текущих суток

            dtEditTime.Time = dtNow;
            dtEditDate.DateTime = dtNow;
            dtBeginTime.Time = dt0;
            dtBeginDate.DateTime = dt0;
        }

        #endregion

        #region Обработчики событий

        /// <summary>
        /// For a group, only its direct children that are elements with a KML object are added;
        /// nested groups are skipped. Dropping an element that is already listed adds it a second
        /// time.
        /// </summary>
        private void gCtrlGF_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(GroupOrElementInfo)))
            {
                GroupOrElementInfo info = e.Data.GetData(typeof(GroupOrElementInfo)) as GroupOrElementInfo;

                if (info.Type == GroupNodeType.GNT_ELEMENT)
                {
                    // Stores a clone rather than the shell's own object, and the row keeps the
                    // source GUIDs for later refreshes.
                    KMLBaseObject kmlObject = (KMLBaseObject)info.kmlObject.Clone();

                    lstOfGF.Add(new GFItem(kmlObject, info.kmlStyle, info.Parent.GUID, info.GUID));
                }
                else if (info.Type == GroupNodeType.GNT_GROUP)
                {
                    GroupOrElementInfo[] lstChildren = info.Children;
                    if (lstChildren != null && lstChildren.Length > 0)
                    {
                        for (int i = 0; i < lstChildren.Length; ++i)
                        {
                            info = lstChildren[i];

                            if (info.Type == GroupNodeType.GNT_ELEMENT && info.kmlObject != null)
                            {
                                KMLBaseObject kmlObject = (KMLBaseObject)info.kmlObject.Clone();

                                lstOfGF.Add(new GFItem(kmlObject, info.kmlStyle, info.Parent.GUID, info.GUID));
                            }
                        }
                    }
                }
                // Runs only when the data was a GroupOrElementInfo; other drops change nothing.
                gvGF.RefreshData();
            }
        }

        /// <summary>
        /// Allows a copy only when the dragged node has a KML object and is either an element or a
        /// group with at least one child, otherwise the cursor shows no drop.
        /// </summary>
        private void gCtrlGF_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(GroupOrElementInfo)))
            {
                GroupOrElementInfo info = e.Data.GetData(typeof(GroupOrElementInfo)) as GroupOrElementInfo;
                if (info.kmlObject != null)
                {
                    if (info.Type == GroupNodeType.GNT_ELEMENT || (info.Type == GroupNodeType.GNT_GROUP &&
                                                                info.Children != null && info.Children.Length > 0))
                    {
                        e.Effect = DragDropEffects.Copy;
                        return;
                    }
                }
            }

            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Each geofence row shows Up, Down and Delete buttons, which act on the focused row.
        /// </summary>
        private void RepositoryItemButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            ButtonPredefines kind = e.Button.Kind;

            GFItem currItem = gvGF.GetFocusedRow() as GFItem;
            if (kind == ButtonPredefines.Up)    //перемещение "вверх"
            {
                // IndexOf gives -1 when no row is focused, which the index > 0 check also rejects.
                int index = lstOfGF.IndexOf(currItem);
                if (index > 0)      //если элемент не первый
                {
                    // Swaps with the previous row, e.g. index 2 of 4 moves to index 1 and the
                    // former row 1 moves to 2.
                    GFItem item = lstOfGF[index];
                    lstOfGF[index] = lstOfGF[index - 1];
                    lstOfGF[index - 1] = item;

                    gvGF.RefreshData();
                    // Redraws the in-place editor so its buttons match the row now focused.
                    gvGF.RefreshEditor(true);
                }
            }
            else if (kind == ButtonPredefines.Down)     //перемещение "вниз"
            {
                int index = lstOfGF.IndexOf(currItem);
                if (index > -1)
                {
                    if (index < lstOfGF.Count - 1)      //если элемент не последний
                    {
                        GFItem item = lstOfGF[index];
                        lstOfGF[index] = lstOfGF[index + 1];
                        lstOfGF[index + 1] = item;

                        gvGF.RefreshData();
                        gvGF.RefreshEditor(true);
                    }
                }
            }
            else if (kind == ButtonPredefines.Delete)
            {
                // Remove returns false when nothing is focused; the grid is refreshed either way.
                bool bRemoved = lstOfGF.Remove(currItem);
                gvGF.RefreshData();
                gvGF.RefreshEditor(true);
            }
        }

        private void barBtnTaskLoad_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.loadTaskDialog.ShowDialog() != DialogResult.OK)
                return;

            // The .th file holds only the header; the geofence list is left as it is.
            TaskHeaderItem th = TaskHeaderItem.DeSerialize(loadTaskDialog.FileName);
            ApplyHeaderItem(th);
        }

        /// <summary>
        /// A null header is ignored. Each stored UTC time goes both to the time editor and to the
        /// date editor through the chained assignment.
        /// </summary>
        private void ApplyHeaderItem(TaskHeaderItem headerItem)
        {
            if (headerItem != null)
            {
                edTaskName.Text = headerItem.name;
                chkIsStrictOrderTask.Checked = headerItem.IsStrictOrderTask;
                chkIsStrictRouteline.Checked = headerItem.IsStrictRouteLine;
                chkMetroUse.Checked = headerItem.IsDeleteEndTime;
                edDescription.Text = headerItem.description;

                dtBeginTime.Time = dtBeginDate.DateTime = headerItem.beginTime.ToLocalTime();
                dtEditTime.Time = dtEditDate.DateTime = headerItem.endTime.ToLocalTime();
            }
        }

        /// <summary>
        /// Copies only the StartTime and EndTime entries from MDonGF into MDonXML, so visit times
        /// survive when a geofence is replaced by a fresh clone.
        /// </summary>
        private void CopyMetadata(KMLMetadata MDonXML, KMLMetadata MDonGF)
        {
            if (MDonXML != null && MDonGF != null)
            {
                if (MDonGF.Count > 0)
                {
                    foreach (KeyValuePair<string, KMLMetaItem> kvp in MDonGF)
                    {
                        if (kvp.Key == "StartTime" || kvp.Key == "EndTime")
                            MDonXML.Add(kvp.Key, kvp.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces each geofence with a new clone of the element now in the shell, keeping its
        /// visit times; rows whose element no longer exists are removed. The index advances only
        /// when a row is kept, because RemoveAt shifts the next row into position i.
        /// </summary>
        internal void Refresh(IZennoDor iGateway)
        {
            if (lstOfGF.Count <= 0)
                return;
            int i = 0;
            while (i < lstOfGF.Count)
            {
                GFItem gfItem = lstOfGF[i];
                GroupOrElementInfo info = iGateway.GetElementNodeInfo(ElementType.ET_REGION, gfItem.gfGUID);      //GFItem-источник данных

                if (info != null)
                {
                    KMLBaseObject kmlTemp = (KMLBaseObject)info.kmlObject.Clone();
                    CopyMetadata(kmlTemp.Metadata, gfItem.GFItemKML.Metadata);
                    lstOfGF[i] = new GFItem(kmlTemp, info.kmlStyle, info.Parent.GUID, info.GUID);
                    i++;
                }
                else
                 lstOfGF.RemoveAt(i);
            }

            gvGF.RefreshData();
        }


        /// <summary>
        /// Новая задача
        /// </summary>
        private void barBtnNewTask_ItemClick(object sender, ItemClickEventArgs e)
        { 

            // Only the geofence list is cleared; the header fields keep their values.
            lstOfGF.Clear();
            gvGF.RefreshData();
            gvGF.RefreshEditor(true);
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            // Sets only the dates of both editors to today; the constructor's times stay, and the
            // handler detaches itself so it runs once.
            dtBeginDate.DateTime = dtEditDate.DateTime = DateTime.Now;
            this.Load -= new EventHandler(frmMain_Load);
        }

        /// <summary>
        /// Takes the date from each date editor and the time from the matching time editor, e.g.
        /// date 9th and time 14:30:00 give the 9th at 14:30:00 local time. The new DateTime has
        /// unspecified kind, which ToUniversalTime treats as local time when converting to UTC.
        /// </summary>
        private TaskInfo.TaskHeaderItem GetHeaderItem()
        {
            DateTime dt0 = dtBeginTime.Time;
            DateTime curDt0 = dtBeginDate.DateTime;
            DateTime dtEnd = dtEditTime.Time;
            DateTime curDtEnd = dtEditDate.DateTime;

            DateTime fullDt0 = new DateTime(curDt0.Year, curDt0.Month, curDt0.Day, dt0.Hour, dt0.Minute, dt0.Second);
            DateTime fullDtEnd = new DateTime(curDtEnd.Year, curDtEnd.Month, curDtEnd.Day, dtEnd.Hour, dtEnd.Minute, dtEnd.Second);

            TaskInfo.TaskHeaderItem headerItem = new TaskInfo.TaskHeaderItem(edTaskName.Text)
                {
                    description = edDescription.Text,
                    IsStrictOrderTask = chkIsStrictOrderTask.Checked,
                    IsStrictRouteLine = chkIsStrictRouteline.Checked,
                    IsDeleteEndTime = chkMetroUse.Checked,
                    beginTime = fullDt0.ToUniversalTime(),
                    endTime = fullDtEnd.ToUniversalTime()
                };

            return headerItem;
        }


        /// <summary>
        /// Создание KML-документа для сохранения в виде *.KMZ и отправки
        /// </summary>
        private KMLFile CreateKMLZ()
        {
            // The document is named after the task and starts with no items.
            KMLFile file = new KMLFile(edTaskName.Text, new KMLGeoObject[0]);   //*.KMZ

            Dictionary<string, KMLStyle> styles = file.Styles;
            for (int i = 0; i < lstOfGF.Count; ++i)
            {
                GFItem item = lstOfGF[i];
                KMLGeoObject obj = item.GFItemKML as KMLGeoObject;
                // Items whose KML is not a KMLGeoObject are left out of the document.
                if (obj != null)
                {
                    KMLStyle currStyle = item.GFItemStyle;
                    bool bAdded = true;
                    // Styles are shared: if an equal style is already in the file, the geofence
                    // points to that key and its own style takes the same ID; otherwise the style
                    // is added under its own ID.
                    foreach (KeyValuePair<string, KMLStyle> styleItem in styles)
                    {
                        if (currStyle.IsEqual(styleItem.Value))
                        {
                            obj.StyleID = styleItem.Key;
                            currStyle.ID = styleItem.Key;
                            bAdded = false;
                            break;
                        }
                    }

                    if (bAdded)
                    {
                        file.Styles.Add(currStyle.ID, currStyle);
                        obj.StyleID = currStyle.ID;
                    }


                    // Adds the list's own object, so the StyleID set above stays on the geofence
                    // in the list.
                    file.Items.Add(obj);
                }
            }

            return file;
        }

        /// <summary>
        /// Создание Task'a
        /// </summary>
        private void barBtnTaskCreate_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The same two checks drive the menu state in dxBarFiles_Popup.
            if (lstOfGF.Count <= 0)             //Если нет объектов в Task'e
                return;
            if (edTaskName.Text.Length <= 0)    //Если не задано поле для имени Task'a
                return;

            if (saveTaskDialog.ShowDialog() == DialogResult.OK)
            {
                // All three file names come from the chosen path, e.g. C:\t\route.ka gives
                // route.kmz, route.th and route.ka in C:\t.
                string strZip = Path.ChangeExtension(saveTaskDialog.FileName, ".kmz");   //Формируем имя kmz файла

                #region Формирование архива

                TaskInfo.TaskHeaderItem headerItem = GetHeaderItem();

                KMLFile file = CreateKMLZ();

                string strThFile = Path.ChangeExtension(strZip, ".th");
                bool bThSerialized = TaskHeaderItem.Serialize(strThFile, headerItem);

                // The .kmz and .th files stay on disk next to the archive.
                file.ToXDocument().Save(strZip);


                string strArchive = Path.ChangeExtension(strZip, ".ka");
                using (ZipFile zipArchive = new ZipFile(Encoding.Unicode))
                {
                    // An empty directory name puts both entries at the root of the archive.
                    ZipEntry kmzEntry = zipArchive.AddFile(strZip, string.Empty);
                    ZipEntry thEntry = zipArchive.AddFile(strThFile, string.Empty);

                    zipArchive.Save(strArchive);
                }
                #endregion
            }
        }

        /// <summary>
        /// Сохранение Task'a и отправка файла через модули чата
        /// </summary>
        private void barBtnTaskSend_ItemClick(object sender, ItemClickEventArgs e)
        {

                // Builds the same .ka archive as barBtnTaskCreate_ItemClick, then passes its path
                // to each chat module.
                if (lstOfGF.Count <= 0)             //Если нет объектов в Task'e
                    return;
                if (edTaskName.Text.Length <= 0)    //Если не задано поле для имени Task'a
                    return;

                if (saveTaskDialog.ShowDialog() == DialogResult.OK)
                {
                    string strZip = Path.ChangeExtension(saveTaskDialog.FileName, ".kmz");   //Формируем имя kmz файла

                    #region Формирование архива

                    TaskInfo.TaskHeaderItem headerItem = GetHeaderItem();

                    KMLFile file = CreateKMLZ();

                    string strThFile = Path.ChangeExtension(strZip, ".th");
                    bool bThSerialized = TaskHeaderItem.Serialize(strThFile, headerItem);

                    file.ToXDocument().Save(strZip);

                    string strArchive = Path.ChangeExtension(strZip, ".ka");
                    using (ZipFile zipArchive = new ZipFile(Encoding.Unicode))
                    {
                        ZipEntry kmzEntry = zipArchive.AddFile(strZip, string.Empty);
                        ZipEntry thEntry = zipArchive.AddFile(strThFile, string.Empty);

                        zipArchive.Save(strArchive);
                    }
                    #endregion

                    Guid[] arrGuids = Shell.GetModulesGuidArray(al => al is IChat);     //Выбираем все модули, реализующие интерфейс IChat
                    for (int j = 0; j < arrGuids.Length; ++j)
                    {
                        // Each module runs ExecuteSendFile with the path of the saved archive.
                        object retVal = Shell.ExecuteByAnotherProvider(shell => ExecuteSendFile(shell, strArchive), arrGuids[j]);
                    }
                }
        }

        /// <summary>
        /// Отправка Task'a через модули чата без сохранения на диск
        /// </summary>
        private void barBtnSend_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (lstOfGF.Count <= 0)             //Если нет объектов в Task'e
                return;
            if (edTaskName.Text.Length <= 0)    //Если не задано поле для имени Task'a
                return;

            // Needed here because nothing is saved through a dialog: the task name itself becomes
            // the entry and file names. Pasted text does not pass through edTaskName_KeyPress, so
            // the name is checked again.
            if (chInvalidChars.Any(IsInvalidChar))     //Имя Task'a содержит запрещенные символы
            {
                XtraMessageBox.Show(strContainsInvalidChars, Shell.GetModuleInfo(Shell.Guid).Caption);
                return;
            }

            TaskInfo.TaskHeaderItem headerItem = GetHeaderItem();

            KMLFile file = CreateKMLZ();

            MemoryStream msKml = new MemoryStream();
            file.ToXDocument().Save(msKml);
            MemoryStream msTh = TaskHeaderItem.Serialize(headerItem);

            Dictionary<string, byte[]> dictFiles = new Dictionary<string, byte[]>();
            using (ZipFile zipArchive = new ZipFile(Encoding.Unicode))
            {
                // Entries are named after the task, e.g. task Route1 gives Route1.kmz and
                // Route1.th inside the archive.
                ZipEntry kmzEntry = zipArchive.AddEntry(Path.ChangeExtension(headerItem.name, ".kmz"), msKml.ToArray());
                ZipEntry thEntry = zipArchive.AddEntry(Path.ChangeExtension(headerItem.name, ".th"), msTh.ToArray());
                msKml.Close();
                msTh.Close();

                MemoryStream msArchive = new MemoryStream();
                zipArchive.Save(msArchive);
                // The dictionary maps the archive name, e.g. Route1.ka, to the archive bytes and
                // is what each chat module receives.
                dictFiles.Add(Path.ChangeExtension(headerItem.name, ".ka"), msArchive.ToArray());
                msArchive.Close();
            }

            Guid[] arrGuids = Shell.GetModulesGuidArray(al => al is IChat);     //Выбираем все модули, реализующие интерфейс IChat
            for (int j = 0; j < arrGuids.Length; ++j)
            {
                object retVal = Shell.ExecuteByAnotherProvider(shell => ExecuteSendData(shell, dictFiles), arrGuids[j]);
            }
        }

        /// <summary>
        /// Активность кнопок отправки Task'a
        /// </summary>
        private bool CanSendTask()
        {
            // Stops at the first chat module that reports it can send; with no chat modules the
            // result is false.
            bool bCanSend = false;
            Guid[] arrGuids = Shell.GetModulesGuidArray(al => al is IChat);     //Выбираем все модули, реализующие интерфейс IChat
            for (int j = 0; j < arrGuids.Length; ++j)
            {
                // The lambda captures the local bCanSend, so the value written through ref in
                // ExecuteCanSend is the one tested below.
                object retVal = Shell.ExecuteByAnotherProvider(shell => ExecuteCanSend(shell, ref bCanSend), arrGuids[j]);
                if (bCanSend)       //Если хотя бы 1 модуль доступен для отправки, то совершаем операцию                                                
                    break;
            }

            return bCanSend;
        }

        // The sending members of a chat module are on its UI interface (GarraTix.UI.IChat), which
        // this core part cannot reference; they are called on the module by name.
        private static object ExecuteSendFile(IZennoDor shell, string file)
        {
            ((dynamic)shell.module).ExternalSendingFiles(new string[] { file });
            return null;
        }

        /// <summary>
        /// Passes a name-to-bytes dictionary instead of file paths; with dynamic dispatch the
        /// module's member is chosen at run time by this argument type.
        /// </summary>
        private static object ExecuteSendData(IZennoDor shell, Dictionary<string, byte[]> files)
        {
            ((dynamic)shell.module).ExternalSendingFiles(files);
            return null;
        }

        /// <summary>
        /// Stores the module's answer in canSend; the return value is not used by CanSendTask.
        /// </summary>
        private static object ExecuteCanSend(IZennoDor shell, ref bool canSend)
        {
            canSend = ((dynamic)shell.module).CheckAbilitySending();
            return null;
        }

        /// <summary>
        /// Menu state is worked out each time the Task menu opens, and the chat modules are asked
        /// only when there are geofences and a task name.
        /// </summary>
        private void dxBarFiles_Popup(object sender, EventArgs e)
        {
            if (lstOfGF.Count > 0 && edTaskName.Text.Length > 0)
            {
                barBtnTaskCreate.Enabled = true;
                barBtnTaskSend.Enabled = barBtnSend.Enabled = CanSendTask();
            }
            else
                barBtnTaskCreate.Enabled = barBtnTaskSend.Enabled = barBtnSend.Enabled = false;
        }

        /// <summary>
        /// Загрузка из KML Task'а
        /// </summary>
        private void barBtnTaskLoadKML_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.loadKMLTaskDialog.ShowDialog() != DialogResult.OK)
                return;

            try
            {
                // Any failure while reading the file or matching its items is shown as a message
                // box.
                KMLFile kmlFile = new KMLFile(this.loadKMLTaskDialog.FileName, 0 /* no default point radius */);
                LoadKMLTask(kmlFile);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Appends to the current list; only polygons, points and polylines are looked at, and each
        /// is matched to a shell element by its ID. Matches are stored as clones of the shell's
        /// element with the file's visit times copied in; items with no match are skipped and the
        /// warning is shown once at the end.
        /// </summary>
        private void LoadKMLTask(KMLFile kmlFile)
        {
            bool bAdded = false;
            for (int j = 0; j < kmlFile.Items.Count; ++j)
            {
                KMLBaseObject kmlObject = kmlFile.Items[j];
                if (kmlObject is KMLPolygon || kmlObject is KMLPoint || kmlObject is KMLPolyline)
                {
                    GroupOrElementInfo info = Shell.GetElementNodeInfo(ElementType.ET_REGION, kmlObject.ID);
                    if (info != null)
                    {
                        KMLBaseObject kmlTemp = (KMLBaseObject)info.kmlObject.Clone();
                        CopyMetadata(kmlTemp.Metadata, kmlObject.Metadata);
                        lstOfGF.Add(new GFItem(kmlTemp, info.kmlStyle, info.Parent.GUID, info.GUID));
                    }
                    else
                        bAdded = true;
                }
            }

            gvGF.RefreshData();

            if (bAdded)
                XtraMessageBox.Show(strNoAllAddGF);
        }

        /// <summary>
        /// Смена очередности геозон с "последний" на "первый"
        /// </summary>
        private void barBtnReplace_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The loop reverses the list: for A, B, C it gives B, C, A, then C, B, A, then C, B, A
            // again, since the last pass reinserts C at index 0.
            if (lstOfGF.Count > 1)
            {
                for (int j = 0; j < lstOfGF.Count; ++j)
                {
                    GFItem gf = lstOfGF[0];
                    lstOfGF.RemoveAt(0);
                    lstOfGF.Insert(lstOfGF.Count - j, gf);
                }

                gvGF.RefreshData();
                gvGF.RefreshEditor(true);
            }
        }        

        /// <summary>
        /// Ввод названия Task'a
        /// </summary>
        private void edTaskName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The forbidden set holds control characters, so backspace (8) is let through
            // explicitly to keep editing possible.
            e.Handled = chInvalidChars.Contains(e.KeyChar) && e.KeyChar != 8;
        }

        /// <summary>
        /// Запрещенные символы
        /// </summary>
        private bool IsInvalidChar(char ch)
        {
            // Used with Any over chInvalidChars: true when the task name contains ch.
            return edTaskName.Text.Contains(ch);
        }

        /// <summary>
        /// Keeps the KML metadata in step with the edited time: a value is stored as UTC text in
        /// dd.MM.yyyy HH:mm:ss form, and clearing the cell removes the key. This metadata is what
        /// GFItem reads back and what CopyMetadata carries over.
        /// </summary>
        private void gViewGF_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (e.Column == colStartTime)
            {
                KMLBaseObject currGFItem = (this.gvGF.GetRow(e.RowHandle) as GFItem).GFItemKML;
                if (currGFItem.Metadata.ContainsKey("StartTime"))
                {
                    if (e.Value != null)
                    {
                        // E.g. 10:00 on a UTC+3 machine is stored with the time 07:00:00.
                        DateTime dt = (DateTime)(e.Value);
                        dt = dt.ToUniversalTime();
                        currGFItem.Metadata["StartTime"].Value = dt.ToString("dd.MM.yyyy HH:mm:ss");
                    }
                    else
                        currGFItem.Metadata.Remove("StartTime");
                }
                else
                {
                    if (e.Value != null)
                    {
                        DateTime dt = (DateTime)(e.Value);
                        dt = dt.ToUniversalTime();
                        currGFItem.Metadata.Add("StartTime", new KMLMetaItem("StartTime", "StartTime", dt.ToString("dd.MM.yyyy HH:mm:ss")));
                    }
                }
            }
            else if (e.Column == colEndTime)
            {
                KMLBaseObject currGFItem = (this.gvGF.GetRow(e.RowHandle) as GFItem).GFItemKML;
                if (currGFItem.Metadata.ContainsKey("EndTime"))
                {
                    if (e.Value != null)
                    {
                        DateTime dt = (DateTime)(e.Value);
                        dt = dt.ToUniversalTime();
                        currGFItem.Metadata["EndTime"].Value = dt.ToString("dd.MM.yyyy HH:mm:ss");
                    }
                    else
                        currGFItem.Metadata.Remove("EndTime");
                }
                else
                {
                    if (e.Value != null)
                    {
                        DateTime dt = (DateTime)(e.Value);
                        dt = dt.ToUniversalTime();
                        currGFItem.Metadata.Add("EndTime", new KMLMetaItem("EndTime", "EndTime", dt.ToString("dd.MM.yyyy HH:mm:ss")));
                    }
                }
            }
        }

        /// <summary>
        /// Загрузка задачи из TaskBase
        /// </summary>
        private void barBtnLoadFromTaskBase_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.loadKMZTaskDialog.ShowDialog() != DialogResult.OK)
                return;

            string strArchiveFile = this.loadKMZTaskDialog.FileName;
            // The entries are expected to be named after the archive file, e.g. route.ka must
            // contain route.th and route.kmz.
            string strThFile = Path.ChangeExtension(Path.GetFileName(strArchiveFile), ".th");
            string strKMLFile = Path.ChangeExtension(Path.GetFileName(strArchiveFile), ".kmz");
            
            MemoryStream ms = new MemoryStream();
            try
            {
                using (ZipFile zip = new ZipFile(strArchiveFile, Encoding.Unicode))
                {
                    // One stream is reused for both entries: Position is reset before each read,
                    // and SetLength(0) empties it before the second extract.
                    zip[strThFile].Extract(ms);
                    ms.Position = 0L;

                    TaskInfo.TaskHeaderItem thItem = TaskInfo.TaskHeaderItem.DeSerialize(ms);
                    // The header is applied before the KML is read, so a failure in the second
                    // entry leaves the new header with the old list.
                    ApplyHeaderItem(thItem);

                    ms.SetLength(0L);
                    zip[strKMLFile].Extract(ms);
                    ms.Position = 0L;

                    KMLFile fileKML = new KMLFile(XDocument.Load(ms), 0 /* no default point radius */);
                    // Unlike loading from a .kmz file, this replaces the current list instead of
                    // appending to it.
                    lstOfGF.Clear();
                    LoadKMLTask(fileKML);
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
            }
            // Runs after the catch too, so the stream is closed whether or not loading succeeded.
            ms.Close();
            ms = null;
        }
        #endregion
    }
}
