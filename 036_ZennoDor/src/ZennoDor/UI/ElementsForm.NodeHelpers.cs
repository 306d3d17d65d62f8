/*
 * Element tree helpers: one looks up an element's main image through the configured main image
 * selector module, and the others map a tree list node to its visible index, its focus state and
 * the ID of its bound record.
 */
using ZennoDor.Extenders;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZennoDor.UI
{
	using InstalledModule = global::ZennoDor.UI.Classes.InstalledModule;
	public partial class ElementsForm : CustomSetupForm
	{
		private static readonly char[] SearchSeparators = new char[] { ' ', '\t' };

		/// <summary>
		/// Returns null when no selector module is configured, when it returns no settings, or when
		/// the first entry is not the selector's own settings type.
		/// </summary>
		private GarraTix.MainImageProps FindMainImage(GarraTix.ElementType type, Guid elementID)
		{
			var mainImageSelectorModule = AppBootstrap.AppSettings.mainImageSelectorModule;
			if (mainImageSelectorModule != null)
			{
				bool inherited;
				GarraTix.IAutoGRAPHSettings[] rowSettings = mainImageSelectorModule.getGroupableCommonSettings(elementID, GarraTix.InheritType.all, null, nodesById, true, out inherited);
				if (rowSettings != null)
				{
					if (rowSettings.Length >= 1)
					{
						ZennoDor.Modules.MainImageSelector.GrpElmComSettings rowSettingsFriend = rowSettings[0] as ZennoDor.Modules.MainImageSelector.GrpElmComSettings;
						if (rowSettingsFriend != null)
						{
							return rowSettingsFriend.mainImage;
						}
					}
				}
			}

			return null;
		}

		private int GetVisibleIndex(TreeListNode treeListNode)
		{
			return elementTree.GetVisibleIndexByNode(treeListNode);
		}

		private bool IsNotFocusedNode(TreeListNode treeListNode)
		{
			return treeListNode != elementTree.FocusedNode;
		}

		private Guid GetElementId(TreeListNode treeListNode)
		{
			// The direct cast expects every node's data record to be an ElementTreeViewNode.
			ElementTreeViewNode viewNode = (ElementTreeViewNode)elementTree.GetDataRecordByNode(treeListNode);
			return viewNode.ID;
		}
	}
}
