using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using GarraTix.UI;
using ZennoDor.Modules.ValuesIndicator;

namespace ZennoDor.UI.Modules.ValuesIndicator
{
	public struct LeveledProgressBarSegment
	{
		public LeveledProgressBarSegment(Color color, int count)
		{
			this.Brush = new SolidBrush( Color.FromArgb( 128, color ) );
			this.Count = count;
		}

		public Brush Brush;
		public int Count;
	}

#if ZENNODOR037 // 036 holds RepositoryItemLeveledProgressBar: built from there
	[UserRepositoryItem( "Register" )]
	public class RepositoryItemLeveledProgressBar : RepositoryItemProgressBar
	{
		internal const string TypeName = "LeveledProgressBar";

		static RepositoryItemLeveledProgressBar()
		{
			RegisterCustomEdit();
		}

		LeveledProgressBarSegment[] _Segments = new[]
		                                        {
			                                        new LeveledProgressBarSegment( Color.FromArgb( 0, 255, 0 ), 3 ),
			                                        new LeveledProgressBarSegment( Color.Yellow, 3 ),
			                                        new LeveledProgressBarSegment( Color.OrangeRed, 3 )
		                                        };
		
		public LeveledProgressBarSegment[] Segments
		{
			get
			{
				return this._Segments;
			}
			set
			{
				if( value != null )
				{
					this._Segments = value;
				}
			}
		}

		bool _DoubleSided = false;
		[DefaultValue( false )]
		public bool DoubleSided
		{
			get
			{
				return this._DoubleSided;
			}
			set
			{
				this._DoubleSided = value;
			}
		}

		int _Min = -10;
		[DefaultValue( -10 )]
		public int Min
		{
			get
			{
				return this._Min;
			}
			set
			{
				this._Min = value;
			}
		}

		int _Max = 10;
		[DefaultValue( 10 )]
		public int Max
		{
			get
			{
				return this._Max;
			}
			set
			{
				this._Max = value;
			}
		}

		public static void RegisterCustomEdit()
		{
			EditorRegistrationInfo.Default.Editors. Add( 
				new EditorClassInfo(
					TypeName,
					typeof( LeveledProgressBar ),
					typeof( RepositoryItemLeveledProgressBar ),
					typeof( ProgressBarViewInfo ),
					new LeveledProgressBarPainter(),
					true,
					null,
					typeof( DevExpress.Accessibility.ProgressBarAccessible )
				)
			);
		}

		public override void Assign( RepositoryItem item )
		{
			base.Assign( item );
			
			RepositoryItemLeveledProgressBar chk = item as RepositoryItemLeveledProgressBar;
			
			if( chk == null )
			{
				return;
			}
			
			this.Segments = chk.Segments;
			this.Min = chk.Min;
			this.Max = chk.Max;
			this.DoubleSided = chk.DoubleSided;
		}

		public override string EditorTypeName
		{
			get
			{
				return TypeName;
			}
		}
	}
#endif

#if ZENNODOR037 // 036 holds LeveledProgressBar: built from there
	public class LeveledProgressBar : ProgressBarControl
	{
		static LeveledProgressBar()
		{
			RepositoryItemLeveledProgressBar.RegisterCustomEdit();
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public new RepositoryItemLeveledProgressBar Properties
		{
			get
			{
				return base.Properties as RepositoryItemLeveledProgressBar;
			}
		}

		public override string EditorTypeName
		{
			get
			{
				return "LeveledProgressBar";
			}
		}
	}
#endif

#if ZENNODOR037 // 036 holds LeveledProgressBarPainter: built from there
	public partial class LeveledProgressBarPainter : ProgressBarPainter
	{
		private const float LineHalfWidth = 1.0F; // Ширина линии, от центра

		protected override void DrawContent( ControlGraphicsInfoArgs info )
		{
			ProgressBarBaseViewInfo vi = (ProgressBarBaseViewInfo)info.ViewInfo;
			RepositoryItemLeveledProgressBar editor = (RepositoryItemLeveledProgressBar)vi.Item;
			int fMaxCount = editor.Segments.Sum( ( segment ) => segment.Count );
			Rectangle rect = vi.ProgressBounds;

			if( ( rect.X - vi.Bounds.X ) <= 1 )
			{
				rect = new Rectangle( rect.X + 1, rect.Y + 1, rect.Width - 1, rect.Height - 2 );
			}
			else
			{
				rect = new Rectangle( rect.X, rect.Y + 1, rect.Width, rect.Height - 2 );
			}

			info.ViewInfo.BeginPaint();
			
			if( editor.DoubleSided )
			{
				drawDoubleSided( info, rect, fMaxCount, editor, vi.ProgressInfo.Percent );
			}
			else
			{
				drawSingleSided( info, rect, fMaxCount, editor, vi.ProgressInfo.Percent );
			}

			DrawString( info, TextOrientation.Horizontal );
			info.ViewInfo.EndPaint();

			void drawDoubleSided( GraphicsInfoArgs args, Rectangle bounds, int segmentCount, RepositoryItemLeveledProgressBar item, float percent )
			{
				int max = item.Max;
				int range = max - item.Min;
				
				if( range <= 0 )
				{
					return;
				}
				
				int halfWidth = bounds.Width / 2;
				float axisX = bounds.X + halfWidth - 0.5f;
				float vCenter = ( percent * range ) + item.Min;
				float w, y0;
				float fwmax = Math.Max( max, -item.Min );
				float fw;
				Pen pen;

				if( vCenter < 0 )
				{
					w = ( axisX - bounds.Left );
				}
				else
				{
					w = ( bounds.Right - axisX );
				}
				
				float dx = ( ( ( w - ( segmentCount * 1.0F ) ) - 1.0F ) / segmentCount );
				Color fc = ( DevExpress.Skins.CommonSkins.GetSkin( item.LookAndFeel ).Colors[CommonColors.Window] == Color.White ) ? Color.Black : Color.DimGray;
				fw = ( Math.Abs( vCenter ) * w ) / fwmax;
				pen = new Pen( fc, 1.0F );

				// Ось
				args.Graphics.DrawLine( pen, axisX, bounds.Y - 1, axisX, bounds.Y + bounds.Height );

				if( vCenter > 0 )
				{
					axisX++;// чтобы накладывалось поверх линии оси
				}
				else
				{
					axisX--;// чтобы накладывалось поверх линии оси
				}
				
				for( int j = 0; fw > 0; j++ )
				{
					y0 = ( ( fw > dx ) ? dx : fw );
					float w0 = y0 + 1; // +1 разделительная линия

					if( vCenter < 0 )
					{
						axisX -= w0;
					}

					args.Graphics.FillRectangle( DoubleSidedBrushes( j, item.Segments ), axisX, bounds.Y, y0, bounds.Height );

					if( vCenter > 0 )
					{
						axisX += w0; // +1 разделительная линия
					}

					fw -= w0; // +1 разделительная линия
				}
			}
		}
	}
#endif

#if ZENNODOR037 // 036 holds ValuesIndicator: built from there
	public sealed class ValuesIndicator : ZennoDor.Modules.ValuesIndicator.ValuesIndicator, IViewer
	{
		private ValuesIndicatorPanel _MainControl;

