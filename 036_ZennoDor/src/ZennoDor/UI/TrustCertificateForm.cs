/*
 * Shows a certificate chain's status messages and lets the user choose how to treat the
 * certificate. When the form loads, the messages fill the error label. Each of three buttons
 * stores a TrustCertificateResult in Result and closes the form, so callers read Result once the
 * form has closed. If the form is closed any other way, Result keeps its default value.
 */
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using DevExpress.XtraEditors;

namespace ZennoDor.UI
{
    public partial class TrustCertificateForm : XtraForm
    {
        private readonly X509Certificate certificate;
        private readonly X509Chain chain;

        public TrustCertificateResult Result { get; set; }

        /// <summary>
        /// Passing true makes any call to this constructor a compile error; it would also leave
        /// chain unset.
        /// </summary>
        [Obsolete("Используй конструктор с параметрами", true)]
        public TrustCertificateForm()
        {
            InitializeComponent();
        }

        public TrustCertificateForm(X509Certificate certificate, X509Chain chain)
        {
            InitializeComponent();
            this.certificate = certificate;
            this.chain = chain;
        }

        private void UpdateUI(object sender, EventArgs e)
        {
            // The messages are joined with no separator between them, and an empty ChainStatus
            // leaves the label empty.
            certificateErrorLabel.Text = string.Concat(chain.ChainStatus.Select(v => v.StatusInformation));
        }

        private void trustButton_Click(object sender, EventArgs e)
        {
            Result = TrustCertificateResult.Trusted;
            Close();
        }

        private void temporarilyTrustButton_Click(object sender, EventArgs e)
        {
            Result = TrustCertificateResult.TemporarilyTrusted;
            Close();
        }

        private void rejectButton_Click(object sender, EventArgs e)
        {
            Result = TrustCertificateResult.Rejected;
            Close();
        }
    }
}
