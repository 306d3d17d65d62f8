/*
 * Dock layout for CustomDockPanel that hides the caption of a docked panel whose ShowCaption is
 * false, while floating panels keep theirs. It also returns the manager typed as CustomDockManager
 * and lets the panel force a redraw.
 */
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking.Helpers;

using System.Drawing;

namespace ZennoDor
{
	public class CustomDockLayout : DockLayout
	{

		public CustomDockLayout( DockingStyle dock, DockPanel panel ) : base( dock, panel )
		{
		}

		public CustomDockLayout( DockingStyle dock, Size size, DockPanel panel ) : base( dock, size, panel )
		{
		}

		#region Переопределение методов

		protected override bool						HasCaption
		{
			get
			{
				// A caption shows only if the panel allows it or floats, and the base layout also
				// wants one; for example, ShowCaption false and docked left gives no caption.
				return (((CustomDockPanel)OwnerPanel).ShowCaption || this.DockingMode == DockingStyle.Float) && base.HasCaption;
			}
		}

		#endregion

		public CustomDockManager					DockManager
		{
			get
			{
				// This is null when the manager is not a CustomDockManager.
				return base.DockManager as CustomDockManager;
			}
		}

		internal void								InvalidateLayout( )
		{
			InvalidateCore( );
		}
	}
}
