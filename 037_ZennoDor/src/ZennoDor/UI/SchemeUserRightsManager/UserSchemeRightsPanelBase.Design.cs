/*
 * Provides a DevExpress base panel with shared helpers for showing and editing per-right
 * permission states. Each right (Read, Write, Add, Remove, Manage, AddKeyRev) has four states
 * encoded in two bits: bit 1 set means forbidden and bit 0 set means inherited, giving the order
 * Allowed, AllowedInherited, Forbidden, ForbiddenInherited. InitializeImageCollectionRights fills
 * an image list in exactly that order, and GetImageIndex and GetRepositoryItemIndex compute
 * positions into it. SetToolTipsForButtons and SetButtonsColor turn a button's position in its
 * list back into a state through IsStateAllowed and IsStateInherited. Subclasses also get a
 * state-cycling helper, a type-based sort comparison and a shared natural string comparer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarraTix.UI.Dx;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using ServerProtocol.Structure;
using ServerProtocol.Universal;

namespace ZennoDor.UI.SchemeUserRightsManager
{
    public class UserSchemeRightsPanelBase : XtraUserControl
    {
        /// <summary>
        /// Built from the control's LookAndFeel in the constructor and read by subclasses through
        /// the SvgPalettes property.
        /// </summary>
        private readonly SvgPalettes svgPalettes;

        /// <summary>
        /// Owns the three image collections, which are created with this container, so disposing it
        /// in Dispose releases them as well.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected SvgImageCollection imageCollection_Rights;
        protected SvgImageCollection imageCollection_Mivotix;
        protected SvgImageCollection imageCollection_Mod;

        protected SvgPalettes SvgPalettes
        {
            get { return svgPalettes; }
        }

        public UserSchemeRightsPanelBase()
        {
            this.InitializeComponent();

            // Runs after InitializeComponent, when the control and its LookAndFeel already exist.
            svgPalettes = new SvgPalettes(LookAndFeel);
        }

        /// <summary>
        /// Clears the collection first, so calling this again replaces the images rather than
        /// appending a second set. It then adds 24 images: six rights with four states each, in
        /// blocks of four. That layout is what GetImageIndex relies on; for example, Write is at
        /// offset 4, so its ForbiddenInherited image lands at 4 + 3 = 7.
        /// </summary>
        protected void InitializeImageCollectionRights(SvgImageCollection imageCollection)
        {
            imageCollection.Clear();
            imageCollection.Add("RightReadAllowed", Properties.Resources.xfk);
            imageCollection.Add("RightReadAllowedInherited", Properties.Resources.xfl);
            imageCollection.Add("RightReadForbidden", Properties.Resources.xfm);
            imageCollection.Add("RightReadForbiddenInherited", Properties.Resources.xfn);
            imageCollection.Add("RightWriteAllowed", Properties.Resources.xfw);
            imageCollection.Add("RightWriteAllowedInherited", Properties.Resources.xfx);
            imageCollection.Add("RightWriteForbidden", Properties.Resources.xfy);
            imageCollection.Add("RightWriteForbiddenInherited", Properties.Resources.xfz);
            imageCollection.Add("RightAddAllowed", Properties.Resources.xfg);
            imageCollection.Add("RightAddAllowedInherited", Properties.Resources.xfh);
            imageCollection.Add("RightAddForbidden", Properties.Resources.xfi);
            imageCollection.Add("RightAddForbiddenInherited", Properties.Resources.xfj);
            imageCollection.Add("RightRemoveAllowed", Properties.Resources.xfo);
            imageCollection.Add("RightRemoveAllowedInherited", Properties.Resources.xfp);
            imageCollection.Add("RightRemoveForbidden", Properties.Resources.xfq);
            imageCollection.Add("RightRemoveForbiddenInherited", Properties.Resources.xfr);
            imageCollection.Add("RightManageAllowed", Properties.Resources.xfs);
            imageCollection.Add("RightManageAllowedInherited", Properties.Resources.xft);
            imageCollection.Add("RightManageForbidden", Properties.Resources.xfu);
            imageCollection.Add("RightManageForbiddenInherited", Properties.Resources.xfv);
            imageCollection.Add("RightAddKeyRevAllowed", Properties.Resources.xli);
            imageCollection.Add("RightAddKeyRevAllowedInherited", Properties.Resources.xlj);
            imageCollection.Add("RightAddKeyRevForbidden", Properties.Resources.xlk);
            imageCollection.Add("RightAddKeyRevForbiddenInherited", Properties.Resources.xll);
        }

        /// <summary>
        /// The combined constants are built by concatenation and produce the same strings as the
        /// image keys; for example, Read + Allowed + Inherited gives "ReadAllowedInherited".
        /// </summary>
        private const string Read = "Read";
        private const string Write = "Write";
        private const string Add = "Add";
        private const string Remove = "Remove";
        private const string Manage = "Manage";
        private const string AddKeyRev = "AddKeyRev";
        private const string Inherited = "Inherited";
        private const string Allowed = "Allowed";
        private const string Forbidden = "Forbidden";
        private const string ReadAllowed = Read + Allowed;
        private const string ReadAllowedInherited = Read + Allowed + Inherited;
        private const string ReadForbidden = Read + Forbidden;
        private const string ReadForbiddenInherited = Read + Forbidden + Inherited;
        private const string WriteAllowed = Write + Allowed;
        private const string WriteAllowedInherited = Write + Allowed + Inherited;
        private const string WriteForbidden = Write + Forbidden;
        private const string WriteForbiddenInherited = Write + Forbidden + Inherited;
        private const string AddAllowed = Add + Allowed;
        private const string AddAllowedInherited = Add + Allowed + Inherited;
        private const string AddForbidden = Add + Forbidden;
        private const string AddForbiddenInherited = Add + Forbidden + Inherited;
        private const string RemoveAllowed = Remove + Allowed;
        private const string RemoveAllowedInherited = Remove + Allowed + Inherited;
        private const string RemoveForbidden = Remove + Forbidden;
        private const string RemoveForbiddenInherited = Remove + Forbidden + Inherited;
        private const string ManageAllowed = Manage + Allowed;
        private const string ManageAllowedInherited = Manage + Allowed + Inherited;
        private const string ManageForbidden = Manage + Forbidden;
        private const string ManageForbiddenInherited = Manage + Forbidden + Inherited;
        private const string AddKeyRevAllowed = AddKeyRev + Allowed;
        private const string AddKeyRevAllowedInherited = AddKeyRev + Allowed + Inherited;
        private const string AddKeyRevForbidden = AddKeyRev + Forbidden;
        private const string AddKeyRevForbiddenInherited = AddKeyRev + Forbidden + Inherited;

        /// <summary>
        /// Treats each list position i as a state code and fills the format with {0} as the right
        /// name, {1} as the allowed or forbidden text, and {2} as the inherited text or an empty
        /// string. Position 3, for example, yields the forbidden text plus the inherited text. Only
        /// the first button of each edit gets the tooltip.
        /// </summary>
        protected static void SetToolTipsForButtons(IList<RepositoryItemButtonEdit> buttonEdits,
                                                    string toolTipFormat,
                                                    string right,
                                                    string stateAllowed,
                                                    string stateForbidden,
                                                    string stateInherited)
        {
            for (int i = 0; i < buttonEdits.Count; i++)
            {
                var buttonEdit = buttonEdits[i];
                var stateAllowedForbiddenText = IsStateAllowed(i) ? stateAllowed : stateForbidden;
                var stateInheritedText = IsStateInherited(i) ? stateInherited : string.Empty;
                buttonEdit.Buttons[0].ToolTip = string.Format(toolTipFormat, right, stateAllowedForbiddenText, stateInheritedText);
            }
        }

        /// <summary>
        /// Processes each inner list separately and restarts the state counter at 0 for each one,
        /// so every list must be ordered Allowed, AllowedInherited, Forbidden, ForbiddenInherited.
        /// With useDefaultButtonStyle set, every button only gets the default border style and no
        /// colors are assigned.
        /// </summary>
        protected static void SetButtonsColor(IList<IList<RepositoryItemButtonEdit>> buttonEditsCollection,
                                              bool useDefaultButtonStyle,
                                              Color backColorAllowed,
                                              Color backColorForbidden,
                                              Color backColorAllowedInherited,
                                              Color backColorForbiddenInherited,
                                              Color borderColorAllowed,
                                              Color borderColorForbidden,
                                              Color borderColorAllowedInherited,
                                              Color borderColorForbiddenInherited)
        {
            foreach (var buttonEdits in buttonEditsCollection)
            {
                var state = 0;
                foreach (var buttonEdit in buttonEdits)
                {
                    if (useDefaultButtonStyle)
                    {
                        buttonEdit.ButtonsStyle = BorderStyles.Default;
                        continue;
                    }

                    buttonEdit.ButtonsStyle = BorderStyles.UltraFlat;

                    // Wraps the counter so that a fifth button in a list is styled like the first.
                    int index = state % 4;

                    bool allowed = IsStateAllowed(index);

                    bool inherited = IsStateInherited(index);

                    buttonEdit.Buttons[0].Appearance.Options.UseBackColor = false;
                    buttonEdit.Buttons[0].Appearance.Options.UseBorderColor = false;

                    // Chooses one of four colors from the two decoded flags. For example, index 2
                    // is forbidden and not inherited, so it gets backColorForbidden.
                    buttonEdit.Buttons[0].Appearance.BackColor = inherited
                                                                     ? allowed
                                                                           ? backColorAllowedInherited
                                                                           : backColorForbiddenInherited
                                                                     : allowed
                                                                           ? backColorAllowed
                                                                           : backColorForbidden;
                    buttonEdit.Buttons[0].Appearance.BorderColor = inherited
                                                                       ? allowed
                                                                             ? borderColorAllowedInherited
                                                                             : borderColorForbiddenInherited
                                                                       : allowed
                                                                             ? borderColorAllowed
                                                                             : borderColorForbidden;

                    state++;
                }
            }
        }

        /// <summary>
        /// A single static instance shared by all derived panels.
        /// </summary>
        protected static readonly NaturalStringComparer NaturalStringComparer = new NaturalStringComparer();

        /// <summary>
        /// Reads only bit 1 of the code, so any value whose bit 1 is clear counts as allowed. For
        /// example, 0 and 1 are allowed, while 2 and 3 are forbidden.
        /// </summary>
        protected static bool IsStateAllowed(int i)
        {
            return (i & 2) == 0;
        }

        /// <summary>
        /// Reads only bit 0 of the code, so 1 and 3 are inherited.
        /// </summary>
        protected static bool IsStateInherited(int i)
        {
            return (i & 1) != 0;
        }

        /// <summary>
        /// Adds a per-right base (Read 0, Write 4, Add 8, Remove 12, Manage 16, AddKeyRev 20) to
        /// the same 0–3 state offset that GetRepositoryItemIndex computes. For example, Manage with
        /// Allowed and Inherited set gives 16 + 0 + 1 = 17. An unlisted right type returns -1
        /// without looking at the state.
        /// </summary>
        protected static int GetImageIndex(RightType rightType, RightStateAdvanced rightState)
        {
            var imageIndex = -1;
            switch (rightType)
            {
                case RightType.Read:
                    imageIndex = 0;
                    break;
                case RightType.Write:
                    imageIndex = 4;
                    break;
                case RightType.Add:
                    imageIndex = 8;
                    break;
                case RightType.Remove:
                    imageIndex = 12;
                    break;
                case RightType.Manage:
                    imageIndex = 16;
                    break;
                case RightType.AddKeyRev:
                    imageIndex = 20;
                    break;
            }

            return imageIndex != -1
                       ? imageIndex + (((rightState & RightStateAdvanced.Allowed) != 0 ? 0 : 2) + ((rightState & RightStateAdvanced.Inherited) != 0 ? 1 : 0))
                       : imageIndex;
        }

        /// <summary>
        /// Cycles Inherited to Allowed, Allowed to Forbidden, and Forbidden back to Inherited. Any
        /// other value, such as a combination of flags, resets to Inherited.
        /// </summary>
        protected static RightStateAdvanced GetNextCircledRightState(RightStateAdvanced rightState)
        {
            switch (rightState)
            {
                case RightStateAdvanced.Inherited:
                    rightState = RightStateAdvanced.Allowed;
                    break;
                case RightStateAdvanced.Allowed:
                    rightState = RightStateAdvanced.Forbidden;
                    break;
                case RightStateAdvanced.Forbidden:
                    rightState = RightStateAdvanced.Inherited;
                    break;
                default:
                    rightState = RightStateAdvanced.Inherited;
                    break;
            }

            return rightState;
        }

        /// <summary>
        /// Maps a state to its 0–3 slot: the Allowed flag selects 0 and its absence selects 2, and
        /// the Inherited flag adds 1. This matches the positions that IsStateAllowed and
        /// IsStateInherited decode.
        /// </summary>
        protected static int GetRepositoryItemIndex(RightStateAdvanced rightState)
        {
            return ((rightState & RightStateAdvanced.Allowed) != 0 ? 0 : 2) + ((rightState & RightStateAdvanced.Inherited) != 0 ? 1 : 0);
        }

        /// <summary>
        /// Stores the difference of the two type ranks in e.Result, negated for descending order.
        /// For example, User (1) against Space (4) ascending gives -3, so the User sorts first.
        /// </summary>
        protected static void SortByType(CustomColumnSortEventArgs e, IMivotixObject mivotix1, IMivotixObject mivotix2)
        {
            e.Result = ((e.SortOrder == SortOrder.Descending ? -1 : 1) * (GetMivotixObjectTypeOrder(mivotix1.Type) - GetMivotixObjectTypeOrder(mivotix2.Type)));
        }

        /// <summary>
        /// Ranks Group, User, Service and Space as 0, 1, 2 and 4. Any other type throws
        /// ArgumentOutOfRangeException, so sorting fails if the grid holds such an object.
        /// </summary>
        private static int GetMivotixObjectTypeOrder(ObjectType type)
        {
            switch (type)
            {
                case ObjectType.Group: return 0;
                case ObjectType.User: return 1;
                case ObjectType.Service: return 2;
                case ObjectType.Space: return 4;
                default: throw new ArgumentOutOfRangeException("type", type, null);
            }
        }

        /// <summary>
        /// An instance-level, non-focusable repository item that derived panels can use for cells
        /// that show no editor.
        /// </summary>
        protected readonly RepositoryItem EmptyRepositoryItem = new RepositoryItem { AllowFocused = false };

        protected override void Dispose(bool disposing)
        {
            // Managed resources are released only on an explicit dispose, not when called from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the three image collections inside the components container and sets only the
        /// rights collection to a 25×16 image size. It also sets DPI-based scaling, wrapping the
        /// setup in BeginInit/EndInit and SuspendLayout/ResumeLayout calls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imageCollection_Rights = new DevExpress.Utils.SvgImageCollection(this.components);
            this.imageCollection_Mivotix = new DevExpress.Utils.SvgImageCollection(this.components);
            this.imageCollection_Mod = new DevExpress.Utils.SvgImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_Rights)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_Mivotix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_Mod)).BeginInit();
            this.SuspendLayout();
            // 
            // imageCollection_Rights
            // 
            this.imageCollection_Rights.ImageSize = new System.Drawing.Size(25, 16);
            // 
            // UserSchemeRightsPanelBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "UserSchemeRightsPanelBase";
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_Rights)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_Mivotix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_Mod)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
