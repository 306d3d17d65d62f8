/*
 * Edits the transport-stop settings of one KML object, stored as XML text in the object's metadata
 * under a fixed key. LoadNode binds a file and an object, reads that entry into
 * transportStopsParam and listAnnouncement, and fills the radio group and grid. The radio handler
 * creates, updates or removes the entry. The grid-button handler edits the list, and ApplyChange
 * serializes it back. Each write ends in shell.ApplyNodeChanges, so shell must be assigned before
 * any handler runs. All handlers share the four fields below and do nothing while no object is
 * selected.
 */
using GarraTix;
using GarraTix.UI;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using KML;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace AutoGRAPHTransportStopsEditor.UI
{
    public partial class ucMainForm : ModuleControl
    {
        /// <summary>
        /// Null when no object is loaded; then both event handlers do nothing.
        /// </summary>
        KMLBaseObject selectedObject;
        /// <summary>
        /// Null means the object has no settings entry. The radio handler uses this to choose
        /// between adding a new metadata entry and updating the existing one.
        /// </summary>
        TransportStopsParam transportStopsParam = null;
        KMLFile currentKMLFile = null;


        /// <summary>
        /// Receives every change for the current file and is dereferenced without a null check.
        /// </summary>
        internal GarraTix.IZennoDor shell;


        /// <summary>
        /// The same list instance stays bound to the grid for the control's lifetime; it is cleared
        /// and refilled rather than replaced.
        /// </summary>
        List<AnnouncementParam> listAnnouncement = new List<AnnouncementParam>();

        const string META_ID_TRANSPORTSTOPS = "TransportStopsParam";


        public ucMainForm()
        {
            InitializeComponent();
            gcAnnouncement.DataSource = listAnnouncement;
            rgTransportStops.SelectedIndexChanged += RgTransportStops_SelectedIndexChanged;
        }

        internal void LoadNode(KMLFile kmlFile, KMLBaseObject objectToEdit, bool isStartEdit)
        {
            // Detached so the SelectedIndex assignments below do not write metadata or push
            // changes; it is reattached at the end.
            rgTransportStops.SelectedIndexChanged -= RgTransportStops_SelectedIndexChanged;

            currentKMLFile = kmlFile;
            selectedObject = objectToEdit;
            if (objectToEdit != null)
            {
                bsiFileName.Caption = objectToEdit.Name;
                rgTransportStops.Enabled = true;
                if (objectToEdit.Metadata.TryGetValue(META_ID_TRANSPORTSTOPS, out KMLMetaItem itemSetting))
                {
                    // If the stored XML cannot be read, default settings are used, and the stored
                    // entry is left unchanged until the next edit.
                    transportStopsParam = DeserializeObject(itemSetting.Value) ?? new TransportStopsParam();
                    rgTransportStops.SelectedIndex = transportStopsParam.indexTransportStops;
                    listAnnouncement.Clear();
                    listAnnouncement.AddRange(transportStopsParam.listAnnouncement);
                    gcAnnouncement.Enabled = true;
                }
                else
                {
                    // No entry means checking is off: the list empties, the grid is disabled and
                    // the first choice is shown.
                    ClearListEditor();
                    rgTransportStops.SelectedIndex = 0;

                }
            }
            else
            {
                bsiFileName.Caption = string.Empty;
                ClearListEditor();
                rgTransportStops.SelectedIndex = 0;
                rgTransportStops.Enabled = false;
            }
            // Assigning null first makes the grid rebind the same list instance after its contents
            // changed.
            gcAnnouncement.DataSource = null;
            gcAnnouncement.DataSource = listAnnouncement;
            rgTransportStops.SelectedIndexChanged += RgTransportStops_SelectedIndexChanged;

        }
        /// <summary>
        /// Empties the announcement list and drops the settings, so the next non-zero choice
        /// creates fresh ones.
        /// </summary>
        void ClearListEditor()
        {
            listAnnouncement.Clear();
            gcAnnouncement.Enabled = false;
            transportStopsParam = null;
        }

        /// <summary>
        /// Returns the XML text, or an empty string on any serialization error; callers store
        /// whatever comes back.
        /// </summary>
        string SerializeObject(TransportStopsParam toSerialize)
        {
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(TransportStopsParam));
                StringWriter textWriter = new StringWriter();
                xmlSerializer.Serialize(textWriter, toSerialize);
                return textWriter.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns null on any error, including malformed or empty text, and LoadNode then falls
        /// back to defaults.
        /// </summary>
        TransportStopsParam DeserializeObject(string toDeserialize)
        {
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(TransportStopsParam));
                TextReader reader = new StringReader(toDeserialize);
                return (TransportStopsParam)xmlSerializer.Deserialize(reader);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Four cases. No settings and choice 0: nothing happens. No settings and choice 2: new
        /// settings with index 2 are added and pushed. Existing settings and choice 0: the entry is
        /// removed, the list is cleared, the grid is rebound and the change is pushed. Existing
        /// settings and choice 1: the index is updated and the entry is replaced.
        /// </summary>
        private void RgTransportStops_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (selectedObject != null)
            {
                int index = rgTransportStops.SelectedIndex;
                if (transportStopsParam == null)
                {
                    if (index != 0)
                    {
                        gcAnnouncement.Enabled = true;
                        transportStopsParam = new TransportStopsParam { indexTransportStops = index };
                        // Add is reached only while no settings exist, which is after LoadNode
                        // found no entry or after choice 0 removed it.
                        selectedObject.Metadata.Add(META_ID_TRANSPORTSTOPS, new KMLMetaItem(META_ID_TRANSPORTSTOPS, SerializeObject(transportStopsParam)));
                        shell.ApplyNodeChanges(currentKMLFile.ID, currentKMLFile.Items, currentKMLFile.Styles);
                    }
                    // Returning here skips the push, because choosing 0 with no settings changes
                    // nothing.
                    return;
                }
                if (index == 0)
                {
                    selectedObject.Metadata.Remove(META_ID_TRANSPORTSTOPS);
                    ClearListEditor();
                    gcAnnouncement.DataSource = null;
                    gcAnnouncement.DataSource = listAnnouncement;
                }
                else
                {
                    transportStopsParam.indexTransportStops = index;
                    selectedObject.Metadata[META_ID_TRANSPORTSTOPS] = new KMLMetaItem(META_ID_TRANSPORTSTOPS, SerializeObject(transportStopsParam));
                }
                shell.ApplyNodeChanges(currentKMLFile.ID, currentKMLFile.Items, currentKMLFile.Styles);
            }
        }

        /// <summary>
        /// Acts only while settings exist, i.e. a non-zero choice is active. The pressed button's
        /// kind selects browse (Ellipsis), delete, up or down.
        /// </summary>
        private void reEditBtn_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (selectedObject != null)
            {
                if (transportStopsParam != null)
                {
                    ButtonPredefines kind = e.Button.Kind;
                    // Null when no data row is focused; browse then appends instead of replacing.
                    AnnouncementParam focusedAnnouncement = gvAnnouncement.GetFocusedRow() as AnnouncementParam;

                    if (kind == ButtonPredefines.Ellipsis)
                    {
                        if (openFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            // Lower-casing lets "Stop.MP3" pass; any other extension ends the
                            // click without a change.
                            string extFile = System.IO.Path.GetExtension(openFileDialog.FileName).ToLower();
                            if (extFile != ".mp3" && extFile != ".wav")
                            {
                                return;
                            }
                            // Only the file name is kept. A name already in the list is rejected,
                            // even from another folder or for the focused row itself. For example,
                            // with "a.mp3" listed, picking another "a.mp3" does nothing.
                            string nameFileMP3 = Path.GetFileName(openFileDialog.FileName);
                            for (int i = 0; i < listAnnouncement.Count; i++)
                            {
                                if (nameFileMP3 == listAnnouncement[i].nameFile)
                                {
                                    nameFileMP3 = string.Empty;
                                    break;
                                }
                            }
                            if (string.IsNullOrEmpty(nameFileMP3)) return;
                            AnnouncementParam addAnnouncement = new AnnouncementParam { nameFile = nameFileMP3 };
                            if (focusedAnnouncement == null)
                            {
                                listAnnouncement.Add(addAnnouncement);
                            }
                            else
                            {
                                // Replaces the focused row in place, keeping its position.
                                listAnnouncement[listAnnouncement.IndexOf(focusedAnnouncement)] = addAnnouncement;
                            }
                            // The list raises no change notifications, so the view is refreshed by
                            // hand after each edit.
                            gvAnnouncement.RefreshData();
                            gvAnnouncement.RefreshEditor(true);
                            ApplyChange();
                        }
                    }
                    else if (kind == ButtonPredefines.Delete)
                    {
                        if (focusedAnnouncement == null) return;
                        listAnnouncement.Remove(focusedAnnouncement);
                        gvAnnouncement.RefreshData();
                        gvAnnouncement.RefreshEditor(true);
                        ApplyChange();
                    }
                    else if (kind == ButtonPredefines.Up)
                    {
                        if (focusedAnnouncement == null) return;
                        int iPos = listAnnouncement.IndexOf(focusedAnnouncement);
                        // Stops at the top row, and also when the row is not found (-1).
                        if (iPos <= 0) return;
                        AnnouncementParam oldAnnouncement = listAnnouncement[iPos];
                        // Swap with the row above: with [A,B,C] and C focused (iPos 2), the list
                        // becomes [A,C,B].
                        listAnnouncement[iPos] = listAnnouncement[iPos - 1];
                        listAnnouncement[iPos - 1] = oldAnnouncement;
                        gvAnnouncement.RefreshData();
                        gvAnnouncement.RefreshEditor(true);
                        ApplyChange();
                    }
                    else if (kind == ButtonPredefines.Down)
                    {
                        if (focusedAnnouncement == null) return;
                        int iPos = listAnnouncement.IndexOf(focusedAnnouncement);
                        // The last row cannot move down: with three rows, iPos 2 equals Count - 1.
                        if (iPos >= listAnnouncement.Count - 1) return;
                        AnnouncementParam newAnnouncement = listAnnouncement[iPos + 1];
                        listAnnouncement[iPos + 1] = listAnnouncement[iPos];
                        listAnnouncement[iPos] = newAnnouncement;
                        gvAnnouncement.RefreshData();
                        gvAnnouncement.RefreshEditor(true);

                        ApplyChange();
                    }
                }
            }
        }
        /// <summary>
        /// Callers have already checked that selectedObject and transportStopsParam are non-null. A
        /// copy of the list is stored, so later grid edits do not change the settings until the
        /// next call.
        /// </summary>
        void ApplyChange()
        {
            transportStopsParam.listAnnouncement = new List<AnnouncementParam>(listAnnouncement);
            selectedObject.Metadata[META_ID_TRANSPORTSTOPS] = new KMLMetaItem(META_ID_TRANSPORTSTOPS, SerializeObject(transportStopsParam));
            shell.ApplyNodeChanges(currentKMLFile.ID, currentKMLFile.Items, currentKMLFile.Styles);

        }



    }
}
