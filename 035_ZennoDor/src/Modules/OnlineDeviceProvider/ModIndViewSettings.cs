/*
 * Stores view state for the panels: whether the server panel and info are selected, whether each
 * panel is grouped, and a keyed map of user, password and saved-password records. Descriptions and
 * Image always return null. The constructor turns grouping on for both panels and creates an empty
 * Canceled map, but it leaves Saved null.
 */
using GarraTix;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ZennoDor.Modules.OnlineDeviceProvider
{
    public sealed class ModIndViewSettings : IAutoGRAPHSettings
    {
        private bool serverPanelSelected;
        private bool serverPanelIsGrouped;
        private bool devicePanelIsGrouped;
        private bool isInfoSelected;

        private SortedDictionary<string, ModIndSettingUserPass> saved;
        /// <summary>
        /// NonSerialized marks this field to be skipped by serializers that honor the attribute,
        /// while saved carries no such mark.
        /// </summary>
        [NonSerialized]
        public SortedDictionary<string, ModIndSettingUserPass> Canceled;

        public string[] Descriptions
        {
            get
            { return null; }
        }

        public Image Image
        {
            get { return null; }
        }

        public bool ServerPanelSelected { get => serverPanelSelected; set => serverPanelSelected = value; }

        public bool ServerPanelIsGrouped { get => serverPanelIsGrouped; set => serverPanelIsGrouped = value; }

        public bool DevicePanelIsGrouped { get => devicePanelIsGrouped; set => devicePanelIsGrouped = value; }

        public bool IsInfoSelected { get => isInfoSelected; set => isInfoSelected = value; }

        public SortedDictionary<string, ModIndSettingUserPass> Saved { get => saved; set => saved = value; }

        /// <summary>
        /// Saved is not created here, so callers must check it for null before use. Keys in both
        /// maps are ordered by the default string comparer.
        /// </summary>
        public ModIndViewSettings()
        {
            ServerPanelIsGrouped = true;
            Canceled = new SortedDictionary<string, ModIndSettingUserPass>();
            DevicePanelIsGrouped = true;
        }
    }

    public sealed class ModIndSettingUserPass
    {
        private string user;
        private string pass;
        private bool savedPass;

        public string User { get => user; set => user = value; }

        public string Pass { get => pass; set => pass = value; }

        public bool SavedPass { get => savedPass; set => savedPass = value; }
    }
}
