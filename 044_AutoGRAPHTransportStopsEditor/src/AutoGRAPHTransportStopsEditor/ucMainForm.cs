/*
 * Edits a transport-stop setting and an ordered list of announcement audio files for one selected
 * KML object, and stores both as XML in that object's metadata under one key. SyncInterface fills
 * the radio group and grid from that metadata. The radio-group handler and the grid button handler
 * write changes back by reserializing TransportStopsParam and then calling the shell viewer's
 * ApplyNodeChanges for the current file. m_listAnnoucement is the grid's data source, and each
 * edit copies it into m_transportStopsParam.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

using A;

using KML;

using GarraTix;

namespace AutoGRAPHTransportStopsEditor
{
    public partial class ucMainForm : ModuleControl
    {
        #region Constructor

        /// <summary>
        /// Binds the grid once to the shared list; later code changes that list in place and then
        /// rebinds or refreshes the grid.
        /// </summary>
        public ucMainForm()
        {
            InitializeComponent();

            m_radGroupStops.SelectedIndexChanged += new EventHandler(m_radGroupStops_SelectedIndexChanged);

            gridControlAnnouncement.DataSource = m_listAnnoucement;
        }

        #endregion

        #region Private variables

        /// <summary>
        /// KML object being edited; while it is null both edit handlers do nothing.
        /// </summary>
        KMLBaseObject m_kmlBase;

        /// <summary>
        /// Parameters read from or created for m_kmlBase; null means the object has no stored
        /// setting, and the button handler then ignores all clicks.
        /// </summary>
        TransportStopsParam m_transportStopsParam;

        /// <summary>
        /// File that owns m_kmlBase; its ID, Items and Styles go to ApplyNodeChanges after every
        /// metadata write.
        /// </summary>
        KMLFile m_kmlFileCurrent;

        /// <summary>
        /// Metadata key that holds the serialized parameters.
        /// </summary>
        const string NameMetaObject = "TransportStopsParam";

        /// <summary>
        /// Shell whose Viewer is told about changes; the handlers use it without a null check, so
        /// it must be set before any edit.
        /// </summary>
        internal IZennoDor m_iShell;

        /// <summary>
        /// Working copy of the announcement list, bound to the grid.
        /// </summary>
        List<AnnouncementParam> m_listAnnoucement = new List<AnnouncementParam>();

        #endregion

        #region Public Methods

        /// <summary>
        /// Loads the editor from kmlO. The handler is detached first so that setting SelectedIndex
        /// here writes no metadata and does not call the viewer; it is attached again at the end.
        /// The bool parameter is not read.
        /// </summary>
        internal void SyncInterface(KMLFile kmlF, KMLBaseObject kmlO, bool b)
        {
            m_radGroupStops.SelectedIndexChanged -= new EventHandler(m_radGroupStops_SelectedIndexChanged);

            m_kmlFileCurrent = kmlF;

            m_kmlBase = kmlO;

            if (kmlO is not null)
            {
                m_barStaticLeftInfo.Caption = kmlO.Name;

                m_radGroupStops.Enabled = true;

                KMLMetaItem meta;

                // A value counts only if it deserializes to non-null; GetTransportStopsParam
                // returns null on any XML error, so unreadable metadata takes the else branch just
                // like a missing key.
                if (kmlO.Metadata.TryGetValue(NameMetaObject, out meta) && GetTransportStopsParam(meta.Value) is TransportStopsParam storedParam)
                {
                    m_transportStopsParam = storedParam;

                    m_radGroupStops.SelectedIndex = m_transportStopsParam.indexTransportStops;

                    m_listAnnoucement.Clear();

                    // Copies the stored items into the working list; edits later reach the stored
                    // object through UpdateTransportStopsParam, which assigns a new list.
                    m_listAnnoucement.AddRange(m_transportStopsParam.listAnnouncement);

                    gridControlAnnouncement.Enabled = true;
                }
                else
                {
                    ResetInterface();

                    // Index 0 is "None"; because the handler is detached, this does not remove any
                    // metadata.
                    m_radGroupStops.SelectedIndex = 0;
                }
            }
            else
            {
                m_barStaticLeftInfo.Caption = string.Empty;

                ResetInterface();

                m_radGroupStops.SelectedIndex = 0;

                m_radGroupStops.Enabled = false;
            }

            // Setting null and then the same list makes the grid read the list again, since
            // List<T> raises no change notifications.
            gridControlAnnouncement.DataSource = null;

            gridControlAnnouncement.DataSource = m_listAnnoucement;

            m_radGroupStops.SelectedIndexChanged += new EventHandler(m_radGroupStops_SelectedIndexChanged);
        }

        /// <summary>
        /// Returns the XML text of param, or an empty string if serialization throws; that string
        /// is stored as the metadata value unchanged.
        /// </summary>
        string SerializationTransportStopsObject(TransportStopsParam param)
        {
            try
            {
                var serializer = new XmlSerializer(typeof(TransportStopsParam));

                var textWriter = new StringWriter();

                serializer.Serialize(textWriter, param);

                return textWriter.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns null on malformed XML or any other exception, so callers treat bad metadata as
        /// absent.
        /// </summary>
        TransportStopsParam GetTransportStopsParam(string xmlText)
        {
            try
            {
                var deserializer = new XmlSerializer(typeof(TransportStopsParam));

                TextReader textReader = new StringReader(xmlText);

                TransportStopsParam param = (TransportStopsParam)deserializer.Deserialize(textReader);

                return param;
            }
            catch
            {
                return null;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Runs only when an object is selected. With existing parameters, index 0 removes the key
        /// and anything else updates the stored index. Without parameters, a nonzero index creates
        /// them. Without parameters, index 0 changes nothing.
        /// </summary>
        void m_radGroupStops_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_kmlBase is not null)
            {
                int selectedIndex = m_radGroupStops.SelectedIndex;

                if (m_transportStopsParam is not null)
                {
                    if (selectedIndex == 0)
                    {
                        m_kmlBase.Metadata.Remove(NameMetaObject);

                        // Sets m_transportStopsParam to null, so the next nonzero choice goes
                        // through the creation branch and starts with an empty list.
                        ResetInterface();

                        gridControlAnnouncement.DataSource = null;

                        gridControlAnnouncement.DataSource = m_listAnnoucement;
                    }
                    else
                    {
                        // Keeps the existing announcement list; only the type index is changed
                        // before reserializing.
                        m_transportStopsParam.indexTransportStops = selectedIndex;

                        m_kmlBase.Metadata[NameMetaObject] = new KMLMetaItem(NameMetaObject, SerializationTransportStopsObject(m_transportStopsParam));
                    }

                    m_iShell.Viewer.ApplyNodeChanges(m_kmlFileCurrent.ID, m_kmlFileCurrent.Items, m_kmlFileCurrent.Styles);
                }
                else
                {
                    if (selectedIndex != 0)
                    {
                        gridControlAnnouncement.Enabled = true;

                        // The new object starts with the empty list from its field initializer;
                        // the grid is enabled just before so the user can add files.
                        m_transportStopsParam = new TransportStopsParam() { indexTransportStops = selectedIndex };

                        m_kmlBase.Metadata[NameMetaObject] = new KMLMetaItem(NameMetaObject, SerializationTransportStopsObject(m_transportStopsParam));

                        m_iShell.Viewer.ApplyNodeChanges(m_kmlFileCurrent.ID, m_kmlFileCurrent.Items, m_kmlFileCurrent.Styles);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the four buttons of the File cell: ellipsis, up, down and delete. Each
        /// successful change refreshes the grid and calls UpdateTransportStopsParam, which stores
        /// the result and notifies the viewer.
        /// </summary>
        void repositoryItemButtonEditPath_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (m_kmlBase is not null)
            {
                if (m_transportStopsParam is not null)
                {
                    DevExpress.XtraEditors.Controls.ButtonPredefines kind = e.Button.Kind;

                    // When no existing item is focused this is null, and the ellipsis then appends
                    // a new entry instead of replacing one.
                    AnnouncementParam currentRowAnnouncement = gridViewAnnouncemt.GetFocusedRow() as AnnouncementParam;

                    if (kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)
                    {
                        if (openFileDialogAnnouncement.ShowDialog() == DialogResult.OK)
                        {
                            // The extension is lowercased first, so "Clip.MP3" is accepted; any
                            // other extension is ignored without a message.
                            string extensionFileSelected = Path.GetExtension(openFileDialogAnnouncement.FileName).ToLower();

                            if (extensionFileSelected == ".wav" || extensionFileSelected == ".mp3")
                            {
                                // Only the file name is kept, not its folder.
                                string nameFile = Path.GetFileName(openFileDialogAnnouncement.FileName);

                                // Blanking nameFile on a match makes the IsNullOrEmpty test below
                                // skip the change, so each name appears at most once. Picking the
                                // focused row's own file again is skipped too.
                                for (int i = 0; i < m_listAnnoucement.Count; i++)
                                {
                                    if (nameFile == m_listAnnoucement[i].nameFile)
                                    {
                                        nameFile = string.Empty;

                                        break;
                                    }
                                }

                                if (!string.IsNullOrEmpty(nameFile))
                                {
                                    AnnouncementParam newAnnouncement = new AnnouncementParam() { nameFile = nameFile };

                                    if (currentRowAnnouncement is null)
                                    {
                                        m_listAnnoucement.Add(newAnnouncement);
                                    }
                                    else
                                    {
                                        // Replaces the focused item at its current index, so its
                                        // position in the order is kept.
                                        m_listAnnoucement[m_listAnnoucement.IndexOf(currentRowAnnouncement)] = newAnnouncement;
                                    }

                                    // RefreshData re-reads the list, which raises no events
                                    // itself; RefreshEditor updates the text of the open cell
                                    // editor.
                                    gridViewAnnouncemt.RefreshData();

                                    gridViewAnnouncemt.RefreshEditor(true);

                                    UpdateTransportStopsParam();

                                    return;
                                }
                            }
                        }
                    }
                    else if (kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
                    {
                        if (currentRowAnnouncement is not null)
                        {
                            // Removes by reference, which is the same object the grid row shows.
                            m_listAnnoucement.Remove(currentRowAnnouncement);

                            gridViewAnnouncemt.RefreshData();

                            gridViewAnnouncemt.RefreshEditor(true);

                            UpdateTransportStopsParam();

                            return;
                        }
                    }
                    else if (kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Up)
                    {
                        if (currentRowAnnouncement is not null)
                        {
                            // Swaps the item with its predecessor; for [a,b,c] with c focused
                            // (index 2) the result is [a,c,b]. At index 0 nothing changes.
                            int index = m_listAnnoucement.IndexOf(currentRowAnnouncement);

                            if (index > 0)
                            {
                                AnnouncementParam announcementPrev = m_listAnnoucement[index];

                                m_listAnnoucement[index] = m_listAnnoucement[index - 1];

                                m_listAnnoucement[index - 1] = announcementPrev;

                                gridViewAnnouncemt.RefreshData();

                                gridViewAnnouncemt.RefreshEditor(true);

                                UpdateTransportStopsParam();

                                return;
                            }
                        }
                    }
                    else if (kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Down)
                    {
                        if (currentRowAnnouncement is not null)
                        {
                            int index = m_listAnnoucement.IndexOf(currentRowAnnouncement);

                            // Swaps the item with its successor; for [a,b,c] with a focused the
                            // result is [b,a,c]. The last item stays where it is.
                            if (index < m_listAnnoucement.Count - 1)
                            {
                                AnnouncementParam announcementNext = m_listAnnoucement[index + 1];

                                m_listAnnoucement[index + 1] = m_listAnnoucement[index];

                                m_listAnnoucement[index] = announcementNext;

                                gridViewAnnouncemt.RefreshData();

                                gridViewAnnouncemt.RefreshEditor(true);

                                UpdateTransportStopsParam();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the working list, disables the grid and drops the parameters; it does not touch
        /// metadata or rebind the grid, so callers do that.
        /// </summary>
        void ResetInterface()
        {
            m_listAnnoucement.Clear();

            gridControlAnnouncement.Enabled = false;

            m_transportStopsParam = null;
        }

        /// <summary>
        /// Needs m_transportStopsParam and m_kmlBase to be non-null. Copying into a new list keeps
        /// later grid edits out of the stored object until the next call; the metadata entry is
        /// then overwritten and the viewer notified.
        /// </summary>
        void UpdateTransportStopsParam()
        {
            m_transportStopsParam.listAnnouncement = new List<AnnouncementParam>(m_listAnnoucement);

            m_kmlBase.Metadata[NameMetaObject] = new KMLMetaItem(NameMetaObject, SerializationTransportStopsObject(m_transportStopsParam));

            m_iShell.Viewer.ApplyNodeChanges(m_kmlFileCurrent.ID, m_kmlFileCurrent.Items, m_kmlFileCurrent.Styles);
        }

        #endregion
    }

    #region Serialization

    /// <summary>
    /// XML payload kept in the metadata. XmlSerializer writes the public fields by name, so
    /// renaming them would stop existing metadata from loading into them.
    /// </summary>
    [Serializable]
    public class TransportStopsParam
    {
        /// <summary>
        /// Radio index: 0 "None", 1 and 2 the two types; this control never writes 0, because
        /// choosing it removes the key.
        /// </summary>
        public int indexTransportStops;

        public List<AnnouncementParam> listAnnouncement = new List<AnnouncementParam>();
    }

    /// <summary>
    /// One announcement, held as a bare file name; XmlSerializer uses the public parameterless
    /// constructor.
    /// </summary>
    [Serializable]
    public class AnnouncementParam
    {
        public AnnouncementParam()
        {
        }

        /// <summary>
        /// The grid column's FieldName "nameFile" binds to this property.
        /// </summary>
        public string nameFile { get; set; }
    }

    #endregion
}
