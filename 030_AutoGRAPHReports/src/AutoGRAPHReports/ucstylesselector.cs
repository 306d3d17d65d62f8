/*
 * A user control that lists style painters in stylesPanel: four built-in styles plus the custom
 * styles held in a ModComSettings object. Each painter raises clone, delete and change-selected
 * events, and this control handles all three. Cloning adds a new custom painter, deleting removes
 * a painter, and selecting clears the selection on every other painter. Saving writes the selected
 * style's Guid and the custom styles back to the settings. stylesPanel.Controls is the only shared
 * state, so the child order and the isBase flags decide what is selected by default and what is
 * saved.
 */
using System;
using GarraTix;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace AutoGraphReports
{
    public partial class UCStylesSelector : ModuleControl
    {
        public UCStylesSelector()
        {
            InitializeComponent();
        }

        void UCStylesSelector_Load(object sender, EventArgs e)
        {
            stylesPanel.Focus();
        }

        /// <summary>
        /// Runs when any painter is cloned. It wraps a new AGStyleCollection built from source in a
        /// painter created with false, so the clone is saved later as a custom style.
        /// </summary>
        void OnCloneStyle(AGStyleCollection source)
        {
            UCStylePainter painter = new UCStylePainter(new AGStyleCollection(source), false);
            this.shell.TranslateForm(painter);
            // The clone gets the same three handlers as every other painter, so it can be cloned,
            // deleted and selected in turn.
            painter.OnClone += this.OnCloneStyle;
            painter.OnDelete += this.OnDeleteStyle;
            painter.OnChangeSelected += this.OnChangeSelectedStyle;

            this.stylesPanel.Controls.Add(painter);
            this.stylesPanel.ScrollControlIntoView(painter);
        }

        void UCStylesSelector_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // The four built-in styles are rebuilt each time settings are loaded, each from a
            // fixed Guid and two colors. They are created with true, so SetControlSettings leaves
            // them out of the saved list.
            defaultGrayStyle = AGStyleCollection.kx(Guid.Parse(ProtectedStrings.MyString(7258)), Color.FromArgb(41, 60, 116), Color.FromArgb(190, 203, 233));
            blackStyle = AGStyleCollection.kx(Guid.Parse(ProtectedStrings.MyString(7627)), Color.Black, Color.FromKnownColor(KnownColor.DarkGray));
            redStyle = AGStyleCollection.kx(Guid.Parse(ProtectedStrings.MyString(7704)), Color.Red, Color.IndianRed);
            greenStyle = AGStyleCollection.kx(Guid.Parse(ProtectedStrings.MyString(7781)), Color.Green, Color.LimeGreen);

            UCStylePainter painter = new UCStylePainter(defaultGrayStyle, true);
            this.shell.TranslateForm(painter);
            painter.OnClone += this.OnCloneStyle;
            painter.OnDelete += this.OnDeleteStyle;
            painter.OnChangeSelected += this.OnChangeSelectedStyle;

            this.stylesPanel.Controls.Add(painter);

            // Gray is marked selected here, before the saved selection is applied further down.
            painter.Selected = true;

            painter = new UCStylePainter(blackStyle, true);
            this.shell.TranslateForm(painter);
            painter.OnClone += this.OnCloneStyle;
            painter.OnDelete += this.OnDeleteStyle;
            painter.OnChangeSelected += this.OnChangeSelectedStyle;

            this.stylesPanel.Controls.Add(painter);


            painter = new UCStylePainter(redStyle, true);
            this.shell.TranslateForm(painter);
            painter.OnClone += this.OnCloneStyle;
            painter.OnDelete += this.OnDeleteStyle;
            painter.OnChangeSelected += this.OnChangeSelectedStyle;

            this.stylesPanel.Controls.Add(painter);

            painter = new UCStylePainter(greenStyle, true);
            this.shell.TranslateForm(painter);
            painter.OnClone += this.OnCloneStyle;
            painter.OnDelete += this.OnDeleteStyle;
            painter.OnChangeSelected += this.OnChangeSelectedStyle;

            this.stylesPanel.Controls.Add(painter);

            // Saved custom styles are added after the built-ins, in the order the settings list
            // holds them.
            ModComSettings settings = e.SettingsObject as ModComSettings;
            foreach (var styleCollection in settings.StyleCollections)
            {
                painter = new UCStylePainter(styleCollection, false);
                this.shell.TranslateForm(painter);
                painter.OnClone += this.OnCloneStyle;
                painter.OnDelete += this.OnDeleteStyle;
                painter.OnChangeSelected += this.OnChangeSelectedStyle;

                this.stylesPanel.Controls.Add(painter);
            }

            // The saved Guid is looked up among all painters, both built-in and custom.
            var selectedStyle = this.stylesPanel.Controls.OfType<UCStylePainter>()
                .FirstOrDefault(p => p.agStyleCollection.Guid == settings.selectedStyleGuid);

            if (selectedStyle != null)
            {
                selectedStyle.Selected = true;
                selectedStyle.Focus();
                this.stylesPanel.ScrollControlIntoView(selectedStyle);
            }
            else
            {
                // If no painter matches, the first child of stylesPanel is used. That is the gray
                // painter if the panel held nothing before this method ran.
                selectedStyle = this.stylesPanel.Controls[0] as UCStylePainter;
                if (selectedStyle != null)
                {
                    selectedStyle.Selected = true;
                    selectedStyle.Focus();
                    this.stylesPanel.ScrollControlIntoView(selectedStyle);
                }
            }
        }

        void UCStylesSelector_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            ModComSettings settings = e.SettingsObject as ModComSettings;

            // Takes the Guid of the first painter whose Selected is true. If none is selected,
            // FirstOrDefault returns the Guid default value.
            settings.selectedStyleGuid = this.stylesPanel.Controls.OfType<UCStylePainter>()
                .Where(p => p.Selected == true)
                .Select(p => p.agStyleCollection.Guid)
                .FirstOrDefault();

            // Only painters with isBase false are stored, in panel order. Clones and loaded custom
            // styles persist, while the built-ins are recreated on each load.
            var customStyles = this.stylesPanel.Controls.OfType<UCStylePainter>()
                .Where(p => p.isBase == false)
                .Select(p => p.agStyleCollection)
                .ToList();
                    
            settings.StyleCollections = customStyles;
        }

        /// <summary>
        /// Keeps at most one painter selected. The painter that raised the event is left unchanged
        /// and every other painter is cleared.
        /// </summary>
        void OnChangeSelectedStyle(UCStylePainter selected)
        {
            var otherStyles = this.stylesPanel.Controls.OfType<UCStylePainter>();
            foreach (var painter in otherStyles)
            {
                if (painter != selected)
                {
                    painter.Selected = false;
                }
            }
        }

        void OnDeleteStyle(UCStylePainter painter)
        {
            // Once removed, the painter is no longer part of the list that SetControlSettings
            // saves.
            this.stylesPanel.Controls.Remove(painter);
        }

        /// <summary>
        /// This must be assigned before GetControlSettings or a clone runs, because both call
        /// TranslateForm on it.
        /// </summary>
        internal IZennoDor shell;
        #region Fields
        /// <summary>
        /// The built-in styles, assigned in UCStylesSelector_GetControlSettings.
        /// </summary>
        AGStyleCollection defaultGrayStyle;
        AGStyleCollection blackStyle;
        AGStyleCollection redStyle;
        AGStyleCollection greenStyle;

        #endregion
    }
}
