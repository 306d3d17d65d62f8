/*
 * Event handlers and helpers for editing registry properties shown in a DevExpress tree list.
 * Editor button presses are routed by button kind: the ellipsis opens a table dialog over a copied
 * PropertyTable, the glyph toggles a boolean value, and the right button loads a file for XML and
 * binary types, each path then refreshing the focused node or cell. Other handlers block editing
 * of read-only properties unless Ctrl is held, close their editors on clicks off the last button,
 * pick node icons from the property type, and validate renames while carrying the caption over in
 * clonedPropertySettings. ApplyPropertiesToGroups reads properties from the clipboard and merges
 * them into the instance settings of the other selected schema elements, sending each result back
 * through SetMySettings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Classes.Properties;
using GarraTix.UI;
using ZennoDor.Extenders;
using ZennoDor.Modules.PropertiesRegistry;
using ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI.Modules.PropertiesRegistry
{
    #region --- Классы ---
    #region -- Основной контрол -- 

    public partial class PropertiesRegistryGrpComOptSheet : ModuleControl
    {
        #region -- Правка --
        private void HandleButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // The handler works on the data record of the focused node, not on the sender, and
            // does nothing when that node has no record.
            RegistryProperty prop = (RegistryProperty)this.propertiesTree.GetDataRecordByNode(this.propertiesTree.FocusedNode);
            if (prop == null)
                return;
            if (e.Button.Kind == ButtonPredefines.Ellipsis)
            {
                // Posting the editor first commits any typed but unposted value into prop, so the
                // table dialog starts from the current value.
                propertiesTree.PostEditor();
                this.EditPropertyTable(prop);
                return;
            }
            if (e.Button.Kind == ButtonPredefines.Glyph)
            {
                // Convert.ToBoolean returns false for a null value, so toggling an unset property
                // sets it to true.
                bool isChecked = Convert.ToBoolean(prop.value);
                isChecked = !isChecked;
                // The editor is closed before the assignment, so any value it posts on closing is
                // written first and the toggled value wins.
                propertiesTree.CloseEditor();
                prop.value = isChecked;
                propertiesTree.RefreshCell(propertiesTree.FocusedNode, valueColumn);
                return;
            }
            // The right button acts only for XML, Binary and LargeBinary properties; for any other
            // type the press is ignored.
            if (e.Button.Kind == ButtonPredefines.Right
                && (prop.type == PropType.XML || prop.type == PropType.Binary || prop.type == PropType.LargeBinary))
            {
                // HideEditor discards the editor's value, so it cannot overwrite the file data
                // that LoadBinaryFile assigns next.
                propertiesTree.HideEditor();
                this.LoadBinaryFile(prop);
                propertiesTree.RefreshNode(propertiesTree.FocusedNode);
            }
        }

        /// <summary>
        /// Запрещает правку свойства только для чтения (если не нажат Ctrl).
        /// </summary>
        private void CancelReadOnlyEdit(object sender, CancelEventArgs e)
        {
            TreeList tree = (TreeList)sender;
            if (tree.FocusedNode == null)
                return;
            // Editing stays allowed only when Ctrl is the sole modifier held; Ctrl+Shift, for
            // example, still cancels editing of a read-only property.
            e.Cancel = Control.ModifierKeys != Keys.Control && ((RegistryProperty)tree.GetDataRecordByNode(tree.FocusedNode)).IsReadOnly;
        }

        /// <summary>
        /// Закрывает редактор свойства только для чтения, если щелчок был не по последней кнопке.
        /// </summary>
        private void HandleEditorClick(object sender, EventArgs e)
        {
            TreeList tree = (TreeList)sender;
            RegistryProperty prop = (RegistryProperty)tree.GetDataRecordByNode(tree.FocusedNode);
            if (prop == null)
                return;
            if (!prop.IsReadOnly)
                return;
            ButtonEdit editor = tree.ActiveEditor as ButtonEdit;
            if (editor == null)
                return;
            // X is taken relative to the editor's left edge and Y is fixed at 1, so only the
            // horizontal position decides the hit test against the button.
            Point clickPoint = new Point(tree.PointToClient(Control.MousePosition).X - editor.Location.X, 1);
            ButtonEditViewInfo viewInfo = editor.GetViewInfo();
            if (viewInfo == null)
                return;
            // A click inside the last right button keeps the editor open on a read-only property;
            // a click anywhere else closes it.
            Rectangle buttonBounds = viewInfo.RightButtons[viewInfo.RightButtons.Count - 1].Bounds;
            if (!buttonBounds.Contains(clickPoint))
                tree.CloseEditor();
        }

        /// <summary>
        /// Подгоняет ширину всплывающего окна под ширину редактора.
        /// </summary>
        private void SyncMemoPopupWidth(object sender, CancelEventArgs e)
        {
            MemoExEdit editor = (MemoExEdit)sender;
            // Setting the width before the popup opens makes the popup as wide as the editor,
            // whatever the editor's current size.
            editor.Properties.PopupFormWidth = editor.Width;
        }

        /// <summary>
        /// Задает иконку узла по типу свойства.
        /// </summary>
        private void AssignStateImage(object sender, GetSelectImageEventArgs e)
        {
            RegistryProperty prop = (RegistryProperty)((TreeList)sender).GetDataRecordByNode(e.Node);
            if (prop == null)
            {
                // Index -1 shows no image for nodes without a record.
                e.NodeImageIndex = -1;
                return;
            }
            if (prop.IsDirectory)
            {
                // Image 0 is reserved for directories, which is why property types are shifted by
                // one below.
                e.NodeImageIndex = 0;
                return;
            }
            int type = (int)prop.type;
            // The enum value maps to image index value + 1, for example type 2 gives image 3,
            // while type -1 gives no image.
            e.NodeImageIndex = type == -1 ? -1 : type + 1;
        }

        /// <summary>
        /// Проверяет новое имя свойства и переносит на него подпись.
        /// </summary>
        private void ValidateNameChanging(object sender, ChangingEventArgs e)
        {
            string newName = e.NewValue as string;
            // The rename is cancelled for null or for any character other than a letter, digit or
            // underscore, so "a-b" is rejected; an empty string passes this check.
            e.Cancel = newName == null || !newName.All(c => char.IsLetterOrDigit(c) || c == '_');
            if (e.Cancel)
                return;
            // The caption is looked up under the old name, and with no caption there is nothing to
            // carry over.
            string caption = PropertiesRegistrySettings.GetCaptionByName(e.OldValue as string, clonedPropertySettings);
            if (string.IsNullOrWhiteSpace(caption))
                return;
            // When these checks reject the new name, the rename still goes ahead but the caption
            // is not copied to it.
            if (!RegistryProperty.checkPropertyName(newName) || !nameHasOnlyASCIIChars(newName))
                return;
            PropertiesRegistrySettings.SetCaptionByName(newName, caption, clonedPropertySettings);
        }
        #endregion

        #region -- Редактирование свойства таблицы --
        /// <summary>
        /// Отображает редактор таблицы.
        /// </summary>
        /// <param name="prop">Свойство, которое следует отредактировать.</param>
        private void EditPropertyTable(RegistryProperty prop)
        {
            propertiesTree.HideEditor();
            // The saved size of the table form is read from the first user settings entry; a new
            // ViewSettings is used when none is found.
            IAutoGRAPHSettings[] settings = global::AppBootstrap.AppSettings.propertiesRegistryModule.ShellProvider.GetMySettings(SettingsType.UserSettings, ElementType.General, default(Guid), InheritType.Down);
            ViewSettings viewSettings = settings != null && settings.Length >= 1 ? settings[0] as ViewSettings : null;
            if (viewSettings == null)
                viewSettings = new ViewSettings();

            PropertyTable copyData;
            // The dialog edits a clone, so cancelling leaves prop's value untouched.
            if (prop.value is PropertyTable propertyTable)
            {
                copyData = (PropertyTable)propertyTable.Clone();
            }
            else
            {
                // A plain value is wrapped as a one-entry table holding the property's value and
                // comment.
                copyData = new PropertyTable(prop.type);
                var item = new PropertyTableItem()
                {
                    value = prop.value,
                    comment = prop.comment
                };
                copyData.addEntry(item);
            }

            // Окно таблицы свойств.
            PropertiesRegistryTableForm tableForm = new PropertiesRegistryTableForm(this.zennoDor,
                                                                                    this.elementGuid,
                                                                                    this.elementGuid,
                                                                                    copyData,
                                                                                    prop.name);

            // Size.Empty means no size has been stored, so the form keeps its default size.
            if (viewSettings.propertyTableFormSize != Size.Empty)
            {
                tableForm.Size = viewSettings.propertyTableFormSize;
            }

            this.zennoDor.TranslateForm(tableForm);

            // Окно таблица свойств.
            if (tableForm.ShowDialog(this) == DialogResult.OK)
            {
                // The result is collapsed: no entries clears the property, one entry without start
                // or end dates goes back to a plain value and comment, and anything else stays a
                // table, for example a single entry with startDT set.
                int N = copyData.Entries.Length;

                if (N == 0) //Нет ни одного элемента в таблице, т.е. значение свойства не установлено вовсе.
                {
                    prop.value = null;
                    prop.comment = null;
                    prop.correctByType();
                }
                else
                {
                    var entry = N == 1 ? copyData.Entries[0] : null;

                    if (entry != null && !entry.startDT.HasValue && !entry.endDT.HasValue)
                    {
                        prop.value = entry.value;
                        prop.comment = entry.comment;
                    }
                    else
                    {
                        //В остальных случаях помещаем таблицу свойств как значение свойства.
                        prop.value = copyData;
                    }
                }
                propertiesTree.RefreshNode(propertiesTree.FocusedNode);
            }
            // The form size is stored whether the dialog was confirmed or cancelled.
            viewSettings.propertyTableFormSize = tableForm.Size;
        }
        #endregion
        #region -- Обработка для бинарных данных --
        /// <summary>
        /// Редактор для поля бинарных данных.
        /// </summary>
        /// <param name="prop">Свойство, которое следует задать.</param>
        private void LoadBinaryFile(RegistryProperty prop)
        {
            // The file filter depends on the property type; Binary and other types fall through to
            // the default filter.
            switch (prop.type)
            {
                case PropType.XML:
                    {
                        this.openFileDialog.Filter = global::ResourceStrings.DecryptString("", 57980);
                        break;
                    }

                case PropType.LargeBinary:
                    {
                        openFileDialog.Filter = global::ResourceStrings.DecryptString("", 62696);
                        break;
                    }

                default:
                    {
                        openFileDialog.Filter = global::ResourceStrings.DecryptString("", 63126);
                        break;
                    }
            }

            if (openFileDialog.ShowDialog(this) != DialogResult.OK)
                return;

            // Any exception while opening or reading the file is swallowed, leaving prop
            // unchanged.
            try
            {
                using (Stream stream = openFileDialog.OpenFile())
                {
                    // Files over 10,000,000 bytes trigger a warning and leave the property value
                    // as it was.
                    if (stream.Length > 10000000)
                    {
                        XtraMessageBox.Show(this, StrFileTooLarge, StrWarning, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                    else
                    {
                        byte[] arr = new byte[stream.Length];
                        stream.Read(arr, 0, arr.Length);
                        RegistryPropertyBinaryData binData = new RegistryPropertyBinaryData();
                        binData.name = openFileDialog.FileName;
                        // For XML only the full path is kept and no content is set; other types
                        // store the bytes and just the file name.
                        if (prop.type != PropType.XML)
                        {
                            binData.content = arr;
                            binData.name = Path.GetFileName(openFileDialog.FileName);
                        }
                        prop.value = binData;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region -- Обработка клавиш --
        /// <summary>
        /// Пропускает в имени только буквы, цифры, подчеркивание и управляющие символы.
        /// </summary>
        private void FilterNameKeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled drops the character, while control characters such as Backspace
            // always pass.
            e.Handled = !char.IsControl(e.KeyChar) && !char.IsLetterOrDigit(e.KeyChar) && e.KeyChar != '_';
        }

        // Вставка.
        private void ApplyPropertiesToGroups()
        {
            // Получаем данные из буфера обмена.
            List<RegistryProperty> clipboardProperties = CopyPaste<RegistryProperty[]>.Paste(global::ResourceStrings.DecryptString("", 58400))
                                                                                      .ToList();
            // Nothing happens when the clipboard holds no properties.
            if (!clipboardProperties.Any())
                return;

            // Properties are applied only when the custom setup window is an ElementsForm, whose
            // selected elements are the targets.
            if (global::AppBootstrap.CustomSetupWindow is ElementsForm exForm)
            {
                // Выбраны элементы со схемы.
                var searchingGuids = exForm.GetSelectedGuids();
                // Тащим свойство только с тех элементов, которые меняем.
                searchingGuids.Remove(this.elementGuid);

                // Each selected element other than the current one is updated on its own and saved
                // separately.
                foreach (Guid g in searchingGuids)
                {
                    IAutoGRAPHSettings[] instanceSettings = zennoDor.GetMySettings(SettingsType.InstanceSettings,
                                                                                                                        elementType,
                                                                                                                        g,
                                                                                                                        InheritType.Current);
                    // An element with no stored settings gets a new GrpComSettings, so the paste
                    // still applies to it.
                    if (instanceSettings == null)
                        instanceSettings = new IAutoGRAPHSettings[] { new GrpComSettings() };

                    instanceSettings = instanceSettings.CloneObject();
                    GrpComSettings grpComSettings = instanceSettings.OfType<GrpComSettings>().FirstOrDefault();

                    if (grpComSettings != null)
                    {
                        var currentElementProperties = grpComSettings.properties == null ? new List<RegistryProperty>() : grpComSettings.properties.ToList();
                        // A fresh Copy of each clipboard property is taken for every target
                        // element.
                        foreach (var p in clipboardProperties.Select(RegistryProperty.Copy))
                        {
                            // A pasted property replaces any property with the same name; its ID
                            // is then regenerated until it clashes with none left in the list.
                            currentElementProperties.RemoveAll(prop => prop.name == p.name);
                            while (currentElementProperties.Any(prop => prop.ID == p.ID))
                            {
                                p.ID = Guid.NewGuid();
                            }
                            currentElementProperties.Add(p);
                        }
                        // Properties are sorted by name before the settings are sent back.
                        grpComSettings.properties = currentElementProperties.OrderBy(p => p.name).ToArray();
                        // Все на сервер.
                        zennoDor.SetMySettings(instanceSettings, SettingsType.InstanceSettings, elementType, g);
                    }
                }
            }
        }

        #endregion
    }
    #endregion
    #endregion
}
