/*
 * Dock manager that creates every new panel as a CustomDockPanel, so that panel's custom layout
 * and ShowCaption switch apply.
 */
using DevExpress.XtraBars.Docking;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZennoDor
{
	public class CustomDockManager : DevExpress.XtraBars.Docking.DockManager
	{
		public										CustomDockManager( )
		{
		}

		public										CustomDockManager( ContainerControl form ) : base( form )
		{
		}

		public										CustomDockManager( IContainer container ) : base( container )
		{
		}

		public Rectangle							GetScreenDockingBounds( )
		{
			return base.GetScreenDockingBounds( );
		}

		/// <summary>
		/// CustomDockLayout casts OwnerPanel to CustomDockPanel, so panels created here must stay
		/// of that type.
		/// </summary>
		protected override DockPanel				CreateDockPanel( DockingStyle dock, bool createControlContainer )
		{
			return new CustomDockPanel( createControlContainer, dock, this );
		}

	}
}
