/*
 * Shows one editable color per message kind in a grid and copies those colors to and from a
 * ModComSettings object. On Load the grid is bound to the colorItems array. SetControlSettings
 * copies each item's Color into settings.colors, and GetControlSettings copies the colors back,
 * both by array position. So the order of colorItems decides which slot each row maps to.
 */
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.DataViewer;

namespace ZennoDor.UI.Modules.DataViewer
{
	public partial class DataViewerModComOptSheet : ModuleControl
	{
        /// <summary>
        /// Both handlers match entries to settings.colors only by position. Reordering or inserting
        /// entries changes which stored color each row edits.
        /// </summary>
        [Translatable]
        public ColorItem[] colorItems =
            {
                new ColorItem ( "Background", "Value", ModComSettings.ColorType.Value ),
                new ColorItem ( "Background", "String Literal", ModComSettings.ColorType.StringLiteral ),
                new ColorItem ( "Background", "Command", ModComSettings.ColorType.Command ),
                new ColorItem ( "Background", "Spot Warning", ModComSettings.ColorType.SpotWarning ),
                new ColorItem ( "Background", "Stop Warning", ModComSettings.ColorType.StopWarning ),
                new ColorItem ( "Background", "Response", ModComSettings.ColorType.Response ),
                new ColorItem ( "Background", "Echo", ModComSettings.ColorType.Echo )
            };


        public DataViewerModComOptSheet()
		{
            InitializeComponent ();

            // These handlers are attached after InitializeComponent, so the grid already exists
            // when they run.
            this.Load               += new System.EventHandler                      ( DataViewerModComOptSheet_Load );
            this.GetControlSettings += new ControlSettingsEventHandler              ( DataViewerModComOptSheet_GetControlSettings );
            this.SetControlSettings += new ControlSettingsEventHandler              ( DataViewerModComOptSheet_SetControlSettings );
        }


        private void DataViewerModComOptSheet_Load ( object sender, System.EventArgs e )
        {
            // The grid edits these same ColorItem objects, so the settings handlers see the user's
            // color choices.
            _colorControl.DataSource = colorItems;
        }


        private void DataViewerModComOptSheet_SetControlSettings ( object sender, ControlSettingsEventArgs e )
        {
            ModComSettings  settings = e.SettingsObject as ModComSettings;

            // Nothing is copied unless the settings object is a ModComSettings. i and j always
            // stay equal, so settings.colors needs at least one slot per item.
            if ( settings != null )
                for ( int i = 0, j = 0; j < colorItems.Length; j++ )
                    settings.colors [ i++ ] = colorItems [ j ].Color;
        }


        private void DataViewerModComOptSheet_GetControlSettings ( object sender, ControlSettingsEventArgs e )
        {
            ModComSettings  settings = e.SettingsObject as ModComSettings;

            if ( settings != null )
                for ( int i = 0, j = 0; j < colorItems.Length; j++ )
                    colorItems [ j ].Color = settings.colors [ i++ ];
        }


        protected override void Dispose ( bool disposing )
        {
            if ( disposing && ( components != null ) )
                components.Dispose ();

            base.Dispose ( disposing );
        }
	}
}
