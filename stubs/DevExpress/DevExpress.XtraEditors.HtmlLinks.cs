// Stand-in (DevExpress is not served by NuGet here): a label's HTML links and a form's client-size limits,
// as 037's HtmlXtraMessageBox uses them. No HTML is drawn: a click on a label whose HTML text holds a link
// (<href=target>) raises HyperlinkClick with the first link's target.
using System;
using System.Drawing;
using System.Text.RegularExpressions;

namespace DevExpress.XtraEditors
{
	public partial class LabelControl
	{
		private static readonly Regex hrefTag = new Regex(@"<href\s*=\s*([^>]*)>", RegexOptions.IgnoreCase);

		public event DevExpress.Utils.HyperlinkClickEventHandler HyperlinkClick;

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			if (HyperlinkClick == null || !AllowHtmlString || Text == null)
				return;
			Match link = hrefTag.Match(Text);
			if (link.Success)
				HyperlinkClick(this, new DevExpress.Utils.HyperlinkClickEventArgs { Text = Text, Link = link.Groups[1].Value.Trim().Trim('"', '\'') });
		}
	}

	public partial class XtraForm
	{
		/// <summary>The smallest client area (the form's MinimumSize with its borders added); empty for none.</summary>
		public Size MinimumClientSize
		{
			get => MinimumSize.IsEmpty ? Size.Empty : ClientSizeOf(MinimumSize);
			set => MinimumSize = value.IsEmpty ? Size.Empty : SizeFromClientSize(value);
		}

		/// <summary>The largest client area (the form's MaximumSize with its borders added); empty for none.</summary>
		public Size MaximumClientSize
		{
			get => MaximumSize.IsEmpty ? Size.Empty : ClientSizeOf(MaximumSize);
			set => MaximumSize = value.IsEmpty ? Size.Empty : SizeFromClientSize(value);
		}

		private Size ClientSizeOf(Size formSize)
		{
			Size borders = SizeFromClientSize(Size.Empty);
			return new Size(formSize.Width - borders.Width, formSize.Height - borders.Height);
		}
	}
}
