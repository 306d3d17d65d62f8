/*
 * Handles display and import for two DevExpress tree lists that show registry-style properties: a
 * local tree (`propertiesTree`) and a tree of inherited entries (`inheritedTree`). Hovering a
 * picture-typed value shows a scaled preview tooltip. The handlers also choose node icons and cell
 * editors, and custom-draw inherited rows with their owning element's icon and name. Importing
 * copies selected inherited entries into `properties` and sets `Cross` on each source entry.
 * `DrawNodeCell` then shows those entries struck out, and the shared `addedNames` set keeps a name
 * from being imported twice.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using GarraTix;
using GarraTix.Extenders;

using GarraTix.UI;
using GarraTix.UI.Extenders;

using ZennoDor.Extenders;
using ZennoDor.UI.Classes;

using DevExpress.Utils;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI.Modules.PropertiesRegistry
{
    public partial class PropertiesRegistryGrpComOptSheet : ModuleControl
    {
        /// <summary>
        /// Fills in a tooltip only when nothing else has set `e.Info` yet. This applies to
        /// `valueColumn` cells in `propertiesTree` and `inheritedCaptionColumn` cells in
        /// `inheritedTree`, and only when the row is a binary picture with
        /// `RegistryPropertyBinaryData` content. Other cells get the controller's default
        /// behaviour.
        /// </summary>
        private void ShowNodeTooltip(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            SuperToolTip superTip = null;
            SuperToolTip superTip2;
            
            try
            {
                if(e.Info == null) 
                { 
                    if (e.SelectedControl == propertiesTree) 
                    { 
                        var hitInfo = propertiesTree.CalcHitInfo(e.ControlMousePosition);
                        if (hitInfo.Column == valueColumn && hitInfo.Node != null) 
                        {
                            if(propertiesTree.GetDataRecordByNode(hitInfo.Node) is RegistryProperty inheritedRegistryProperty && inheritedRegistryProperty.type == PropType.PROP_TYPE_BINARY_PICTURE && inheritedRegistryProperty.value is RegistryPropertyBinaryData registryPropertyBinaryData)
                            { 
                                // The hovered record is the tooltip's identity object. The text is
                                // empty because the content is carried by the super tip image.
                                e.Info = new ToolTipControlInfo(inheritedRegistryProperty, String.Empty);

                                superTip  = BuildImageTooltip(registryPropertyBinaryData);

                                e.Info.SuperTip = superTip;
                            }
                        }                         
                    }
                    else if(e.SelectedControl == inheritedTree)
                    {
                        var hitInfo = inheritedTree.CalcHitInfo(e.ControlMousePosition);
                        if (hitInfo.Column == inheritedCaptionColumn && hitInfo.Node != null)
                        {
                            if(inheritedTree.GetDataRecordByNode(hitInfo.Node) is InheritedRegistryProperty inheritedRegistryProperty && inheritedRegistryProperty.type == PropType.PROP_TYPE_BINARY_PICTURE && inheritedRegistryProperty.value is RegistryPropertyBinaryData registryPropertyBinaryData)
                            { 
                                e.Info = new ToolTipControlInfo(inheritedRegistryProperty, String.Empty);

                                superTip2 = BuildImageTooltip(registryPropertyBinaryData);
                                e.Info.SuperTip = superTip2;
                            }
                        } 
                    }                    
                }
            }
            catch (Exception ex)
            {
                // Failures, such as bytes that do not decode as an image, are logged instead of
                // propagating out of the mouse-hover event.
                zennoDor.Logger.LogError("Ошибка выполнения операции: " + ex.Message);
            }
        }

        /// <summary>
        /// Decodes `e.content` into a bitmap and rescales it so the longer side is 300 px, keeping
        /// the aspect ratio. For example, 400x100 gives a ratio of 0.25 and a result of 300x75,
        /// while 100x400 gives 75x300. The attachment's name, when not empty, becomes the footer.
        /// </summary>
        private SuperToolTip BuildImageTooltip(RegistryPropertyBinaryData e)
        {
            SuperToolTip superToolTip = new SuperToolTip();
            SuperToolTipSetupArgs superToolTipSetupArgs = new SuperToolTipSetupArgs();
            MemoryStream memoryStream = new MemoryStream(e.content);
            
            try
            {
                Bitmap bitmap = new Bitmap(memoryStream);

                double value;
                if (bitmap.Width >= bitmap.Height)
                {
                    value = bitmap.Height / (double)bitmap.Width;
                    // A zero ratio would produce a zero-sized target, so it falls back to 1, which
                    // yields a 300x300 square.
                    if (value == 0)
                        value = 1;

                    // `new Bitmap(source, size)` makes a resized copy, and `bitmap` is reassigned
                    // to that copy in both branches.
                    bitmap = new Bitmap(bitmap, new Size(300, (int)(300 * value)));                    
                }
                else
                {
                    value = bitmap.Width / (double)bitmap.Height;
                    if (value == 0)
                        value = 1;

                    bitmap = new Bitmap(bitmap, new Size((int)(300 * value), 300));
                }

                superToolTipSetupArgs.Contents.Image = bitmap;

                if (e.name != string.Empty)
                {
                    superToolTipSetupArgs.ShowFooterSeparator = true;
                    superToolTipSetupArgs.Footer.Font = new Font("Times New Roman", 12);
                    superToolTipSetupArgs.Footer.Text = e.name;
                }


            }
            finally
            {
                // The stream is closed only after the resized copy exists, and the tooltip keeps
                // only that copy. If decoding throws, this still runs and the exception reaches
                // the caller before `Setup`.
                if (memoryStream != null)
                    ((IDisposable)memoryStream).Dispose();
            }
            superToolTip.Setup(superToolTipSetupArgs);
            return superToolTip;
        }
        
        /// <summary>
        /// Maps each row to an icon index. Records that are not `InheritedRegistryProperty` get -1
        /// (no icon) and directories get 0. Other rows get their `PropType` value plus one, so type
        /// 3 shows image 4, and a type value of -1 stays -1.
        /// </summary>
        private void SetSelectImage(object sender, GetSelectImageEventArgs e)
        {
            var inheritedRegistryProperty = ((TreeList)sender).GetDataRecordByNode(e.Node) as InheritedRegistryProperty;
            
            if (inheritedRegistryProperty == null)
            {
                e.NodeImageIndex = -1;
                return;
            }

            if (inheritedRegistryProperty.IsDirectory)
            {
                e.NodeImageIndex = 0;

                return;
            }

            int num = (int)inheritedRegistryProperty.type;
            e.NodeImageIndex = ((num == -1) ? (-1) : (num + 1));
        }

        /// <summary>
        /// Picks per-cell editors. Directory rows use `defaultEditor` in every column except
        /// `nameColumn2`, which keeps the tree's own editor. Value rows get a custom editor only in
        /// `inheritedCaptionColumn`, chosen by type and value.
        /// </summary>
        private void ChooseCellEditor(object sender, GetCustomNodeCellEditEventArgs e)
        {
            var inheritedRegistryProperty = ((TreeList)sender).GetDataRecordByNode(e.Node) as InheritedRegistryProperty;
            
            if (inheritedRegistryProperty == null)
            {
                return;
            }

            if (inheritedRegistryProperty.IsDirectory)
            {
                if (e.Column == nameColumn2)
                {
                    return;
                }

                e.RepositoryItem = defaultEditor;
                return;
            }

            if (e.Column != inheritedCaptionColumn)
            {
                return;
            }

            // The editor comes from `propertiesTree`'s external repository, so both trees share
            // the same editors. The cast requires that repository to be a
            // `RegistryValuePersistentRepository`.
            e.RepositoryItem = ((RegistryValuePersistentRepository)propertiesTree.ExternalRepository).GetRepositoryItem(inheritedRegistryProperty.type, inheritedRegistryProperty.value);
        }
        
        /// <summary>
        /// Adjusts only two columns. In `nameColumn2`, entries marked `Cross` are struck out. In
        /// `captionEditColumn`, the owning element's icon and name are painted by hand.
        /// </summary>
        private void DrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            TreeListColumn column = e.Column;
            TreeListColumn treeListColumn = nameColumn2;
            
            if (column == treeListColumn)
            { 
                if(inheritedTree.GetDataRecordByNode(e.Node) is InheritedRegistryProperty inheritedRegistryProperty2 && inheritedRegistryProperty2.Cross)
                {
                    e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Strikeout);
                
                    // Gray is applied only to unselected rows, so selection colours stay as the
                    // tree draws them.
                    if (e.Node.Selected == false)
                    {
                        e.Appearance.ForeColor = Color.Gray;
                    }
                }            
            }
            else if (column == captionEditColumn)
            {
                InheritedRegistryProperty inheritedRegistryProperty = inheritedTree.GetDataRecordByNode(e.Node) as InheritedRegistryProperty;
                // `nodesById` links the row's `ParentElementGuid` to its element node. Rows whose
                // parent is not in that map get no custom painting here.
                if (inheritedRegistryProperty != null && nodesById.TryGetValue(inheritedRegistryProperty.ParentElementGuid, out ElementTreeViewNode elementTreeViewNode))
                {
                    // Icons come from the second image collection registered for `elementType`,
                    // indexed by the element node's `ImageIndex`.
                    DevExpress.Utils.ImageCollection imageCollection = global::AppBootstrap.ModuleRegistry.GetModuleImages(elementType)[1].ToDEImageCollection();
                    Image image = imageCollection.Images[elementTreeViewNode.ImageIndex];
                    string text = elementTreeViewNode.Name;
                    SizeF size = e.Graphics.MeasureString(text, e.Appearance.Font);

                    // Virtual elements draw the "Virtual32" frame at 16x16 and then overlay the
                    // tinted element icon. Here `num` is always 0.5, so with bounds at (0,0) the
                    // overlay rectangle is (1,2) with a size of 13x13.
                    if (elementTreeViewNode.Type == GroupNodeType.Virtual)
                    {
                        Image image2 = imageCollection.Images["Virtual32"];
                        if (image2 != null)
                        {
                            Image image3 = image2;
                            // Each shared image instance is locked while it is drawn, so code
                            // locking the same object cannot use it at the same moment.
                            lock (image3)
                            {
                                e.Graphics.DrawImage(image2, new Rectangle(e.Bounds.Left, e.Bounds.Top, 16, 16), 0, 0, image2.Width, image2.Height, GraphicsUnit.Pixel);
                                if (image != null)
                                {
                                    Image image4 = image;
                                    lock (image4)
                                    {
                                        ImageAttributes imageAttributes = new ImageAttributes();
                                        // The element's hue supplies a colour matrix that tints
                                        // the icon as it is drawn.
                                        imageAttributes.SetColorMatrix(elementTreeViewNode.hue.getColorMatrix());
                                        float num = (elementTreeViewNode.Type == GroupNodeType.Virtual) ? 0.5f : 1f;

                                        e.Graphics.DrawImage(image, new Rectangle((int)(e.Bounds.Left + 3f * num), (int)(e.Bounds.Top + 5f * num), (int)(16f - 6f * num), (int)(16f - 6f * num)), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imageAttributes);
                                    }
                                }
                            }
                        }
                    }
                    else if (elementTreeViewNode.Type == GroupNodeType.Real)
                    {
                        // Real elements draw only the tinted icon at 16x16. Other node types draw
                        // no icon but still get the text.
                        if (image != null)
                        {
                            Image image5 = image;
                            lock (image5)
                            {
                                ImageAttributes imageAttributes = new ImageAttributes();
                                imageAttributes.SetColorMatrix(elementTreeViewNode.hue.getColorMatrix());

                                e.Graphics.DrawImage(image, new Rectangle(e.Bounds.Left, e.Bounds.Top, 16, 16), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imageAttributes);
                            }
                        }
                    }

                    // The text is shifted right by 16 px whenever an element image was found, and
                    // centred vertically. For example, a 20 px-high cell with text 14 px high
                    // starts 3 px below the top.
                    e.Graphics.DrawString(text, e.Appearance.Font, e.Appearance.GetForeBrush(e.Cache), new RectangleF(e.Bounds.Left + ((image != null) ? 16 : 0), e.Bounds.Top + (e.Bounds.Height - size.Height) / 2f, e.Bounds.Width - ((image != null) ? 16 : 0), size.Height));
                }
            }
        }
        
        /// <summary>
        /// Depth-first, adds every descendant of `e` to the selection of `inheritedTree`, but not
        /// `e` itself.
        /// </summary>
        private void SelectNodesRecursive(TreeListNode e)
        {
            foreach (TreeListNode item in e.Nodes)
            {
                inheritedTree.SelectNode(item);

                if (item.Nodes.Count > 0)
                {
                    SelectNodesRecursive(item);
                }
            }
        }

        /// <summary>
        /// Copies each selected inherited entry into the local `properties` list. Entries are
        /// skipped if their name was already imported (compared upper-cased, so case is ignored),
        /// if they are marked `Cross`, or if their property is read-only. The copy is placed under
        /// the local directory that has the same name as its inherited parent, or at the root
        /// otherwise.
        /// </summary>
        private void ImportSelectedProperties(object sender, ItemClickEventArgs e)
        {
            bool flag = false;
            var enumerator = inheritedTree.Selection.GetEnumerator();
            
            try
            {
                while (enumerator.MoveNext())
                {
                    TreeListNode current = enumerator.Current;
                    InheritedDirectoryMatcher parentMatcher = new InheritedDirectoryMatcher();
                    
                    // The direct cast assumes every selected row holds an
                    // `InheritedRegistryProperty`; any other record type throws here.
                    parentMatcher.ParentEntry = (InheritedRegistryProperty)inheritedTree.GetDataRecordByNode(current);
                    if (addedNames.Contains(parentMatcher.ParentEntry.name.ToUpper()))
                    {
                        continue;
                    }
                   
                    if (parentMatcher.ParentEntry.Cross || parentMatcher.ParentEntry.Property.IsReadOnly)
                    {                        
                        continue;
                    }

                    addedNames.Add(parentMatcher.ParentEntry.name.ToUpper());

                    RegistryProperty registryProperty = parentMatcher.ParentEntry.Property.CloneObject();
                    // The clone gets a fresh ID so it never shares an identity with the inherited
                    // original.
                    registryProperty.ID = Guid.NewGuid();
                    Guid guid = Guid.Empty;
                    if (parentMatcher.ParentEntry.ParentID != Guid.Empty)
                    {
                        DirectoryNameMatcher nameMatcher = new DirectoryNameMatcher();
                        // The inherited parent directory is located through the matcher holding
                        // this entry. Only its name is carried over, and that name is then looked
                        // up among local properties.
                        InheritedRegistryProperty inheritedRegistryProperty = inheritedProperties.FirstOrDefault(parentMatcher.IsParentDirectory);
                        string name = ((inheritedRegistryProperty != null) ? inheritedRegistryProperty.name : null);
                        nameMatcher.DirectoryName = name;
                        if (!string.IsNullOrEmpty(nameMatcher.DirectoryName))
                        {
                            RegistryProperty registryProperty2 = properties.FirstOrDefault(nameMatcher.IsNamedDirectory);
                            // When no local directory matches, or the inherited parent has no
                            // name, `guid` stays `Guid.Empty` and the copy lands at the root.
                            guid = ((registryProperty2 != null) ? registryProperty2.ID : Guid.Empty);
                        }
                    }

                    registryProperty.ParentID = guid;
                    properties.Add(registryProperty);
                    flag = true;
                    // Marking the source entry as `Cross` blocks re-import and makes
                    // `DrawNodeCell` strike it out.
                    parentMatcher.ParentEntry.Cross = true;
                }
            }
            finally
            {
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }

            // Both trees are refreshed only when at least one entry was actually added.
            if (!flag)
            {
                return;
            }

            inheritedTree.RefreshDataSource();
            propertiesTree.RefreshDataSource();
        }
    }
}
