using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarraTix;
using DevExpress.XtraTreeList;

namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    public partial class GroupEditingPropertiesControl
    {
        // The tree's keys (as 037's twin): Insert moves the focus past the last row, Delete clears the selected values.
        private void OnTreeKeyDown(object sender, KeyEventArgs e)
        {
            TreeList tree = (TreeList)sender;
            switch (e.KeyCode)
            {
                case Keys.Insert:
                    tree.Selection.Clear();
                    e.Handled = true;
                    tree.FocusedNode = tree.GetNodeByVisibleIndex(deviceProperties.Count);
                    break;
                case Keys.Delete:
                    ClearSelectedValues(tree);
                    e.Handled = true;
                    break;
            }
        }

        // No file holds what the header drawing adds (the elements form's handler of the same event is empty too):
        // the headers keep their default drawing.
        private void OnCustomDrawColumnHeader(object sender, CustomDrawColumnHeaderEventArgs e)
        {
        }

        /// <summary>Finds the table rows of the device chosen in a row's device look-up (their type goes to the row).</summary>
        private sealed class LookUpValueMatcher
        {
            public TreeListLookUpEdit LookUp;
            public TableDeviceProperty Target;

            public bool MatchesLookUpValue(TableDeviceProperty property) => Equals(property.ID, LookUp.EditValue);
        }
    }

    public partial class TableDeviceProperty
    {
        // A table row under the names the group editor's tree load reads: the devices it stands for (its own), and its
        // table item's period (UTC), value and the row's type.
        public IList<Guid> DevicePelriMex => new[] { ID };
        public DateTime? startDT => tableItem?.startDT;
        public DateTime? endDT => tableItem?.endDT;
        public object value => Value;
        public PropType type => Type;
    }
}
