/*
 * Dock panel with a ShowCaption switch, on by default, that its CustomDockLayout reads to decide
 * whether to draw a caption.
 */
using GarraTix;

using DevExpress.Utils;
using DevExpress.XtraBars.Docking;


namespace ZennoDor
{
	public class CustomDockPanel : DevExpress.XtraBars.Docking.DockPanel
	{
		public										CustomDockPanel( ) : this( false, DockingStyle.Float, null )
		{
		}

		public										CustomDockPanel( bool createControlContainer, DockingStyle dock, DockManager dockManager ) :
													base( createControlContainer, dock, dockManager )
		{
			// Replaces the base layout so that HasCaption takes ShowCaption into account.
			CustomLayout															= new CustomDockLayout( dock, this );
		}

		private bool								m_showCaption							= true;

		public bool									ShowCaption
		{
			get
			{
				return m_showCaption;
			}

			set
			{
				// The layout is invalidated only on a real change, so setting the same value
				// causes no redraw.
				if( m_showCaption != value )
				{
					m_showCaption													= value;
					CustomLayout.InvalidateLayout( );
				}
			}
		}

		private CustomDockLayout					CustomLayout
		{
			get
			{
				// This is null if Layout is later replaced by another layout type.
				return Layout as CustomDockLayout;
			}

			set
			{
				Layout																= value;
			}
		}
	}
}
