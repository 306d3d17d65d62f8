/*
 * Shows spin editors whose Tag names a speed-control registry key, and keeps them in step with the
 * registry entry for one group command. When settings are applied, the sheet maps each tagged
 * editor to a registry property, refreshes the reads, loads the values and inherited states, and
 * only then wires its change handlers. Edits set a pending flag, and the next settings pass writes
 * every editable editor back. The dropdown button on each editor opens a menu that can inherit,
 * clear or restore that parameter, and each choice triggers an immediate write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptGFControlSheet : ModuleControl
    {
        public DeviceDataHandlerGrpComOptGFControlSheet()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Store, element type and guid captured in ControlSettingsApplied; every registry read and
        /// write uses these three together, so they must be set before any write.
        /// </summary>
        IZennoDor sheetCollection;
        ElementType sheetElementType;
        Guid sheetGuid;

        /// <summary>
        /// True when the element's details report a parent; when false, all three menu actions are
        /// disabled.
        /// </summary>
        bool parentIsGroup;
        #region AttachedControls
        /// <summary>
        /// Filled by AttachControls and walked both when loading values and when writing them back.
        /// </summary>
        Dictionary<BaseEdit, RegistryProperty> attachedRegMappings = new Dictionary<BaseEdit, RegistryProperty>();
        bool attached = false; //true if a value was edited
        /// <summary>
        /// Editor whose Tag is reported back as the selection and which is validated on the sheet's
        /// EditValueChanged; menu actions set it, and validation and each settings pass clear it.
        /// </summary>
        BaseEdit focusedEdit;
        /// <summary>
        /// Set when a keystroke into a read-only editor was swallowed; the next keypress is then
        /// also swallowed and the flag reset.
        /// </summary>
        bool actionMenuIsUp = false;
        BaseEdit menuEdit; //control the action menu works on
        #endregion
        #region Attached
        /// <summary>
        /// Validates the pending editor once and then forgets it, so a repeated event does nothing.
        /// </summary>
        void actionMenuBtn_Click(object sender, EventArgs e)
        {
            if (focusedEdit != null)
            {
                focusedEdit.DoValidate();
                focusedEdit = null;

            }
        }

        void ControlSheet_ControlSettings(object sender, ControlSettingsEventArgs e)
        {
            //Take in updates
            GFSpeedCtrlSettings ss = e.GetSettings() as GFSpeedCtrlSettings;
            if (ss != null)
            {
                GFSpeedCtrlSettings s = ss;
                string value = null;
                if (focusedEdit != null)
                {
                    value = (string)focusedEdit.Tag;
                }
                // Passes the focused editor's Tag, or null when none, as the selected parameter.
                s.SetStringFromRegistry(value);
            }


            //Update Registry with edited values
            focusedEdit = null;
            // Nothing was edited since the last write or menu action, so the registry is left as
            // it is.
            if (!attached)
            {
                return;
            }
            actionMenuBtn_Click((BaseEdit)null);
        }
        /// <summary>
        /// Iterates throuhg controls in the control collection to find ones of 
        /// BaseEdit type. If they are registry-connected, it puts them in the 
        /// mapping. Also marks as focused the control whose key is
        /// contained in startVal.
        /// </summary>
        /// <param name="cc"></param>
        /// <param name="startVal"></param>
        void AttachControls(Control.ControlCollection cc,
            ref string startVal)
        {
            // Only direct children are scanned; an editor nested inside another container would
            // not be mapped.
            foreach (Control c in cc)
            {
                if (c is BaseEdit)
                {
                    if (string.IsNullOrEmpty(c.Tag as string))
                    {
                        continue;
                    }
                    attachedRegMappings[(BaseEdit)c] =
                        SpeedCtrlSettings.GetPropFields((string)c.Tag);

                    //If the starting value is specified, then
                    //set it. The last matching control wins.
                    if (startVal.Contains((string)c.Tag))
                    {
                        // Contains is a substring test on startVal; none of the four tags here is
                        // a substring of another, so each tag matches only its own editor.
                        focusedEdit = (BaseEdit)c;
                    }
                }
            }
        }
        void ControlSheet_ControlSettingsApplied(object sender, ControlSettingsEventArgs e)
        {
            //Updates the selected value
            string initVal = string.Empty;
            GFSpeedCtrlSettings s = e.GetSettings() as GFSpeedCtrlSettings;
            if (s != null)
            {
                initVal = SpeedCtrlSettings.GetSelectedList(s);
            }
            AttachControls(this.Controls, ref initVal);

            //Get references to the current GroupCommand
            sheetCollection = e.GetTag();
            sheetElementType = e.GetElementType();
            sheetGuid = e.GetGuid();

            //Refresh the registry
            Registry.GF.SpeedControls.GFAction.RefreshReads(sheetCollection.ResolveBaseDirectory(), sheetElementType, sheetGuid,
                    true, attachedRegMappings.Values.ToArray());
            GroupOrElementInfo details = sheetCollection.GetDetails(sheetElementType, sheetGuid);

            //Is the group command held in a master
            parentIsGroup = details.Parent != null;

            //READ in by registry.
            foreach (var pair in attachedRegMappings)
            {
                // Values are loaded before the handlers below are attached, so on the first
                // application this load does not raise AnyControl_EditValueChanged and leave a
                // pending write.
                pair.Key.EditValue = pair.Value.value;
                // Inherited values are shown read-only; read-only is what the menu treats as the
                // default state and what the write loop skips.
                pair.Key.Properties.ReadOnly = pair.Value.inherited;
            }

            //Set the event handlers of the attached controls.
            foreach (var pair in attachedRegMappings)
            {
                pair.Key.KeyPress += new KeyPressEventHandler(AnyControl_KeyPress);
                pair.Key.EditValueChanged += new EventHandler(AnyControl_EditValueChanged);
                if (pair.Key is ButtonEdit)
                {
                    ((ButtonEdit)pair.Key).ButtonPressed += new ButtonPressedEventHandler(AnyControl_ButtonPressed);
                }
            }
        }
        void AnyControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (actionMenuIsUp)
            {
                e.Handled = true;
                actionMenuIsUp = false;
            }
            menuEdit = (BaseEdit)sender;
            // Typing into a read-only editor unlocks it through the clear action. The keystroke
            // itself is swallowed, and the flag marks the next keypress handled before it is
            // cleared.
            if (menuEdit.Properties.ReadOnly)
            {
                clearBtn.PerformClick();
                e.Handled = actionMenuIsUp = true;
            }
        }
        void AnyControl_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // Only the Down button opens the menu; the plain spin button is ignored.
            if (e.Button.Kind != ButtonPredefines.Down)
            {
                return;
            }
            menuEdit = (BaseEdit)sender;
            bool isDefault = menuEdit.Properties.ReadOnly;

            //Enable/Disable actionMenu members
            inheritParentValueBtn.Enabled = parentIsGroup && !isDefault;
            // With a parent group, a read-only editor gets only Clear, and an editable one gets
            // Inherit and Restore.
            clearBtn.Enabled = parentIsGroup & isDefault;
            restoreParameterDefaultBtn.Enabled = parentIsGroup && !isDefault;

            //Get the location of where the control is.
            actionMenuPopup.ShowPopup(
                menuEdit.PointToScreen(new Point(menuEdit.Width, menuEdit.Height)));
        }

        void restoreParamaterDefaultBtn_Click(object sender, ItemClickEventArgs e)
        {
            focusedEdit = menuEdit;
            // Setting EditValue raises AnyControl_EditValueChanged and sets attached, so the flag
            // is reset afterwards; the cleared editor's value is then not copied into its
            // property.
            menuEdit.EditValue = null;
            attached = false;
            actionMenuBtn_Click((BaseEdit)null);
        }
        void inheritParentValueBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            focusedEdit = menuEdit;
            attached = false;
            // Passing menuEdit makes the write loop store that editor's property with inherited
            // set to true, and every other editable editor with it set to false.
            actionMenuBtn_Click(menuEdit);
        }

        void clearBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            focusedEdit = menuEdit;
            // Unlocking first lets the write loop include this editor, so its current value is
            // stored as its own value.
            menuEdit.Properties.ReadOnly = false;
            attached = false;
            actionMenuBtn_Click((BaseEdit)null);
        }
        void AnyControl_EditValueChanged(object sender, EventArgs e)
        {
            attached = true;
        }
        /// <summary>
        /// Rebuilds the property from the Tag for each editor that is not read-only and writes it,
        /// marking only the given editor, or none when null, as inherited.
        /// </summary>
        void actionMenuBtn_Click(BaseEdit focused)
        {
            foreach (var pair in attachedRegMappings)
            {
                if (!pair.Key.Properties.ReadOnly)
                {
                    RegistryProperty newReg = SpeedCtrlSettings.GetPropFields((string)pair.Key.Tag);
                    newReg.inherited = pair.Key == focused;
                    if (pair.Key is LookUpEdit || pair.Key is SpinEdit)
                    {
                        newReg.propType = PropType.Int;
                        // The value is copied only when EditValue is a boxed decimal; otherwise it
                        // stays as GetPropFields returned it.
                        if (pair.Key.EditValue is decimal)
                        {
                            newReg.value = pair.Key.EditValue;
                        }
                    }
                    else
                    {
                        newReg.propType = PropType.Text;
                        if (!string.IsNullOrWhiteSpace(pair.Key.Text))
                        {
                            newReg.value = pair.Key.Text;
                        }
                    }
                    // The final argument is true when the property ends up with no value.
                    Registry.GF.SpeedControls.GFAction.WriteReg(sheetCollection.ResolveBaseDirectory(), sheetElementType, sheetGuid,
                        newReg, newReg.value == null);
                }
            }
        }
        #endregion
    }
}
