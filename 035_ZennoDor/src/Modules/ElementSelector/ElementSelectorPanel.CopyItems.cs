/*
 * Holds clipboard copy handlers for the focused tree node and this partial class's Dispose
 * override. Each copy handler resolves the focused record, and for a folder uses the record of its
 * first child instead. One copies the node's "paymentCode" value from its online info, the other a
 * "?q=latitude,longitude" string built from its coordinates.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using GarraTix;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;


namespace ZennoDor.Modules.ElementSelector {
	public partial class ElementSelectorPanel : ModuleControl {

		private void CopyValueItemClick(object sender,ItemClickEventArgs e) {

			// Clearing first means that any early exit leaves the clipboard empty rather than
			// holding stale text.
			Clipboard.Clear();

			ElementTreeListNode node = abwp.GetDataRecordByNodeId(abwp.FocusedNode.Id) as ElementTreeListNode;

			if (node != null) {
				if (node.Type == GroupNodeType.Folder) {
					node = abwp.GetDataRecordByNodeId(abwp.FocusedNode.FirstNode.Id) as ElementTreeListNode;
				}
			}

			if (node != null) {
				// Records without an ID copy nothing.
				int? id = node.ID;
				if (id.HasValue) {
					OnlineInfo info = node.onlineInfo;

					object value;
					if (info == null) {
						value = null;
					} else {
						// A missing "paymentCode" key in finalParams leaves the clipboard empty, like
						// a missing onlineInfo.
						KeyValuePair<string, object> pair = ((SortedDictionary<string, object>)info.finalParams)
							.FirstOrDefault(item => item.Key == "paymentCode");
						value = pair.Value;
					}

					string str = value == null ? null : value.ToString();

					// Empty text is never copied, so the clipboard stays cleared.
					if(!string.IsNullOrEmpty(str)) {
						Clipboard.SetText(str);
					}
				}
			}
		}

		private void CopyMapLinkItemClick(object sender,ItemClickEventArgs e) {

			// Cleared for the same reason as in the value copy.
			Clipboard.Clear();

			ElementTreeListNode node = abwp.GetDataRecordByNodeId(abwp.FocusedNode.Id) as ElementTreeListNode;

			if (node != null) {
				if (node.Type == GroupNodeType.Folder) {
					node = abwp.GetDataRecordByNodeId(abwp.FocusedNode.FirstNode.Id) as ElementTreeListNode;
				}
			}

			if (node != null) {
				int? id = node.ID;
				if (id.HasValue) {
					if (node.onlineInfo != null) {
						Coordinates coord = node.onlineInfo.finalFields.GetCoordinates();
						// InvariantCulture keeps a dot separator in every locale, so latitude 51.5
						// and longitude -0.12 give "?q=51.5,-0.12".
						Clipboard.SetText(string.Format(CultureInfo.InvariantCulture, "?q={0},{1}",
							coord.latitude,coord.longitude
						));
					}
				}
			}

		}

		protected override void Dispose(bool disposing) {
			// abwc is disposed only on explicit disposal, before the base class releases its own
			// resources.
			if (disposing) {
				if (abwc != null) {
					abwc.Dispose();
				}
			}
			base.Dispose(disposing);
		}

	}
}
