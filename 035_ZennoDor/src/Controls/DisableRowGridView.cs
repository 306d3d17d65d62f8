/*
 * Extends a DevExpress grid view so that subscribers can mark single rows as disabled. Whenever
 * the view asks for a row style, a cell style or whether to open an editor, it builds a
 * RowEnabledEventArgs that starts enabled and raises CheckRowEnabled so handlers can clear the
 * flag. It then greys the text or cancels the edit. The grey colour is kept in a field that
 * UpdateStyle reloads from the current skin when the view is attached to a control, or when that
 * control's Enabled or Visible state changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace ZennoDor.Controls
{
    public class DisableRowGridView : GridView
    {
        /// <summary>
        /// Starts as plain gray, so rows are dimmed even before UpdateStyle has read a skin colour.
        /// </summary>
        private Color vUnenabledForeColor = Color.Gray;

        /// <summary>
        /// Backing delegate for CheckRowEnabled; while it is null, OnCheckRowEnabled returns early
        /// and every row stays enabled.
        /// </summary>
        private EventHandler<RowEnabledEventArgs> vCheckRowEnabledEvent;


        public DisableRowGridView()
        {
            // In design mode no handlers are attached, so the designer never dims or locks rows.
            if( DesignMode ) return;
            ShowingEditor += eShowingEditor;
            RowStyle += eRowStyle;
            RowCellStyle += eRowCellStyle;
        }


        public event EventHandler<RowEnabledEventArgs> CheckRowEnabled
        {
            add
            {
                // Lock-free subscribe: the handler is combined onto a snapshot, which is published
                // only if the field still holds that snapshot; otherwise the loop retries with the
                // value CompareExchange returned.
                var handler = vCheckRowEnabledEvent;
                EventHandler<RowEnabledEventArgs> objA;
                do
                {
                    objA = handler;
                    var handler2 = (EventHandler<RowEnabledEventArgs>)Delegate.Combine( objA, value );
                    handler = System.Threading.Interlocked.CompareExchange( ref vCheckRowEnabledEvent, handler2, objA );
                }
                while( handler != objA );
            }
            remove
            {
                var handler = vCheckRowEnabledEvent;
                EventHandler<RowEnabledEventArgs> objA;
                do
                {
                    objA = handler;
                    var handler2 = (EventHandler<RowEnabledEventArgs>)Delegate.Remove( objA, value );
                    handler = System.Threading.Interlocked.CompareExchange( ref vCheckRowEnabledEvent, handler2, objA );
                }
                while( handler != objA );
            }
        }


        /// <summary>
        /// Moves the Enabled and Visible subscriptions from the old control to the new one, so a
        /// detached control no longer restyles this view, then reloads the colour.
        /// </summary>
        protected override void OnGridControlChanged( GridControl prevControl )
        {
            if( !DesignMode )
            {
                if( prevControl != null )
                {
                    prevControl.EnabledChanged -= eEnabledChanged;
                    prevControl.VisibleChanged -= eVisibleChanged;
                }

                if( GridControl != null )
                {
                    GridControl.EnabledChanged += eEnabledChanged;
                    GridControl.VisibleChanged += eVisibleChanged;
                }

                UpdateStyle();
            }

            base.OnGridControlChanged( prevControl );
        }


        private void eEnabledChanged( object sender, EventArgs e )
        {
            UpdateStyle();
        }


        private void eVisibleChanged( object sender, EventArgs e )
        {
            UpdateStyle();
        }


        private void UpdateStyle()
        {
            Skin skin = CommonSkins.GetSkin( LookAndFeel );
            // The colour is looked up by name in the colour table of the skin for this view's
            // LookAndFeel.
            vUnenabledForeColor = skin.Colors.GetColor( "<unreadable>" );
        }


        private void eShowingEditor( object sender, CancelEventArgs e )
        {
            // The focused row is checked because its editor is the one about to open; if a handler
            // sets Enabled to false, the edit is cancelled.
            var args = new RowEnabledEventArgs( FocusedRowHandle );
            OnCheckRowEnabled( args );

            e.Cancel = !args.Enabled;
        }


        private void eRowStyle( object sender, RowStyleEventArgs e )
        {
            // Row and cell styles run the same check, so handlers are called on every style
            // request and must be cheap and free of side effects.
            var args = new RowEnabledEventArgs( e.RowHandle );
            OnCheckRowEnabled( args );

            if( !args.Enabled ) e.Appearance.ForeColor = vUnenabledForeColor;
        }


        private void eRowCellStyle( object sender, RowCellStyleEventArgs e )
        {
            var args = new RowEnabledEventArgs( e.RowHandle );
            OnCheckRowEnabled( args );

            if( !args.Enabled ) e.Appearance.ForeColor = vUnenabledForeColor;
        }


        /// <summary>
        /// The delegate is copied to a local before the null test, so an unsubscribe on another
        /// thread cannot empty it between the check and the call.
        /// </summary>
        protected virtual void OnCheckRowEnabled( RowEnabledEventArgs e )
        {
            var handler = vCheckRowEnabledEvent;
            if( handler == null ) return;
            handler( this, e );
        }
    }


    public class RowEnabledEventArgs : RowEventArgs
    {
        private bool vEnabled;


        public RowEnabledEventArgs( int rowHandle )
            :
                base( rowHandle )
        {
            // Rows start enabled and change only if a handler opts them out; with several
            // handlers, the value left by the last one to run decides.
            vEnabled = true;
        }


        public bool Enabled { get => vEnabled; set => vEnabled = value; }
    }
}
