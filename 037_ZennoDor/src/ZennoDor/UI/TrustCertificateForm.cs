/*
 * Asks the user how to treat an X.509 certificate. On load, the label shows the chain's status
 * messages. Each of the three buttons stores its choice in Result and closes the form, so callers
 * read Result after closing; any other close leaves Result at its default.
 */
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace ZennoDor.UI
{
	public partial class TrustCertificateForm : DevExpress.XtraEditors.XtraForm
	{
		private readonly X509Certificate _certificate;
		private readonly X509Chain _chain;

		public TrustCertificateResult Result
		{
			get;
			set;
		}

		/// <summary>
		/// Obsolete with error set, so callers must use the constructor below; without a chain,
		/// Load would have nothing to read.
		/// </summary>
		[System.Obsolete("Используй конструктор с параметрами", true)]
		public TrustCertificateForm()
		{
			InitializeComponent();
		}
		public TrustCertificateForm(X509Certificate certificate, X509Chain chain)
		{
			InitializeComponent();

			_certificate = certificate;
			_chain = chain;
		}

		private void TrustCertificateForm_Load(object sender, System.EventArgs e)
		{
			// Joins the status texts with no separator; an empty ChainStatus leaves the label
			// blank.
			_label.Text = string.Concat(_chain.ChainStatus.Select(x => x.StatusInformation));
		}

		private void ButtonTrusted_Click(object sender, System.EventArgs e)
		{
			Result = TrustCertificateResult.Trusted;
			Close();
		}
		private void TrustCertificateForm_Invalid_Click(object sender, System.EventArgs e)
		{
			Result = TrustCertificateResult.TemporarilyTrusted;
			Close();
		}

		private void ButtonRejected_Click(object sender, System.EventArgs e)
		{
			Result = TrustCertificateResult.Rejected;
			Close();
		}
	}
}
