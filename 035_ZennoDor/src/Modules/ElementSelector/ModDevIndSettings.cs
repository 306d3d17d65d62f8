/*
 * Holds per-item display options for a list: which columns and items to hide, file listing
 * behaviour, row colouring, and two sets of actuality thresholds and colours, one for data and one
 * for coordinates. Defaults come from property initialisers and the parameterless constructor. The
 * flag constructor runs that constructor first and then overwrites the visibility flags through
 * applyViewOptions, which takes show flags and stores them inverted.
 */
using System;
using System.Collections.Generic;
using GarraTix;

namespace ZennoDor.Modules.ElementSelector
{
    public sealed class ModDevIndSettings : ModIndSettings, IAutoGRAPHSettings
    {
        public bool hideSerialNo { get; set; } = true;
        public bool hideReceiving { get; set; } = true;
        public bool hideMessage { get; set; } = true;
        public bool hideOnlineIndicator { get; set; }
        public bool hideDevices { get; set; }
        public bool hideDataSources { get; set; }
        public bool hideFiles { get; set; }
        public int hideFilesTime { get; set; }
        public Sort sortFilesMode { get; set; }
        public bool disableFilesView { get; set; } = true;
        public bool coloringRows { get; set; }
        public bool dataActuality { get; set; } = true;
        public int dataActualityAncientTime { get; set; } = 120;
        /// <summary>
        /// unchecked lets a hex constant above int.MaxValue be kept as its 32-bit pattern, so these
        /// colour fields hold negative ints.
        /// </summary>
        public int dataActualityAncientColor { get; set; } = unchecked((int)0xFFCC4B31);
        public int dataActualityOutdatedTime { get; set; } = 30;
        public int dataActualityOutdatedColor { get; set; } = unchecked((int)0xFFDAA620);
        public int dataActualityNormalColor { get; set; } = unchecked((int)0xFF5FA04D);
        public bool coordsActuality { get; set; } = true;
        public int coordsActualityAncientTime { get; set; } = 120;
        public int coordsActualityAncientColor { get; set; } = unchecked((int)0xFFCC4B31);
        public int coordsActualityOutdatedTime { get; set; } = 30;
        public int coordsActualityOutdatedColor { get; set; } = unchecked((int)0xFFDAA620);
        public int coordsActualityNormalColor { get; set; } = unchecked((int)0xFF5FA04D);
        public List<AGStatusColumnInfo> bands { get; set; }

        [Obsolete] public List<GroupItem> groupsList { get; set; }

        string[] IAutoGRAPHSettings.Descriptions
        {
            get { return new string[] { "Appearance|Vehicle columns and items showing, items order|root check boxes serial numbers devices UID hide sorting coloring colouring" }; }
        }

        public ModDevIndSettings() : base()
        {
            hideFilesTime = 1;
            hideIdentificator = true;
            // bands gets its own fresh list of the three default columns, so editing one
            // instance's columns leaves other instances untouched.
            bands = ModDevComSettings.defFixedColumns();
        }

        public ModDevIndSettings(bool root,
                                bool checkBoxes,
                                bool number,
                                bool serialNo,
                                bool receiving,
                                bool message,
                                bool onlineIndicator,
                                bool inaccessibleDevices,
                                bool dataSources,
                                bool identifier,
                                bool dataActuality,
                                bool coordsActuality)
            : this()
        {
            // Runs after this(), so the defaults set there stay for every field applyViewOptions
            // does not set, such as bands, file options, thresholds and colours.
            applyViewOptions(root, checkBoxes, number, serialNo, receiving, message, onlineIndicator, inaccessibleDevices, dataSources, identifier, dataActuality, coordsActuality);
        }

        /// <summary>
        /// Every argument except the two actuality ones means show and is stored as the opposite
        /// hide flag; for example root true and checkBoxes false give hideRoot false and
        /// hideCheckBoxes true. The actuality flags are copied as given.
        /// </summary>
        public void applyViewOptions(bool root,
                                    bool checkBoxes,
                                    bool number,
                                    bool serialNo,
                                    bool receiving,
                                    bool message,
                                    bool onlineIndicator,
                                    bool inaccessibleDevices,
                                    bool dataSources,
                                    bool identifier,
                                    bool dataActuality,
                                    bool coordsActuality)
        {
            hideRoot = !root;
            hideCheckBoxes = !checkBoxes;
            hideNumber = !number;
            hideSerialNo = !serialNo;
            hideReceiving = !receiving;
            hideMessage = !message;
            hideOnlineIndicator = !onlineIndicator;
            hideDevices = !inaccessibleDevices;
            hideDataSources = !dataSources;
            hideIdentificator = !identifier;
            this.dataActuality = dataActuality;
            this.coordsActuality = coordsActuality;
        }
    }
}
