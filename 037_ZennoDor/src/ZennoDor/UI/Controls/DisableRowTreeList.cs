/*
 * Extends a DevExpress tree list so that nodes can be marked as disabled through CheckNodeEnabled.
 * Its handlers build a NodeEnabledEventArgs for a node and raise the event. When DisableFocus is
 * set, a disabled node is kept from taking focus. Disabled nodes' cells are painted in a
 * skin-derived text color that UpdateStyle refreshes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraTreeList;

namespace ZennoDor.UI.Controls;

public class DisableRowTreeList : TreeList
{
    private Color _defaultForeColor = Color.Black;

    /// <summary>
    /// When false, focus checks are skipped and every node can take focus.
    /// </summary>
    private bool _disableFocus;

    [DefaultValue(false)]
    public bool DisableFocus
    {
        get
        {
            return _disableFocus;
        }
        set
        {
            _disableFocus = value;
        }
    }

    public event EventHandler<NodeEnabledEventArgs> CheckNodeEnabled;

    private void OnLoad(object e, EventArgs args)
    {
        UpdateStyle();
    }

    private void AttachedControlOnStyleChanged(object e, EventArgs args)
    {
        UpdateStyle();
    }

    public void UpdateStyle()
    {
        // Casts to EditorContainer to reach LookAndFeel, then takes the skin color under the
        // GridControl.Style key.
        Skin skin = CommonSkins.GetSkin((ISkinProvider)(object)((DevExpress.XtraEditors.Container.EditorContainer)this).LookAndFeel);
        _defaultForeColor = skin.Colors["GridControl.Style"];
    }

    private void OnBeforeFocusNode(object e, BeforeFocusNodeEventArgs args)
    {
        if (DisableFocus)
        {
            NodeEnabledEventArgs nodeEnabledEventArgs = new NodeEnabledEventArgs(args.Node);
            OnCheckNodeEnabled(e, nodeEnabledEventArgs);
            // A handler's false result stops the node from getting focus.
            args.CanFocus = nodeEnabledEventArgs.Enabled;
        }
    }

    private void OnGetCustomNodeCellStyle(object e, GetCustomNodeCellStyleEventArgs args)
    {
        NodeEnabledEventArgs nodeEnabledEventArgs = new NodeEnabledEventArgs(args.Node);
        OnCheckNodeEnabled(e, nodeEnabledEventArgs);
        // Only disabled nodes get the skin color; enabled ones keep their appearance.
        if (!nodeEnabledEventArgs.Enabled)
        {
            args.Appearance.ForeColor = _defaultForeColor;
        }
    }

    protected virtual void OnCheckNodeEnabled(object sender, NodeEnabledEventArgs e)
    {
        // Passes the incoming sender through rather than this tree list.
        this.CheckNodeEnabled?.Invoke(sender, e);
    }
}
