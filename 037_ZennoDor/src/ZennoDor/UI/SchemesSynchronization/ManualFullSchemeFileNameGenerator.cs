/*
 * Replaces the global schemes and desktop folders with directories fixed at construction;
 * everything else comes from FullSchemeFileNameGenerator.
 */
namespace ZennoDor.UI.SchemesSynchronization
{
	public class ManualFullSchemeFileNameGenerator : FullSchemeFileNameGenerator
	{
		#region Properties

		public override string SchemesDir
		{
			get
			{
				return schemesDir;
			}
		}

		public override string DesktopDir
		{
			get
			{
				return desktopDir;
			}
		}

		#endregion

		#region Fields

		private readonly string schemesDir;
		private readonly string desktopDir;

		#endregion

		#region Constructor

		/// <summary>
		/// Uses one directory for both schemes and desktops.
		/// </summary>
		public ManualFullSchemeFileNameGenerator(string path)
			: this(path, path)
		{
		}

		public ManualFullSchemeFileNameGenerator(string schemesDir, string desktopDir)
		{
			this.schemesDir = schemesDir;
			this.desktopDir = desktopDir;
		}

		#endregion
	}
}
