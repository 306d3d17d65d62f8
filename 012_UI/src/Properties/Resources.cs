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
	}
}
