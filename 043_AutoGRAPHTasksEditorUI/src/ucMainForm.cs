/*
 * Edits a task made of a header (name, description, start and end, three flags) and an ordered
 * list of map elements whose own begin and end times live in their KML metadata. Entries reach the
 * list by dragging elements or groups from the shell's tree, by importing a mission file, or by
 * loading a saved task archive; all of them go into dics, which the grid shows. Saving turns the
 * list into a KML document with shared styles, serializes the header as a .ws stream, and zips
 * both into a .gmf archive. The archive is then written next to a chosen file, handed by path to
 * chat modules, or handed to them as bytes. Shell must be assigned before any grid, drag or menu
 * action, since those paths dereference it without a check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using AutoGRAPHTasksEditor;
using Ionic.Zip;
using KML;
using DevExpress.XtraBars;
using TaskInfo;
using System.IO;
using DevExpress.XtraEditors;
using System.Xml.Linq;

namespace AutoGRAPHTasksEditor.UI
{
    public partial class ucMainForm : ModuleControl
    {
        /// <summary>
        /// Host object for element lookups, styles, KML objects and the list of other modules.
        /// Every call on it below assumes it is non-null.
        /// </summary>
        internal GarraTix.IZennoDor Shell;

        /// <summary>
        /// Shown once by AddToForm after its loop when at least one file item had no matching
        /// element in Shell.
        /// </summary>
        [GarraTix.Translatable]
        public string strNoAllAddGF = "Не все элементы были добавлены в задачу";
        /// <summary>
        /// Shown by btnSaveToFile when the task name holds any character from invalid_path. That
        /// name later becomes the archive entry names.
        /// </summary>
        [GarraTix.Translatable]
        public string strContainsInvalidChars = "Имя задачи содержит недопустимые символы";

        /// <summary>
        /// Used twice: txtTaskName_KeyPress blocks these characters as they are typed, and
        /// btnSaveToFile rejects a name that still contains one.
        /// </summary>
        readonly char[] invalid_path = System.IO.Path.GetInvalidFileNameChars(); //здесь все не корректные имена

        /// <summary>
        /// The grid's DataSource is this same list instance. A List raises no change events, so
        /// every method that edits it calls gridView.RefreshData afterwards.
        /// </summary>
        private List<TaskEntry> dics = new List<TaskEntry>();

        public ucMainForm()
        {
            InitializeComponent();
            // The grid is bound before anything is added, so later edits to dics only need a
            // refresh, not a rebind.
            gridControl1.DataSource = dics;
            DateTime now = DateTime.Now;
            DateTime dayStart = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0, DateTimeKind.Local);
            DateTime dayEnd = new DateTime(now.Year, now.Month, now.Day, 23, 59, 0, DateTimeKind.Local);
            // Defaults span today: with the clock at 14:20, start becomes today 00:00 and end
            // becomes today 23:59, split between the time editors and the date editors.
            edtEndTime.Time = dayEnd;
            edtTimeEndDate.DateTime = dayEnd;
            edtStartTime.Time = dayStart;
            edtStartDate.DateTime = dayStart;
        }

        /// <summary>
        /// Navigation data model
        /// </summary>
        private class TaskEntry
        {
            /// <summary>
            /// ParentGuid and ElementGuid come from the shell node the entry was built from.
            /// RebuildEntries uses ElementGuid to find the element again.
            /// </summary>
            internal Guid ParentGuid;
            internal Guid ElementGuid;
            /// <summary>
            /// Holds a clone of the shell's object. gridView_CellValueChanging edits its Metadata,
            /// and CastToKML writes this same instance into the saved file.
            /// </summary>
            internal KMLBaseObject kmlObject;
            internal KMLStyle kmlStyle;
            string _taskName;
            DateTime? _beginTime, _endTime;

            /// <summary>
            /// Only these public properties are visible to grid data binding. The internal fields
            /// above are not.
            /// </summary>
            public string TaskName { get { return _taskName; } set { _taskName = value; } }
            public DateTime? BeginTime { get { return _beginTime; } set { _beginTime = value; } }
            public DateTime? EndTime { get { return _endTime; } set { _endTime = value; } }

            /// <summary>
            /// Sets the times from the element's "beginTime" and "endTime" metadata when present,
            /// and leaves them null when absent.
            /// </summary>
            internal TaskEntry(KMLBaseObject element, KMLStyle style, Guid parentGuid, Guid elementGuid)
            {
                this.kmlObject = element;
                this.ParentGuid = parentGuid;
                this.ElementGuid = elementGuid;
                this.kmlStyle = style;
                this.TaskName = element.Name;
                KMLMetaItem metaItem;
                //11.25.2013 Старые миссии не имеют времени, поэтому надо проверить
                if (element.Metadata.TryGetValue("beginTime", out metaItem))
                {
                    // gridView_CellValueChanging writes these values as UTC text ending in Z.
                    // ToLocalTime shows them in the machine's local time, so 07:30Z appears as
                    // 10:30 at UTC+3.
                    DateTime datetime = DateTime.Parse(metaItem.Value);
                    _beginTime = datetime.ToLocalTime();
                }
                if (element.Metadata.TryGetValue("endTime", out metaItem))
                {
                    DateTime datetime = DateTime.Parse(metaItem.Value);
                    _endTime = datetime.ToLocalTime();
                }
            }
        }

        /// <summary>
        /// Save current mission task
        /// </summary>
        /// <param name="s"></param>
        /// <param name="e"></param>
        private void btnSaveTimeToWs_ItemClick(object s, ItemClickEventArgs e)
        {
            // Does nothing without entries or a task name. subItemIO_Popup applies the same test
            // when it enables this item.
            if (dics.Count > 0 && txtTaskName.Text.Length > 0)
            {
                if (DialogResult.OK == saveFileDialog1.ShowDialog())
                {
                    // All three files share the chosen base name and folder. Choosing "route"
                    // produces route.xml (KML), route.ws (header) and route.gmf (the archive).
                    string file = Path.ChangeExtension(saveFileDialog1.FileName, ".xml");
                    TaskHeaderItem ws =
                                            TaskHeaderItemCopyToinfo();
                    #region сохранение миссий
                    var file2 = this.CastToKML();
                    string nameFile = Path.ChangeExtension(file, ".ws");
                    TaskHeaderItem.Serialize(nameFile, ws);
                    file2.ToXDocument().Save(file);
                    string missionsName = Path.ChangeExtension(file, ".gmf");
                    // Both files go to the archive root, because the directory path given is
                    // empty. btnLoadFromFile depends on this, since it looks the entries up by
                    // bare file name.
                    using (ZipFile zip1 = new ZipFile(System.Text.Encoding.Unicode))
                    {
                        zip1.AddFile(file, string.Empty);
                        zip1.AddFile(nameFile, string.Empty);
                        zip1.Save(missionsName);
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Asks each module that is an IChat whether it can send. The delegate sets result, and the
        /// loop stops at the first true. With no such module the answer is false.
        /// </summary>
        private bool TestAbilitySending()
        {
            bool result = false;
            foreach (var guid in this.Shell.GetModulesGuidArray(module => module is GarraTix.UI.IChat))
            {
                this.Shell.ExecuteByAnotherProvider(
                    shell =>
                    {
                        result = ((GarraTix.UI.IChat)shell.module).CheckAbilitySending();
                        return null;
                    }, guid);
                if (result) break;
            }
            return result;
        }

        /// <summary>
        /// Runs after the constructor and replaces both date editors with the current date and
        /// time, while the time editors keep their 00:00 and 23:59 defaults.
        /// </summary>
        private void UcMainForm_Load(object sender, EventArgs e)
        {
            edtStartDate.DateTime = edtTimeEndDate.DateTime = DateTime.Now;
            // Unsubscribes itself, so later Load events leave the editors as they are.
            Load -= UcMainForm_Load;
        }

        /// <summary>
        /// Builds the KML file from the entries in list order, skipping any whose object is not a
        /// KMLGeoObject. Equal styles are stored once.
        /// </summary>
        private KMLFile CastToKML()
        {
            var file = new KMLFile(txtTaskName.Text, new KMLGeoObject[0]);
            var Styles = file.Styles;
            for (int i = 0; i < dics.Count; i++)
            {
                TaskEntry edc = dics[i];
                KMLGeoObject geoObject = edc.kmlObject as KMLGeoObject;
                if (geoObject == null) continue;
                KMLStyle st = edc.kmlStyle;
                // True means no style equal to st has been stored yet. For two entries with equal
                // styles, the first adds its own ID and the second adopts that key.
                bool finded = true;
                foreach (KeyValuePair<string, KMLStyle> pair in Styles)
                {
                    if (st.IsEqual(pair.Value))
                    {
                        geoObject.StyleID = pair.Key;
                        // Both the object and the entry's style take the existing key, so the
                        // saved file points every equal style at a single stored entry.
                        st.ID = pair.Key;
                        finded = false;
                        break;
                    }
                }
                if (finded)
                {
                    file.Styles.Add(st.ID, st);
                    geoObject.StyleID = st.ID;
                }
                // The entry's own object is added and its StyleID was changed above, so saving
                // also changes the objects held in dics.
                file.Items.Add(geoObject);
            }
            return file;
        }

        //25.02.2015 открытие файла задач
        private void btnOpenTimeFromWsTw_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Loads only the header from a bare .ws file. The entry list is left unchanged.
            var dr = openFileDialog1.ShowDialog();
            if (dr == DialogResult.OK)
            {
                var mh = TaskHeaderItem.DeSerialize(openFileDialog1.FileName);
                ApplyToForm(mh);
            }
        }

        /// <summary>
        /// Copies a header into the form. The reverse step is TaskHeaderItemCopyToinfo.
        /// </summary>
        private void ApplyToForm(TaskHeaderItem mh)
        {
            var ws = mh;
            // The null check covers a header that failed to deserialize. In that case the form
            // stays as it was.
            if (ws == null) return;// если файл битый
            txtTaskName.Text = mh.name;
            // The same local value feeds the time editor and the date editor.
            // TaskHeaderItemCopyToinfo later joins the date part of one with the time of day of
            // the other.
            edtStartTime.Time = edtStartDate.DateTime = mh.beginTime.ToLocalTime();
            chkIsStrictOrderTask.Checked = mh.IsStrictOrderTask;
            edtEndTime.Time = edtTimeEndDate.DateTime = mh.endTime.ToLocalTime();
            txtDescription.Text = mh.description;
            chkIsStrictRouteTask.Checked = mh.IsStrictRouteLine;
            chkAutomaticDeleteEndTime.Checked = mh.IsDeleteEndTime;
        }

        // The header as the form shows it (the reverse of ApplyToForm): the date editors' dates
        // joined with the time editors' times of day, stored as UTC.
        private TaskHeaderItem TaskHeaderItemCopyToinfo()
        {
            return new TaskHeaderItem(txtTaskName.Text)
            {
                description = txtDescription.Text,
                IsStrictOrderTask = chkIsStrictOrderTask.Checked,
                IsStrictRouteLine = chkIsStrictRouteTask.Checked,
                IsDeleteEndTime = chkAutomaticDeleteEndTime.Checked,
                beginTime = edtStartDate.DateTime.Date.Add(edtStartTime.Time.TimeOfDay).ToUniversalTime(),
                endTime = edtTimeEndDate.DateTime.Date.Add(edtEndTime.Time.TimeOfDay).ToUniversalTime()
            };
        }

        /// <summary>
        /// Moves only the per-entry times, "beginTime" and "endTime", from source into target.
        /// Other source keys are dropped, and target's own keys stay. Null input or an empty source
        /// does nothing.
        /// </summary>
        private void CopyMetadataToElement(KMLMetadata target, KMLMetadata source)
        {
            if (target == null || source == null || source.Count <= 0) return;
            foreach (KeyValuePair<string, KMLMetaItem> pair in source)
            {
                if (pair.Key == "beginTime" || pair.Key == "endTime")
                    target.Add(pair.Key, pair.Value);
            }
        }

        /// <summary>
        /// Handles the row buttons. Delete removes the focused entry, and Up and Down swap it with
        /// its neighbour. Example: with A,B,C and B focused, Up gives B,A,C and Down gives A,C,B.
        /// </summary>
        private void repositoryItemButtonEdit1_ButtonClick(Object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            TaskEntry edc = gridView.GetFocusedRow() as TaskEntry;
            int index = 0;
            int index1 = 0;
            TaskEntry element = null;
            switch (e.Button.Kind)
            {
                case DevExpress.XtraEditors.Controls.ButtonPredefines.Delete:
                    // Removing an entry that is not in the list, or a null one, leaves dics
                    // unchanged.
                    dics.Remove(edc);
                    gridView.RefreshData();
                    gridView.RefreshEditor(true);
                    break;
                case DevExpress.XtraEditors.Controls.ButtonPredefines.Up:
                    index = dics.IndexOf(edc);
                    // Covers both the first row (index 0) and an entry not in the list (index -1).
                    if (index <= 0) return;
                    element = dics[index];
                    dics[index] = dics[index - 1];
                    dics[index - 1] = element;
                    gridView.RefreshData();
                    gridView.RefreshEditor(true);
                    break;
                case DevExpress.XtraEditors.Controls.ButtonPredefines.Down:
                    index1 = dics.IndexOf(edc);
                    // Stops on the last row and on a missing entry, so index1 + 1 always stays
                    // inside the list.
                    if (index1 <= -1 || index1 >= (dics.Count - 1)) return;
                    element = dics[index1];
                    dics[index1] = dics[index1 + 1];
                    dics[index1 + 1] = element;
                    gridView.RefreshData();
                    gridView.RefreshEditor(true);
                    break;
            }
        }

        /// <summary>
        /// Load mission from file
        /// </summary>
        /// <param name="kmlFile"></param>
        private void AddToForm(KMLFile kmlFile)
        {
            // Appends to dics and keeps existing entries. Only points, polylines and polygons are
            // looked up; every other item type is skipped silently.
            bool notAll = false;
            for (int i = 0; i < kmlFile.Items.Count; i++)
            {
                KMLBaseObject element = kmlFile.Items[i];
                if (!(element is KMLPolygon || element is KMLPoint || element is KMLPolyline))
                {
                    continue;
                }
                // The file item is matched to a shell element by its ID. The entry is then built
                // from the shell's current object and style, not from the file's copy.
                var shell = Shell.GetElementNodeInfo(ElementType.Group, element.ID);
                if (shell != null)
                {
                    KMLStyle style = ((GarraTix.UI.IZennoDor)Shell).GetKMLStyle(shell, ElementType.Geofence);
                    KMLBaseObject clone = (KMLBaseObject)((GarraTix.UI.IZennoDor)Shell).GetKMLObjectWithStyle(shell, style, ElementType.Geofence).Clone();
                    // Only the time metadata is taken from the file item, so the times saved with
                    // a task survive while geometry and style follow the shell.
                    CopyMetadataToElement(clone.Metadata, element.Metadata);
                    dics.Add(new TaskEntry(clone, style, shell.Parent.GUID, shell.GUID));
                }
                else
                {
                    notAll = true;
                }
            }
            gridView.RefreshData();
            // A single message covers all unmatched items, and it is shown after the grid has been
            // refreshed.
            if (notAll)
                XtraMessageBox.Show(strNoAllAddGF);
        }

        /// <summary>
        /// Add to task 
        /// </summary>
        /// <param name="s"></param>
        /// <param name="e"></param>
        private void btnInport_Click(object s, ItemClickEventArgs e)
        {
            // Any error from reading the file or from AddToForm is shown as a message box instead
            // of being thrown.
            if (openFileDialogOpenMission.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The 0 passed in is the default point radius.
                    KMLFile kmlFile = new KMLFile(openFileDialogOpenMission.FileName, 0 /* no default point radius */);
                    AddToForm(kmlFile);
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// A dropped element becomes one entry, and a dropped group adds each of its direct child
        /// elements that has a KML object. Nested groups are not searched. The data is looked up
        /// again in Shell by GUID rather than used as dropped.
        /// </summary>
        private void gridControl1_DragDrop(object sender, DragEventArgs e)
        {
            GroupOrElementInfo grorShell11 = e.Data.GetData(typeof(GroupOrElementInfo)) as GroupOrElementInfo;
            if (grorShell11 != null)
            {
                GroupOrElementInfo shell = Shell.GetElementNodeInfo(ElementType.Group, grorShell11.GUID);
                if (shell != null)
                {
                    switch (shell.Type)
                    {
                        case (GroupNodeType.Element):
                            {
                                KMLStyle style11 = ((GarraTix.UI.IZennoDor)Shell).GetKMLStyle(shell, ElementType.Geofence);
                                TaskEntry edc = new TaskEntry(
                                            (KMLBaseObject)((GarraTix.UI.IZennoDor)Shell).GetKMLObjectWithStyle(shell, style11, ElementType.Geofence).Clone(),
                                                style11,
                                                shell.Parent.GUID,
                                                shell.GUID);
                                dics.Add(edc);
                                break;
                            }
                        case (GroupNodeType.Group):
                            {
                                GroupOrElementInfo[] res = shell.Children;
                                // An empty or null child list adds nothing. The grid is still
                                // refreshed at the end.
                                if (res == null || res.Length == 0) break;
                                for (int i = 0; i < res.Length; i++)
                                {
                                    shell = res[i];
                                    // Here shell is reused as the loop variable, so from this
                                    // point it refers to the current child, not the dropped group.
                                    if (shell.Type == GroupNodeType.Element)
                                        if (((GarraTix.UI.IZennoDor)Shell).GetKMLObjectWithOutStyle(shell, ElementType.Geofence) != null)
                                        {
                                            KMLStyle style = ((GarraTix.UI.IZennoDor)Shell).GetKMLStyle(shell, ElementType.Geofence);
                                            TaskEntry edc = new TaskEntry(
                                                               (KMLBaseObject)((GarraTix.UI.IZennoDor)Shell).GetKMLObjectWithStyle(shell, style, ElementType.Geofence).Clone(),
                                                                   style,
                                                                   shell.Parent.GUID,
                                                                   shell.GUID);
                                            dics.Add(edc);
                                        }
                                }
                                break;
                            }
                        default:
                            break;
                    }
                }
            }
            gridView.RefreshData();
        }

        /// <summary>
        /// Keeps the element's KML metadata in step with edits in the start and end columns. A new
        /// value is written as UTC text, and clearing a value removes the key.
        /// </summary>
        private void gridView_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            DevExpress.XtraGrid.Columns.GridColumn gridColumn33 = e.Column;
            DevExpress.XtraGrid.Columns.GridColumn gridColumn55 = this.gridColumn23;

            if (gridColumn33 == gridColumn55)
            {
                KML.KMLBaseObject baseObject = (this.gridView.GetRow(e.RowHandle) as TaskEntry).kmlObject;
                if (baseObject.Metadata.ContainsKey("beginTime"))
                {
                    if (e.Value != null)
                    {
                        DateTime newTimegf = (DateTime)e.Value;
                        newTimegf = newTimegf.ToUniversalTime();
                        // The value is converted to UTC first, so 10:30 local at UTC+3 is stored
                        // as "...T07:30:00Z".
                        baseObject.Metadata["beginTime"].Value = newTimegf.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'");
                        return;
                    }
                    else
                    {
                        baseObject.Metadata.Remove("beginTime");
                        return;
                    }
                }
                else
                {
                    // With no existing key, a null value needs no action, so nothing happens.
                    if (e.Value != null)
                    {
                        DateTime newTimegf = (DateTime)e.Value;
                        newTimegf = newTimegf.ToUniversalTime();
                        baseObject.Metadata.Add("beginTime", new KMLMetaItem("beginTime", "beginTime", newTimegf.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'")));
                        return;
                    }
                }
            }
            else
            {
                // Same rules as the start column, but for "endTime". The remove branch simply
                // falls through to the end of the method.
                if (e.Column == this.gridColumn24)
                {
                    KML.KMLBaseObject baseObject = (this.gridView.GetRow(e.RowHandle) as TaskEntry).kmlObject;

                    if (baseObject.Metadata.ContainsKey("endTime"))
                    {
                        if (e.Value != null)
                        {
                            DateTime newTimegf = (DateTime)e.Value;
                            newTimegf = newTimegf.ToUniversalTime();
                            baseObject.Metadata["endTime"].Value = newTimegf.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'");
                            return;
                        }
                        else
                            baseObject.Metadata.Remove("endTime");
                    }
                    else
                    {
                        if (e.Value != null)
                        {
                            DateTime newTimegf = (DateTime)e.Value;
                            newTimegf = newTimegf.ToUniversalTime();
                            baseObject.Metadata.Add("endTime", new KMLMetaItem("endTime", "endTime", newTimegf.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'")));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Decides the drop cursor using the same rules as gridControl1_DragDrop: Copy for an
        /// element with a KML object, or for a group with at least one such direct child.
        /// Everything else gets None.
        /// </summary>
        private void gridControl1_DragEnter(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(typeof(GroupOrElementInfo)))
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            GroupOrElementInfo grorShell = e.Data.GetData(typeof(GroupOrElementInfo)) as GroupOrElementInfo;
            if (grorShell == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            GroupOrElementInfo shell = Shell.GetElementNodeInfo(ElementType.Group, grorShell.GUID);
            // When Shell does not know the GUID, the method returns without setting Effect, so the
            // value it already had stays.
            if (shell == null) return;
            if (shell.Type == GroupNodeType.Element
                && ((GarraTix.UI.IZennoDor)Shell).GetKMLObjectWithOutStyle(shell, ElementType.Geofence) != null)
            {
                e.Effect = DragDropEffects.Copy;
                return;
            }
            // After the element test above, only a non-empty group can still qualify.
            if (shell.Type != GroupNodeType.Group || shell.Children == null || shell.Children.Length == 0)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            GroupOrElementInfo[] res = shell.Children;
            for (int i = 0; i < res.Length; i++)
            {
                shell = res[i];
                if (shell.Type == GroupNodeType.Element)
                    if (((GarraTix.UI.IZennoDor)Shell).GetKMLObjectWithOutStyle(shell, ElementType.Geofence) != null)
                    {
                        e.Effect = DragDropEffects.Copy;
                        return;
                    }
            }
            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Tests whether the task name contains ch. btnSaveToFile uses it with invalid_path.Any.
        /// </summary>
        private bool TostringChar(Char ch)
        {
            return txtTaskName.Text.Contains(ch);
        }

        /// <summary>
        /// Swallows a typed key that is an invalid file name character. KeyPress only sees typed
        /// keys, so pasted text is not filtered here.
        /// </summary>
        private void txtTaskName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // On Windows, GetInvalidFileNameChars includes the control characters, and backspace
            // (0x08) is one of them. Without this exception backspace could not delete text.
            e.Handled = System.Linq.Enumerable.Contains(invalid_path, e.KeyChar) &&
                            e.KeyChar != 0x08;
        }

        /// <summary>
        ///      manual data source: clears the task list
        /// </summary>
        /// <param name="s"></param>
        /// <param name="e"></param>
        private void btnDataSourceManual_ItemClick(object s, ItemClickEventArgs e)
        {
            // Empties the list and redraws. The header fields are not touched.
            dics.Clear();
            gridView.RefreshData();
            gridView.RefreshEditor(true);
        }

        /// <summary>
        /// Opens an archive saved by btnSaveTimeToWs or btnSendFileForDrone. It fills the header
        /// from its .ws entry and then replaces the list from its .xml entry.
        /// </summary>
        private void btnLoadFromFile_ItemClick(object s, ItemClickEventArgs e)
        {
            if (openFileDialog3.ShowDialog() == DialogResult.OK)
            {
                string fileName = openFileDialog3.FileName;
                // Entry names come from the archive's own name. Opening route.gmf reads route.ws
                // and route.xml, so a renamed archive will not find its entries.
                string wsName = Path.ChangeExtension(Path.GetFileName(fileName), ".ws");
                string FileName = Path.ChangeExtension(Path.GetFileName(fileName), ".xml");
                System.IO.MemoryStream wsFileMemoryStream = new System.IO.MemoryStream();
                try
                {
                    using (ZipFile mis = new ZipFile(fileName, System.Text.Encoding.Unicode))
                    {
                        mis[wsName].Extract(wsFileMemoryStream);
                        wsFileMemoryStream.Position = 0;
                        TaskHeaderItem mh = TaskHeaderItem.DeSerialize(wsFileMemoryStream);
                        ApplyToForm(mh);
                        // One stream is reused. SetLength(0) drops the header bytes before the KML
                        // entry is extracted into it.
                        wsFileMemoryStream.SetLength(0);
                        mis[FileName].Extract(wsFileMemoryStream);
                        wsFileMemoryStream.Position = 0;
                        KMLFile kmlFile = new KMLFile(XDocument.Load(wsFileMemoryStream), 0 /* no default point radius */);
                        // The list is cleared only after the KML has been parsed. If an earlier
                        // step throws, the header may already be applied while the old entries
                        // remain.
                        dics.Clear();
                        AddToForm(kmlFile);
                    }
                }
                catch (Exception ec)
                {
                    XtraMessageBox.Show(ec.Message);
                }
                // Closed on both paths, because the catch does not rethrow.
                wsFileMemoryStream.Close();
            }
        }

        /// <summary>
        /// Re-reads every entry from the given shell by ElementGuid, keeping each entry's times.
        /// Entries whose element no longer exists are dropped.
        /// </summary>
        internal void RebuildEntries(GarraTix.IZennoDor shell)
        {
            if (dics.Count <= 0) return;
            // i advances only when an entry is kept. After a RemoveAt, the next entry moves into
            // slot i: for A,B,C with B gone, C is checked next at index 1.
            for (int i = 0; i < dics.Count;)
            {
                TaskEntry edcs = dics[i];
                var anotherShell = shell.GetElementNodeInfo(ElementType.Group, edcs.ElementGuid);
                if (anotherShell != null)
                {
                    KMLStyle style = ((GarraTix.UI.IZennoDor)Shell).GetKMLStyle(anotherShell, ElementType.Geofence);
                    var element = (KMLBaseObject)((GarraTix.UI.IZennoDor)Shell).GetKMLObjectWithStyle(anotherShell, style, ElementType.Geofence).Clone();
                    // The old entry's times are copied onto the fresh clone before the entry is
                    // replaced.
                    CopyMetadataToElement(element.Metadata, edcs.kmlObject.Metadata);
                    dics[i] = new TaskEntry(element, style, anotherShell.Parent.GUID, anotherShell.GUID);
                    i++;
                }
                else
                    dics.RemoveAt(i);
            }
            gridView.RefreshData();
        }

        /// <summary>
        /// Reverses in place by taking the head each pass and inserting it at position Count-1-i.
        /// For A,B,C: B,C,A, then C,B,A, then C,B,A again.
        /// </summary>
        private void btnReverseOrder_ItemClick(object s, ItemClickEventArgs e)
        {
            if (dics.Count <= 1) return;
            for (int i = 0; i < dics.Count; i++)
            {
                TaskEntry currentItem = dics[0];
                dics.RemoveAt(0);
                // Count is read after RemoveAt, so it is one less than the full length.
                dics.Insert(dics.Count - i, currentItem);
            }
            gridView.RefreshData();
            gridView.RefreshEditor(true);
        }

        /// <summary>
        /// Writes the same three files as btnSaveTimeToWs, then gives the .gmf path to every IChat
        /// module.
        /// </summary>
        private void btnSendFileForDrone_Click(object s, ItemClickEventArgs e)
        {
            if (dics.Count > 0 && txtTaskName.Text.Length > 0)
            {
                if (DialogResult.OK == saveFileDialog1.ShowDialog())
                {
                    string file = Path.ChangeExtension(saveFileDialog1.FileName, ".xml");
                    TaskHeaderItem ws =
                                            TaskHeaderItemCopyToinfo();
                    #region сохранение миссий
                    var file2 = CastToKML();
                    string nameFile = Path.ChangeExtension(file, ".ws");
                    TaskHeaderItem.Serialize(nameFile, ws);
                    file2.ToXDocument().Save(file);
                    string missionsName = Path.ChangeExtension(file, ".gmf");
                    using (ZipFile zip1 = new ZipFile(System.Text.Encoding.Unicode))
                    {
                        zip1.AddFile(file, string.Empty);
                        zip1.AddFile(nameFile, string.Empty);
                        zip1.Save(missionsName);
                    }
                    #endregion

                    #region передача файла задачи
                    // Every chat module receives the path. No test of CheckAbilitySending is made
                    // here; subItemIO_Popup applies that test when it enables the item.
                    foreach (var ucMainFormShell
                        in Shell.GetModulesGuidArray(module => module is GarraTix.UI.IChat))
                    {
                        Shell.ExecuteByAnotherProvider(
                            shell =>
                            {
                                ((GarraTix.UI.IChat)shell.module).ExternalSendingFiles(new string[] { missionsName });
                                return null;
                            },
                                ucMainFormShell);
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Builds the .gmf archive in memory and hands its bytes to every IChat module, without
        /// asking for or writing any file on disk.
        /// </summary>
        private void btnSaveToFile_ItemClick(object s, ItemClickEventArgs e)
        {
            if (dics.Count > 0 && txtTaskName.Text.Length > 0)
            {
                // Checked before use because the task name becomes the entry names below, and
                // KeyPress filtering does not cover pasted text.
                if (invalid_path.Any(n => TostringChar(n)))
                {
                    XtraMessageBox.Show(strContainsInvalidChars, Shell.GetModuleInfo(Shell.Guid).Caption);
                    return;
                }
                TaskHeaderItem ws =
                        TaskHeaderItemCopyToinfo();
                #region сохранение миссий
                var file2 = CastToKML();
                MemoryStream stream = new MemoryStream();
                file2.ToXDocument().Save(stream);
                MemoryStream wsStream = TaskHeaderItem.Serialize(ws);
                var files = new Dictionary<string, byte[]>();
                // создаем контейнер
                using (ZipFile zip1 = new ZipFile(System.Text.Encoding.Unicode))
                {
                    // Path.ChangeExtension replaces any text after the last dot. A task named
                    // "Route.1" yields the entries Route.xml and Route.ws.
                    zip1.AddEntry(Path.ChangeExtension(ws.name, ".xml"), stream.ToArray());
                    zip1.AddEntry(Path.ChangeExtension(ws.name, ".ws"), wsStream.ToArray());
                    stream.Close();
                    wsStream.Close();
                    MemoryStream stream2 = new MemoryStream();
                    zip1.Save(stream2);
                    // The dictionary maps the archive name to its bytes, and the same dictionary
                    // goes to every chat module.
                    files.Add(Path.ChangeExtension(ws.name, ".gmf"), stream2.ToArray());
                    stream2.Close();
                }
                #endregion

                foreach (var ucMainFormShell
                    in Shell.GetModulesGuidArray(module => module is GarraTix.UI.IChat))
                {
                    Shell.ExecuteByAnotherProvider(
                        shell =>
                        {
                            ((GarraTix.UI.IChat)shell.module).ExternalSendingFiles(files);
                            return null;
                        },
                            ucMainFormShell);
                }
            }
        }

        /// <summary>
        /// Sets the menu state each time it opens. Saving to disk needs only entries and a name,
        /// while both sending items also need TestAbilitySending to be true.
        /// </summary>
        private void subItemIO_Popup(object sender, EventArgs e)
        {
            if (dics.Count > 0 && txtTaskName.Text.Length > 0)
            {
                btnSaveTimeToWs.Enabled = true;
                btnSaveToFile.Enabled = btnSendFileForDrone.Enabled = TestAbilitySending();
            }
            else
            {
                btnSaveTimeToWs.Enabled = btnSendFileForDrone.Enabled = btnSaveToFile.Enabled = false;
            }
        }
    }
}
