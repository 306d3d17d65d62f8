/*
 * Copies option settings between element tree nodes through the clipboard, rebuilds KML geometry
 * and style data from exchanged byte arrays, and manages filtering, visibility and expansion in
 * the element tree. Copy builds an exchange item from the focused options node, adds the tab
 * pages' server names and puts it on the clipboard under a fixed name. Paste reads that same name
 * back and passes each permitted selected node to ApplyExchangeItem. The permission checks take
 * the minimum security level across tab pages or servers, and anything below Medium is refused.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Polenter.SharpSerializer.Exceptions;
using GarraTix;
using GarraTix.Localization;
using ZennoDor.Classes;
using System.Xml.Linq;
using DevExpress.XtraTreeList;
using System.Collections;
using Polenter.SharpSerializer;
using GarraTix.Classes;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraBars.Helpers;
using DevExpress.XtraEditors.Controls;
using System.Reflection;
using IOPath = System.IO.Path;

namespace ZennoDor {
	public partial class ElementsForm : CustomSetupForm {

		/// <summary>
		/// Fills the tree node from an exchange item. Absent KML parts leave the node's existing
		/// KML values untouched, while the circle, exterior flag and bounds are always overwritten.
		/// </summary>
		private static void LoadExchangeItem(ElementExchangeItem a, ElementTreeViewNode e) {
			if (a.KmlObject != null) {
				// Deserialize the saved/exchanged elements back to the element type that were serialized
				using (MemoryStream o = new MemoryStream()) {
					// The bytes are written and then rewound to position 0 so that XElement.Load
					// reads from the start rather than from the end of the stream.
					o.Write(a.KmlObject, 0, a.KmlObject.Length);
					o.Position = 0;
					// Get the XElement from the serialized data in the memory stream
					XElement oxl = XElement.Load(o);

					// Only these four type names are parsed. Any other name leaves e.kmlObject as
					// it was.
					string kmlType = a.KmlType;
					if (kmlType == "Placemark") {
						e.kmlObject = Placemark.ParseKml(null, oxl);

					} else if (kmlType == "MultiGeometry") {
						e.kmlObject = MultiGeometry.ParseKml(null, oxl, 0);
						
					} else if (kmlType == "Polygon") {
						e.kmlObject = Polygon.ParseKml(null, oxl, 0);

					} else if (kmlType == "Model") {
						e.kmlObject = Model.ParseKml(null, oxl, 0);
					}

				}
				if (e.kmlObject != null) {
					// Links the rebuilt KML object back to this node by giving it the node's Guid.
					e.kmlObject.ElementGuid = e.Guid;
				}
			}

			if (a.KmlStyle != null) {
				// Deserialize the saved/exchanged elements back to the element type that were serialized
				using (MemoryStream o = new MemoryStream()) {
					o.Write(a.KmlStyle, 0, a.KmlStyle.Length);
					o.Position = 0;
					// Get the XElement from the serialized data in the memory stream
					XElement oxl = XElement.Load(o);

					e.kmlStyle = StyleSelector.ParseString(oxl);
				}
			}

			// The Coordinates constructor receives longitude, latitude and altitude in that order.
			// The bounds below follow the same order.
			e.circle.centr = new Coordinates(a.CircleLongitude, a.CircleLatitude, a.CircleAltitude);
			e.circle.radius = a.CircleRadius;

			e.exterior = a.ExteriorElement;

			e.minCoord = new Coordinates(a.MinimumLongitude, a.MinimumLatitude, a.MinimumAltitude);
			e.maxCoord = new Coordinates(a.MaximumLongitude, a.MaximumLatitude, a.MaximumAltitude);
		}

		private void CopyOptionsItemClick(object a, ItemClickEventArgs e) {
			this.whr(false, false);

			// ob and oc refer to the same object, so the ServerNames set through oc is part of
			// what gets copied.
			OptionsExchangeItem ob = cfla(whb.FocusedNode).CreateExchangeItem();
			OptionsExchangeItem oc = ob;
			oc.ServerNames = wha.TabPages.Select(la => (bl)la).Select(lc => lc.wjh).ToArray();
			ob.CopyToClipboard("Options Export" + ".optx");
		}

		/// <summary>
		/// Pastes copied options and applies them to the selected groups and elements.
		/// </summary>
		private void PasteOptionsItemClick(object a, ItemClickEventArgs e) {
			// The clipboard format name must match the one CopyOptionsItemClick uses, or nothing
			// is found.
			OptionsExchangeItem el = OptionsExchangeItem.PasteFromClipboard("Options Export" + ".optx");
			if (el == null) {
				DialogResult dialogResult = MessageBox.Show(str_CantPaste, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			// get the pasted type
			OptionsTreeViewNode enn = wdz.FirstOrDefault(la => la.iModule.Module.Name == el.ModuleNames[0]);
			if (enn == null) {
				return;
			}

			var moduleSettings = enn.iModule.GetSettingsInfo(el.SettingsType);

			// paste to every group selected
			try {
				// ToArray takes a snapshot of the selection before any nodes are changed.
				foreach (TreeListNode tne in wgn.Selection.ToArray()) {
					if (tne != null) {
						ElementTreeViewNode enp = whq(tne);
						if (enp != null) {
							// check security
							SortedDictionary<string, ServerSecurityInfo> ob = cfkv(enp);
							// The security check only runs when at least one server has a negative
							// level. Example: levels {0, 2} skip the check, while {-1, 2} make
							// every pasted server name be checked.
							if (!ob.All(la => la.Value.SecurityLevel >= 0)) {
								ICollection<string> serverNames = ob.Keys;
								// The lowest level across the pasted servers decides. A node is
								// skipped when that level is below Medium. Min on an empty
								// ServerNames array throws, and the catch below handles it.
								if (el.ServerNames.Min(server => moduleSettings.GetSecurityLevel(server, serverNames)) < SecurityLevel.Medium) {
									continue;
								}
							}

							ApplyExchangeItem(enp, el);
						}
					}
				}

				// Runs once after every selected node has been handled.
				whq(true);

			} catch (Exception ex) {
				GlobalSettings.agqo(str_CantPaste, ex, null);
				MessageBox.Show(str_CantPaste, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private static void ApplyExchangeItem(ElementTreeViewNode a, OptionsExchangeItem e) {
			// find the module with the name
			InstalledModule g;
			// Server settings match a module by its module name, while Client settings match it by
			// its package name.
			if (e.SettingsType == SettingsType.Server) {
				g = bf.vjr.installedModules.FirstOrDefault(m => m.Module.Name == e.ModuleNames[0]);
			} else if (e.SettingsType == SettingsType.Client) {
				g = bf.vjr.installedModules.FirstOrDefault(m => m.Package.Name == e.ModuleNames[0]);
			} else {
				return;
			}
			if (g == null) {
				return;
			}

			// Called before any settings change. After each part that succeeds, wkb is called
			// again with the settings type and module.
			a.wkb();

			switch (e.SettingsType) {
				case SettingsType.Server:
					if (e.GroupSettings != null) {
						a.GrpComSettings.SetSettings(g, e.GroupSettings, e.SettingsVersion);
						a.wkb(SettingsType.Server, g);
					}
					// respect element type
					if (e.ElementSettings != null && a.Type == GroupNodeType.Element) {
						KeyValuePair<ModuleClassInfo, IAutoGRAPHSettings[]> ec = default(KeyValuePair<ModuleClassInfo, IAutoGRAPHSettings[]>);
						if (a.ElmComSettings.Settings != null) {
							ec = a.ElmComSettings.Settings.FirstOrDefault(ed => ed.Key.Module.Name == e.ModuleNames[0]);
						}
						KeyValuePair<ModuleClassInfo, IAutoGRAPHSettings[]> ee = default(KeyValuePair<ModuleClassInfo, IAutoGRAPHSettings[]>);
						// A non-default pair means an entry for the module already exists, so the
						// array is replaced under its existing key. Otherwise SetSettings creates
						// the entry from the module and version.
						if (!ee.Equals(ec)) {
							a.ElmComSettings.Settings[ec.Key] = e.ElementSettings;
						} else {
							a.ElmComSettings.SetSettings(g, e.ElementSettings, e.SettingsVersion);
						}
						a.wkb(SettingsType.Element, g);
					}
					break;

				case SettingsType.Client:
					if (e.GroupSettings != null) {
						a.GrpIndSettings.SetSettings(g, e.GroupSettings, e.SettingsVersion);
						a.wkb(SettingsType.Client, g);
					}
					if (e.ElementSettings != null && a.Type == GroupNodeType.Element) {
						KeyValuePair<InstalledModule, IAutoGRAPHSettings[]> eg = default(KeyValuePair<InstalledModule, IAutoGRAPHSettings[]>);
						if (a.ElmIndSettings.Settings != null) {
							eg = a.ElmIndSettings.Settings.FirstOrDefault(eh => eh.Key.Module.Name == e.ModuleNames[0]);
						}
						KeyValuePair<InstalledModule, IAutoGRAPHSettings[]> ei = default(KeyValuePair<InstalledModule, IAutoGRAPHSettings[]>);
						if (!ei.Equals(eg)) {
							a.ElmIndSettings.Settings[eg.Key] = e.ElementSettings;
						} else {
							a.ElmIndSettings.SetSettings(g, e.ElementSettings, e.SettingsVersion);
						}
						// The client element change is reported as SettingsType.Individual, not
						// Client.
						a.wkb(SettingsType.Individual, g);
					}
					break;
			}

		}

		private void ApplyOptionsItemClick(object a, ItemClickEventArgs e) {
			TreeListNode tne = wgn.FocusedNode;
			OptionsTreeViewNode enn = cfla(whb.FocusedNode);
			UpdateGroupOrElementOptions(tne, enn);
		}

		/// <summary>
		/// Walks the children of tne and copies the focused options entry, at index c, into each
		/// child's group settings, recursing into child groups.
		/// </summary>
		private void UpdateGroupOrElementOptions(TreeListNode tne, OptionsTreeViewNode enn) {
			InstalledModule g = enn.iModule;
			SettingsType b = enn.Type;
			int c = enn.SettingsArrayIndex;
			foreach (TreeListNode ele in tne.Nodes) {
				ElementTreeViewNode la = whq(ele);
				string[] l = cfkv(la).Keys.ToArray();
				// A child whose servers give a level below Medium stops the loop, so its later
				// siblings and their subtrees are not updated.
				if (GetSecurityLevel(g, l, b) < SecurityLevel.Medium) {
					break;
				}
				SetSettingsResult z = SetSettingsResult.Failed;
				la.wkb();
				switch (b) {
					case SettingsType.Server:
						z = la.GrpComSettings.SetServerSettings(g, c);
						break;
					case SettingsType.Client:
						z = la.GrpIndSettings.SetClientSettings(g, c);
						break;
				}
				// wkb is called with the type only when the setter reports Success.
				if (z == SetSettingsResult.Success) {
					la.wkb(b, g);
				}
				if (la.Type == GroupNodeType.Group) {
					UpdateGroupOrElementOptions(ele, enn);
				}
			}
		}

		private static void FilterGroups(TreeList a) {

			string t = a.ActiveFilterString;

			// check if a filter was applied
			if (string.IsNullOrEmpty(t)) {
				return;
			}

			FilterNodeOperation filterOperation = new FilterNodeOperation(t);

			// apply the filter to all groups
			a.NodesIterator.DoOperation(filterOperation);

			// Expands every node so that nodes matching the filter are shown.
			a.ExpandAll();
		}

		public static void SetGroupsElementsVisible(TreeList treeList) {
			TreeListNode root = treeList.Nodes.FirstNode;

			// If the first root node is hidden, none of its children are changed.
			if (!root.Visible) {
				return;
			}

			foreach (TreeListNode treeListNode in root.Nodes) {
				if (treeListNode.Visible) {
					if (treeListNode.HasChildren) {
						// Only a visible group whose children are all hidden gets its contents
						// shown.
						if (!treeListNode.Nodes.Any(la => la.Visible)) {
							SetNodesVisible(treeListNode.Nodes);
						}
					}
				}
			}
		}

		/// <summary>
		/// Recursively makes the nodes visible, descending into groups that have no visible children.
		/// </summary>
		private static void SetNodesVisible(IEnumerable a) {
			foreach (TreeListNode el in a) {
				el.Visible = true;

				if (el.HasChildren) {
					// Descends only when every child is hidden. A group that already has a visible
					// child keeps its children's current visibility.
					if (!el.Nodes.Any(child => child.Visible)) {
						SetNodesVisible(el.Nodes);
					}
				}
			}
		}

		private static void ExpandNodeParent(TreeListNode a) {
			if (a == null) {
				return;
			}
			if (a.Expanded == false) {
				a.Expanded = true;
			}
			// Climbs the ParentNode chain up to the root, expanding the node itself and each
			// ancestor. A null parent ends the recursion.
			ExpandNodeParent(a.ParentNode);
		}

		public List<Guid> GetSelectedGuids() {
			// Returns one Guid per selected node, in selection order.
			return wgn.Selection.Select(la => cfld(la)).ToList();
		}

		private void OptionsEditValueChanging(object a, DevExpress.XtraEditors.Controls.ChangingEventArgs e) {
			if (wer) {
				return;
			}

			ElementTreeViewNode enn = whq(wgn.FocusedNode);
			OptionsTreeViewNode enp = cfla(whb.FocusedNode);

			// Edits are cancelled, and wev is set, unless the focused element and options node are
			// the loaded pair.
			if (IsLoadedSelection(enn, enp) == false) {
				wev = true;
				e.Cancel = true;
				return;
			}

			if (GetSecurityLevel(wel.iModule, wep.Keys.ToArray(), wel.Type) < SecurityLevel.Medium) {
				wev = true;
				e.Cancel = true;
			}
		}

		private bool IsLoadedSelection(ElementTreeViewNode a, OptionsTreeViewNode e) {
			if (a != null) {
				// True only when the element's Guid equals wet and the options node's Id equals
				// weu. A null for either argument gives false.
				if (a.Guid.Equals(wet) && e != null) {
					return e.Id == weu;
				}
			}
			return false;
		}

		private bool CanSelectNode(TreeListNode a) {
			if (vxo != ElementType.MachineReadable) {
				return true;
			}
			ElementTreeViewNode enn = whq(a);
			return HasMachineReadableData(enn);
		}

		private bool HasMachineReadableData(ElementTreeViewNode a) {
			return true;
		}

		private SecurityLevel GetSecurityLevel(InstalledModule a, string[] e, SettingsType f) {
			// Takes the lowest level any tab page reports for the module, server names and
			// settings type.
			return wha.TabPages.Select(la => (bl)la).Min(lb => GlobalSettings.SecurityLevelByLanguageID(lb.wju, a, e, f));
		}

		private void ElementsFormKeyDown(object a, KeyEventArgs e) {
			Keys d = e.KeyCode;
			if (d == Keys.W) {
				if (e.Control) {
					Close();
					// SuppressKeyPress stops the W from also reaching the focused control after
					// Ctrl+W closes the form.
					e.SuppressKeyPress = true;
				}
			}
		}

		private void ElementsEditValueChanging(object a, DevExpress.XtraEditors.Controls.ChangingEventArgs e) {
			// The element change is cancelled when whr returns false.
			e.Cancel = !this.whr(false, false);
		}

		protected override void Dispose(bool disposing) {
			// wfg is only disposed on an explicit Dispose call, not from the finalizer path. The
			// base class always runs its own cleanup afterwards.
			if (disposing && (wfg != null)) {
				wfg.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
