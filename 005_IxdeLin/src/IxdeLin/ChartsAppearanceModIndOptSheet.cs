/*
 * Option page for chart appearance that moves five settings between a ModIndSettings object and
 * its checkboxes and color editor. When GetControlSettings fires, one handler fills the controls
 * from the settings object; when SetControlSettings fires, the other writes the control states
 * back. Both handlers are attached at the end of InitializeComponent, and both return without
 * effect if the event carries anything other than a ModIndSettings. The use-color checkbox turns
 * the color editor on and off through its CheckedChanged handler.
 */
using System;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace IxdeLin
{
    /// <summary>
    ///  Модуль настороек внешнего вида графиков.
    /// </summary>
    public class ChartsAppearanceModIndOptSheet : GarraTix.ModuleControl
    {
        #region Fields (6) 

        private System.ComponentModel.IContainer components;
        private CheckEdit checkIcons;
        private CheckEdit checkStates;
        private CheckEdit checkUseColor;
        private ColorEdit colorEditBackColor;
        private CheckEdit checkScrollBar;

        #endregion Fields 

        #region Methods (5) 

        // Protected Methods (1) 

        /// <summary>
        ///  Метод, удаляющий управляющему элементу все использованные ресурсы.
        /// </summary>
        /// <param name="disposing"> Флаг, указывающий, следует ли освобождать управляемые ресурсы. </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Private Methods (4) 

        /// <summary>
        ///  Обработчик события, возникающего при отображении существующих настроек на форме.
        /// </summary>
        /// <param name="sender"> Объект, вызвавший событие. </param>
        /// <param name="e"> Аргументы, связанные с событием. </param>
        private void _ModuleControl_GetControlSettings(object sender, GarraTix.ControlSettingsEventArgs e)
        {
            ModIndSettings sett = e.SettingsObject as ModIndSettings;
            if (sett == null) return;
            // The chained assignment sets the checkbox and enables the color editor together, so
            // the editor matches the stored flag even when Checked keeps its value and
            // CheckedChanged does not fire.
            colorEditBackColor.Enabled = checkUseColor.Checked = sett.UseBackColor;
            // The color is stored as a packed ARGB integer; FromArgb unpacks it, so 0xFFFF0000
            // gives opaque red.
            colorEditBackColor.EditValue = Color.FromArgb(sett.BackColor);
            checkIcons.Checked = sett.ShowIcons;
            checkStates.Checked = sett.ShowStates;
            checkScrollBar.Checked = sett.ShowScrollbar;
        }

        /// <summary>
        ///  Обработчик события, устанавливающего заданные на форме настройки.
        /// </summary>
        /// <param name="sender"> Объект, вызвавший событие. </param>
        /// <param name="e"> Аргументы, связанные с событием. </param>
        private void _ModuleControl_SetControlSettings(object sender, GarraTix.ControlSettingsEventArgs e)
        {
            ModIndSettings sett = e.SettingsObject as ModIndSettings;
            if (sett == null) return;
            sett.UseBackColor = checkUseColor.Checked;
            // ToArgb reverses the unpacking in the Get handler, and the color is saved even when
            // UseBackColor is false.
            sett.BackColor = colorEditBackColor.Color.ToArgb();
            sett.ShowIcons = checkIcons.Checked;
            sett.ShowStates = checkStates.Checked;
            sett.ShowScrollbar = checkScrollBar.Checked;
        }        
        
        /// <summary>
        /// Sender is cast to CheckEdit, so this handler can only be attached to CheckEdit controls;
        /// InitializeComponent wires it to checkUseColor.
        /// </summary>
        private void _ColorCheck_CheckedChanged(object sender, EventArgs e)
        {
            CheckEdit spinEditor = (CheckEdit)sender;
            colorEditBackColor.Enabled = spinEditor.Checked;
        }

        private void InitializeComponent()
        {
            checkIcons = new CheckEdit();
            checkStates = new CheckEdit();
            checkUseColor = new CheckEdit();
            colorEditBackColor = new ColorEdit();
            checkScrollBar = new CheckEdit();
            ((System.ComponentModel.ISupportInitialize)bs).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkIcons.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkStates.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkUseColor.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)colorEditBackColor.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkScrollBar.Properties).BeginInit();
            SuspendLayout();
            // 
            // checkIcons
            // 
            checkIcons.Dock = System.Windows.Forms.DockStyle.Top;
            checkIcons.Location = new Point(0, 0);
            checkIcons.Name = "";
            checkIcons.Properties.Caption = "";
            checkIcons.Size = new Size(351, 19);
            checkIcons.TabIndex = 0;
            // 
            // checkStates
            // 
            checkStates.Dock = System.Windows.Forms.DockStyle.Top;
            checkStates.Location = new Point(0, 19);
            checkStates.Name = "";
            checkStates.Properties.Caption = "";
            checkStates.Size = new Size(351, 19);
            checkStates.TabIndex = 1;
            // 
            // checkUseColor
            // 
            checkUseColor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            checkUseColor.Location = new Point(0, 63);
            checkUseColor.Name = "";
            checkUseColor.Properties.Caption = "";
            checkUseColor.Size = new Size(194, 19);
            checkUseColor.TabIndex = 3;
            checkUseColor.CheckedChanged += new EventHandler(_ColorCheck_CheckedChanged);
            // 
            // colorEditBackColor
            // 
            colorEditBackColor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            colorEditBackColor.EditValue = Color.Empty;
            colorEditBackColor.Location = new Point(200, 63);
            colorEditBackColor.Name = "";
            colorEditBackColor.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            colorEditBackColor.Size = new Size(148, 20);
            colorEditBackColor.TabIndex = 4;
            // 
            // checkScrollBar
            // 
            checkScrollBar.Dock = System.Windows.Forms.DockStyle.Top;
            checkScrollBar.Location = new Point(0, 38);
            checkScrollBar.Name = "";
            checkScrollBar.Properties.Caption = "";
            checkScrollBar.Size = new Size(351, 19);
            checkScrollBar.TabIndex = 2;
            // 
            // ChartsAppearanceModIndOptSheet
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(checkScrollBar);
            Controls.Add(colorEditBackColor);
            Controls.Add(checkUseColor);
            Controls.Add(checkStates);
            Controls.Add(checkIcons);
            Name = "";
            Size = new Size(351, 264);
            Text = "";
            SetControlSettings += new GarraTix.ControlSettingsEventHandler(_ModuleControl_SetControlSettings);
            GetControlSettings += new GarraTix.ControlSettingsEventHandler(_ModuleControl_GetControlSettings);
            ((System.ComponentModel.ISupportInitialize)bs).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkIcons.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkStates.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkUseColor.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)colorEditBackColor.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkScrollBar.Properties).EndInit();
            ResumeLayout(false);
        }
        #endregion Methods 

        #region Constructors (1) 

        /// <summary>
        ///  Конструктор класса.
        /// </summary>
        public ChartsAppearanceModIndOptSheet()
        {
            InitializeComponent();
        }
        #endregion Constructors 
    }
}
