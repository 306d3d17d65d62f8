/*
 * Builds a settings dialog with three tab pages for map server maps, raster maps and routing
 * parameters, each filled by its own settings panel from the first element of the common settings
 * returned by ZennoDor. Each panel is bound to the array that CloneObject returns, and each page
 * is shown or enabled by the minimum security level for its panel type. On close, and only after
 * OK, the three panels write into a new setModuleCommon, which replaces element 0 and is saved
 * back through SetMySettings. ZennoDor, IndexNames and ServiceMapParams must be assigned before
 * the form loads.
 */
namespace JallaDex.UI;

public partial class FCommonSettings : DevExpress.XtraEditors.XtraForm {
	public FCommonSettings() {
		InitializeComponent();
	}

	/// <summary>
	/// Both handlers dereference this without a null check, so it must be set before the form is
	/// shown.
	/// </summary>
	internal GarraTix.UI.IZennoDor ZennoDor = default;

	internal JallaDex.UI.Classes.classIndexName[] IndexNames = default;

	internal InternetServiceMapParam[] ServiceMapParams = default;

	/// <summary>
	/// Set only by bnOK_Click; closing through Cancel or the title bar leaves it false and discards
	/// all edits.
	/// </summary>
	private bool okPressed;

	private ucModuleCommonVecMaps vectorMapsSettings;

	private ucModuleCommonInternetMaps internetMapsSettings;

	private ucModuleCommonRoutingKeys routingKeysSettings;

	/// <summary>
	/// After Load this holds the cloned array; FormClosed replaces element 0 and saves the whole
	/// array.
	/// </summary>
	private GarraTix.IAutoGRAPHSettings[] settings;


	private void FCommonSettings_Load ( object sender, System.EventArgs e ) {
		settings = ZennoDor.GetMySettings( GarraTix.SettingsType.Common, GarraTix.ElementType.AtGRAPH, System.Guid.Empty, GarraTix.InheritType.AtGRAPH );
		GarraTix.Classes.SecurityLevel vecMapsLevel = default( GarraTix.Classes.SecurityLevel );
		GarraTix.Classes.SecurityLevel routingLevel = default( GarraTix.Classes.SecurityLevel );
		GarraTix.Classes.SecurityLevel internetMapsLevel = default( GarraTix.Classes.SecurityLevel );
		// An early return leaves all three panel fields null and the tabs empty; FormClosed
		// applies the same test before touching the panels.
		if(settings is null || settings.Length == 0 || !( settings[ 0 ] is setModuleCommon )) return;
		vecMapsLevel = ZennoDor.GetMinimumSecurityLevel( GarraTix.ElementType.AtGRAPH, GarraTix.SettingsType.Common, typeof( ucModuleCommonVecMaps ) );
		internetMapsLevel = ZennoDor.GetMinimumSecurityLevel( GarraTix.ElementType.AtGRAPH, GarraTix.SettingsType.Common, typeof( ucModuleCommonInternetMaps ) );
		routingLevel = ZennoDor.GetMinimumSecurityLevel( GarraTix.ElementType.AtGRAPH, GarraTix.SettingsType.Common, typeof( ucModuleCommonRoutingKeys ) );

		// The panels below are bound to this returned value, not to the array that GetMySettings
		// produced.
		settings = ZennoDor.CloneObject( settings ) as GarraTix.IAutoGRAPHSettings[];

		this.vectorMapsSettings = new ucModuleCommonVecMaps();
		ZennoDor.TranslateContainerControl( this.vectorMapsSettings );
		this.vectorMapsSettings.IndexNames = IndexNames;
		this.vectorMapsSettings.GetSettings( ZennoDor, settings[0], GarraTix.ElementType.AtGRAPH, System.Guid.Empty, null );
		this.vectorMapsSettings.Dock = System.Windows.Forms.DockStyle.Fill;
		this.MapService.Controls.Add( this.vectorMapsSettings );
		// Level None hides the page; any other level except FullAccess shows the panel disabled,
		// so it is read-only.
		this.MapService.PageVisible = vecMapsLevel != GarraTix.Classes.SecurityLevel.None;

		this.vectorMapsSettings.Enabled =  vecMapsLevel == GarraTix.Classes.SecurityLevel.FullAccess;

		this.internetMapsSettings = new ucModuleCommonInternetMaps();
		ZennoDor.TranslateContainerControl( this.internetMapsSettings );
		this.internetMapsSettings.GetSettings( ZennoDor, settings[0], GarraTix.ElementType.AtGRAPH, System.Guid.Empty, null );
		this.internetMapsSettings.Dock = System.Windows.Forms.DockStyle.Fill;
		// Only the first panel of the raster-maps control's own splitter is shown in this dialog.
		this.internetMapsSettings.splitContainer.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel1;
		this.InternetMap.Controls.Add( this.internetMapsSettings );
		this.InternetMap.PageVisible = internetMapsLevel != GarraTix.Classes.SecurityLevel.None;

		this.internetMapsSettings.Enabled =  internetMapsLevel == GarraTix.Classes.SecurityLevel.FullAccess;

		this.routingKeysSettings = new ucModuleCommonRoutingKeys();
		ZennoDor.TranslateContainerControl( this.routingKeysSettings );
		this.routingKeysSettings.ServiceMapParams = ServiceMapParams;
		this.routingKeysSettings.GetSettings( ZennoDor, settings[0], GarraTix.ElementType.AtGRAPH, System.Guid.Empty, null );
		this.routingKeysSettings.Dock = System.Windows.Forms.DockStyle.Fill;
		this.RoutingParams.Controls.Add( this.routingKeysSettings );
		this.RoutingParams.PageVisible = routingLevel != GarraTix.Classes.SecurityLevel.None;

		this.routingKeysSettings.Enabled =  routingLevel == GarraTix.Classes.SecurityLevel.FullAccess;
		return;
	}


	private void FCommonSettings_FormClosed ( object sender, System.Windows.Forms.FormClosedEventArgs e ) {
		if(!okPressed)  return;
		// This guards against Load having returned early, when the panel fields were never
		// created.
		if(settings is null || settings.Length == 0 || !( settings[ 0 ] is setModuleCommon )) return;
		setModuleCommon commonSettings = new setModuleCommon( ( setModuleCommon ) settings[ 0 ] );
		vectorMapsSettings.SetSettings( ZennoDor, commonSettings, GarraTix.ElementType.AtGRAPH, System.Guid.Empty );
		internetMapsSettings.SetSettings( ZennoDor, commonSettings, GarraTix.ElementType.AtGRAPH, System.Guid.Empty );
		routingKeysSettings.SetSettings( ZennoDor, commonSettings, GarraTix.ElementType.AtGRAPH, System.Guid.Empty );

		// The other array elements are saved as they were cloned on Load.
		settings[ 0 ] = commonSettings;
		ZennoDor.SetMySettings( settings, GarraTix.SettingsType.Common, GarraTix.ElementType.AtGRAPH, System.Guid.Empty );
		return;
	}


	private void bnOK_Click ( object sender, System.EventArgs e ) {
		// The flag must be set before Close so that FormClosed sees it and saves.
		okPressed = true;
		this.Close();
		return;
	}


	private void bnCancel_Click ( object sender, System.EventArgs e ) {
		this.Close();
		return;
	}
}
