/*
 * Sign-in start element that, when CallNextForm runs, builds a SchemeUserRightsManagerElement from
 * the data loader and passes it on through OnGoToNextElement.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ZennoDor.UI.StartForm;
using ServerProtocol.Universal;

namespace ZennoDor.UI.SchemeUserRightsManager
{
    public class SchemeUserRightsManagerAuthElement : AuthStartElementBase
    {
        private IContainer components = null;

        public SchemeUserRightsManagerAuthElement() : base()
        {
            InitializeComponent();
        }

        protected override void CallNextForm(IDataLoader dataLoader)
        {
            // When called off the UI thread, the method re-enters itself through Invoke so the
            // next element is created on the UI thread, then returns so the body does not run
            // twice.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => CallNextForm(dataLoader)));
                return;
            }

            var form = new SchemeUserRightsManagerElement(dataLoader);
            this.OnGoToNextElement(new StartElementEventArgs(form));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
        }

        #endregion
    }
}
