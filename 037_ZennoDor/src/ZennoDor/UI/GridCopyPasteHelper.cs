/*
 * Adds clipboard copy, cut, paste, insert, delete and select-all to a DevExpress grid whose rows
 * are of type T, through both a context menu and keyboard shortcuts. InitializeCopyPaste routes
 * both paths to the same private helpers, capturing the format name, row factory and mode flags in
 * closures. Copy hands the selected row objects to CopyPaste under a named clipboard format, and
 * paste reads them back as a T array. In one-row mode, paste empties a bound BindingSource and
 * pastes only the first item.
 */
namespace ZennoDor.UI
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows.Forms;

	using GarraTix.Localization;

	using DevExpress.XtraGrid.Views.Base;
	using DevExpress.XtraGrid.Views.Grid;

	using ZennoDor.Extenders;

	public static partial class GridCopyPasteHelper<T> where T : new()
	{
		public static void InitializeCopyPaste( CommonFields commonFields,
		                                        GridView gridView, 
		                                        DevExpress.XtraBars.BarManager barManager,
		                                        string clipboardDataFormatName = null,
		                                        Func<T> createNewObjectFunc = null,
		                                        bool oneRow = false,
		                                        bool insertAndDelete = true )
		{
			// With no name given, the row type's short name becomes the clipboard format, so grids
			// of the same T share clipboard data.
			if ( string.IsNullOrEmpty( clipboardDataFormatName ) )
			{
				clipboardDataFormatName = typeof( T ).Name;
			}

			if ( createNewObjectFunc == null )
			{
				// The new() constraint on T guarantees that this parameterless construction
				// compiles for every T.
				createNewObjectFunc = () => Activator.CreateInstance<T>();
			}

			var popupMenu = new CopyPastePopupMenu( barManager, commonFields, false );

            popupMenu.CopyButton.ItemClick += ( sender, e ) => Copy( gridView, clipboardDataFormatName );
            popupMenu.CutButton.ItemClick += ( sender, e ) => Cut( gridView, clipboardDataFormatName );
            popupMenu.DeleteButton.ItemClick += ( sender, e ) => Delete( gridView );

            // In one-row mode the Insert menu button gets no handler, and paste goes through
            // PasteOne instead.
            if ( oneRow )
			{
                popupMenu.PasteButton.ItemClick += ( sender, e ) => PasteOne( gridView, clipboardDataFormatName );
			}
			else
			{
                popupMenu.InsertButton.ItemClick += ( sender, e ) => Paste( gridView, createNewObjectFunc() );
                popupMenu.PasteButton.ItemClick += ( sender, e ) => Paste( gridView, clipboardDataFormatName );
			}

			gridView.PopupMenuShowing += ( sender, e ) => ShowPopupMenu( popupMenu, e );
			gridView.KeyDown += OnGridKeyDown;

			// KeyDown already acts on these chords; marking the matching control characters
			// handled stops the grid from processing them further as typed input.
			gridView.KeyPress += ( sender, e ) =>
			{
				e.Handled = e.KeyChar == 0x16 || // Control + V
				            e.KeyChar == 0x18;   // Control + X
			};

			void OnGridKeyDown( object s, KeyEventArgs e )
			{
				var view = (GridView)s;

				if ( e.Control )
				{
					switch ( e.KeyCode )
					{
						case Keys.C:
                            Copy( view, clipboardDataFormatName );
							break;

						case Keys.V:
							if ( oneRow )
							{
                                PasteOne( view, clipboardDataFormatName );
							}
							else
							{
                                Paste( view, clipboardDataFormatName );
							}
							break;
						
						case Keys.X:
                            Cut( view, clipboardDataFormatName );
							break;

						case Keys.A:
                            Select( view );
							break;
					}

					// Every Ctrl chord, including ones not listed above, is marked handled and
					// skips the Insert/Delete check below.
					e.Handled = true;

					return;
				}

				if ( insertAndDelete )
				{
					switch ( e.KeyCode )
					{
						case Keys.Insert:
							// In one-row mode Insert does nothing, but the key is still marked
							// handled.
							if ( !oneRow )
							{
                                Paste( view, createNewObjectFunc() );
							}
							break;

						case Keys.Delete:
                            Delete( view );
							break;

						// All other keys return here and stay unhandled.
						default:
							return;
					}

					e.Handled = true;
				}
			}
		}

		private static void Select( ColumnView columnView )
		{
			columnView.SelectAll();
		}

		private static void Copy( ColumnView columnView, string clipboardDataFormatName )
		{
			// Selected handles are mapped to row objects; OfType<T> drops any result that is null
			// or not a T.
			CopyPaste<T[]>.Copy( columnView.GetSelectedRows().Select( columnView.GetRow ).OfType<T>().ToArray(), 
			                     clipboardDataFormatName );
		}

		private static void Cut( ColumnView columnView, string clipboardDataFormatName )
		{
			// Copy must run first, while the rows are still selected.
			Copy( columnView, clipboardDataFormatName );
			Delete( columnView );
		}

		private static void Paste( ColumnView columnView, string clipboardDataFormatName )
		{
			var data = CopyPaste<T[]>.Paste( clipboardDataFormatName );

			// Null or empty clipboard data leaves the grid untouched.
			if ( data?.Any() != true )
			{
				return;
			}

			PrepareForPaste( columnView, data );

			Paste( columnView, data );
		}

		private static void PasteOne( ColumnView columnView, string clipboardDataFormatName )
		{
			var data = CopyPaste<T[]>.Paste( clipboardDataFormatName );

			if ( data?.Any() != true )
			{
				return;
			}

			// Old rows are dropped only when the grid is bound through a BindingSource; the
			// refresh makes the grid show the emptied list before the single item is pasted.
			if ( columnView.GridControl.DataSource is BindingSource bindingSource )
			{
				bindingSource.Clear();
			}

			columnView.GridControl.RefreshDataSource();

			Paste( columnView, data.Take( 1 ).ToArray( size: 1 ) );
		}

		private static void Paste( ColumnView columnView, T item )
		{
			Paste( columnView, new[] { item } );
		}

		private static void Delete( ColumnView gridView )
		{
			gridView.BeginUpdate();

			var selectedIndexes = gridView.GetSelectedRows();
			var focused = gridView.GetVisibleIndex( gridView.FocusedRowHandle );

			// Walking backward, each deleted row above the focused one shifts focus up by one, so
			// focus stays on the same surviving row: with focus at visible index 5 and rows 1 and
			// 3 selected, focus ends at 3.
			for ( var i = selectedIndexes.Length - 1; i >= 0; i-- )
			{
				var rowHandle = selectedIndexes[ i ];

				if ( gridView.GetVisibleIndex( rowHandle ) < focused ) 
				{
					--focused;
				}

				gridView.DeleteRow( rowHandle );
			}

			// Clamp when deleting the focused row or the rows after it leaves the index past the
			// end.
			if ( focused >= gridView.DataRowCount )
			{
				focused = gridView.DataRowCount - 1;
			}

			gridView.FocusedRowHandle = gridView.GetVisibleRowHandle( focused );
			gridView.SelectRow( gridView.FocusedRowHandle );

			gridView.EndUpdate();
		}

		private static IList GetList( BaseView baseView )
		{
			// A BindingSource is unwrapped to its own DataSource; otherwise the grid's data source
			// must itself be an IList.
			var list = baseView.GridControl.DataSource as BindingSource != null
				? ( baseView.GridControl.DataSource as BindingSource ).DataSource as IList
				: baseView.GridControl.DataSource as IList;

			// If neither case yields an IList, this throws rather than returning null.
			if ( list == null )
			{
				throw new ArgumentNullException();
			}

			return list;
		}
	}
}
