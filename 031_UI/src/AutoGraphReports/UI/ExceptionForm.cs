/*
 * Shows an exception in a fixed-size tool window: the upper memo holds the message, the lower one
 * the stack trace, and the Ok button closes the form. The parameterless constructor leaves both
 * memos empty; the Exception overload fills them once, right after the designer-built controls
 * exist.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace AutoGraphReports.UI
{
    public class ExceptionForm : XtraForm
    {
        private System.ComponentModel.IContainer components;
        private MemoEdit memoControl;
        private MemoEdit memoException;
        private LabelControl pbTextEx;
        private LabelControl pbTextFull;
        private SimpleButton buOk;

        #region Operations
        //***********************************************************************
        public ExceptionForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        //***********************************************************************
        public ExceptionForm( Exception ex )
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Prefers the inner exception but looks only one level down: if the inner exception
            // itself wraps another, the message shown is the inner one's, not the innermost. A
            // null ex throws here.
            memoControl.Text = (ex.InnerException ?? ex).Message;
            // Takes the trace from the same exception as the message, so both memos describe one
            // object.
            memoException.Text = (ex.InnerException ?? ex).StackTrace;
        }
        #endregion
        //***********************************************************************

        //***********************************************************************
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only on explicit disposal, not from the finalizer
            // path.
            if( disposing )
            {
                if( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        //***********************************************************************
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.memoControl = new DevExpress.XtraEditors.MemoEdit();
            this.memoException = new DevExpress.XtraEditors.MemoEdit();
            this.pbTextEx = new DevExpress.XtraEditors.LabelControl();
            this.pbTextFull = new DevExpress.XtraEditors.LabelControl();
            this.buOk = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.memoControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoException.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // memoControl
            // 
            this.memoControl.Location = new System.Drawing.Point( 12, 30 );
            this.memoControl.Name = "memoControl";
            this.memoControl.Size = new System.Drawing.Size( 637, 114 );
            this.memoControl.TabIndex = 0;
            // 
            // memoException
            // 
            this.memoException.Location = new System.Drawing.Point( 12, 169 );
            this.memoException.Name = "memoException";
            this.memoException.Size = new System.Drawing.Size( 637, 200 );
            this.memoException.TabIndex = 1;
            // 
            // pbTextEx
            // 
            this.pbTextEx.Location = new System.Drawing.Point( 12, 11 );
            this.pbTextEx.Name = "pbTextEx";
            this.pbTextEx.Size = new System.Drawing.Size( 73, 13 );
            this.pbTextEx.TabIndex = 2;
            this.pbTextEx.Text = "Exception ->";
            // 
            // pbTextFull
            // 
            this.pbTextFull.Location = new System.Drawing.Point( 12, 150 );
            this.pbTextFull.Name = "pbTextFull";
            this.pbTextFull.Size = new System.Drawing.Size( 58, 13 );
            this.pbTextFull.TabIndex = 3;
            this.pbTextFull.Text = "Stack trace";
            // 
            // buOk
            // 
            this.buOk.Location = new System.Drawing.Point( 556, 377 );
            this.buOk.Name = "buOk";
            this.buOk.Size = new System.Drawing.Size( 93, 23 );
            this.buOk.TabIndex = 4;
            this.buOk.Text = "Ok";
            this.buOk.Click += new System.EventHandler( this.buOk_Click );
            // 
            // ExceptionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size( 661, 412 );
            this.Controls.Add( this.buOk );
            this.Controls.Add( this.pbTextFull );
            this.Controls.Add( this.pbTextEx );
            this.Controls.Add( this.memoException );
            this.Controls.Add( this.memoControl );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExceptionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Error occurred";
            ((System.ComponentModel.ISupportInitialize)(this.memoControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoException.Properties)).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();

        }
        #endregion
        //***********************************************************************
        private void buOk_Click( object sender, EventArgs e )
        {
            // Closing is the whole action; no DialogResult is set.
            Close();
        }
        //***********************************************************************
    }
}
//***************************************************************************
//***************************************************************************
