/*
 * Extends a DevExpress tree list so that subscribers can mark single nodes as disabled. For cell
 * styling, for editor opening and, when DisableFocus is set, for focus changes, it builds a
 * NodeEnabledEventArgs that starts enabled and raises CheckNodeEnabled. It then greys the node's
 * text, cancels the editor or refuses focus. The grey colour starts as the system gray-text colour
 * and is replaced from the current skin when the list's Enabled or Visible state changes or a
 * caller runs UpdateStyle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.Controls
{
    public class DisableRowTreeList : TreeList
    {
        /// <summary>
        /// Null until the first subscriber; until then OnCheckNodeEnabled returns early and every
        /// node counts as enabled.
        /// </summary>
        private EventHandler<NodeEnabledEventArgs> vCheckNodeEnabledEvent;

        /// <summary>
        /// While false, disabled nodes can still be focused; only editing and colouring are
        /// affected.
        /// </summary>
        private bool vDisableFocus;
        private Color vUnenabledForeColor = SystemColors.GrayText;


        public DisableRowTreeList()
        {
            // Skipping the wiring in design mode means user handlers are never called inside the
            // designer.
            if( DesignMode ) return;
            EnabledChanged += EventEnabledChanged;
            VisibleChanged += EventVisibleChanged;
            BeforeFocusNode += eBeforeFocusNode;
            ShowingEditor += eShowingEditor;
            NodeCellStyle += eGetNodeCellStyle;
        }


        public event EventHandler<NodeEnabledEventArgs> CheckNodeEnabled
        {
            add
            {
                // Lock-free add: a snapshot is combined with the handler, and the result is stored
                // only if no other thread changed the field; otherwise the loop retries.
                var handler = vCheckNodeEnabledEvent;
                EventHandler<NodeEnabledEventArgs> objA;
                do
                {
                    objA = handler;
                    var handler2 = (EventHandler<NodeEnabledEventArgs>)Delegate.Combine( objA, value );
                    handler = System.Threading.Interlocked.CompareExchange( ref vCheckNodeEnabledEvent, handler2, objA );
                }
                while( handler != objA );
            }
            remove
            {
                var handler = vCheckNodeEnabledEvent;
                EventHandler<NodeEnabledEventArgs> objA;
                do
                {
                    objA = handler;
                    var handler2 = (EventHandler<NodeEnabledEventArgs>)Delegate.Remove( objA, value );
                    handler = System.Threading.Interlocked.CompareExchange( ref vCheckNodeEnabledEvent, handler2, objA );
                }
                while( handler != objA );
            }
        }


        [DefaultValue(false)]
        public bool DisableFocus
        {
            get => vDisableFocus;
            set => vDisableFocus = value;
        }


        private void EventEnabledChanged( object sender, EventArgs e )
        {
            UpdateStyle();
        }


        private void EventVisibleChanged( object sender, EventArgs e )
        {
            UpdateStyle();
        }


        /// <summary>
        /// Public so that callers can reload the dim colour themselves, since no handler here
        /// listens for skin changes.
        /// </summary>
        public void UpdateStyle()
        {
            Skin skin = CommonSkins.GetSkin( LookAndFeel );
            vUnenabledForeColor = skin.Colors.GetColor( "<unreadable>" );
        }


        private void eBeforeFocusNode( object sender, BeforeFocusNodeEventArgs e )
        {
            if( DisableFocus )
            {
                // The node about to receive focus is checked, not the current one; Enabled false
                // sets CanFocus to false, so focus does not move to it.
                var args = new NodeEnabledEventArgs( e.Node );
                OnCheckNodeEnabled( sender, args );

                e.CanFocus = args.Enabled;
            }
        }


        private void eShowingEditor( object sender, CancelEventArgs e )
        {
            // Editors open on the focused node, so that node is checked; a handler clearing
            // Enabled cancels the edit.
            var args = new NodeEnabledEventArgs( FocusedNode );
            OnCheckNodeEnabled( sender, args );

            e.Cancel = !args.Enabled;
        }


        private void eGetNodeCellStyle( object sender, GetCustomNodeCellStyleEventArgs e )
        {
            var args = new NodeEnabledEventArgs( e.Node );
            // Called for each node cell as it is styled, so the dimming is applied cell by cell
            // and handlers must be cheap.
            OnCheckNodeEnabled( sender, args );

            if( !args.Enabled ) e.Appearance.ForeColor = vUnenabledForeColor;
        }


        /// <summary>
        /// Passes on the sender it was given rather than this, and copies the delegate first so a
        /// concurrent unsubscribe cannot null it mid-call.
        /// </summary>
        protected virtual void OnCheckNodeEnabled( object sender, NodeEnabledEventArgs e )
        {
            var handler = vCheckNodeEnabledEvent;
            if( handler == null ) return;
            handler( sender, e );
        }
    }


    public class NodeEnabledEventArgs : NodeEventArgs
    {
        private bool vEnabled;


        public NodeEnabledEventArgs( TreeListNode node )
            :
                base( node )
        {
            // Nodes start enabled and are restricted only if some handler clears the flag.
            vEnabled = true;
        }


        public bool Enabled { get => vEnabled; set => vEnabled = value; }
    }
}
