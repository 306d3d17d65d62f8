/*
 * Declares the state of a WinForms UserControl built from DevExpress controls. It holds a few
 * working fields: a shell reference, a readonly TripSplitters instance, two Guids, a pending flag
 * and a stored TripSharerType. The other fields are component references: GridControls with
 * GridView or AdvBandedGridView views, banded columns and nested bands, in-place repository
 * editors, two BindingSources, a LayoutControl with a splitter, and a BarManager with its dock
 * controls. No method is declared here, so nothing sets a call order; the fields only hold values
 * and references that the class's code shares.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Printing;
using DevExpress.XtraLayout;
using ZennoDor.Modules;
using DevExpress.XtraPrinting;
using GarraTix.UI;
using BrariNo;
using ZennoDor.Modules.TripsSelector;
using NLog;
using DevExpress.XtraGrid.Columns;
using System.Linq.Expressions;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraBars;

namespace ZennoDor.UI.Modules.TripsSelector
{
   public partial class TripsSelectorGrpIndOptSheetControl : UserControl
    {
        /// <summary>
        /// Internal rather than private, so code anywhere in the same assembly can read or replace
        /// it. Typed by the IZennoDor interface, it can hold any implementation of that interface.
        /// </summary>
        internal IZennoDor Shell;
        /// <summary>
        /// Readonly, so it can only be assigned in a field initializer or a constructor of this
        /// class. After that the reference cannot be swapped, but the TripSplitters object it
        /// points to can still change its own state.
        /// </summary>
        private readonly TripSplitters splitters;
        /// <summary>
        /// Not readonly, unlike deviceGuid below, so any code in the class may reassign it after
        /// construction.
        /// </summary>
        private Guid currentNodeId;
        /// <summary>
        /// Readonly and a value type, so once a constructor or initializer sets it, the Guid cannot
        /// change for the life of the control.
        /// </summary>
        private readonly Guid deviceGuid;
        /// <summary>
        /// The explicit false matches the default for bool, so the field starts false either way;
        /// initializers run before any constructor body.
        /// </summary>
        private bool defaultSettingsPending = false;
        /// <summary>
        /// Has no initializer, so it keeps the default value of TripSharerType until some code
        /// assigns it.
        /// </summary>
        private TripSharerType previousSharerType;
        /// <summary>
        /// An IContainer can own IComponent instances so that disposing the container disposes all
        /// of them together.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// A GridControl shows its data through a view object; it is paired with the GridView
        /// declared on the next line.
        /// </summary>
        private GridControl grid1;
        /// <summary>
        /// GridView is the plain tabular view, with one header row and one cell per column for each
        /// record.
        /// </summary>
        private GridView sharersGridView;
        private GridColumn gridColumn1;
        /// <summary>
        /// Repository items hold editor settings, not live editors; a grid creates an in-cell
        /// editor from one when a cell is edited, and one item can serve several columns.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonEdit1;
        /// <summary>
        /// A BindingSource sits between a data source and bound controls and tracks a current
        /// position that bound controls follow.
        /// </summary>
        private BindingSource splitterBindingSource;
        private GridColumn gridColumn2;
        /// <summary>
        /// A lookup editor shows rows from its own data source in a dropdown and stores the value
        /// member of the chosen row in the cell.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookUpEdit1;
        /// <summary>
        /// A LayoutControl places hosted controls by LayoutControlItems arranged in groups, rather
        /// than by fixed coordinates.
        /// </summary>
        private LayoutControl layoutControl1;
        private LayoutControlGroup layoutGroup1;
        private LayoutControlItem layoutItem1;
        /// <summary>
        /// A SplitterItem lets the user drag to resize the layout items on either side of it at run
        /// time.
        /// </summary>
        private SplitterItem splitterItem1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        /// <summary>
        /// Each GridControl field is a separate control with its own views and data source, so this
        /// grid and grid1 do not share rows or a current record.
        /// </summary>
        private GridControl sharerGridType0;
        private LayoutControlItem layoutItem2;
        private GridColumn gridColumn3;
        private GridColumn gridColumn4;
        /// <summary>
        /// A time editor edits the time-of-day part of a value; several timeEdit fields exist so
        /// each column can carry its own format and limits.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit timeEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit timeEdit2;
        private GridControl sharerGridType2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit timeEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit timeEdit4;
        private GridControl sharerGridType1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookUpEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit timeEdit5;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookUpEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit timeEdit6;
        private GridControl sharedGrid;
        /// <summary>
        /// A second BindingSource keeps its own current position, independent of
        /// splitterBindingSource, so moving in one does not move the other.
        /// </summary>
        private BindingSource settingsBindingSource;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookUpEdit4;
        /// <summary>
        /// A spin editor edits numbers with up and down buttons and can clamp input to a minimum
        /// and maximum set on the item.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit spinEdit1;
        /// <summary>
        /// This and the next field are two separate lookup items, so each can use its own data
        /// source and display and value members.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit primaryLookUpEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit secondaryLookUpEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit spinEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit spinEdit3;
        /// <summary>
        /// An AdvBandedGridView groups columns under bands and, unlike a plain banded view, lets
        /// columns inside one band take several rows and different widths.
        /// </summary>
        private AdvBandedGridView bandedView1;
        /// <summary>
        /// A BandedGridColumn is shown only while it belongs to a band of its view; a column with
        /// no band stays hidden.
        /// </summary>
        private BandedGridColumn bandedColumn1;
        private BandedGridColumn sharerEditColumn;
        private BandedGridColumn bandedColumn3;
        private BandedGridColumn bandedColumn4;
        private AdvBandedGridView bandedView2;
        private BandedGridColumn bandedColumn5;
        private BandedGridColumn bandedColumn6;
        private BandedGridColumn bandedColumn7;
        private AdvBandedGridView bandedView3;
        private BandedGridColumn bandedColumn8;
        private BandedGridColumn bandedColumn9;
        private BandedGridColumn bandedColumn10;
        private BandedGridColumn bandedColumn11;
        private BandedGridColumn bandedColumn12;
        private AdvBandedGridView bandedView4;
        private BandedGridColumn bandedColumn13;
        private BandedGridColumn bandedColumn14;
        private BandedGridColumn bandedColumn15;
        private BandedGridColumn bandedColumn16;
        private BandedGridColumn bandedColumn17;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonEdit4;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonEdit5;
        private BandedGridColumn bandedColumn18;
        private BandedGridColumn bandedColumn19;
        private BandedGridColumn bandedColumn20;
        private BandedGridColumn bandedColumn21;
        private BandedGridColumn bandedColumn22;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookUpEdit7;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit spinEdit4;
        private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit timeEdit7;
        /// <summary>
        /// GridBands can hold child bands, which builds multi-level headers; the many band fields
        /// below are the headers and sub-headers of the banded views.
        /// </summary>
        private GridBand gridBand1;
        /// <summary>
        /// One of only a few bands with a descriptive name among the numbered gridBand fields, so
        /// other code can refer to it by a clear name.
        /// </summary>
        private GridBand settingsBand;
        private GridBand gridBand3;
        private GridBand leftBand;
        private GridBand rightBand;
        private GridBand gridBand6;
        private GridBand gridBand7;
        private BandedGridColumn bandedColumn23;
        private GridBand gridBand8;
        private BandedGridColumn bandedColumn24;
        private GridBand gridBand9;
        private BandedGridColumn bandedColumn25;
        private GridBand gridBand10;
        private GridBand gridBand11;
        private BandedGridColumn bandedColumn26;
        private GridBand gridBand12;
        private BandedGridColumn bandedColumn27;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit spinEdit5;
        private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit timeEdit8;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookUpEdit8;
        private BandedGridColumn bandedColumn28;
        private BandedGridColumn bandedColumn29;
        private BandedGridColumn bandedColumn30;
        private BandedGridColumn bandedColumn31;
        private BandedGridColumn bandedColumn32;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit spinEdit6;
        private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit timeEdit9;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookUpEdit9;
        private BandedGridColumn bandedColumn33;
        private BandedGridColumn bandedColumn34;
        private BandedGridColumn bandedColumn35;
        private BandedGridColumn bandedColumn36;
        private BandedGridColumn bandedColumn37;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit spinEdit7;
        private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit timeEdit10;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookUpEdit10;
        private GridColumn gridColumn5;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit spinEdit8;
        private GridColumn gridColumn6;
        /// <summary>
        /// A color editor picks and stores a color value for its cells, with a dropdown palette
        /// inside the grid.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit colorEdit1;
        /// <summary>
        /// Another independent GridControl; its view is bandedView5, declared on the next line,
        /// with its own columns and bands below it.
        /// </summary>
        private GridControl registryGrid;
        private AdvBandedGridView bandedView5;
        private BandedGridColumn bandedColumn38;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonEdit6;
        private BandedGridColumn bandedColumn39;
        /// <summary>
        /// A banded column with a descriptive name among the numbered ones, so other code can refer
        /// to it by that name.
        /// </summary>
        private BandedGridColumn editColumn;
        private BandedGridColumn bandedColumn41;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit spinEdit9;
        private BandedGridColumn bandedColumn42;
        private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit timeEdit11;
        private BandedGridColumn bandedColumn43;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookUpEdit11;
        private BandedGridColumn bandedColumn44;
        private BandedGridColumn bandedColumn45;
        private BandedGridColumn bandedColumn46;
        private BandedGridColumn bandedColumn47;
        private GridBand gridBand13;
        private GridBand gridBand14;
        private GridBand gridBand15;
        private GridBand gridBand16;
        private GridBand gridBand17;
        private GridBand gridBand18;
        private GridBand gridBand19;
        private GridBand gridBand20;
        private GridBand gridBand21;
        private GridBand gridBand22;
        private GridBand gridBand23;
        private GridBand gridBand24;
        private GridBand gridBand25;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit spinEdit10;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookUpEdit12;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookUpEdit13;
        private GridBand gridBand26;
        private GridBand gridBand27;
        private GridBand gridBand28;
        private GridBand gridBand29;
        private GridBand gridBand30;
        private GridBand gridBand31;
        private GridBand gridBand32;
        private GridBand gridBand33;
        private BandedGridColumn bandedColumn48;
        private GridBand gridBand34;
        private GridBand gridBand35;
        private GridBand gridBand36;
        private GridBand gridBand37;
        private GridBand gridBand38;
        private GridBand gridBand39;
        private GridBand gridBand40;
        private GridBand gridBand41;
        private GridBand gridBand42;
        private GridBand gridBand43;
        private GridBand gridBand44;
        private GridBand gridBand45;
        private GridBand gridBand46;
        private BandedGridColumn bandedColumn49;
        private GridBand gridBand47;
        private GridBand gridBand48;
        private GridBand gridBand49;
        private GridBand gridBand50;
        private GridBand gridBand51;
        private GridBand gridBand52;
        private GridBand gridBand53;
        private GridBand gridBand54;
        private GridBand gridBand55;
        private GridBand gridBand56;
        private GridBand gridBand57;
        private GridBand gridBand58;
        private GridBand gridBand59;
        private GridBand gridBand60;
        private GridBand gridBand61;
        private BandedGridColumn bandedColumn50;
        private GridBand gridBand62;
        private GridBand gridBand63;
        private GridBand gridBand64;
        private GridBand gridBand65;
        private GridBand gridBand66;
        private GridBand gridBand67;
        private GridBand gridBand68;
        /// <summary>
        /// The sharerGridType fields are separate GridControls; each one has its own banded view
        /// declared right after it.
        /// </summary>
        private GridControl sharerGridType7;
        private AdvBandedGridView bandedView6;
        private BandedGridColumn bandedColumn51;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonEdit7;
        private BandedGridColumn bandedColumn52;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit spinEdit11;
        private BandedGridColumn bandedColumn53;
        private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit timeEdit12;
        private BandedGridColumn bandedColumn54;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit spinEdit12;
        private BandedGridColumn bandedColumn55;
        private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit timeEdit13;
        private BandedGridColumn bandedColumn56;
        private BandedGridColumn bandedColumn57;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit spinEdit13;
        private BandedGridColumn bandedColumn58;
        private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit timeEdit14;
        private BandedGridColumn bandedColumn59;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookUpEdit14;
        private BandedGridColumn bandedColumn60;
        private BandedGridColumn bandedColumn61;
        private BandedGridColumn bandedColumn62;
        private BandedGridColumn bandedColumn63;
        private GridBand gridBand69;
        private GridBand gridBand70;
        private GridBand gridBand71;
        private GridBand gridBand72;
        private GridBand gridBand73;
        private GridBand gridBand74;
        private GridBand gridBand75;
        private GridBand gridBand76;
        private GridBand gridBand77;
        private GridBand gridBand78;
        private GridBand gridBand79;
        private GridBand gridBand80;
        private GridBand gridBand81;
        private GridBand gridBand82;
        private GridBand gridBand83;
        private GridBand gridBand84;
        private GridBand gridBand85;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookUpEdit15;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookUpEdit16;
        private GridControl sharerGridType8;
        private AdvBandedGridView bandedView7;
        private GridBand gridBand86;
        private BandedGridColumn bandedColumn64;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonEdit8;
        private GridBand gridBand87;
        private GridBand gridBand88;
        private BandedGridColumn bandedColumn65;
        /// <summary>
        /// A date editor edits calendar dates through a dropdown calendar; dateEdit2 is a second,
        /// separately configured instance.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit dateEdit1;
        private GridBand gridBand89;
        private GridBand gridBand90;
        private BandedGridColumn bandedColumn66;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit dateEdit2;
        private GridBand gridBand91;
        private BandedGridColumn bandedColumn67;
        private GridBand gridBand92;
        private GridBand gridBand93;
        private BandedGridColumn bandedColumn68;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit spinEdit14;
        private GridBand gridBand94;
        private BandedGridColumn bandedColumn69;
        private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit timeEdit15;
        private GridBand gridBand95;
        private BandedGridColumn bandedColumn70;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookUpEdit17;
        private GridBand gridBand96;
        private GridBand gridBand97;
        private BandedGridColumn bandedColumn71;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookUpEdit18;
        private GridBand gridBand98;
        private BandedGridColumn bandedColumn72;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookUpEdit19;
        private GridControl sharerGridType9;
        private AdvBandedGridView bandedView8;
        private BandedGridColumn bandedColumn73;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonEdit9;
        private BandedGridColumn bandedColumn74;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookUpEdit20;
        private BandedGridColumn bandedColumn75;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit spinEdit15;
        private BandedGridColumn bandedColumn76;
        private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit timeEdit16;
        private BandedGridColumn bandedColumn77;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookUpEdit21;
        private BandedGridColumn bandedColumn78;
        private BandedGridColumn bandedColumn79;
        /// <summary>
        /// A BarManager owns toolbars, menus and their items for a container, and needs dock
        /// controls to show docked bars.
        /// </summary>
        private BarManager barManager;
        /// <summary>
        /// These four dock controls are the areas along the edges of the container where the
        /// BarManager docks its bars.
        /// </summary>
        private BarDockControl barDockControl1;
        private BarDockControl barDockControl2;
        private BarDockControl barDockControl3;
        private BarDockControl barDockControl4;
        private GridBand gridBand99;
        private GridBand gridBand100;
        private GridBand gridBand101;
        private GridBand gridBand102;
        private BandedGridColumn bandedColumn80;
        private GridBand gridBand103;
        private GridBand gridBand104;
        private GridBand gridBand105;
        private GridBand gridBand106;
        private GridBand gridBand107;
        private GridBand gridBand108;
        private GridBand gridBand109;
    }
}
