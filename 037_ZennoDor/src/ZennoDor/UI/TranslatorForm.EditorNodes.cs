/*
 * Builds matched pairs of XML elements, plus a WinForms tree view, from DevExpress tree-list bands
 * and columns, radio-group items, lookup columns and layout items. Each method creates elements of
 * the same name in the owner documents of source and target and copies the control's current text
 * into the source element. The target element gets only a non-blank value found under the optional
 * translation element. Each node attached to the tree is tagged with a NodeTag holding its element
 * pair and a count, then passed to ApplyImageIndexes. Each method returns how many translatable
 * entries it kept, so a caller can drop a parent that holds none.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Columns;
namespace ZennoDor.UI
{
    public partial class TranslatorForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Recurses through nested bands. The elements for a band are created before the recursive
        /// call so that child bands can append into them. A band is kept when it has a caption or
        /// tooltip, or when any descendant has one. The returned count adds one for each band with
        /// text plus its descendants' totals. For example, a captioned band with two child bands
        /// that each have only a tooltip returns 3.
        /// </summary>
        private int AddBands(System.Xml.XmlElement source, System.Xml.XmlElement target, System.Xml.XmlElement translation, System.Windows.Forms.TreeNode parent, DevExpress.XtraTreeList.Columns.TreeListBandCollection bands)
        {
          int count = 0;
          foreach (DevExpress.XtraTreeList.Columns.TreeListBand band in bands)
          {
            if (string.IsNullOrWhiteSpace(band.Name))
            continue;
            System.Xml.XmlElement sourceElement = source.OwnerDocument.CreateElement(band.GetType().Name);
            System.Xml.XmlElement targetElement = target.OwnerDocument.CreateElement(band.GetType().Name);
            // The translated band is found by element name and a matching Name attribute; with no
            // translation element, no target text is filled in.
            System.Xml.XmlElement translated = translation!=null? translation.SelectSingleNode(band.GetType().Name+@"[@Name='"+band.Name+@"']") as System.Xml.XmlElement : null;
            System.Windows.Forms.TreeNode node = new System.Windows.Forms.TreeNode(sourceElement.Name+": "+band.Name,6,6);
            // The descendants are counted before the emptiness test, because a band without text
            // of its own must still be kept when its children are translatable.
            int childCount = AddBands(sourceElement,targetElement,translated,node,band.Bands);
            bool empty = string.IsNullOrWhiteSpace(band.Caption) && string.IsNullOrWhiteSpace(band.ToolTip);
            // Skipping here leaves the unattached elements and node to be discarded. Since
            // childCount is zero, no child node was added to this node.
            if (empty && childCount==0)
            continue;
            // Name is written on both elements so that a later lookup by Name can pair this band
            // with its translation.
            sourceElement.SetAttribute("Name",band.Name);
            targetElement.SetAttribute("Name",band.Name);
            if (!empty)
            {
              // Only bands with their own text are counted; bands kept just for their children add
              // only childCount below.
              count++;
              if (!string.IsNullOrWhiteSpace(band.Caption))
              {
                sourceElement.SetAttribute("Caption",band.Caption);
                if (translated!=null)
                {
                  string caption = translated.GetAttribute("Caption");
                  if (!string.IsNullOrWhiteSpace(caption))
                  targetElement.SetAttribute("Caption",caption);
                }
              }
              if (!string.IsNullOrWhiteSpace(band.ToolTip))
              {
                sourceElement.SetAttribute("ToolTip",band.ToolTip);
                if (translated!=null)
                {
                  string toolTip = translated.GetAttribute("ToolTip");
                  if (!string.IsNullOrWhiteSpace(toolTip))
                  targetElement.SetAttribute("ToolTip",toolTip);
                }
              }
            }
            // The parent elements and the parent tree node are filled only after recursion, so
            // each band appears after its descendants have been built. The tag stores only the
            // descendant count, not this band's own entry.
            source.AppendChild(sourceElement); target.AppendChild(targetElement); node.Tag = new NodeTag(sourceElement,targetElement,childCount); ApplyImageIndexes(node); parent.Nodes.Add(node);
            count+=childCount;
          }
          return count;
        }
        /// <summary>
        /// Works on one level only, with no recursion. A column needs a name and either a caption
        /// or a tooltip to be kept, and every kept column adds exactly one to the result.
        /// </summary>
        private int AddColumns(System.Xml.XmlElement source, System.Xml.XmlElement target, System.Xml.XmlElement translation, System.Windows.Forms.TreeNode parent, DevExpress.XtraTreeList.Columns.TreeListColumnCollection columns)
        {
          int count = 0;
          foreach (DevExpress.XtraTreeList.Columns.TreeListColumn column in columns)
          {
            if (string.IsNullOrWhiteSpace(column.Name))
            continue;
            if (string.IsNullOrWhiteSpace(column.Caption) && string.IsNullOrWhiteSpace(column.ToolTip))
            continue;
            System.Xml.XmlElement sourceElement = source.OwnerDocument.CreateElement(column.GetType().Name);
            System.Xml.XmlElement targetElement = target.OwnerDocument.CreateElement(column.GetType().Name);
            // Translations are matched on the FieldName attribute, which holds column.Name as
            // written below, not the column's data field.
            System.Xml.XmlElement translated = translation!=null? translation.SelectSingleNode(column.GetType().Name+@"[@FieldName='"+column.Name+@"']") as System.Xml.XmlElement : null;
            System.Windows.Forms.TreeNode node = new System.Windows.Forms.TreeNode(sourceElement.Name+": "+column.Name,6,6);
            sourceElement.SetAttribute("FieldName",column.Name);
            targetElement.SetAttribute("FieldName",column.Name);
            count++;
            if (!string.IsNullOrWhiteSpace(column.Caption))
            {
              sourceElement.SetAttribute("Caption",column.Caption);
              if (translated!=null)
              {
                string caption = translated.GetAttribute("Caption");
                if (!string.IsNullOrWhiteSpace(caption))
                targetElement.SetAttribute("Caption",caption);
              }
            }
            if (!string.IsNullOrWhiteSpace(column.ToolTip))
            {
              sourceElement.SetAttribute("ToolTip",column.ToolTip);
              if (translated!=null)
              {
                string toolTip = translated.GetAttribute("ToolTip");
                if (!string.IsNullOrWhiteSpace(toolTip))
                targetElement.SetAttribute("ToolTip",toolTip);
              }
            }
            // Columns have no child entries, so the tag count is always zero.
            source.AppendChild(sourceElement); target.AppendChild(targetElement); node.Tag = new NodeTag(sourceElement,targetElement,0); ApplyImageIndexes(node); parent.Nodes.Add(node);
          }
          return count;
        }
        /// <summary>
        /// Radio items have no names, so translations are matched by position. The i-th item reads
        /// the i-th element of translatedItems. When that list is shorter, XmlNodeList's indexer
        /// returns null and the item simply gets no target text.
        /// </summary>
        private int AddRadioGroupItems(System.Xml.XmlElement source, System.Xml.XmlElement target, System.Xml.XmlElement translation, System.Windows.Forms.TreeNode parent, DevExpress.XtraEditors.Controls.RadioGroupItemCollection items)
        {int count = 0;
          System.Xml.XmlElement sourceElement = source.OwnerDocument.CreateElement(items.GetType().Name);
          System.Xml.XmlElement targetElement = target.OwnerDocument.CreateElement(items.GetType().Name);
          System.Xml.XmlElement translated = translation!=null? translation.SelectSingleNode(items.GetType().Name+@"/Item") as System.Xml.XmlElement : null;
          System.Windows.Forms.TreeNode node = new System.Windows.Forms.TreeNode(sourceElement.Name+": Items",0,0);
          System.Xml.XmlNodeList translatedItems = translated!=null? translated.SelectNodes("Item") : null;
          // An element and a node are created for every item, even one with a blank description,
          // so element positions stay in line with the collection's indexes for positional
          // matching.
          for (int index=0,total=items.Count;index<total;index++)
          {
            DevExpress.XtraEditors.Controls.RadioGroupItem item = items[index];
            System.Xml.XmlElement itemSource = source.OwnerDocument.CreateElement(item.GetType().Name);
            System.Xml.XmlElement itemTarget = target.OwnerDocument.CreateElement(item.GetType().Name);
            System.Xml.XmlElement itemTranslated = translatedItems!=null? translatedItems[index] as System.Xml.XmlElement : null;
            System.Windows.Forms.TreeNode itemNode = new System.Windows.Forms.TreeNode(itemSource.Name,6,6);
            if (!string.IsNullOrWhiteSpace(item.Description))
            {
              itemSource.SetAttribute("Description",item.Description);
              // The count covers only items with a description. For three items where two have
              // descriptions, three Item elements are written but Count is "2".
              count++;
              if (itemTranslated!=null)
              {
                string description = itemTranslated.GetAttribute("Description");
                if (!string.IsNullOrWhiteSpace(description))
                itemTarget.SetAttribute("Description",description);
              }
            }
            sourceElement.AppendChild(itemSource); targetElement.AppendChild(itemTarget); itemNode.Tag = new NodeTag(itemSource,itemTarget,0); ApplyImageIndexes(itemNode); node.Nodes.Add(itemNode);
          }
          // When no item has a description, the collection element and node are never attached and
          // the whole group is dropped. The return value is then zero.
          if (count>0)
          {
            sourceElement.SetAttribute("Count",count.ToString());
            targetElement.SetAttribute("Count",count.ToString());
            source.AppendChild(sourceElement); target.AppendChild(targetElement); node.Tag = new NodeTag(sourceElement,targetElement,count); ApplyImageIndexes(node);
            parent.Nodes.Add(node);
          }
          return count;
        }
        /// <summary>
        /// Follows the same positional scheme as the radio-group method, with each column's Caption
        /// playing the role of the item description.
        /// </summary>
        private int AddLookUpColumns(System.Xml.XmlElement source, System.Xml.XmlElement target, System.Xml.XmlElement translation, System.Windows.Forms.TreeNode parent, DevExpress.XtraEditors.Controls.LookUpColumnInfoCollection columns)
        {int count = 0;
          System.Xml.XmlElement sourceElement = source.OwnerDocument.CreateElement(columns.GetType().Name);
          System.Xml.XmlElement targetElement = target.OwnerDocument.CreateElement(columns.GetType().Name);
          System.Xml.XmlElement translated = translation!=null? translation.SelectSingleNode(columns.GetType().Name+@"/Item")as System.Xml.XmlElement : null;
          System.Windows.Forms.TreeNode node = new System.Windows.Forms.TreeNode(sourceElement.Name+": Items",0,0);
          System.Xml.XmlNodeList translatedItems = translated!=null? translated.SelectNodes("Item") : null;
          for (int index=0,total=columns.Count;index<total;index++)
          {
            DevExpress.XtraEditors.Controls.LookUpColumnInfo column = columns[index];
            System.Xml.XmlElement itemSource = source.OwnerDocument.CreateElement(column.GetType().Name);
            System.Xml.XmlElement itemTarget = target.OwnerDocument.CreateElement(column.GetType().Name);
            System.Xml.XmlElement itemTranslated = translatedItems!=null? translatedItems[index] as System.Xml.XmlElement : null;
            System.Windows.Forms.TreeNode itemNode = new System.Windows.Forms.TreeNode(itemSource.Name,6,6);
            // A column with a blank caption still keeps its empty element and node so that later
            // indexes line up with the translation list.
            if (!string.IsNullOrWhiteSpace(column.Caption))
            {
              itemSource.SetAttribute("Caption",column.Caption);
              count++;
              if (itemTranslated!=null)
              {
                string caption = itemTranslated.GetAttribute("Caption");
                if (!string.IsNullOrWhiteSpace(caption))
                itemTarget.SetAttribute("Caption",caption);
              }
            }
            sourceElement.AppendChild(itemSource); targetElement.AppendChild(itemTarget); itemNode.Tag = new NodeTag(itemSource,itemTarget,0); ApplyImageIndexes(itemNode); node.Nodes.Add(itemNode);
          }
          // The Count attribute and the tag both hold the number of captioned columns, not
          // columns.Count.
          if (count>0)
          {
            sourceElement.SetAttribute("Count",count.ToString());
            targetElement.SetAttribute("Count",count.ToString());
            source.AppendChild(sourceElement); target.AppendChild(targetElement); node.Tag = new NodeTag(sourceElement,targetElement,count); ApplyImageIndexes(node);
            parent.Nodes.Add(node);
          }
          return count;
        }
        /// <summary>
        /// Only named leaf items are processed. Empty space items, splitters, tabbed groups and
        /// control groups are filtered out, so nested groups are not visited by this method.
        /// </summary>
        private int AddLayoutItems(System.Xml.XmlElement source, System.Xml.XmlElement target, System.Xml.XmlElement translation, System.Windows.Forms.TreeNode parent, DevExpress.XtraLayout.Utils.ReadOnlyItemCollection items)
        {int count = 0; foreach(DevExpress.XtraLayout.BaseLayoutItem item in items.OfType<DevExpress.XtraLayout.BaseLayoutItem>().Where(s=>!(s is DevExpress.XtraLayout.EmptySpaceItem)&&!(s is DevExpress.XtraLayout.SplitterItem)&&!(s is DevExpress.XtraLayout.TabbedControlGroup)&&!(s is DevExpress.XtraLayout.LayoutControlGroup)&&!string.IsNullOrWhiteSpace(s.Name)))
          {
            System.Xml.XmlElement sourceElement = source.OwnerDocument.CreateElement(item.GetType().Name);
            System.Xml.XmlElement targetElement = target.OwnerDocument.CreateElement(item.GetType().Name);
            System.Xml.XmlElement translated = translation!=null? translation.SelectSingleNode(item.GetType().Name+@"[@Name='"+item.Name+@"']")as System.Xml.XmlElement : null;
            System.Windows.Forms.TreeNode node = new System.Windows.Forms.TreeNode(sourceElement.Name+": "+item.Name,4,4);
            sourceElement.SetAttribute("Name",item.Name);
            targetElement.SetAttribute("Name",item.Name);
            count++;
            // Text is copied without a blank check, so every kept item counts and writes a Text
            // attribute even when its text is empty.
            sourceElement.SetAttribute("Text",item.Text);
            if (translated!=null)
            {
              // A blank translated Text leaves the target without a Text attribute rather than
              // writing an empty one.
              string text = translated.GetAttribute("Text");
              if (!string.IsNullOrWhiteSpace(text))
              targetElement.SetAttribute("Text",text);
            }
            // Layout items carry no child entries, so their tag count is zero.
            source.AppendChild(sourceElement); target.AppendChild(targetElement); node.Tag = new NodeTag(sourceElement,targetElement,0); ApplyImageIndexes(node); parent.Nodes.Add(node);
          }
          return count;
        }
    }
}
