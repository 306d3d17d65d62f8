/*
 * Base panel for editing user rights on a scheme: it loads one SVG image per pair of right type
 * and state, and supplies static helpers that map a right state to an image index, to a
 * repository-item slot, to button colours and tooltips, and to the next state in a click cycle.
 * Every helper uses the same two-bit code for a state: bit value 2 set means forbidden, bit value
 * 1 set means inherited. This gives the order allowed, allowed-inherited, forbidden,
 * forbidden-inherited within each group of four. Derived panels call the helpers and use the image
 * collections and the empty repository item that the constructor sets up.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using ServerProtocol.Universal;

namespace ZennoDor.UI.SchemeUserRightsManager
{
	public partial class UserSchemeRightsPanelBase : XtraUserControl
	{
		/// <summary>
		/// Palettes tied to this control's LookAndFeel, built once in the constructor and exposed
		/// read-only to derived panels.
		/// </summary>
		protected GarraTix.UI.Dx.SvgPalettes SvgPalettes
		{
			get
			{
				return svgPalettes;
			}
		}

		public UserSchemeRightsPanelBase()
		{
			// This must run first, because the palette below reads LookAndFeel and the image
			// collections it creates are used by the helpers.
			this.InitializeComponent();
			svgPalettes = new GarraTix.UI.Dx.SvgPalettes(LookAndFeel);
		}

		/// <summary>
		/// Clears the collection and adds 24 images: six rights with four states each.
		/// GetImageIndex depends on this exact order, so reordering these lines breaks the icons.
		/// Each group of four follows the shared state order, for example entries 0 to 3 for Read
		/// and 16 to 19 for Write.
		/// </summary>
		protected void InitializeImageCollectionRights(DevExpress.Utils.SvgImageCollection imageCollection)
		{
			imageCollection.Clear();
			imageCollection.Add(ResourceStrings.DecryptString("", 62826), ZennoDor.UI.Properties.Resources.xfj);
			imageCollection.Add(ResourceStrings.DecryptString("", 58309), ZennoDor.UI.Properties.Resources.xfk);
			imageCollection.Add(ResourceStrings.DecryptString("", 58143), ZennoDor.UI.Properties.Resources.xfl);
			imageCollection.Add(ResourceStrings.DecryptString("", 62349), ZennoDor.UI.Properties.Resources.xfm);
			imageCollection.Add(ResourceStrings.DecryptString("", 58750), ZennoDor.UI.Properties.Resources.xfv);
			imageCollection.Add(ResourceStrings.DecryptString("", 57795), ZennoDor.UI.Properties.Resources.xfw);
			imageCollection.Add(ResourceStrings.DecryptString("", 59384), ZennoDor.UI.Properties.Resources.xfx);
			imageCollection.Add(ResourceStrings.DecryptString("", 60318), ZennoDor.UI.Properties.Resources.xfy);
			imageCollection.Add(ResourceStrings.DecryptString("", 58939), ZennoDor.UI.Properties.Resources.xff);
			imageCollection.Add(ResourceStrings.DecryptString("", 57790), ZennoDor.UI.Properties.Resources.xfg);
			imageCollection.Add(ResourceStrings.DecryptString("", 57444), ZennoDor.UI.Properties.Resources.xfh);
			imageCollection.Add(ResourceStrings.DecryptString("", 62965), ZennoDor.UI.Properties.Resources.xfi);
			imageCollection.Add(ResourceStrings.DecryptString("", 63092), ZennoDor.UI.Properties.Resources.xfn);
			imageCollection.Add(ResourceStrings.DecryptString("", 59839), ZennoDor.UI.Properties.Resources.xfo);
			imageCollection.Add(ResourceStrings.DecryptString("", 59191), ZennoDor.UI.Properties.Resources.xfp);
			imageCollection.Add(ResourceStrings.DecryptString("", 62620), ZennoDor.UI.Properties.Resources.xfq);
			imageCollection.Add(ResourceStrings.DecryptString("", 58152), ZennoDor.UI.Properties.Resources.xfr);
			imageCollection.Add(ResourceStrings.DecryptString("", 63708), ZennoDor.UI.Properties.Resources.xfs);
			imageCollection.Add(ResourceStrings.DecryptString("", 59094), ZennoDor.UI.Properties.Resources.xft);
			imageCollection.Add(ResourceStrings.DecryptString("", 63307), ZennoDor.UI.Properties.Resources.xfu);
			imageCollection.Add(ResourceStrings.DecryptString("", 59333), ZennoDor.UI.Properties.Resources.xlh);
			imageCollection.Add(ResourceStrings.DecryptString("", 63367), ZennoDor.UI.Properties.Resources.xli);
			imageCollection.Add(ResourceStrings.DecryptString("", 63424), ZennoDor.UI.Properties.Resources.xlj);
			imageCollection.Add(ResourceStrings.DecryptString("", 59625), ZennoDor.UI.Properties.Resources.xlk);
		}
		/// <summary>
		/// Sets the tooltip of the first button of each editor. The editor's position i is read as
		/// a state code, so position 2 gets the forbidden text with no inherited suffix. The format
		/// receives the right as {0}, the state text as {1}, and the inherited text or an empty
		/// string as {2}.
		/// </summary>
		protected static void SetToolTipsForButtons(System.Collections.Generic.IList<DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit> buttonEdits, string toolTipFormat, string right, string stateAllowed, string stateForbidden, string stateInherited)
		{
			for (int i = 0; i < buttonEdits.Count; i++)
			{
				string text = ((!IsStateAllowed(i)) ? stateForbidden : stateAllowed);
				string text2 = ((!IsStateInherited(i)) ? string.Empty : stateInherited);
				buttonEdits[i].Buttons[0].ToolTip = string.Format(toolTipFormat, right, text, text2);
			}
		}
		/// <summary>
		/// In each inner list, the editors are taken as a repeating run of four states, and the
		/// counter restarts at 0 for every list. With the default style, only the border style is
		/// reset and the colours are not touched. Otherwise the button gets a flat style and one of
		/// four back and border colours, chosen by whether the state is inherited and whether it is
		/// allowed.
		/// </summary>
		protected static void SetButtonsColor(System.Collections.Generic.IList<System.Collections.Generic.IList<DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit>> buttonEditsCollection, bool useDefaultButtonStyle, System.Drawing.Color backColorAllowed, System.Drawing.Color backColorForbidden, System.Drawing.Color backColorAllowedInherited, System.Drawing.Color backColorForbiddenInherited, System.Drawing.Color borderColorAllowed, System.Drawing.Color borderColorForbidden, System.Drawing.Color borderColorAllowedInherited, System.Drawing.Color borderColorForbiddenInherited)
		{
			foreach (System.Collections.Generic.IList<DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit> current in buttonEditsCollection)
			{
				// Position in the current list; num % 4 gives the state code, so the fifth editor
				// (num 4) reuses the allowed colours.
				int num = 0;
				foreach (DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit current2 in current)
				{
					if (useDefaultButtonStyle)
					{
						current2.ButtonsStyle = BorderStyles.Default;
						continue;
					}
					current2.ButtonsStyle = BorderStyles.UltraFlat;
					int state = num % 4;
					bool allowed = IsStateAllowed(state);
					bool inherited = IsStateInherited(state);
					current2.Buttons[0].Appearance.Options.UseBackColor = false;
					current2.Buttons[0].Appearance.Options.UseBorderColor = false;
					current2.Buttons[0].Appearance.BackColor = ((!inherited) ? ((!allowed) ? backColorForbidden : backColorAllowed) : ((!allowed) ? backColorForbiddenInherited : backColorAllowedInherited));
					current2.Buttons[0].Appearance.BorderColor = ((!inherited) ? ((!allowed) ? borderColorForbidden : borderColorAllowed) : ((!allowed) ? borderColorForbiddenInherited : borderColorAllowedInherited));
					num++;
				}
			}
		}
		/// <summary>
		/// Codes 0 and 1 are allowed and codes 2 and 3 are forbidden. Only bit value 2 is tested,
		/// so larger numbers also work.
		/// </summary>
		protected static bool IsStateAllowed(int i)
		{
			return (i & 2) == 0;
		}
		/// <summary>
		/// Odd codes (1 and 3) are inherited.
		/// </summary>
		protected static bool IsStateInherited(int i)
		{
			return (i & 1) != 0;
		}
		/// <summary>
		/// Returns the position in the rights image collection, or -1 for a right type not listed.
		/// The base index picks the group of four for the right: Read 0, Manage 4, Remove 8, Add
		/// 12, Write 16, AddKeyRev 20. The state then adds 2 when not allowed and 1 when inherited.
		/// For example, Remove with only Inherited set gives 8 + 2 + 1 = 11.
		/// </summary>
		protected static int GetImageIndex(ServerProtocol.Universal.RightType rightType, ServerProtocol.Universal.RightStateAdvanced rightState)
		{
			int index;
			switch (rightType)
			{
			case ServerProtocol.Universal.RightType.Read:
				index = 0;
				break;
			case ServerProtocol.Universal.RightType.Write:
				index = 16;
				break;
			case ServerProtocol.Universal.RightType.Add:
				index = 12;
				break;
			case ServerProtocol.Universal.RightType.Remove:
				index = 8;
				break;
			case ServerProtocol.Universal.RightType.Manage:
				index = 4;
				break;
			case ServerProtocol.Universal.RightType.AddKeyRev:
				index = 20;
				break;
			default:
				return -1;
			}
			// Without the Allowed flag the state counts as forbidden, so the offset moves into the
			// second half of the group.
			if ((rightState & ServerProtocol.Universal.RightStateAdvanced.Allowed) == 0)
			{
				index += 2;
			}
			if ((rightState & ServerProtocol.Universal.RightStateAdvanced.Inherited) != 0)
			{
				index++;
			}
			return index;
		}
		/// <summary>
		/// Cycles Inherited, then Allowed, then Forbidden, then back to Inherited. Any other value,
		/// including a combination of flags, restarts the cycle at Inherited.
		/// </summary>
		protected static ServerProtocol.Universal.RightStateAdvanced GetNextCircledRightState(ServerProtocol.Universal.RightStateAdvanced rightState)
		{
			switch (rightState)
			{
			case ServerProtocol.Universal.RightStateAdvanced.Inherited:
				rightState = ServerProtocol.Universal.RightStateAdvanced.Allowed;
				break;
			case ServerProtocol.Universal.RightStateAdvanced.Allowed:
				rightState = ServerProtocol.Universal.RightStateAdvanced.Forbidden;
				break;
			case ServerProtocol.Universal.RightStateAdvanced.Forbidden:
				rightState = ServerProtocol.Universal.RightStateAdvanced.Inherited;
				break;
			default:
				rightState = ServerProtocol.Universal.RightStateAdvanced.Inherited;
				break;
			}
			return rightState;
		}
		/// <summary>
		/// Maps a state to its slot 0 to 3 with the same two-bit code. For example, Allowed with
		/// Inherited gives 0 + 1 = 1, and a state with neither flag gives 2.
		/// </summary>
		protected static int GetRepositoryItemIndex(ServerProtocol.Universal.RightStateAdvanced rightState)
		{
			return (((rightState & ServerProtocol.Universal.RightStateAdvanced.Allowed) == 0) ? 2 : 0) + (((rightState & ServerProtocol.Universal.RightStateAdvanced.Inherited) != 0) ? 1 : 0);
		}
		/// <summary>
		/// Tree-list comparison by object kind: a negative result places mivotix1 first.
		/// Multiplying by -1 for descending order flips the result. Sort keys are small, so the
		/// subtraction cannot overflow. For example, Device against Object gives 2 - 0 = 2 when
		/// ascending.
		/// </summary>
		protected static void SortByType(DevExpress.XtraTreeList.CustomColumnSortEventArgs e, ServerProtocol.Structure.IMivotixObject mivotix1, ServerProtocol.Structure.IMivotixObject mivotix2)
		{
			e.Result = ((e.SortOrder == System.Windows.Forms.SortOrder.Descending) ? (-1) : 1) * (GetTypeSortOrder(mivotix1.Type) - GetTypeSortOrder(mivotix2.Type));
		}
		/// <summary>
		/// Sort key for each object kind. Any kind not listed throws, so it must be added here
		/// before it can appear in a sorted column.
		/// </summary>
		private static int GetTypeSortOrder(ServerProtocol.Structure.ObjectType e)
		{
			switch (e)
			{
			case ServerProtocol.Structure.ObjectType.Object:
				return 0;
			case ServerProtocol.Structure.ObjectType.ObjectLabel:
				return 1;
			case ServerProtocol.Structure.ObjectType.Device:
				return 2;
			case ServerProtocol.Structure.ObjectType.DeviceLabel:
				return 4;
			default:
				throw new ArgumentOutOfRangeException(ResourceStrings.DecryptString("", 58516), e, null);
			}
		}
		/// <summary>
		/// Only the rights collection is filled here. The Mivotix and Mod collections are created
		/// empty and belong to the container, so disposing the container disposes them too.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			imageCollection_Rights = new DevExpress.Utils.SvgImageCollection(components);
			imageCollection_Mivotix = new DevExpress.Utils.SvgImageCollection(components);
			imageCollection_Mod = new DevExpress.Utils.SvgImageCollection(components);
			Name = "UserSchemeRightsPanelBase";
			InitializeImageCollectionRights(imageCollection_Rights);
		}
		protected override void Dispose(bool disposing)
		{
			// The container holds the three image collections, so they are freed only on an
			// explicit dispose, not during finalization.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Shared comparer that orders embedded numbers by value, so "2" sorts before "10".
		/// </summary>
		protected static readonly DevExpress.Utils.NaturalStringComparer NaturalStringComparer = new DevExpress.Utils.NaturalStringComparer();
		private const string RightRead = "Read";
		private const string RightWrite = "Write";
		private const string RightAdd = "Add";
		private const string RightRemove = "Remove";
		private const string RightManage = "Manage";
		private const string RightAddKeyRev = "AddKeyRev";
		private const string StateInherited = "Inherited";
		private const string StateAllowed = "Allowed";
		private const string StateForbidden = "Forbidden";
		/// <summary>
		/// The key names are built as the right name plus Allowed or Forbidden, with Inherited
		/// added where the state is inherited.
		/// </summary>
		private const string KeyReadAllowed = "ReadAllowed";
		private const string KeyReadAllowedInherited = "ReadAllowedInherited";
		private const string KeyReadForbidden = "ReadForbidden";
		private const string KeyReadForbiddenInherited = "ReadForbiddenInherited";
		private const string KeyWriteAllowed = "WriteAllowed";
		private const string KeyWriteAllowedInherited = "WriteAllowedInherited";
		private const string KeyWriteForbidden = "WriteForbidden";
		private const string KeyWriteForbiddenInherited = "WriteForbiddenInherited";
		private const string KeyAddAllowed = "AddAllowed";
		private const string KeyAddAllowedInherited = "AddAllowedInherited";
		private const string KeyAddForbidden = "AddForbidden";
		private const string KeyAddForbiddenInherited = "AddForbiddenInherited";
		private const string KeyRemoveAllowed = "RemoveAllowed";
		private const string KeyRemoveAllowedInherited = "RemoveAllowedInherited";
		private const string KeyRemoveForbidden = "RemoveForbidden";
		private const string KeyRemoveForbiddenInherited = "RemoveForbiddenInherited";
		private const string KeyManageAllowed = "ManageAllowed";
		private const string KeyManageAllowedInherited = "ManageAllowedInherited";
		private const string KeyManageForbidden = "ManageForbidden";
		private const string KeyManageForbiddenInherited = "ManageForbiddenInherited";
		private const string KeyAddKeyRevAllowed = "AddKeyRevAllowed";
		private const string KeyAddKeyRevAllowedInherited = "AddKeyRevAllowedInherited";
		private const string KeyAddKeyRevForbidden = "AddKeyRevForbidden";
		private const string KeyAddKeyRevForbiddenInherited = "AddKeyRevForbiddenInherited";
		private readonly GarraTix.UI.Dx.SvgPalettes svgPalettes;
		private System.ComponentModel.IContainer components;
		protected DevExpress.Utils.SvgImageCollection imageCollection_Rights;
		protected DevExpress.Utils.SvgImageCollection imageCollection_Mivotix;
		protected DevExpress.Utils.SvgImageCollection imageCollection_Mod;
		/// <summary>
		/// Placeholder editor that cannot take focus. Each panel instance gets its own copy.
		/// </summary>
		protected readonly RepositoryItem EmptyRepositoryItem = new RepositoryItem
		{
			AllowFocused = false
		};
	}
}
