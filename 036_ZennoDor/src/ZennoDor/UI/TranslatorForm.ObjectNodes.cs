/*
 * Mirrors an object's public string data into two parallel XML trees and a matching TreeView
 * branch, so each text can be shown next to its translation. AppendObjectNodes reads public fields
 * by reflection and skips those marked SchemeReadOnlyAttribute. Each non-blank string goes into a
 * source element, while the paired destination element takes a previously saved value from lastXml
 * when one exists. Arrays become groups and other non-null fields are walked recursively. Every
 * tree node gets a NodeTag holding its source element, its destination element and the count of
 * non-blank strings below it. AppendLocalizationNodes builds one "Fields" group from six
 * AppendMemberNodes calls on the resolved localization storage. Each container is attached only
 * when its count is positive.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using GarraTix;
using GarraTix.Localization;
using ZennoDor.Classes;
using ZennoDor.UI.Modules.DataViewer;
using ZennoDor.UI.Modules.DeviceDataHandler;
using ZennoDor.UI.Modules.StagesViewer;
using ZennoDor.UI.Modules.TechControl.CustomGridControl;
using DevExpress.XtraEditors;
using DryIoc;
using BrariNo;
using ConditionItem = ZennoDor.Modules.DeviceDataHandler.ConditionItem;
using StagesViewerModIndOptTabsSheet = ZennoDor.Modules.StagesViewer.StagesViewerModIndOptTabsSheet;

namespace ZennoDor.UI
{
	public partial class TranslatorForm : XtraForm
	{
		/// <summary>
		/// Returns the number of non-blank strings found under obj, nested ones included. lastXml
		/// may be null, in which case destination leaves keep field names. nodeName names both the
		/// container element and the child looked up under lastXml, and nodeText is only the tree
		/// label.
		/// </summary>
		private int AppendObjectNodes(XmlElement src, XmlElement dst, XmlElement lastXml, TreeNode trTo, object obj, string nodeName = "Fields", string nodeText = "Fields", int imgInd = 0)
		{
			int num = 0;
			// GetFields() without binding flags returns public fields only, so non-public state of
			// obj is never exported.
			FieldInfo[] fields = obj.GetType().GetFields();
			if (fields == null || fields.Length == 0)
			{
				return num;
			}
			XmlElement fieldsSrc = src.OwnerDocument.CreateElement(nodeName);
			XmlElement fieldsDst = dst.OwnerDocument.CreateElement(nodeName);
			// The earlier container with the same name under lastXml supplies saved values; null
			// means nothing is carried over.
			XmlElement fieldsLast = ((lastXml != null) ? (lastXml.SelectSingleNode(nodeName) as XmlElement) : null);
			TreeNode fieldsNode = new TreeNode(nodeText, imgInd, imgInd);
			// Fields marked SchemeReadOnlyAttribute are excluded from every branch below,
			// recursion included.
			foreach (FieldInfo fieldInfo in from a in fields
				where !Attribute.IsDefined(a, typeof(SchemeReadOnlyAttribute))
				select a)
			{
				if (fieldInfo.FieldType == typeof(string))
				{
					string text = fieldInfo.GetValue(obj) as string;
					// Null or blank strings produce no element and add nothing to the count.
					if (string.IsNullOrWhiteSpace(text))
					{
						continue;
					}
					XmlElement xmlElement = fieldsSrc.OwnerDocument.CreateElement(fieldInfo.FieldType.Name);
					XmlElement xmlElement2 = fieldsDst.OwnerDocument.CreateElement(fieldInfo.FieldType.Name);
					// The saved value is looked up by a child name built from type, field name and
					// a trailing underscore, e.g. a string field Caption gives "String_Caption_".
					XmlElement xmlElement3 = ((fieldsLast != null) ? (fieldsLast.SelectSingleNode(fieldInfo.FieldType.Name + "_" + fieldInfo.Name + "_") as XmlElement) : null);
					TreeNode treeNode = new TreeNode(xmlElement.Name + "_" + fieldInfo.Name, 6, 6);
					xmlElement.SetAttribute("AttrType", fieldInfo.Name);
					xmlElement2.SetAttribute("AttrType", fieldInfo.Name);
					// This replaces the field name on the source side, so src holds the text while
					// dst still holds the field name.
					xmlElement.SetAttribute("AttrType", text);
					num++;
					if (xmlElement3 != null)
					{
						string attribute = xmlElement3.GetAttribute("AttrType");
						if (!string.IsNullOrWhiteSpace(attribute))
						{
							// Only a non-blank saved value replaces the field name in dst, so an
							// empty saved entry leaves the field name there.
							xmlElement2.SetAttribute("AttrType", attribute);
						}
					}
					fieldsSrc.AppendChild(xmlElement);
					fieldsDst.AppendChild(xmlElement2);
					// Leaves carry a count of 0; only group nodes carry totals.
					treeNode.Tag = new NodeTag(xmlElement, xmlElement2, 0);
					AssignNodeImages(treeNode);
					fieldsNode.Nodes.Add(treeNode);
				}
				else if (fieldInfo.FieldType == typeof(string[]))
				{
					string[] array = fieldInfo.GetValue(obj) as string[];
					if (array == null || array.Length == 0)
					{
						continue;
					}
					int num2 = 0;
					Type elementType = fieldInfo.FieldType.GetElementType();
					XmlElement xmlElement = fieldsSrc.OwnerDocument.CreateElement(elementType.Name);
					XmlElement xmlElement2 = fieldsDst.OwnerDocument.CreateElement(elementType.Name);
					XmlElement xmlElement3 = ((fieldsLast != null) ? (fieldsLast.SelectSingleNode(elementType.Name + "_" + fieldInfo.Name + "_") as XmlElement) : null);
					TreeNode treeNode = new TreeNode(xmlElement.Name + "_" + fieldInfo.Name, 0, 0);
					// Saved entries are matched by position, not by text: entry i takes the i-th
					// saved child of the same element name.
					XmlNodeList xmlNodeList = ((xmlElement3 != null) ? xmlElement3.SelectNodes(elementType.Name) : null);
					for (int i = 0; i < array.Length; i++)
					{
						string text2 = array[i];
						XmlElement xmlElement4 = xmlElement.OwnerDocument.CreateElement(elementType.Name);
						XmlElement xmlElement5 = xmlElement2.OwnerDocument.CreateElement(elementType.Name);
						// The XmlNodeList indexer returns null past the end, so when the saved
						// list is shorter, the extra entries get no saved value.
						XmlElement xmlElement6 = ((xmlElement3 != null) ? (xmlNodeList[i] as XmlElement) : null);
						TreeNode treeNode2 = new TreeNode(xmlElement4.Name, 6, 6);
						// Blank entries still get an empty element and tree node, which keeps
						// positions aligned with lastXml, but they are not counted.
						if (!string.IsNullOrWhiteSpace(text2))
						{
							xmlElement4.SetAttribute("AttrType", text2);
							num2++;
							if (xmlElement6 != null)
							{
								string attribute2 = xmlElement6.GetAttribute("AttrType");
								if (!string.IsNullOrWhiteSpace(attribute2))
								{
									xmlElement5.SetAttribute("AttrType", attribute2);
								}
							}
						}
						xmlElement.AppendChild(xmlElement4);
						xmlElement2.AppendChild(xmlElement5);
						treeNode2.Tag = new NodeTag(xmlElement4, xmlElement5, 0);
						AssignNodeImages(treeNode2);
						treeNode.Nodes.Add(treeNode2);
					}
					// The group is attached only if at least one entry had text; otherwise the
					// elements and nodes built for it are dropped.
					if (num2 <= 0)
					{
						continue;
					}
					num += num2;
					// A group's AttrType holds the field name on both sides, unlike a leaf, whose
					// source side holds the text.
					xmlElement.SetAttribute("AttrType", fieldInfo.Name);
					xmlElement2.SetAttribute("AttrType", fieldInfo.Name);
					fieldsSrc.AppendChild(xmlElement);
					fieldsDst.AppendChild(xmlElement2);
					treeNode.Tag = new NodeTag(xmlElement, xmlElement2, num2);
					AssignNodeImages(treeNode);
					fieldsNode.Nodes.Add(treeNode);
				}
				else if (fieldInfo.FieldType.IsArray)
				{
					Array array2 = fieldInfo.GetValue(obj) as Array;
					if (array2 == null || array2.Length == 0)
					{
						continue;
					}
					Type elementType2 = fieldInfo.FieldType.GetElementType();
					// For arrays of any other element type, each item's public properties are read
					// rather than its fields.
					PropertyInfo[] properties = elementType2.GetProperties();
					if (properties != null)
					{
						int num3 = 0;
						XmlElement xmlElement = fieldsSrc.OwnerDocument.CreateElement(elementType2.Name);
						XmlElement xmlElement2 = fieldsDst.OwnerDocument.CreateElement(elementType2.Name);
						XmlElement xmlElement3 = ((fieldsLast != null) ? (fieldsLast.SelectSingleNode(elementType2.Name + "_" + fieldInfo.Name + "_") as XmlElement) : null);
						TreeNode treeNode = new TreeNode(xmlElement.Name + "_" + fieldInfo.Name, 0, 0);
						XmlNodeList xmlNodeList = ((xmlElement3 != null) ? xmlElement3.SelectNodes(elementType2.Name) : null);
						int num4 = 0;
						foreach (object item in array2)
						{
							XmlElement xmlElement4 = xmlElement.OwnerDocument.CreateElement(elementType2.Name);
							XmlElement xmlElement5 = xmlElement2.OwnerDocument.CreateElement(elementType2.Name);
							// num4 advances in step with the foreach, so saved item elements are
							// matched by position as with string arrays.
							XmlElement xmlElement6 = ((xmlElement3 != null) ? (xmlNodeList[num4] as XmlElement) : null);
							TreeNode treeNode2 = new TreeNode(xmlElement4.Name, 0, 0);
							int num5 = 0;
							// A null item still adds an empty element and tree node, so later
							// items keep their positions.
							if (item != null)
							{
								PropertyInfo[] array3 = properties;
								foreach (PropertyInfo propertyInfo in from a in array3
									where !Attribute.IsDefined(a, typeof(SchemeReadOnlyAttribute))
									select a)
								{
									// The as string cast yields null for non-string properties, so
									// only string properties with text become leaves.
									string text3 = propertyInfo.GetValue(item, null) as string;
									if (string.IsNullOrWhiteSpace(text3))
									{
										continue;
									}
									XmlElement xmlElement7 = xmlElement4.OwnerDocument.CreateElement(propertyInfo.PropertyType.Name);
									XmlElement xmlElement8 = xmlElement5.OwnerDocument.CreateElement(propertyInfo.PropertyType.Name);
									XmlElement xmlElement9 = ((xmlElement6 != null) ? (xmlElement6.SelectSingleNode(propertyInfo.PropertyType.Name + "_" + propertyInfo.Name + "_") as XmlElement) : null);
									TreeNode treeNode3 = new TreeNode(xmlElement7.Name + "_" + propertyInfo.Name, 6, 6);
									xmlElement7.SetAttribute("AttrType", propertyInfo.Name);
									xmlElement8.SetAttribute("AttrType", propertyInfo.Name);
									xmlElement7.SetAttribute("AttrType", text3);
									num5++;
									if (xmlElement9 != null)
									{
										string attribute3 = xmlElement9.GetAttribute("AttrType");
										if (!string.IsNullOrWhiteSpace(attribute3))
										{
											xmlElement8.SetAttribute("AttrType", attribute3);
										}
									}
									// An extra Value attribute is chosen by the item's runtime
									// type and written identically to both sides, so it is carried
									// over, not translated. For LookUpEditItem an enum is written
									// as its integer, a bool as "true" or "false" and anything
									// else through ToString.
									LookUpEditItem lookUpEditItem = item as LookUpEditItem;
									if (lookUpEditItem != null && lookUpEditItem.Value != null)
									{
										string text4 = "Value";
										string value = ((!lookUpEditItem.Value.GetType().IsEnum) ? ((lookUpEditItem.Value is bool) ? ((!(bool)lookUpEditItem.Value) ? "false" : "true") : lookUpEditItem.Value.ToString()) : ((int)lookUpEditItem.Value).ToString());
										SetPairAttribute(text4, value, xmlElement7, xmlElement8);
									}
									else if (item is ConditionItem { parameter: not null } conditionItem)
									{
										SetPairAttribute("Value", conditionItem.parameter, xmlElement7, xmlElement8);
									}
									else if (item is PrmTotalAddInfo prmTotalAddInfo)
									{
										string text5 = "Value";
										// Casting to int writes the numeric value, e.g. a member
										// whose value is 3 gives "3"; the following cases work the
										// same way.
										int num6 = (int)prmTotalAddInfo.Row;
										SetPairAttribute(text5, num6.ToString(), xmlElement7, xmlElement8);
									}
									else if (item is NotificationFilterItem notificationFilterItem)
									{
										string text6 = "Value";
										int num6 = (int)notificationFilterItem.Value;
										SetPairAttribute(text6, num6.ToString(), xmlElement7, xmlElement8);
									}
									else if (item is StagesViewerModIndOptTabsSheet.ParametersFilterName parametersFilterName)
									{
										string text7 = "Value";
										int num6 = (int)parametersFilterName.filter;
										SetPairAttribute(text7, num6.ToString(), xmlElement7, xmlElement8);
									}
									else if (item is ZennoDor.UI.Modules.TripsSelector.ColorItem colorItem)
									{
										string text8 = "Value";
										int num6 = (int)colorItem.Value;
										SetPairAttribute(text8, num6.ToString(), xmlElement7, xmlElement8);
									}
									else if (item is ZennoDor.UI.Modules.StagesViewer.ColorItem colorItem2)
									{
										string text9 = "Value";
										int num6 = (int)colorItem2.Value;
										SetPairAttribute(text9, num6.ToString(), xmlElement7, xmlElement8);
									}
									else if (item is ZennoDor.UI.Modules.DataViewer.ColorItem colorItem3)
									{
										string text10 = "Value";
										int num6 = (int)colorItem3.Value;
										SetPairAttribute(text10, num6.ToString(), xmlElement7, xmlElement8);
									}
									else if (item is EntryInfo entryInfo)
									{
										// The ID is written through ToString.
										SetPairAttribute("Value", entryInfo.ID.ToString(), xmlElement7, xmlElement8);
									}
									else if (item is EventDescription eventDescription)
									{
										SetPairAttribute("Value", eventDescription.ID.ToString(), xmlElement7, xmlElement8);
									}
									xmlElement4.AppendChild(xmlElement7);
									xmlElement5.AppendChild(xmlElement8);
									treeNode3.Tag = new NodeTag(xmlElement7, xmlElement8, 0);
									AssignNodeImages(treeNode3);
									treeNode2.Nodes.Add(treeNode3);
								}
							}
							// An item's count is added even when zero; the group is kept only if
							// the total over all items is positive.
							num3 += num5;
							xmlElement.AppendChild(xmlElement4);
							xmlElement2.AppendChild(xmlElement5);
							treeNode2.Tag = new NodeTag(xmlElement4, xmlElement5, num5);
							AssignNodeImages(treeNode2);
							treeNode.Nodes.Add(treeNode2);
							num4++;
						}
						if (num3 <= 0)
						{
							continue;
						}
						num += num3;
						xmlElement.SetAttribute("AttrType", fieldInfo.Name);
						xmlElement2.SetAttribute("AttrType", fieldInfo.Name);
						fieldsSrc.AppendChild(xmlElement);
						fieldsDst.AppendChild(xmlElement2);
						treeNode.Tag = new NodeTag(xmlElement, xmlElement2, num3);
						AssignNodeImages(treeNode);
						fieldsNode.Nodes.Add(treeNode);
					}
				}
				else if (fieldInfo.GetValue(obj) is object value)
				{
					// The nested object gets the field name as its container name and type plus
					// field name as its label. Its saved values are looked up under fieldsLast,
					// and its count is added to this level's total.
					num += AppendObjectNodes(fieldsSrc, fieldsDst, fieldsLast, fieldsNode, value, fieldInfo.Name, fieldInfo.FieldType.Name + "_" + fieldInfo.Name);
				}
			}
			// With no strings found, nothing is attached and the parent receives 0, so empty
			// objects leave no element or tree node.
			if (num <= 0)
			{
				return num;
			}
			// Source, destination and tree are attached together, so each NodeTag points at
			// elements that are already in their documents.
			src.AppendChild(fieldsSrc);
			dst.AppendChild(fieldsDst);
			fieldsNode.Tag = new NodeTag(fieldsSrc, fieldsDst, num);
			AssignNodeImages(fieldsNode);
			trTo.Nodes.Add(fieldsNode);
			return num;
		}

		/// <summary>
		/// Writes the same attribute name and value to both elements, so source and destination
		/// stay identical for that attribute.
		/// </summary>
		private void SetPairAttribute(string attrName, string attrText, XmlElement el1, XmlElement el2)
		{
			el1.SetAttribute(attrName, attrText);
			el2.SetAttribute(attrName, attrText);
		}

		/// <summary>
		/// Returns the total from the six member groups and attaches the "Fields" group only when
		/// that total is positive.
		/// </summary>
		private int AppendLocalizationNodes(XmlElement src, XmlElement dst, XmlElement lastXml, TreeNode trTo)
		{
			int result = 0;
			ILocalizationStorage localizationStorage = null;
			XmlElement xmlElement = src.OwnerDocument.CreateElement("Fields");
			XmlElement xmlElement2 = dst.OwnerDocument.CreateElement("Fields");
			XmlElement xmlElement3 = ((lastXml != null) ? (lastXml.SelectSingleNode("Fields") as XmlElement) : null);
			TreeNode treeNode = new TreeNode(xmlElement.Name, 0, 0);
			// ILocale is resolved from the global container within its current scope, and its
			// LocalizationStorage supplies the member class infos.
			localizationStorage = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().LocalizationStorage;
			// All six groups share the same "Fields" container and the same saved lookup, each
			// with its own label, and their summed count decides whether the container is kept.
			result = 0 + AppendMemberNodes(xmlElement, xmlElement2, xmlElement3, treeNode, localizationStorage.BaseMemberClassInfo, "Base") + AppendMemberNodes(xmlElement, xmlElement2, xmlElement3, treeNode, localizationStorage.CrdIndMemberClassInfo, "Coord - Independent") + AppendMemberNodes(xmlElement, xmlElement2, xmlElement3, treeNode, localizationStorage.CrdDepMemberClassInfo, "Coord - Dependent") + AppendMemberNodes(xmlElement, xmlElement2, xmlElement3, treeNode, localizationStorage.TskDepMemberClassInfo, "Task - Dependent") + AppendMemberNodes(xmlElement, xmlElement2, xmlElement3, treeNode, localizationStorage.TripMemberClassInfo, "Trip") + AppendMemberNodes(xmlElement, xmlElement2, xmlElement3, treeNode, localizationStorage.FinalMemberClassInfo, "Final");
			if (result <= 0)
			{
				return result;
			}
			src.AppendChild(xmlElement);
			dst.AppendChild(xmlElement2);
			treeNode.Tag = new NodeTag(xmlElement, xmlElement2, result);
			AssignNodeImages(treeNode);
			trTo.Nodes.Add(treeNode);
			return result;
		}
	}
}