		void IAutoGRAPHModule.ServerLog( IZennoDor shellProvider, ServerLog log, GarraTix.HostSetting hostSetting, Guid senderGuid )
		{
		}
		
		public GarraTix.UI.ModuleControl[] GetModuleControls( IZennoDor shellProvider, GarraTix.SettingsType type, GarraTix.ElementType element, GarraTix.UI.ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject )
		{
			switch( type )
			{
				case GarraTix.SettingsType.Application:
                {
	                return new[]
	                {
		                _MainControl = new ValuesIndicatorPanel
		                {
			                shellProvider = shellProvider,
		                }, 
	                };
                }
			}

			return null;
		}

		public override void FireChanges( GarraTix.IZennoDor shellProvider, GarraTix.SettingsType types, GarraTix.ElementType element, GarraTix.PrevSettingsDelegates previousSettings, Guid senderGuid )
		{
			base.FireChanges( shellProvider, types, element, previousSettings, senderGuid );
			if( !types.HasFlag( GarraTix.SettingsType.General ) && !types.HasFlag( GarraTix.SettingsType.Appearance ) )
			{
				return;
			}

			if( _MainControl == null )
			{
				return;
			}
			_MainControl.OnChangedSettings( shellProvider, types );
		}

		public override void Close( GarraTix.IZennoDor shellProvider )
		{
			base.Close( shellProvider );

			if( _MainControl == null )
			{
				return;
			}
			_MainControl.OnClose();
		}

		Guid IViewer.GetCurrentGroupOrDevice( IZennoDor shellProvider )
		{
			return ( _MainControl != null ) ? _MainControl.CurrentGroupOrDevice : Guid.Empty;
		}

		public override void InvalidSources( GarraTix.IZennoDor shellProvider, GarraTix.SourceChangeType changeType, Guid senderGuid )
		{
			base.InvalidSources( shellProvider, changeType, senderGuid );

			switch( changeType )
			{
				case GarraTix.SourceChangeType.All:
				case GarraTix.SourceChangeType.SelectHost:
				case GarraTix.SourceChangeType.SelectDevice:
				case GarraTix.SourceChangeType.DevicesDataLoaded:
				case GarraTix.SourceChangeType.SettingsChanged:
				case GarraTix.SourceChangeType.AddedPoint:
				{
					if( _MainControl == null )
					{
						return;
					}
					_MainControl.OnChangedSettings( shellProvider, changeType );
					break;
				}

				case GarraTix.SourceChangeType.AskUpdateConfig:
				{
					if( _MainControl == null )
					{
						return;
					}
					_MainControl.OnChangedSettings( shellProvider, GarraTix.SettingsType.Nothing );
					break;
				}
			}
		}

		void IViewer.SetZeroEntry( IZennoDor shellProvider, int groupOrDevice, DateTime time, GarraTix.PositionType positionType, bool inReport, bool backgroundAllowed, GarraTix.ReportTimeSpanAndType reportTimeSpanAndType )
		{
			if( _MainControl == null )
			{
				return;
			}
			_MainControl.OnChangedSettings( (GarraTix.IZennoDor)shellProvider, GarraTix.SourceChangeType.AddedPoint );
		}

		void IViewer.SetCurrentEntry( IZennoDor shellProvider, int groupOrDevice, DateTime time, GarraTix.PositionType positionType, bool inReport, bool backgroundAllowed, GarraTix.ReportTimeSpanAndType reportTimeSpanAndType )
		{
			if( _MainControl == null )
			{
				return;
			}
			_MainControl.OnChangedSettings( (GarraTix.IZennoDor)shellProvider, GarraTix.SourceChangeType.AddedPoint );
		}

		Guid IViewer.GetCurrentGroupOrGeoFence( IZennoDor shellProvider )
		{
			return Guid.Empty;
		}
	}
#endif
}
