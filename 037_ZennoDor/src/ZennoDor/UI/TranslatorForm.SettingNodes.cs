using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using GarraTix;
using DevExpress.Data.Async;
using DevExpress.Utils;
using DevExpress.Utils.Extensions;
using DevExpress.XtraEditors;

namespace ZennoDor.UI
{
	public partial class TranslatorForm : XtraForm
	{
        /// <summary>
        /// Adds a node with the descriptions of a settings object or of an array of settings objects
        /// </summary>
        /// <param name="obj">Serializable object</param>
        /// <param name="objParentName">Serializable object parent name</param>
        /// <param name="langData">Langugae database document</param>
        /// <param name="langDescr">Description database document</param>
        /// <param name="treeDataBase">Object database document</param>
        /// <param name="parentTreeNode">Bind node</param>
        private int AppendSettingNode(object obj, string objParentName, XmlElement langData, XmlElement langDescr, XmlElement treeDataBase, TreeNode parentTreeNode)
        {
            // Gathers every description string from either a single settings object or each
            // element of a settings array; items whose Descriptions is null contribute nothing.
            List<string> capturedKeys = new List<string>();
            if (obj is IAutoGRAPHSettings)
            {
                if (((IAutoGRAPHSettings)obj).Descriptions != null)
                    capturedKeys.AddRange(((IAutoGRAPHSettings)obj).Descriptions);
            }
            else if (obj is IAutoGRAPHSettings[])
            {
                foreach (IAutoGRAPHSettings element in (IAutoGRAPHSettings[])obj)
                {
                    if (element.Descriptions != null)
                        capturedKeys.AddRange(element.Descriptions);
                }
            }
            // The guard is needed because Aggregate without a seed throws on an empty sequence;
            // returning 0 also means no XML element or tree node is created.
            if (capturedKeys.Any() == false)
                return 0;
            // Joins all keys into one attribute value, e.g. "A", "B", "C" becomes "A ; B ; C".
            string aggregated = capturedKeys.Aggregate((i, j) => i + " ; " + j);
            // Each element is created by the document that owns its future parent, because
            // XmlNode.AppendChild rejects a node created by a different document.
            XmlElement currLangData = langData.OwnerDocument.CreateElement(objParentName);
            XmlElement currDescrDesc = langDescr.OwnerDocument.CreateElement(objParentName);
            XmlElement currDatabase = treeDataBase is null ? null : treeDataBase.SelectSingleNode(objParentName) as XmlElement; // тут может быть вполне себе корректный null
            TreeNode treeNode = new TreeNode(currLangData.Name, 2, 2);
            currLangData.SetAttribute("Description", aggregated);
            // The description element only receives a Description when the database holds a
            // non-blank one; otherwise it stays an empty element with just the name.
            if (currDatabase is not null && string.IsNullOrWhiteSpace(currDatabase.GetAttribute("Description")) is false)
                currDescrDesc.SetAttribute("Description", currDatabase.GetAttribute("Description"));
            langData.AppendChild(currLangData);
            langDescr.AppendChild(currDescrDesc);
            // The count passed here is 1 whatever the number of joined descriptions, and the
            // method returns 1 to match, so three descriptions still count as one entry.
            treeNode.Tag = new NodeTag(currLangData, currDescrDesc, 1);
            ApplyImageIndexes(treeNode);
            parentTreeNode.Nodes.Add(treeNode);
            return 1;
        }

