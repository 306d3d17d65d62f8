#nullable enable
namespace ZennoDor.UI.Modules.StagesViewer
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using GarraTix;
    using GarraTix.UI;
    using ZennoDor.Modules.StagesViewer;

    public partial class StagesViewerModComOptSheet : ModuleControl
    {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public StagesViewerModComOptSheet()
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        [Translatable]
        public ColorItem[] colorItems =
        {
            new ColorItem("Обстановка", "Цвет фона", ModComSettings.ColorType.BackColor),
            new ColorItem("Обстановка", "Цвет сетки", ModComSettings.ColorType.GridColor),
            new ColorItem("Маркировка осей", "Цвет подложки осей", ModComSettings.ColorType.LabelBackColor),
            new ColorItem("Маркировка осей", "Цвет шрифта осей", ModComSettings.ColorType.LabelForeColor),
        };

        [Translatable]
        public GarraTix.LookUpEditItem[]
            colorPrmTypeLookUpEditItems = new GarraTix.LookUpEditItem[]
            {
                new GarraTix.LookUpEditItem(GarraTix.AddValueType.Last,
                    "Брать одно, последнее значение"),
                new GarraTix.LookUpEditItem(GarraTix.AddValueType.Min, "Брать минимум"),
                new GarraTix.LookUpEditItem(GarraTix.AddValueType.Max, "Брать максимум"),
            };

        private void DeviceConfigSet(object? sender, ControlSettingsEventArgs e)
        {
            if (e.SettingsObject is not ModComSettings modComSettings)
            {
                return;
            }

            int colorIndex = 0;
            for (int groupIndex = 0; groupIndex < this.colorItems.Length; ++groupIndex)
            {
                var colorItem = this.colorItems[groupIndex];
                modComSettings.colors[colorIndex++] = colorItem.Color;
            }
        }

        private void DeviceConfigGet(object? sender, ControlSettingsEventArgs e)
        {
            if (e.SettingsObject is not ModComSettings modComSettings)
            {
                return;
            }

            int colorIndex = 0;
            for (int rowHandle = 0; rowHandle < this.colorItems.Length; ++rowHandle)
            {
                var colorItem = this.colorItems[rowHandle];
                colorItem.Color = modComSettings.colors[colorIndex++];
            }
        }

        private DevExpress.XtraGrid.GridControl colorGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView colorGridView;
        private DevExpress.XtraGrid.Columns.GridColumn colorGroupColumn;
        private DevExpress.XtraGrid.Columns.GridColumn colorDescriptionColumn;
        private DevExpress.XtraGrid.Columns.GridColumn colorValueColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit colorColorEdit;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private DevExpress.XtraEditors.TextEdit scaleEdit;
        private DevExpress.XtraEditors.LabelControl labelScale;
        private DevExpress.XtraEditors.CheckEdit fillBorderLeft;
        private DevExpress.XtraEditors.LookUpEdit colorPrmTypeLookUpEdit;
        private DevExpress.XtraEditors.CheckEdit showScalesCheckEdit;
        #endregion
    }

    public sealed class ColorItem
    {
        private string _group;

        [Translatable]
        public string Group
        {
            get => this._group;
            set => this._group = value;
        }

        private string _description;

        [Translatable]
        public string Description
        {
            get => this._description;
            set => this._description = value;
        }

        public ModComSettings.ColorType Value;

        private int color;

        public int Color
        {
            get => this.color;
            set => this.color = value;
        }

        public ColorItem(string Group, string Description, ModComSettings.ColorType Value)
        {
            this.Group = Group;
            this.Value = Value;
            this.Description = Description;
        }
    }
}
