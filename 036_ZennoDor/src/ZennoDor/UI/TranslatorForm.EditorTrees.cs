/*
 * Builds two parallel XML element trees and a matching hierarchy of WinForms TreeNodes from
 * DevExpress component collections. Each builder creates same-named elements in the isEmbLC and
 * isIndLC documents. It fills the isEmbLC element with the component's live text and copies into
 * the isIndLC element any non-blank text found under an optional scheme (scmACC) element. Every
 * TreeNode is tagged with a NodeTag holding both elements. Each builder returns a count of texts
 * it found and attaches its container to the parents only when that count, or for grid views the
 * caption, makes it worth keeping. BuildRepositoryItemTree nests BuildLookUpColumnTree, and
 * BuildGridViewTree sums the results of the band and column builders.
 */
using ClosedXML.Excel;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace ZennoDor.UI {
	public partial class TranslatorForm : XtraForm {
		#region Экземпляр - События - Методы

		/// <summary>
		/// Mirrors a radio group's items as one collection element in each document and one child
		/// TreeNode per item, and returns how many items have a non-blank Description.
		/// </summary>
		private int BuildRadioGroupTree(
			XmlElement isEmbLC_abControlsContainer,
			XmlElement isIndLC_abControlsContainer,
			XmlElement scmACC_abAllControlsContainer,
			TreeNode AddTreeNodeParentNode,
			RadioGroupItemCollection scmRG_icRGItemsCollection
		) {
			int translatedCount = 0;
			// The containers are created by each parent's own OwnerDocument so they can be
			// appended to that parent, but they stay detached until the end of the method.
			XmlElement isEmbLC_ControlsContainer = isEmbLC_abControlsContainer.OwnerDocument.CreateElement(
				scmRG_icRGItemsCollection.GetType().Name
			);
			XmlElement isIndLC_ControlsContainer = isIndLC_abControlsContainer.OwnerDocument.CreateElement(
				scmRG_icRGItemsCollection.GetType().Name
			);
			// The scheme container is looked up by the collection's runtime type name plus "s";
			// for a RadioGroupItemCollection the query is RadioGroupItemCollections. A null scheme
			// root gives null here instead of throwing.
			XmlElement scmACC_scmUIElemeControlContainerACControlsContainer = scmACC_abAllControlsContainer?.SelectSingleNode(
				scmRG_icRGItemsCollection.GetType().Name + "s"
			) as XmlElement;

			TreeNode UI_Control_TreeNode = new(isEmbLC_ControlsContainer.Name + " коллекция", 0, 0);

			// Scheme entries carry no key, so they are paired with radio items purely by position
			// in this list.
			XmlNodeList scmACC_ACControlsList = scmACC_scmUIElemeControlContainerACControlsContainer?.SelectNodes(
				"ScmUIElementIdentifier"
			);

			for (int cso = 0, end = scmRG_icRGItemsCollection.Count; cso < end; cso++) {
				RadioGroupItem scmRGI_RadioGroupItem = scmRG_icRGItemsCollection[cso];
				XmlElement isEmbLC_Control = isEmbLC_abControlsContainer.OwnerDocument.CreateElement(
					scmRGI_RadioGroupItem.GetType().Name
				);
				XmlElement isIndLC_Control = isIndLC_abControlsContainer.OwnerDocument.CreateElement(
					scmRGI_RadioGroupItem.GetType().Name
				);
				// XmlNodeList returns null for an index past its end, so when the scheme lists
				// fewer entries than the collection, the later items simply get no isIndLC text.
				XmlElement scmACC_ACControl = scmACC_ACControlsList != null ? scmACC_ACControlsList[
					cso
				] as XmlElement : null;

				TreeNode UI_ControlNotification_TreeNode = new(
					isEmbLC_Control.Name,
					6,
					6
				);

				// Only a non-blank Description counts as translated, and the scheme's Description
				// is copied only for items that have live text, so the isIndLC side never gets
				// text that the isEmbLC side lacks.
				bool hasCaption = !string.IsNullOrWhiteSpace(scmRGI_RadioGroupItem.Description);
				if (hasCaption) {
					isEmbLC_Control.SetAttribute("Description", scmRGI_RadioGroupItem.Description);
					translatedCount++;

					if (scmACC_ACControl != null) {
						string scmUIE_Control_в_СхемеКаптион = scmACC_ACControl.GetAttribute("Description");
						if (!string.IsNullOrWhiteSpace(scmUIE_Control_в_СхемеКаптион))
							isIndLC_Control.SetAttribute("Description", scmUIE_Control_в_СхемеКаптион);
					}
				}

				// Every item is appended and gets a tree node, even without a description, so
				// child order always matches the collection index.
				isEmbLC_ControlsContainer.AppendChild(isEmbLC_Control);
				isIndLC_ControlsContainer.AppendChild(isIndLC_Control);

				UI_ControlNotification_TreeNode.Tag = new NodeTag(
					isEmbLC_Control, isIndLC_Control, 0
				);
				AssignNodeImages(UI_ControlNotification_TreeNode);
				UI_Control_TreeNode.Nodes.Add(UI_ControlNotification_TreeNode);
			}

			// With nothing counted, the containers and the collection node are never attached and
			// are simply dropped. For example, three items with blank descriptions return 0 and
			// add nothing to the parent node.
			if (translatedCount > 0) {
				isEmbLC_ControlsContainer.SetAttribute(
					"isModified", "true"
				);
				isIndLC_ControlsContainer.SetAttribute(
					"isModified", "true"
				);
				isEmbLC_abControlsContainer.AppendChild(
					isEmbLC_ControlsContainer
				);
				isIndLC_abControlsContainer.AppendChild(
					isIndLC_ControlsContainer
				);

				UI_Control_TreeNode.Tag = new NodeTag(
					isEmbLC_ControlsContainer, isIndLC_ControlsContainer, translatedCount
				);
				AssignNodeImages(UI_Control_TreeNode);
				AddTreeNodeParentNode.Nodes.Add(
					UI_Control_TreeNode
				);
			}

			return translatedCount;
		}

		/// <summary>
		/// Same scheme as BuildRadioGroupTree, but for lookup columns, reading and copying the
		/// Caption attribute; its parents may be elements not yet attached anywhere, as
		/// BuildRepositoryItemTree passes them.
		/// </summary>
		private int BuildLookUpColumnTree(
			XmlElement isEmbLC_abControlsContainer,
			XmlElement isIndLC_abControlsContainer,
			XmlElement scmACC_abAllControlsContainer,
			TreeNode AddTreeNodeParentNode,
			LookUpColumnInfoCollection scmLCIC_icLookUpColumnInfoCollection
		) {
			int translatedCount = 0;
			XmlElement isEmbLC_ControlsContainer = isEmbLC_abControlsContainer.OwnerDocument.CreateElement(
				scmLCIC_icLookUpColumnInfoCollection.GetType().Name
			);
			XmlElement isIndLC_ControlsContainer = isIndLC_abControlsContainer.OwnerDocument.CreateElement(
				scmLCIC_icLookUpColumnInfoCollection.GetType().Name
			);
			XmlElement scmACC_scmUIElemeControlContainerACControlsContainer = scmACC_abAllControlsContainer?.SelectSingleNode(
				scmLCIC_icLookUpColumnInfoCollection.GetType().Name + "s"
			) as XmlElement;

			TreeNode UI_Control_TreeNode = new(isEmbLC_ControlsContainer.Name + " коллекция", 0, 0);

			XmlNodeList scmACC_ACControlsList = scmACC_scmUIElemeControlContainerACControlsContainer?.SelectNodes(
				"ScmUIElementIdentifier"
			);

			// Columns are paired with ScmUIElementIdentifier scheme entries by index, exactly as
			// radio items are.
			for (int cso = 0, end = scmLCIC_icLookUpColumnInfoCollection.Count; cso < end; cso++) {
				LookUpColumnInfo scmLUCIC_LookUpColumnInfo = scmLCIC_icLookUpColumnInfoCollection[cso];
				XmlElement isEmbLC_Control = isEmbLC_abControlsContainer.OwnerDocument.CreateElement(
					scmLUCIC_LookUpColumnInfo.GetType().Name
				);
				XmlElement isIndLC_Control = isIndLC_abControlsContainer.OwnerDocument.CreateElement(
					scmLUCIC_LookUpColumnInfo.GetType().Name
				);
				XmlElement scmACC_ACControl = scmACC_ACControlsList != null ? scmACC_ACControlsList[
					cso
				] as XmlElement : null;

				TreeNode UI_ControlNotification_TreeNode = new(
					isEmbLC_Control.Name,
					6,
					6
				);

				bool hasCaption = !string.IsNullOrWhiteSpace(scmLUCIC_LookUpColumnInfo.Caption);
				if (hasCaption) {
					isEmbLC_Control.SetAttribute("Caption", scmLUCIC_LookUpColumnInfo.Caption);
					translatedCount++;

					if (scmACC_ACControl != null) {
						string scmUIE_Control_в_СхемеКаптион = scmACC_ACControl.GetAttribute("Caption");
						if (!string.IsNullOrWhiteSpace(scmUIE_Control_в_СхемеКаптион))
							isIndLC_Control.SetAttribute("Caption", scmUIE_Control_в_СхемеКаптион);
					}
				}

				isEmbLC_ControlsContainer.AppendChild(isEmbLC_Control);
				isIndLC_ControlsContainer.AppendChild(isIndLC_Control);

				UI_ControlNotification_TreeNode.Tag = new NodeTag(
					isEmbLC_Control, isIndLC_Control, 0
				);
				AssignNodeImages(UI_ControlNotification_TreeNode);
				UI_Control_TreeNode.Nodes.Add(UI_ControlNotification_TreeNode);
			}

			if (translatedCount > 0) {
				isEmbLC_ControlsContainer.SetAttribute(
					"isModified", "true"
				);
				isIndLC_ControlsContainer.SetAttribute(
					"isModified", "true"
				);
				isEmbLC_abControlsContainer.AppendChild(
					isEmbLC_ControlsContainer
				);
				isIndLC_abControlsContainer.AppendChild(
					isIndLC_ControlsContainer
				);

				UI_Control_TreeNode.Tag = new NodeTag(
					isEmbLC_ControlsContainer, isIndLC_ControlsContainer, translatedCount
				);
				AssignNodeImages(UI_Control_TreeNode);
				AddTreeNodeParentNode.Nodes.Add(
					UI_Control_TreeNode
				);
			}

			return translatedCount;
		}

		/// <summary>
		/// Gives each layout item its own element pair and TreeNode directly under the given
		/// parent, and returns the number of items handled.
		/// </summary>
		private int BuildLayoutItemTree(
			XmlElement isEmbLC_abControlsContainer,
			XmlElement isIndLC_abControlsContainer,
			XmlElement scmACC_abAllControlsContainer,
			TreeNode AddTreeNodeParentNode,
			ReadOnlyItemCollection scmLIC_icLayoutItemCollection
		) {
			int translatedCount = 0;

			// The filter compares exact runtime types, so only LayoutControlGroup and
			// EmptySpaceItem themselves are skipped, not types derived from them.
			foreach (var scmLayIt_LayoutItem in scmLIC_icLayoutItemCollection.OfType<BaseLayoutItem>().Where(
				scmLayIt_LayoutItem => scmLayIt_LayoutItem.GetType() != typeof(LayoutControlGroup) && scmLayIt_LayoutItem.GetType() != typeof(EmptySpaceItem)
			)) {
				XmlElement isEmbLC_ControlsContainer = isEmbLC_abControlsContainer.OwnerDocument.CreateElement(
					scmLayIt_LayoutItem.GetType().Name
				);
				XmlElement isIndLC_ControlsContainer = isIndLC_abControlsContainer.OwnerDocument.CreateElement(
					scmLayIt_LayoutItem.GetType().Name
				);
				// Unlike the collection builders, the scheme entry is found by type name plus "s"
				// and a Name attribute equal to the item's Name, so order in the scheme does not
				// matter.
				XmlElement scmACC_scmUIElemeControlContainerACControlsContainer = scmACC_abAllControlsContainer?.SelectSingleNode(
					scmLayIt_LayoutItem.GetType().Name + "s[@Name=\"" + scmLayIt_LayoutItem.Name + "\"]"
				) as XmlElement;

				TreeNode UI_ControlNotification_TreeNode = new(
					isEmbLC_ControlsContainer.Name + '_' + scmLayIt_LayoutItem.Name,
					4,
					4
				);

				isEmbLC_ControlsContainer.SetAttribute("Name", scmLayIt_LayoutItem.Name);
				isIndLC_ControlsContainer.SetAttribute("Name", scmLayIt_LayoutItem.Name);

				// Each item is counted and its Text written regardless of whether that text is
				// blank, so the return value equals the number of items that pass the filter.
				translatedCount++;
				isEmbLC_ControlsContainer.SetAttribute("Text", scmLayIt_LayoutItem.Text);

				if (scmACC_scmUIElemeControlContainerACControlsContainer != null) {
					string scmUIE_Control_в_СхемеКаптион = scmACC_scmUIElemeControlContainerACControlsContainer.GetAttribute("Text");
					if (!string.IsNullOrWhiteSpace(scmUIE_Control_в_СхемеКаптион))
						isIndLC_ControlsContainer.SetAttribute("Text", scmUIE_Control_в_СхемеКаптион);
				}

				// Layout item elements are attached unconditionally; there is no zero-count check
				// here.
				isEmbLC_abControlsContainer.AppendChild(
					isEmbLC_ControlsContainer
				);
				isIndLC_abControlsContainer.AppendChild(
					isIndLC_ControlsContainer
				);

				UI_ControlNotification_TreeNode.Tag = new NodeTag(
					isEmbLC_ControlsContainer, isIndLC_ControlsContainer, 0
				);
				AssignNodeImages(
					UI_ControlNotification_TreeNode
				);
				AddTreeNodeParentNode.Nodes.Add(
					UI_ControlNotification_TreeNode
				);
			}

			return translatedCount;
		}

		/// <summary>
		/// Walks the repository and handles only RepositoryItemLookUpEdit entries with a non-blank
		/// Name, nesting each one's column captions under its own element pair.
		/// </summary>
		private int BuildRepositoryItemTree(
			XmlElement isEmbLC_abControlsContainer,
			XmlElement isIndLC_abControlsContainer,
			XmlElement scmACC_abAllControlsContainer,
			TreeNode AddTreeNodeParentNode,
			RepositoryItemCollection scmEditPropsRepColi_icRepositoryItemCollection
		) {
			int translatedCount = 0,
				исСтрчка;
			TreeNode UI_LookUpEdit_TreeNode;

			foreach (RepositoryItem repositoryItem in scmEditPropsRepColi_icRepositoryItemCollection) {
				if (repositoryItem is RepositoryItemLookUpEdit scmEditPropsRepItemLookUpEdit && !string.IsNullOrWhiteSpace(scmEditPropsRepItemLookUpEdit.Name)) {
					XmlElement isEmbLC_ControlsContainer = isEmbLC_abControlsContainer.OwnerDocument.CreateElement(
						scmEditPropsRepItemLookUpEdit.GetType().Name
					);
					XmlElement isIndLC_ControlsContainer = isIndLC_abControlsContainer.OwnerDocument.CreateElement(
						scmEditPropsRepItemLookUpEdit.GetType().Name
					);
					XmlElement scmACC_scmUIElemeControlContainerACControlsContainer = scmACC_abAllControlsContainer?.SelectSingleNode(
						scmEditPropsRepItemLookUpEdit.GetType().Name + "s[@Name=\"" + repositoryItem.Name + "\"]"
					) as XmlElement;

					UI_LookUpEdit_TreeNode = new TreeNode(isEmbLC_ControlsContainer.Name + " " + scmEditPropsRepItemLookUpEdit.Name, 0, 0);

					// The freshly created, still detached containers act as parents for the column
					// collection, and the matching scheme element becomes the root searched for
					// LookUpColumnInfoCollections.
					исСтрчка = BuildLookUpColumnTree(
						isEmbLC_ControlsContainer, isIndLC_ControlsContainer, scmACC_scmUIElemeControlContainerACControlsContainer, UI_LookUpEdit_TreeNode, scmEditPropsRepItemLookUpEdit.Columns
					);
					// A lookup edit with no captioned columns is skipped, so its containers and
					// node are discarded.
					if (исСтрчка == 0)
						continue;

					// Name is set only after the count check, on elements that will actually be
					// attached.
					isEmbLC_ControlsContainer.SetAttribute(
						"Name", scmEditPropsRepItemLookUpEdit.Name
					);
					isIndLC_ControlsContainer.SetAttribute(
						"Name", scmEditPropsRepItemLookUpEdit.Name
					);
					isEmbLC_abControlsContainer.AppendChild(
						isEmbLC_ControlsContainer
					);
					isIndLC_abControlsContainer.AppendChild(
						isIndLC_ControlsContainer
					);

					UI_LookUpEdit_TreeNode.Tag = new NodeTag(
						isEmbLC_ControlsContainer, isIndLC_ControlsContainer, исСтрчка
					);
					AssignNodeImages(UI_LookUpEdit_TreeNode);
					AddTreeNodeParentNode.Nodes.Add(
						UI_LookUpEdit_TreeNode
					);

					// The total is the sum of the captioned columns across all kept lookup edits.
					translatedCount += исСтрчка;
				}
			}

			return translatedCount;
		}

		/// <summary>
		/// Handles each named ColumnView in the collection, gathering bands (for banded views) and
		/// columns under a per-view element pair, plus the view's own caption.
		/// </summary>
		private int BuildGridViewTree(
			XmlElement isEmbLC_abControlsContainer,
			XmlElement isIndLC_abControlsContainer,
			XmlElement scmACC_abAllControlsContainer,
			TreeNode AddTreeNodeParentNode,
			ViewRepositoryCollection scmGridView_icGraphLib_ViewCollection
		) {
			int translatedCount = 0, исСтрчка;
			TreeNode UI_GridView_TreeNode;

			foreach (BaseView gridView in scmGridView_icGraphLib_ViewCollection) {
				if (gridView is ColumnView scmColView_Valu && !string.IsNullOrWhiteSpace(scmColView_Valu.Name)) {
					XmlElement isEmbLC_ControlsContainer = isEmbLC_abControlsContainer.OwnerDocument.CreateElement(
						scmColView_Valu.GetType().Name
					);
					XmlElement isIndLC_ControlsContainer = isIndLC_abControlsContainer.OwnerDocument.CreateElement(
						scmColView_Valu.GetType().Name
					);
					XmlElement scmACC_scmUIElemeControlContainerACControlsContainer = scmACC_abAllControlsContainer?.SelectSingleNode(
						scmColView_Valu.GetType().Name + "s[@Name=\"" + gridView.Name + "\"]"
					) as XmlElement;

					UI_GridView_TreeNode = new TreeNode(isEmbLC_ControlsContainer.Name + " " + scmColView_Valu.Name, 0, 0);

					исСтрчка = 0;
					// Bands are built before columns, so in both documents band elements come
					// first under the view element.
					if (gridView is BandedGridView bandedView) {
						исСтрчка += BuildBandedGridBands(
							isEmbLC_ControlsContainer, isIndLC_ControlsContainer, scmACC_scmUIElemeControlContainerACControlsContainer, UI_GridView_TreeNode, bandedView.Bands
						);
					}

					исСтрчка += BuildGridColumns(
						isEmbLC_ControlsContainer, isIndLC_ControlsContainer, scmACC_scmUIElemeControlContainerACControlsContainer, UI_GridView_TreeNode, scmColView_Valu.Columns
					);

					// A view is kept if it has either a caption or at least one counted band or
					// column; otherwise its detached containers are dropped.
					if
					(string.IsNullOrWhiteSpace(gridView.ViewCaption) && исСтрчка == 0) {
						continue;
					}

					isEmbLC_ControlsContainer.SetAttribute(
						"Name", gridView.Name
					);
					isIndLC_ControlsContainer.SetAttribute(
						"Name", gridView.Name
					);
					if (!string.IsNullOrWhiteSpace(
						gridView.ViewCaption
					)) {
						isEmbLC_ControlsContainer.SetAttribute(
							"Caption", gridView.ViewCaption
						);
						// The caption adds to the returned total but not to исСтрчка, so it is not
						// part of the node's tag count. For example, a captioned view with three
						// counted columns is tagged with 3 but adds 4 to the result.
						++translatedCount;

						XmlElement scmIC_scmACC_SchemeUtils_scmACC_NodeData = scmACC_scmUIElemeControlContainerACControlsContainer;
						if (scmIC_scmACC_SchemeUtils_scmACC_NodeData != null) {
							string scmUIE_Control_в_СхемеКаптион = scmIC_scmACC_SchemeUtils_scmACC_NodeData.GetAttribute("Caption");
							if (!string.IsNullOrWhiteSpace(scmUIE_Control_в_СхемеКаптион))
								isIndLC_ControlsContainer.SetAttribute("Caption", scmUIE_Control_в_СхемеКаптион);
						}
					}

					isEmbLC_abControlsContainer.AppendChild(
						isEmbLC_ControlsContainer
					);
					isIndLC_abControlsContainer.AppendChild(
						isIndLC_ControlsContainer
					);
					UI_GridView_TreeNode.Tag = new NodeTag(isEmbLC_ControlsContainer, isIndLC_ControlsContainer, исСтрчка);
					AssignNodeImages(UI_GridView_TreeNode);
					AddTreeNodeParentNode.Nodes.Add(
						UI_GridView_TreeNode
					);

					// The band and column count is added after the caption increment, so the
					// method returns captions plus all child counts of the kept views.
					translatedCount += исСтрчка;
				}
			}

			return translatedCount;
		}

		#endregion
	}
}