        /// <summary>
        /// Recursion reflection logic forming a tree and other stuff
        /// </summary>
        /// <param name="currLangData">Language database document tree</param>
        /// <param name="currDescrDesc">Description database database document tree</param>
        /// <param name="currDatabase">Object database document tree</param>
        /// <param name="parentTreeNode">Bind node</param>
        /// <param name="obj">Serializable object</param>
        /// <param name="objRuName">Element name</param>
        /// <param name="objEngName">Node text</param>
        /// <param name="imgIndx">Tree element picture</param>
        private int AppendFieldNodes(XmlElement currLangData, XmlElement currDescrDesc, XmlElement currDatabase, TreeNode parentTreeNode, object obj, string objRuName = "Fields", string objEngName = "Fields", int imgIndx = 0)
        {
            TreeNode currTreeNode;
            int totalCnt = 0;
            // Type.GetFields() lists only public fields, so a null object or a type with no public
            // fields yields 0 and adds nothing to either document or the tree.
            if (obj is null || obj.GetType().GetFields() is null || obj.GetType().GetFields().Length == 0) return totalCnt;
            XmlElement newCurrLangData = currLangData.OwnerDocument.CreateElement(objRuName);
            XmlElement newCurrDescrDesc = currDescrDesc.OwnerDocument.CreateElement(objRuName);
            // A null here just means no stored descriptions are copied anywhere below this level;
            // every lookup further down checks for it.
            XmlElement newCurrDatabase = currDatabase is not null ? (currDatabase.SelectSingleNode(objRuName) as XmlElement) : null; // тут может быть вполне себе корректный null
            // The node is built up front but attached to parentTreeNode only at the end, and only
            // if something below it was counted.
            TreeNode parentNode = new TreeNode(objEngName, imgIndx, imgIndx);
            FieldInfo[] temp = obj.GetType().GetFields().ToArray();
            // Fields marked [NonSerialized] are excluded from both documents and the tree.
            foreach (FieldInfo elm in temp.Where(x => x.IsNotSerialized == false))
            {
                // String fields become elements named after the type ("String"), so sibling string
                // fields share an element name and are told apart by the DataBaseIndex attribute
                // holding the field name.
                if (elm.FieldType == typeof(string))
                {
                    string tempString = elm.GetValue(obj) as string;
                    if (string.IsNullOrWhiteSpace(tempString) is false)
                    {
                        XmlElement strLangData = newCurrLangData.OwnerDocument.CreateElement(elm.FieldType.Name);
                        XmlElement strDescrDesc = newCurrDescrDesc.OwnerDocument.CreateElement(elm.FieldType.Name);
                        // The stored description is looked up by the path type name / field name,
                        // e.g. a field Title gives "String/Title" under the matched database
                        // element.
                        XmlElement strDatabase = newCurrDatabase is not null ? newCurrDatabase.SelectSingleNode($"{elm.FieldType.Name}/{elm.Name}") as XmlElement : null;
                        TreeNode treeNode = new TreeNode($"{strLangData.Name}/{elm.Name}", 6, 6);
                        strLangData.SetAttribute("DataBaseIndex", elm.Name);
                        strDescrDesc.SetAttribute("DataBaseIndex", elm.Name);
                        if (strDatabase is not null && string.IsNullOrWhiteSpace(strDatabase.GetAttribute("Description")) is false)
                            strDescrDesc.SetAttribute("Description", strDatabase.GetAttribute("Description"));
                        // Only the language element carries the current text; the description
                        // element holds nothing but what was copied from the database.
                        strLangData.SetAttribute("Description", tempString);                        
                        totalCnt++;
                        newCurrLangData.AppendChild(strLangData);
                        newCurrDescrDesc.AppendChild(strDescrDesc);
                        // Leaf nodes get a count of 0, while branch nodes further down get the
                        // number of strings beneath them.
                        treeNode.Tag = new NodeTag(strLangData, strDescrDesc, 0);
                        ApplyImageIndexes(treeNode);
                        parentNode.Nodes.Add(treeNode);
                    };
                    // Every string field stops here, blank or not; without this, a blank string
                    // would fall through to the recursive call at the end of the loop.
                    continue;
                };
                if (elm.FieldType == typeof(string[]))
                {
                    string[] strArr = elm.GetValue(obj) as string[];
                    // A null or empty string array adds nothing, not even an empty branch.
                    if (strArr == null || strArr.Length == 0) continue;
                    int cndStrs = 0;
                    Type typeStringElement = elm.FieldType.GetElementType();
                    XmlElement strLangData = newCurrLangData.OwnerDocument.CreateElement(typeStringElement.Name);
                    XmlElement strDescrDesc = newCurrDescrDesc.OwnerDocument.CreateElement(typeStringElement.Name);
                    XmlElement strDatabase = newCurrDatabase is not null ? newCurrDatabase.SelectSingleNode($"{typeStringElement.Name}/{elm.Name}") as XmlElement : null;
                    TreeNode treeNode = new TreeNode($"{strLangData.Name}/{elm.Name}", 0, 0);
                    // Stored entries are the "String" children of the matched database element in
                    // document order; they are paired with array entries by index below.
                    XmlNodeList dbInners = strDatabase is not null ? strDatabase.SelectNodes(typeStringElement.Name) : null;
                    for (int i = 0, ic = strArr.Length; i < ic; i++)
                    {
                        string descrString = strArr[i];
                        XmlElement innerStrds = strLangData.OwnerDocument.CreateElement(typeStringElement.Name);
                        XmlElement innerString = strDescrDesc.OwnerDocument.CreateElement(typeStringElement.Name);
                        // Pairing is purely positional, so entry i takes the description stored at
                        // position i; XmlNodeList returns null for an index past its end, in which
                        // case nothing is copied.
                        XmlElement inDatabase = (strDatabase is not null) ? (dbInners[i] as XmlElement) : null; 
                        TreeNode innerNode = new TreeNode(innerStrds.Name, 6, 6);
                        // Blank entries still get an empty element pair and a tree node below, so
                        // element positions keep matching array indices for the positional lookup
                        // above.
                        if (string.IsNullOrWhiteSpace(descrString) is false)
                        {
                            innerStrds.SetAttribute("Description", descrString);
                            cndStrs++;
                            if (inDatabase is not null)
                            {
                                string tempDescr = inDatabase.GetAttribute("Description");
                                if (string.IsNullOrWhiteSpace(tempDescr) is false)
                                    innerString.SetAttribute("Description", tempDescr);
                            }
                        }
                        strLangData.AppendChild(innerStrds);
                        strDescrDesc.AppendChild(innerString);
                        innerNode.Tag = new NodeTag(innerStrds, innerString, 0);
                        ApplyImageIndexes(innerNode);
                        treeNode.Nodes.Add(innerNode);
                    };
                    // E.g. { "Open", "", "Close" } gives three child elements and nodes, cndStrs =
                    // 2 and adds 2 to the total; an array of only blank strings is dropped as a
                    // whole.
                    if (cndStrs <= 0) continue;
                    totalCnt += cndStrs;
                    strLangData.SetAttribute("DataBaseIndex", elm.Name);
                    strDescrDesc.SetAttribute("DataBaseIndex", elm.Name);
                    newCurrLangData.AppendChild(strLangData);
                    newCurrDescrDesc.AppendChild(strDescrDesc);
                    treeNode.Tag = new NodeTag(strLangData, strDescrDesc, cndStrs);
                    ApplyImageIndexes(treeNode);
                    parentNode.Nodes.Add(treeNode);
                    continue;
                };
                // Any other array type is read through its element type's properties, not its
                // fields as in the walk above.
                if (elm.FieldType.IsArray)
                {
                    Array objArr = elm.GetValue(obj) as Array;
                    if (objArr == null || objArr.Length == 0) continue;
                    Type typeElement = elm.FieldType.GetElementType();
                    PropertyInfo[] properties = typeElement.GetProperties();
                    if (properties == null) continue;
                    int indxTrd = 0; 
                    XmlElement tempArrayLangData = newCurrLangData.OwnerDocument.CreateElement(typeElement.Name);
                    XmlElement tempArrayDescrDesc = newCurrDescrDesc.OwnerDocument.CreateElement(typeElement.Name);
                    // Same path scheme as for strings, e.g. element type Item and field Items give
                    // "Item/Items".
                    XmlElement tempArrayDatabase = newCurrDatabase is not null ? newCurrDatabase.SelectSingleNode($"{typeElement.Name}/{elm.Name}") as XmlElement : null;
                    TreeNode tempArrayNode = new TreeNode($"{tempArrayLangData.Name}/{elm.Name}", 0, 0);
                    XmlNodeList dbArrays = tempArrayDatabase is not null ? tempArrayDatabase.SelectNodes(typeElement.Name) : null;
                    int ctr = 0;
                    foreach (var obj2 in objArr)
                    {
                        XmlElement tempElementInTypeElementArray = tempArrayLangData.OwnerDocument.CreateElement(typeElement.Name);
                        XmlElement tempDescrDescTypeElementArray = tempArrayDescrDesc.OwnerDocument.CreateElement(typeElement.Name);
                        // ctr advances once per array item, null items included, so database
                        // entries stay paired with items by index.
                        XmlElement tempElementDatabase = (tempArrayDatabase is not null) ? (dbArrays[ctr] as XmlElement) : null;
                        TreeNode tNode = new TreeNode(tempElementInTypeElementArray.Name, 0, 0);
                        int cnt = 0;
                        if (obj2 is not null)
                        {
                            // Only properties without NonSerializedAttribute are read.
                            foreach (var property in properties.Where(x => x.GetCustomAttribute<NonSerializedAttribute>() == null))
                            {
                                // The "as string" cast yields null for properties of any other
                                // type, so only non-blank string-valued properties are recorded;
                                // an int property, for instance, is skipped.
                                string tempString = property.GetValue(obj2, null) as string;
                                if (string.IsNullOrWhiteSpace(tempString) is false)
                                {
                                    XmlElement tempElementPropertyInfo = tempElementInTypeElementArray.OwnerDocument.CreateElement(property.PropertyType.Name);
                                    XmlElement tempDescrDescElementPropertyInfo = tempDescrDescTypeElementArray.OwnerDocument.CreateElement(property.PropertyType.Name);
                                    XmlElement element = (tempElementDatabase is not null) ? (tempElementDatabase.SelectSingleNode($"{property.PropertyType.Name}/{property.Name}") as XmlElement) : null;
                                    TreeNode innerTreeNode = new TreeNode($"{tempElementPropertyInfo.Name}/{property.Name}", 6, 6);
                                    tempElementPropertyInfo.SetAttribute("DataBaseIndex", property.Name);
                                    tempDescrDescElementPropertyInfo.SetAttribute("DataBaseIndex", property.Name);
                                    tempElementPropertyInfo.SetAttribute("Description", tempString);
                                    cnt++;
                                    if (element is not null)
                                    {
                                        string localTempString = element.GetAttribute("Description");
                                        if (string.IsNullOrWhiteSpace(localTempString) is false)
                                            tempDescrDescElementPropertyInfo.SetAttribute("Description", localTempString);
                                    }
                                    #region Non primitive iterations

                                    // For the item types below, a ParameterName attribute derived
                                    // from the item itself is written with the same value to both
                                    // elements of each recorded string property; the checks are
                                    // separate ifs, so a later match would overwrite an earlier
                                    // one.
                                    if (obj2 is GarraTix.LookUpEditItem LookUpEditItem)
                                    {
                                        if (LookUpEditItem.Value != null)
                                        {
                                            string propNm = "ParameterName";
                                            // Enum values become their number as text through an
                                            // int cast, booleans become one of two fixed labels,
                                            // and anything else uses ToString(); an enum member
                                            // with numeric value 3 gives "3".
                                            string tempStrNonPrimitive = LookUpEditItem.Value.GetType().IsEnum ? ((int)LookUpEditItem.Value).ToString() : (LookUpEditItem.Value is bool b ? (b == true ? "Включить" : "Выключить") : LookUpEditItem.Value.ToString());
                                            SetAttributePair(propNm, tempStrNonPrimitive, tempElementPropertyInfo, tempDescrDescElementPropertyInfo);
                                        }
                                    }

                                    if (obj2 is ZennoDor.UI.Modules.DeviceDataHandler.ConditionItem conditionItem)
                                    {
                                        if (conditionItem.ParameterName != null)
                                        {
                                            SetAttributePair("ParameterName", conditionItem.ParameterName, tempElementPropertyInfo, tempDescrDescElementPropertyInfo);
                                        }
                                    }


                                    // These item types use the numeric value of an enum-like
                                    // member (Row, Value or filter), cast to int, as the
                                    // ParameterName.
                                    if (obj2 is ZennoDor.UI.Modules.DeviceDataHandler.PrmTotalAddInfo)
                                    {
                                        var elm2 = (ZennoDor.UI.Modules.DeviceDataHandler.PrmTotalAddInfo)obj2;
                                        SetAttributePair("ParameterName", ((int)elm2.Row).ToString(), tempElementPropertyInfo, tempDescrDescElementPropertyInfo);
                                    }

                                    if (obj2 is ZennoDor.UI.Modules.TechControl.CustomGridControl.NotificationFilterItem)
                                    {
                                        var elm2 = (ZennoDor.UI.Modules.TechControl.CustomGridControl.NotificationFilterItem)obj2;
                                        SetAttributePair("ParameterName", ((int)elm2.Value).ToString(), tempElementPropertyInfo, tempDescrDescElementPropertyInfo);
                                    }

                                    if (obj2 is ZennoDor.UI.Modules.StagesViewer.StagesViewerModIndOptTabsSheet.ParametersFilterName)
                                    {
                                        var elm2 = (ZennoDor.UI.Modules.StagesViewer.StagesViewerModIndOptTabsSheet.ParametersFilterName)obj2;
                                        SetAttributePair("ParameterName", ((int)elm2.filter).ToString(), tempElementPropertyInfo, tempDescrDescElementPropertyInfo);
                                    }

                                    if (obj2 is ZennoDor.UI.Modules.TripsSelector.ColorItem)
                                    {
                                        var elm2 = (ZennoDor.UI.Modules.TripsSelector.ColorItem)obj2;
                                        SetAttributePair("ParameterName", ((int)elm2.Value).ToString(), tempElementPropertyInfo, tempDescrDescElementPropertyInfo);
                                    }

                                    if (obj2 is ZennoDor.UI.Modules.StagesViewer.ColorItem)
                                    {
                                        var elm2 = (ZennoDor.UI.Modules.StagesViewer.ColorItem)obj2;
                                        SetAttributePair("ParameterName", ((int)elm2.Value).ToString(), tempElementPropertyInfo, tempDescrDescElementPropertyInfo);
                                    }

                                    if (obj2 is ZennoDor.UI.Modules.DataViewer.ColorItem)
                                    {
                                        var elm2 = (ZennoDor.UI.Modules.DataViewer.ColorItem)obj2;
                                        SetAttributePair("ParameterName", ((int)elm2.Value).ToString(), tempElementPropertyInfo, tempDescrDescElementPropertyInfo);
                                    }


                                    // Localization entries and event descriptions use their ID as
                                    // the ParameterName.
                                    if (obj2 is GarraTix.Localization.EntryInfo entryInfo)
                                    {
                                        SetAttributePair("ParameterName", entryInfo.ID.ToString(), tempElementPropertyInfo, tempDescrDescElementPropertyInfo);
                                    }                                                               

                                    if (obj2 is GarraTix.EventDescription eventInfo)
                                    {
                                        SetAttributePair("ParameterName", eventInfo.ID.ToString(), tempElementPropertyInfo, tempDescrDescElementPropertyInfo);
                                    }


                                    #endregion
                                    // The property's element pair and node are attached to the
                                    // item's element pair and node immediately; they reach the
                                    // documents only if the whole array field is kept.
                                    tempElementInTypeElementArray.AppendChild(tempElementPropertyInfo);
                                    tempDescrDescTypeElementArray.AppendChild(tempDescrDescElementPropertyInfo);
                                    innerTreeNode.Tag = new NodeTag(tempElementPropertyInfo, tempDescrDescElementPropertyInfo, 0);
                                    ApplyImageIndexes(innerTreeNode);
                                    tNode.Nodes.Add(innerTreeNode);
                                }
                            }
                        }
                        // indxTrd accumulates the recorded strings of all items in this array
                        // field.
                        indxTrd += cnt;
                        // Item elements are appended even when the item recorded nothing or was
                        // null, keeping item positions aligned with the database entries matched
                        // by ctr.
                        tempArrayLangData.AppendChild(tempElementInTypeElementArray);
                        tempArrayDescrDesc.AppendChild(tempDescrDescTypeElementArray);
                        tNode.Tag = new NodeTag(tempElementInTypeElementArray, tempDescrDescTypeElementArray, cnt);
                        ApplyImageIndexes(tNode);
                        tempArrayNode.Nodes.Add(tNode);
                        ctr++;
                    }
                    // E.g. two items where the first has two non-blank string properties and the
                    // second is null give indxTrd = 2; if no item recorded anything the whole
                    // field is dropped.
                    if (indxTrd <= 0) continue;
                    totalCnt += indxTrd;
                    tempArrayLangData.SetAttribute("DataBaseIndex", elm.Name);
                    tempArrayDescrDesc.SetAttribute("DataBaseIndex", elm.Name);
                    newCurrLangData.AppendChild(tempArrayLangData);
                    newCurrDescrDesc.AppendChild(tempArrayDescrDesc);
                    tempArrayNode.Tag = new NodeTag(tempArrayLangData, tempArrayDescrDesc, indxTrd);
                    ApplyImageIndexes(tempArrayNode);
                    parentNode.Nodes.Add(tempArrayNode);
                    continue;
                };
                // Any other field type is walked recursively: the child element is named after the
                // field, the node text is type name / field name, and the call attaches its own
                // branch only when its count is positive.
                totalCnt += AppendFieldNodes(newCurrLangData, newCurrDescrDesc, newCurrDatabase, parentNode, elm.GetValue(obj), elm.Name, $"{elm.FieldType.Name}/{elm.Name}");
            }
            // Elements were already appended to newCurrLangData and newCurrDescrDesc above, but
            // they only reach the caller's documents here, so a branch with zero recorded strings
            // is discarded entirely.
            if (totalCnt > 0)
            {                
                currLangData.AppendChild(newCurrLangData);
                currDescrDesc.AppendChild(newCurrDescrDesc);
                parentNode.Tag = new NodeTag(newCurrLangData, newCurrDescrDesc, totalCnt);
                ApplyImageIndexes(parentNode);
                parentTreeNode.Nodes.Add(parentNode);
            }
            // The count covers this level and all nested levels, so the caller can add it straight
            // into its own total.
            return totalCnt;
        }

        /// <summary>
        /// Set key/value pair from clear XmlElement and database XmlElement
        /// </summary>
        /// <param name="attribName">attribute Name</param>
        /// <param name="attribValue">attribute value</param>
        /// <param name="currElement">clear database XmlElement</param>
        /// <param name="objElement">database XmlElement</param>
        private void SetAttributePair(string attribName, string attribValue, XmlElement currElement, XmlElement objElement)
        {
            // Both elements receive the identical name and value, so the language element and the
            // description element carry the same key.
            currElement.SetAttribute(attribName, attribValue);
            objElement.SetAttribute(attribName, attribValue);
        }
    }
}
