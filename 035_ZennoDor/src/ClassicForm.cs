/*
 * Holds layout settings marked serializable: visibility flags, control orientations, widths and
 * heights, selected page names and a list of top panels, with the ClassicControlStore constructor
 * supplying the values a new store starts from.
 */
using System;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.SchemeStorage;
using DryIoc;
using Newtonsoft.Json;

#pragma warning disable CS1591    // Missing XML comment for publicly visible type or member

namespace ZennoDor
{
    [System.Serializable]
    public class ClassicControlStore
    {
        public bool isFullScreen { get; set; }
        //ориентация списка групп
        public ControlOrientation groupListOrientation { get; set; }
        public ControlOrientation mapControlOrientation { get; set; }
        public ControlOrientation indControlOrientation { get; set; }
        public bool devicePropsVisible { get; set; }
        public bool indicatorsControlVisible { get; set; }
        public bool graphControlVisible { get; set; }
        public bool entriesListVisible { get; set; }

        public int groupListWidth { get; set; }
        public int tripsListWidth { get; set; }
        public int tripsListHeight { get; set; }
        public int tabControlWidth { get; set; }
        public int centrControlHeight { get; set; }
        public int mpControlHeight { get; set; }
        public int mapControlHeight { get; set; }
        public int ivControlWidth { get; set; }
        public int mControlHeight { get; set; }


        public string devicePropsPage { get; set; }
        public string tabControlPage { get; set; }

        /// <summary>
        /// The constructor does not assign it, so it is null until set; each entry pairs a module
        /// name with an index.
        /// </summary>
        public ClassicPanelStore[] topPanels { get; set; }
        
        /// <summary>
        /// Defaults: horizontal group list and indicator orientation, vertical map orientation,
        /// indicators and graph shown, device properties and entries list hidden. Widths are 200
        /// except ivControlWidth at 120, and heights are 80 except centrControlHeight at 200.
        /// isFullScreen, the two page names and topPanels keep their type defaults of false and
        /// null.
        /// </summary>
        public ClassicControlStore()
        {
            groupListOrientation = ControlOrientation.Horizontal;
            mapControlOrientation = ControlOrientation.Vertical;
            indControlOrientation = ControlOrientation.Horizontal;
            devicePropsVisible = false;
            indicatorsControlVisible = true;
            graphControlVisible = true;
            entriesListVisible = false;
            groupListWidth = 200;
            tripsListWidth = 200;
            tripsListHeight = 80;
            tabControlWidth = 200;
            centrControlHeight = 200;
            mpControlHeight = 80;
            mapControlHeight = 80;
            ivControlWidth = 120;
            mControlHeight = 80;
        }
    }

    /// <summary>
    /// One top panel entry; moduleName and index are stored as given, with no checks here.
    /// </summary>
    [System.Serializable]
    public class ClassicPanelStore
    {
        public string moduleName { get; set; }
        public int index { get; set; }
    }
}
