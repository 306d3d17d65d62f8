// The resource set of 012 (RennoNo.UI.Properties.Resources), which the code reads but does not hold: its
// images are blank placeholders (Properties/Resources.resx).
namespace RennoNo.UI.Properties
{
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		internal static global::System.Resources.ResourceManager ResourceManager
			=> resourceMan ??= new global::System.Resources.ResourceManager("RennoNo.UI.Properties.Resources", typeof(Resources).Assembly);

		internal static global::System.Drawing.Bitmap Information => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Information");

		// the module's bar: the sign-in button (16x16), the users' menu and the tachograph loading button (32x32)
		internal static global::System.Drawing.Bitmap Login => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Login");

		internal static global::System.Drawing.Bitmap Users => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Users");

		internal static global::System.Drawing.Bitmap TachoLoad => (global::System.Drawing.Bitmap)ResourceManager.GetObject("TachoLoad");

		// the photo tab's bar buttons (16x16; list, download and stop are vector images)
		internal static global::DevExpress.Utils.Svg.SvgImage RefreshBlack => global::DevExpress.Utils.Svg.SvgImage.FromStream(new global::System.IO.MemoryStream((byte[])ResourceManager.GetObject("RefreshBlack")));

		internal static global::DevExpress.Utils.Svg.SvgImage Download => global::DevExpress.Utils.Svg.SvgImage.FromStream(new global::System.IO.MemoryStream((byte[])ResourceManager.GetObject("Download")));

		internal static global::DevExpress.Utils.Svg.SvgImage Stop => global::DevExpress.Utils.Svg.SvgImage.FromStream(new global::System.IO.MemoryStream((byte[])ResourceManager.GetObject("Stop")));

		internal static global::System.Drawing.Bitmap CheckAll => (global::System.Drawing.Bitmap)ResourceManager.GetObject("CheckAll");

		internal static global::System.Drawing.Bitmap UncheckAll => (global::System.Drawing.Bitmap)ResourceManager.GetObject("UncheckAll");

		internal static global::System.Drawing.Bitmap Ok => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Ok");

		// the servers' explorer: its tree's icons (16x16) and its status and navigation buttons' vector images
		internal static global::System.Drawing.Icon ExplorerServers => (global::System.Drawing.Icon)ResourceManager.GetObject("ExplorerServers");

		internal static global::System.Drawing.Icon ExplorerServer => (global::System.Drawing.Icon)ResourceManager.GetObject("ExplorerServer");

		internal static global::System.Drawing.Icon ExplorerUser => (global::System.Drawing.Icon)ResourceManager.GetObject("ExplorerUser");

		internal static global::System.Drawing.Icon ExplorerDevice => (global::System.Drawing.Icon)ResourceManager.GetObject("ExplorerDevice");

		internal static global::System.Drawing.Icon ExplorerFolder => (global::System.Drawing.Icon)ResourceManager.GetObject("ExplorerFolder");

		internal static global::System.Drawing.Icon ExplorerFile => (global::System.Drawing.Icon)ResourceManager.GetObject("ExplorerFile");

		internal static global::System.Drawing.Icon ExplorerTick => (global::System.Drawing.Icon)ResourceManager.GetObject("ExplorerTick");

		internal static global::System.Drawing.Icon ExplorerCross => (global::System.Drawing.Icon)ResourceManager.GetObject("ExplorerCross");

		internal static global::System.Drawing.Icon ExplorerWarning => (global::System.Drawing.Icon)ResourceManager.GetObject("ExplorerWarning");

		internal static global::DevExpress.Utils.Svg.SvgImage StatusRed => global::DevExpress.Utils.Svg.SvgImage.FromStream(new global::System.IO.MemoryStream((byte[])ResourceManager.GetObject("StatusRed")));

		internal static global::DevExpress.Utils.Svg.SvgImage StatusGreen => global::DevExpress.Utils.Svg.SvgImage.FromStream(new global::System.IO.MemoryStream((byte[])ResourceManager.GetObject("StatusGreen")));

		internal static global::DevExpress.Utils.Svg.SvgImage StatusGrey => global::DevExpress.Utils.Svg.SvgImage.FromStream(new global::System.IO.MemoryStream((byte[])ResourceManager.GetObject("StatusGrey")));

		internal static global::DevExpress.Utils.Svg.SvgImage Back => global::DevExpress.Utils.Svg.SvgImage.FromStream(new global::System.IO.MemoryStream((byte[])ResourceManager.GetObject("Back")));

		internal static global::DevExpress.Utils.Svg.SvgImage Forward => global::DevExpress.Utils.Svg.SvgImage.FromStream(new global::System.IO.MemoryStream((byte[])ResourceManager.GetObject("Forward")));

		internal static global::DevExpress.Utils.Svg.SvgImage Up => global::DevExpress.Utils.Svg.SvgImage.FromStream(new global::System.IO.MemoryStream((byte[])ResourceManager.GetObject("Up")));

		internal static global::DevExpress.Utils.Svg.SvgImage Refresh => global::DevExpress.Utils.Svg.SvgImage.FromStream(new global::System.IO.MemoryStream((byte[])ResourceManager.GetObject("Refresh")));

		internal static global::DevExpress.Utils.Svg.SvgImage Cancel => global::DevExpress.Utils.Svg.SvgImage.FromStream(new global::System.IO.MemoryStream((byte[])ResourceManager.GetObject("Cancel")));
	}
}
