/*
 * Edits cursor colouring settings: a recolour condition (expression, operator, threshold) plus a
 * colour mode that uses either a condition grid, a colour property name, or a summary colour list
 * with a preview strip. Settings come in through ControlSettingsLoaded, which fills the expression
 * and property lists from cursor device parameters and copies saved values into the editors and
 * the two bound lists. Settings go out through ShouldSaveControlSettings, which reads the same
 * editors and lists back. The preview bitmap is created by imagePictureBox_Resize, and UpdateImage
 * then redraws that same bitmap after colour, cell, row or button changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using GarraTix;

namespace ZennoDor.Modules.ElementSelector {
    //Модуль
    public partial class ElementSelectorGrpComOptCursorColorsSheet : ModuleControl, IWebLookups {
        /// <summary>
        /// The designer sets ValueMember "key" and DisplayMember "value" on the mode editor. Its
        /// EditValue is later cast to ColorDefinedBy, so every key here must be of that type.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] colorDefinedByComboBoxItems =
                         new LookUpEditItem[] {
                            new LookUpEditItem(ColorDefinedBy.Specified, "значением выражения"),
                            new LookUpEditItem(ColorDefinedBy.Property, "цветовым свойством"),
                            new LookUpEditItem(ColorDefinedBy.Summary, "цветом сводки условий")
                         };
        /// <summary>
        /// Shared by the standalone operator editor and the operator grid column. On save,
        /// EditValue is cast to Operator.
        /// </summary>
        public LookUpEditItem[] operatorLookUpEditItems =
                         new LookUpEditItem[] {
                            new LookUpEditItem(Operator.None, "любое значение"),
                            new LookUpEditItem(Operator.Gt, ">"),
                            new LookUpEditItem(Operator.Ge, ">="),
                            new LookUpEditItem(Operator.Eq, "="),
                            new LookUpEditItem(Operator.Le, "<="),
                            new LookUpEditItem(Operator.Lt, "<")
                         };
        /// <summary>
        /// Bound to the condition grid in Load and filled in place with AddRange. The instance is
        /// readonly, so the binding source keeps pointing at the same list.
        /// </summary>
        readonly List<ColorConditionProps> colorConditionList = new List<ColorConditionProps>();
        /// <summary>
        /// Rows of the summary colour grid. It also feeds the preview bitmap.
        /// </summary>
        readonly List<ColorProps> singleColorList = new List<ColorProps>();
        /// <summary>
        /// Unique parameter names, sorted after loading. They fill both expression editors and the
        /// property popup in Summary mode.
        /// </summary>
        readonly List<string> singleColorExpressionsList = new List<string>();
        /// <summary>
        /// Subset of the expression names whose parameter is a colour. It is offered in the
        /// property popup in Property mode.
        /// </summary>
        readonly List<string> singleColorPropertiesList = new List<string>();

        public ElementSelectorGrpComOptCursorColorsSheet() {
            InitializeComponent();
        }

        private void ElementSelectorGrpComOptCursorColorsSheet_Load(object sender, EventArgs e) {
            //задание списка выбора для комбобокса Режим выбора цвета
            colorDefinedByComboBox.Properties.DataSource = colorDefinedByComboBoxItems;
            // Shows every mode without scrolling, because the row count equals the item count.
            colorDefinedByComboBox.Properties.DropDownRows = colorDefinedByComboBoxItems.Length;
            //задание списка операторов
            conditionOperatorLookUpEdit.Properties.DataSource = operatorLookUpEditItems;
            conditionOperatorLookUpEdit.Properties.DropDownRows = operatorLookUpEditItems.Length;
            // The grid column needs its own data source. Setting it on the standalone editor does
            // not reach the repository item.
            conditionOperatorRepositoryItemLookUpEdit.DataSource = operatorLookUpEditItems;
            conditionOperatorRepositoryItemLookUpEdit.DropDownRows = operatorLookUpEditItems.Length;

            // Binding happens here. ControlSettingsLoaded later adds rows to these same list
            // instances.
            conditionBindingSource.DataSource = colorConditionList;
            singleColorBindingSource.DataSource = singleColorList;

            // Draws on the bitmap that imagePictureBox_Resize made for the box's current size.
            UpdateImage();
        }

        //Запрос настроек у виджета при сохранении проекта
        private void ElementSelectorGrpComOptCursorColorsSheet_ShouldSaveControlSettings(object sender, ControlSettingsEventArgs e) {
            // Any other settings type is ignored and nothing is written.
            var s = e.settingsObject as CursorColouringSettings;
            if(s == null) {
                return;
            }

            var condition = s.condition;
            condition.SetExpressionString((string)conditionExpressionComboBox.EditValue);
            condition.SetOp((Operator)conditionOperatorLookUpEdit.EditValue);
            // The spin edit holds a boxed decimal (the designer starts it at decimal 0). It must
            // be unboxed as decimal before converting, because a direct (double) cast on a boxed
            // decimal throws InvalidCastException.
            condition.SetThreshold((double)(decimal)conditionValueSpinEdit.EditValue);

            var colorSettings = s.colors;
            colorSettings.SetColorDefinedBy((ColorDefinedBy)colorDefinedByComboBox.EditValue);
            colorSettings.SetColorSetName((string)colorPropertyNameComboBox.EditValue);
            // StoreColorAsInteger is set in the designer, so EditValue is an int and this unboxing
            // matches.
            colorSettings.SetSpecifiedColor((int)singleColorColorEdit.EditValue);
            // Empty lists are saved as null rather than as zero-length arrays. The load side turns
            // null back into an empty array with ??.
            colorSettings.SetColorConditionList(colorConditionList.Count > 0 ? colorConditionList.ToArray() : null);
            colorSettings.SetSpecifiedColorList(singleColorList.Count > 0 ? singleColorList.ToArray() : null);
        }

        //Передача настроек виджету при открытии проекта
        private void ElementSelectorGrpComOptCursorColorsSheet_ControlSettingsLoaded(object sender, ControlSettingsEventArgs e) {
            // Calls the resize handler directly so a bitmap exists before any UpdateImage call
            // that follows.
            if(imagePictureBox.Image == null) {
                imagePictureBox_Resize(imagePictureBox, EventArgs.Empty);
            }
            var s = e.settingsObject as CursorColouringSettings;
            if(s == null) {
                return;
            }

            //заполняем списки параметров, по которым возможна раскраска
            var devPrms = DevPrmsProvider.GetDevPrmsGroups(e.shell, e.schemaID, DevPrmsType.Cursors, ImagesSize.Small);
            if(devPrms != null) {
                foreach(var pair in devPrms) {
                    foreach(DevPrmsGroupInfo group in pair.Value) {
                        // An entry is either a single parameter or a group whose devPrmInfoArray
                        // holds parameters. Both paths apply the same return-type filter.
                        if(group is DevPrmInfo) {
                            var prm = (DevPrmInfo)group;
                            if(IsColorableReturnType(prm)) {
                                AddParameter(prm);
                            }
                        } else {
                            foreach(var prm in group.devPrmInfoArray.Where(IsColorableReturnType)) {
                                AddParameter(prm);
                            }
                        }
                    }
                }
                // Sorting after collection keeps both lists alphabetical. AddParameter has already
                // removed duplicates.
                singleColorExpressionsList.Sort();
                singleColorPropertiesList.Sort();
                // Only the expression editors are filled here. The property name editor is
                // refilled on every popup.
                conditionExpressionComboBox.Properties.Items.AddRange(singleColorExpressionsList);
                conditionExpressionRepositoryItemComboBox.Items.AddRange(singleColorExpressionsList);
            }

            //устанавливаем свойства условия перекраски
            var condition = s.condition;
            conditionExpressionComboBox.EditValue = condition.expression;
            conditionOperatorLookUpEdit.EditValue = condition.op;
            conditionValueSpinEdit.EditValue = condition.threshold;
            //устанавливаем свойства перекраски
            var colorSettings = s.colors;
            colorDefinedByComboBox.EditValue = colorSettings.colorDefinedBy;
            colorPropertyNameComboBox.EditValue = colorSettings.colorSetName;
            // Unhooking the handler keeps the loaded colour from triggering UpdateImage. The
            // handler is reattached right after.
            singleColorColorEdit.EditValueChanged -= singleColorColorEdit_EditValueChanged;
            singleColorColorEdit.EditValue = colorSettings.specifiedColor;
            singleColorColorEdit.EditValueChanged += singleColorColorEdit_EditValueChanged;
            // Null arrays from settings become empty, so AddRange never receives null.
            colorConditionList.AddRange(colorSettings.colorConditionList ?? new ColorConditionProps[0]);
            singleColorList.AddRange(colorSettings.specifiedColorList ?? new ColorProps[0]);
        }

        //Типы значений параметров, по которым возможна раскраска
        private static bool IsColorableReturnType(DevPrmInfo prm) {
            // Only boolean and numeric return types can drive colouring. Every other type is
            // skipped.
            switch(prm.returnType) {
                case ReturnType.Boolean:
                case ReturnType.Byte:
                case ReturnType.Int16:
                case ReturnType.Int32:
                case ReturnType.Int64:
                case ReturnType.Single:
                case ReturnType.Double:
                case ReturnType.Decimal:
                case ReturnType.UInt32:
                    return true;
                default:
                    return false;
            }
        }

        //Добавляет параметр в список выражений и, если это цвет, в список цветовых свойств
        private void AddParameter(DevPrmInfo prm) {
            // The name is read through the base type. Membership is checked by exact string
            // equality.
            var name = ((DevPrmsGroupInfo)prm).name;
            // The first parameter with a given name wins. For example, if "A" arrives first with
            // isColor false and later with isColor true, "A" never reaches the property list.
            if(!singleColorExpressionsList.Any(n => n == name)) {
                singleColorExpressionsList.Add(name);
                if(prm.isColor) {
                    singleColorPropertiesList.Add(name);
                }
            }
        }

        //Обработка клавиш в списке условий
        private void conditionGridView_KeyDown(object sender, KeyEventArgs e) {
            // Both key handlers share this shape and return early when the grid is not bound
            // through a BindingSource.
            var view = (GridView)sender;
            var bindingSource = view.GridControl.DataSource as BindingSource;
            if(bindingSource == null) {
                return;
            }
            // No callback is passed, because the condition grid has no preview to refresh.
            view.ProcessKeyDown(bindingSource.DataSource as List<ColorConditionProps>, e, null);
        }

        //Обработка клавиш в списке цветов
        private void singleColorGridView_KeyDown(object sender, KeyEventArgs e) {
            var view = (GridView)sender;
            var bindingSource = view.GridControl.DataSource as BindingSource;
            if(bindingSource == null) {
                return;
            }
            // OnSingleColorRowsChanged is passed so the preview redraws after the key handling
            // changes rows.
            view.ProcessKeyDown(bindingSource.DataSource as List<ColorProps>, e, OnSingleColorRowsChanged);
        }

        //Вызывается при вызове из записи новой строки
        private void conditionGridView_InitNewRow(object sender, InitNewRowEventArgs e) {
            //присваиваем текущей новой строке уникальный для списка
            ((ColorConditionProps)conditionGridView.GetRow(e.RowHandle)).SetColor(ColorProps.getUniqueColor(colorConditionList, ColorProps.normalClorArray));
        }

        //Вызывается при вызове из записи новой строки
        private void singleColorGridView_InitNewRow(object sender, InitNewRowEventArgs e) {
            //присваиваем текущей новой строке уникальный для списка
            ((ColorProps)singleColorGridView.GetRow(e.RowHandle)).SetColor(ColorProps.getUniqueColor(singleColorList, ColorProps.normalClorArray));
        }

        //Обработка кнопок редактора в колонке "Цвет"
        private void Color_ButtonClick(object sender, ButtonPressedEventArgs e) {
            // Both colour repository editors use this handler. The in-cell editor's Parent is the
            // grid control, and its focused view tells which grid was clicked.
            var gridControl = (GridControl)((ButtonEdit)sender).Parent;
            var gridView = (GridView)gridControl.FocusedView;
            gridView.ProcessColorButtonClick(e.Button.Kind, view => {
                // Only the summary colour grid has a preview, so a click in the condition grid
                // does not redraw.
                if(gridView == singleColorGridView) {
                    UpdateImage();
                }
            });
        }

        //Заполнение списка выбора в зависимости от способа определения цвета
        private void colorPropertyNameComboBox_QueryPopUp(object sender, CancelEventArgs e) {
            var comboBoxEdit = (ComboBoxEdit)sender;
            // The list is rebuilt on every popup so it matches the mode chosen at that moment. In
            // Specified mode it stays empty, and the editor is hidden anyway.
            comboBoxEdit.Properties.Items.Clear();

            switch((ColorDefinedBy)colorDefinedByComboBox.EditValue) {
                case ColorDefinedBy.Property:
                    comboBoxEdit.Properties.Items.AddRange(singleColorPropertiesList);
                    break;
                case ColorDefinedBy.Summary:
                    comboBoxEdit.Properties.Items.AddRange(singleColorExpressionsList);
                    break;
                case ColorDefinedBy.Specified:
                default:
                    break;
            }
        }

        //событие изменения способа определения цвета
        private void colorDefinedByComboBox_EditValueChanged(object sender, EventArgs e) {
            // Each mode shows one layout. Specified shows the condition grid, Property shows only
            // the property editor, and Summary shows the property editor plus the colour panel
            // with its preview. Any other value leaves visibility as it was.
            switch((ColorDefinedBy)colorDefinedByComboBox.EditValue) {
                case ColorDefinedBy.Specified:
                    colorPropertyNameComboBox.Visible = false;
                    conditionGridControl.Visible = true;
                    singleColorPanelControl.Visible = false;
                    break;
                case ColorDefinedBy.Property:
                    colorPropertyNameComboBox.Visible = true;
                    conditionGridControl.Visible = false;
                    singleColorPanelControl.Visible = false;
                    break;
                case ColorDefinedBy.Summary:
                    colorPropertyNameComboBox.Visible = true;
                    singleColorPanelControl.Visible = true;
                    conditionGridControl.Visible = false;
                    break;
            }
        }

        //при изменении размера создаём картинку шкалы цветов нужного размера
        private void imagePictureBox_Resize(object sender, EventArgs e) {
            // The Bitmap constructor throws ArgumentException for a zero width or height, which
            // can happen while the control is collapsed.
            if(imagePictureBox.Width <= 0 || imagePictureBox.Height <= 0) {
                return;
            }
            // The bitmap matches the box exactly. For example, the designer's 340x12 box gives a
            // 340x12 bitmap, shown with CenterImage.
            var bitmap = new Bitmap(imagePictureBox.Width, imagePictureBox.Height);
            // Same inputs as UpdateImage: the single colour value and the list bound to the colour
            // grid.
            bitmap.ZeroAlpha(singleColorColorEdit.EditValue, singleColorBindingSource.DataSource as List<ColorProps>);
            imagePictureBox.Image = bitmap;
        }

        //событие изменения цвета
        private void singleColorColorEdit_EditValueChanged(object sender, EventArgs e) {
            // Any change to the single colour redraws the preview.
            UpdateImage();
        }

        //событие - изменение строки в гриде
        private void singleColorGridView_CellValueChanged(object sender, CellValueChangedEventArgs e) {
            // Any cell edit in the colour grid redraws the preview.
            UpdateImage();
        }

        /// <summary>
        /// Перерисовывает картинку
        /// </summary>
        private void UpdateImage() {
            (imagePictureBox.Image as Bitmap).ZeroAlpha(singleColorColorEdit.EditValue, singleColorBindingSource.DataSource as List<ColorProps>);
            // The bitmap changes in place and the Image reference stays the same, so the box is
            // invalidated to repaint.
            imagePictureBox.Invalidate();
        }

        //Вызывается после изменения строк списка цветов
        private void OnSingleColorRowsChanged(GridView view) {
            // Called from the colour grid's key handling after its rows change.
            UpdateImage();
        }
    }
}
