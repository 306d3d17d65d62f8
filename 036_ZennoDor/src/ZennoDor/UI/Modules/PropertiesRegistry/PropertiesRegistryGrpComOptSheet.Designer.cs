using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using ZennoDor.Modules.PropertiesRegistry;
using ZennoDor.UI.Classes;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI.Modules.PropertiesRegistry
{
    public partial class PropertiesRegistryGrpComOptSheet : ModuleControl
    {
        private List<NodeSettings> CollectNodeSettings(Guid e)
        {
            nodesById = new ElementSources(elementType, (ZennoDor.UI.Classes.GlobalSettings)((ShellProvider)zennoDor).settings).ElementTreeViewNodes;
            List<NodeSettings> result = null;

            if (nodesById != null && nodesById.ContainsKey(elementGuid))
            {
                ElementTreeViewNode elementTreeViewNode = nodesById[elementGuid];
                result = new List<NodeSettings>();
                do
                {
                    IAutoGRAPHSettings[] settings = null;

                    if (nodesById[elementTreeViewNode.ID].GrpComSettings.Settings != null)
                        nodesById[elementTreeViewNode.ID].GrpComSettings.Settings.TryGetValue(((ShellProvider)zennoDor).settings.propertiesRegistryModule.ModuleInfo, out settings);

                    GrpComSettings grpComSettings = null;

                    if (settings != null && settings.Length != 0)
                    {
                        if (settings[0] is GrpComSettings obj)
                        {
                            grpComSettings = obj;
                        }
                    }

                    result.Add(new NodeSettings(elementTreeViewNode, grpComSettings));

                    nodesById.TryGetValue(elementTreeViewNode.ParentID, out elementTreeViewNode);
                }
                while (elementTreeViewNode != null);
            }
            return result;
        }

        /// <summary>
        /// Возвращает коллекцию всех наследуемых свойств для текущего основного свойства
        /// используя его дельта-настройки и настройки ГРС всех его родителей
        /// Если имя несколько раз встречается у наследуемых свойств, выбирается свойство самого верхнего элемента
        /// Наследуемые свойства, родительские для сгруппированных свойств в настройках, отображаются в дереве на уровне основных
        /// </summary>
        public BindingList<InheritedRegistryProperty> GetInheritedProperties()
        {
            BindingList<InheritedRegistryProperty> result = new();

            foreach (NodeSettings parent in nodeSettings)
            {
                if (parent.Element.ID == elementGuid)
                    continue;

                GrpComSettings grpComSettings = parent.Settings;
                RegistryProperty[] registryProperties = grpComSettings?.properties;
                if (registryProperties == null || grpComSettings == null || registryProperties == null)
                    continue;

                for (int j = 0; j < registryProperties.Length; j++)
                {
                    RegistryProperty registryProperty = registryProperties[j];
                    RegistryProperty registryProperty2;
                    Guid parentGuid;

                    if (!inheritedUpperNames.Contains(registryProperty.name.ToUpper()))
                    {
                        parentGuid = Guid.Empty;

                        if (!registryProperty.IsDirectory && registryProperty.ParentID != Guid.Empty)
                        {
                            registryProperty2 = registryProperties.FirstOrDefault((RegistryProperty p) => p.ID == registryProperty.ParentID);
                            if (registryProperty2 != null)
                            {
                                if (!string.IsNullOrWhiteSpace(registryProperty2.name))
                                {
                                    InheritedRegistryProperty td = result.FirstOrDefault((InheritedRegistryProperty td) => string.Equals(td.name, registryProperty2.name, StringComparison.OrdinalIgnoreCase));
                                    if (td != null)
                                    {
                                        parentGuid = td.ID;
                                    }
                                    else
                                    {
                                        result.Add(new InheritedRegistryProperty(registryProperty2, parent.Element.ID, Guid.Empty, addedNames.Contains(registryProperty.name.ToUpper())));
                                        inheritedUpperNames.Add(registryProperty2.name.ToUpper());
                                        InheritedRegistryProperty inheritedRegistryProperty = result.FirstOrDefault((InheritedRegistryProperty p) => p.ID == registryProperty2.ID);
                                        parentGuid = ((inheritedRegistryProperty == null) ? Guid.Empty : inheritedRegistryProperty.ID);
                                    }
                                }
                            }
                        }
                        result.Add(new InheritedRegistryProperty(registryProperty, parent.Element.ID, parentGuid, addedNames.Contains(registryProperty.name.ToUpper())));
                        inheritedUpperNames.Add(registryProperty.name.ToUpper());
                    }
                }
            }
            return result;
        }

        private void OnSettingsLoaded(object sender, ControlSettingsEventArgs e)
        {
            elementGuid = e.Guid;
            nodeSettings = CollectNodeSettings(elementGuid);
            if (!(e.SettingsObject is GrpComSettings grpComSettings))
                return;
            int num = nodeSettings?.Count() ?? 0;
            if (num == 0)
                return;
            groupName = grpComSettings.Name;
            descChangeCount = grpComSettings.DescChangeCount;
            if (nodeSettings[0].Settings != null)
            {
                addedNames = new HashSet<string>();
                if (grpComSettings.properties != null && grpComSettings.properties.Length != 0)
                {
                    properties.ListChanged -= OnRegistryPropertiesChanged;
                    int num2 = 0;
                    RegistryProperty[] loadedProperties = grpComSettings.properties;
                    HashSet<Guid> hashSet = new HashSet<Guid>();
                    RegistryProperty registryProperty;
                    do
                    {
                        registryProperty = loadedProperties[num2];
                        while (!hashSet.Add(registryProperty.ID))
                        {
                            registryProperty.ID = Guid.NewGuid();
                        }
                        properties.Add(registryProperty);
                        if (!addedNames.Contains(registryProperty.name.ToUpper()))
                        {
                            addedNames.Add(registryProperty.name.ToUpper());
                        }
                        else
                        {
                            ((GarraTix.IZennoDor)zennoDor).Logger.LogWarn($"У дельта-свойства с именем {registryProperty.name} и Id владельца {e.Guid} обнаружен элемент с дублирующимся именем");
                        }
                        num2++;
                    }
                    while (num2 < loadedProperties.Length);
                    properties.ListChanged += OnRegistryPropertiesChanged;
                    propertiesTree.OptionsView.ShowRoot = properties.Any((RegistryProperty p) => p.ParentID != Guid.Empty);
                }
            }
            inheritedProperties = GetInheritedProperties();
            copyPasteMenu = TreeListCopyPasteHelper<RegistryProperty>.InitializeCopyPaste(global::ZennoDor.Classes.GlobalSettings.CommonFields, propertiesTree, barManager, "UpdatePropertiesGroupRegistryMenuItem_Copy_Paste_", CreateNewProperty, CreateNewDirectory, ApplyPropertiesToGroups);
            barManager.SetPopupContextMenu(inheritedTree, contextMenu);
        }

        public bool nameHasOnlyASCIIChars(string str)
        {
            return Encoding.UTF8.GetByteCount(str) == str.Length;
        }

        private void OnNameValidating(object sender, BaseContainerValidateEditorEventArgs e)
        {
            TreeList treeList = (TreeList)sender;
            RegistryProperty focusedProperty = (RegistryProperty)treeList.GetDataRecordByNode(treeList.FocusedNode);
            string oldPropertyName = focusedProperty?.name;
            if (treeList.FocusedColumn != nameColumn)
            {
                return;
            }
            string str = e.Value?.ToString();
            if (!RegistryProperty.checkPropertyName(str))
            {
                e.Valid = false;
                e.ErrorText = str_InvalidPropertyNameError;
                return;
            }
            if (!nameHasOnlyASCIIChars(str))
            {
                e.Valid = false;
                e.ErrorText = str_NameASCIISymbolsWarning;
                return;
            }
            RegistryProperty regProperty = (RegistryProperty)treeList.GetDataRecordByNode(treeList.FocusedNode);
            if (properties.Any((RegistryProperty p) => p != regProperty && string.Equals(p.name, str, StringComparison.OrdinalIgnoreCase)))
            {
                e.Valid = false;
                e.ErrorText = str_SamePropertyNameError;
                return;
            }
            if (!string.IsNullOrWhiteSpace(oldPropertyName))
            {
                addedNames.Remove(oldPropertyName.ToUpper());
            }
            if (!string.IsNullOrWhiteSpace(str))
            {
                addedNames.Add(str.ToUpper());
            }
            if ((!string.IsNullOrWhiteSpace(oldPropertyName) && inheritedUpperNames.Contains(oldPropertyName.ToUpper())) || (!string.IsNullOrWhiteSpace(str) && inheritedUpperNames.Contains(str.ToUpper())))
            {
                RefreshInheritedProperties();
            }
        }

        private void OnButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind != ButtonPredefines.Delete)
            {
                if (e.Button.Kind == ButtonPredefines.Ellipsis && sender is ButtonEdit buttonEdit && !string.IsNullOrEmpty(buttonEdit.Text) && propertiesTree.FocusedNode != null)
                {
                    RegistryProperty registryProperty = (RegistryProperty)propertiesTree.GetDataRecordByNode(propertiesTree.FocusedNode);
                    if (registryProperty.IsReadOnly)
                    {
                        return;
                    }
                    foreach (ElementTreeViewNode item in AppBootstrap.AppSettings.elementNodesToElementTreeViewNodeList(elementType, ((GarraTix.IZennoDor)zennoDor).GetElementNodes(elementType, default(Guid), true) as ElementNode[]))
                    {
                        RegistryProperty registryProperty2 = new RegistryProperty(registryProperty.name)
                        {
                            type = PropType.Unknown
                        };
                        ((GarraTix.IZennoDor)zennoDor).PropertiesRegistry.GetPropsTable(elementType, item.ID, false, new RegistryProperty[1] { registryProperty2 }, true);
                        if (!registryProperty2.IsReadOnly)
                        {
                            continue;
                        }
                        ((GarraTix.IZennoDor)zennoDor).Logger.LogWarn("Не обнаружено доступного элемента для получения его значения для выбранного свойства");
                        return;
                    }
                    ShowPropertyEditor(registryProperty);
                }
                return;
            }
            TreeListNode focusedNode = propertiesTree.FocusedNode;
            propertiesTree.Selection.Clear();
            propertiesTree.SelectNode(focusedNode);
            copyPasteMenu.DeleteButton.PerformClick();
        }

        private void ShowPropertyEditor(RegistryProperty e)
        {
            propertiesTree.PostEditor();
            ((IPropertiesRegistryProvider)((GarraTix.IZennoDor)zennoDor).PropertiesRegistry).ShowGroupPropertyEditor(elementType, elementGuid, e, true, false);
        }

        private void OnCustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            RegistryProperty p = (RegistryProperty)((TreeList)sender).GetDataRecordByNode(e.Node);
            if (p == null)
            {
                return;
            }
            if (e.Column == nameColumn)
            {
                if (p.IsDirectory)
                {
                    e.RepositoryItem = buttonEditor;
                }
            }
            else if (e.Column == captionColumn2)
            {
                return;
            }
            else if (e.Column == valueColumn)
            {
                e.RepositoryItem = (p.IsDirectory ? defaultEditor : ((RegistryValuePersistentRepository)propertiesTree.ExternalRepository).GetRepositoryItem(p.type, p.value));
            }
            else if (p.IsDirectory)
            {
                e.RepositoryItem = defaultEditor;
            }
        }

        private void OnCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column != captionColumn)
            {
                return;
            }
            TreeList treeList = (TreeList)sender;
            RegistryProperty registryProperty = (RegistryProperty)treeList.GetDataRecordByNode(e.Node);
            if (registryProperty != null)
            {
                registryProperty.correctByType();
            }
            treeList.RefreshNode(treeList.FocusedNode);
        }
    }
}
