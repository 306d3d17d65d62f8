/*
 * Edits two properties of the selected element: a weekday bit set and a nullable integer. Both are
 * read from the shell's properties registry when GetControlSettings fires. When SetControlSettings
 * fires, only the values that differ from what was read are written back. Inherited values are
 * shown read-only. Pressing the combo button of either editor records that editor and opens a
 * popup; each of its three commands first saves pending edits, then writes that editor's property
 * through ehbSetToES.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using GarraTix;
using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
using GarraTix.ModuleProviders;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.Modules.DeviceDataHandler;
using BrariNo;
using BrariNo.SystemConfiguration;
using DryIoc;
using DevExpress.XtraEditors.Controls;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
	public partial class DeviceDataHandlerGrpComOptGFFixingSheet : ModuleControl
	{
		/// <summary>
		/// These three are set only in GetControlSettings, and every registry read here needs them,
		/// so no load may run before that handler.
		/// </summary>
		private IZennoDor _shell;
		private ElementType _currentElementType;
		private Guid _currentElementGuid;
		private CheckEdit[] _chbItems;

		/// <summary>
		/// Values from the last registry read; ehbSaveChanges compares the editors against these to
		/// decide what to write.
		/// </summary>
		private FDayOfWeek _groupVal;
		private int? _FixingSheetVal;

		DayOfWeek _startDayOfWeek;

		/// <summary>
		/// The editor whose button last opened the popup; the menu handlers use its type to choose
		/// which property to write.
		/// </summary>
		BaseEdit _currentPopupControl;
		/// <summary>
		/// True when the element node has a parent; while false, every popup command is disabled.
		/// </summary>
		bool _inheritedExist = false;

		/// <summary>
		/// Set only after both properties are loaded; SetControlSettings saves nothing until then.
		/// </summary>
		private bool _settingsLoaded;

		public DeviceDataHandlerGrpComOptGFFixingSheet()
		{
			InitializeComponent();

			#region Week days list Item

			// The first day of the week comes from the current locale's culture, falling back to
			// Sunday when no culture is found.
			var necPandP = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale.getCultureInfoByTwoLetter();

			if(necPandP != null)
				_startDayOfWeek = necPandP.DateTimeFormat.FirstDayOfWeek;
			else
				_startDayOfWeek = DayOfWeek.Sunday;

			// This order fixes each box's bit: entry i is bit 1 << i. So chbIsEnable, which
			// chbItems_CheckedChanged treats as Sunday, is bit 0 and chbSaturday is bit 6.
			// Reordering the array changes the stored values.
			_chbItems = new CheckEdit[] { chbIsEnable, chbMon, chbTues, chbWednes, chbThurs, chbFri, chbSaturday };
			
			// All designer positions and tab indices are captured before anything moves, because
			// the rotation below reads slots that other boxes overwrite.
			Point[] chbItemLocation = new Point[_chbItems.Length];
			int[] chbItemTabIndex = new int[_chbItems.Length];

			for(int i = 0; i < _chbItems.Length; i++)
			{
				CheckEdit curCheckBox = _chbItems[i];
				chbItemLocation[i] = curCheckBox.Location;
				chbItemTabIndex[i] = curCheckBox.TabIndex;
			}
			
			int count = _chbItems.Length;
			int number = 0x1;
			// Box i takes slot (i + 7 - start) % 7. With Monday (1) as the first day, dalt is 6,
			// so Monday moves to slot 0 and Sunday to slot 6. With Sunday, dalt is 7 and nothing
			// moves. Only position and tab order change, never a box's bit.
			int dalt = count - (int)_startDayOfWeek;
			for(int i = 0; i < count; number <<= 0x1, i++)
			{
				CheckEdit chbItem = _chbItems[i];
				int index = (i + dalt) % count;

				chbItem.Location = chbItemLocation[index];
				chbItem.TabIndex = chbItemTabIndex[index];
			}
			#endregion

			// Both editors share one handler, which tells them apart by the sender's type.
			beValue.ButtonPressed += new ButtonPressedEventHandler(beValue_ButtonPressed);
			seValue.ButtonPressed += new ButtonPressedEventHandler(beValue_ButtonPressed);
		}

		#region methods
		
		/// <summary>
		/// Occurs when the Default values are required, while initializing
		/// </summary>
		/// <example>get the value of each config item)</example>
		void DeviceDataHandlerGrpComOptGFFixingSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			_shell = (GarraTix.UI.IZennoDor)e.ShellProvider;
			_currentElementType = e.Element;
			_currentElementGuid = e.Guid;

			var nginfo = _shell.GetElementNodeInfo(_currentElementType, _currentElementGuid);
			// Whether a parent exists decides which popup commands beValue_ButtonPressed enables.
			_inheritedExist = nginfo.Parent != null;

			// Each load fills its editor and sets its read-only state from the property's
			// inherited flag.
			ehbGetGroupFromEPS(PropNames.WorkingTimeFixingSheet.Group);
			ehbGetGroupFromEPS(PropNames.WorkingTimeFixingSheet.RequestForGroups);

			_settingsLoaded = true;
		}

		/// <summary>
		/// Get all day ticked
		/// </summary>
		/// <returns>list of week, which is ticked</returns>
		private FDayOfWeek ehbGetDayOfWeek()
		{
			// Each checked box ORs in its bit; for example, Monday and Wednesday checked (indices
			// 1 and 3) gives 2 | 8 = 10, and no box checked gives NONE.
			CheckEdit[] chbItems = _chbItems;
			FDayOfWeek result = FDayOfWeek.NONE;
			for(int number = 0x1, i = 0; i < chbItems.Length; number <<= 0x1, i++)
			{
				if(chbItems[i].Checked)
				{
					result |= (FDayOfWeek)number;
				}
			}

			return result;
		}

		private int? ehbGetFixingSheetValue()
		{
			// The spin editor holds a boxed decimal, or null when cleared because null input is
			// allowed.
			if(seValue.EditValue != null)
				return (int)(decimal)seValue.EditValue;
			else
				return null;
		}

		private void ehbSetFixingSheetValue(int? value, bool isReadonly = false)
		{
			this.seValue.EditValue = value;
			this.seValue.ReadOnly = isReadonly;
		}
		private void ehbSetGroupValue(FDayOfWeek value, bool isReadonly = false)
		{
			// A box is checked when its bit is set. An inherited value disables the boxes and the
			// reset button, and beValue_ButtonPressed later reads that button's Enabled state as
			// the read-only flag.
			int curBit;
			CheckEdit[] chbArr = _chbItems;
			for(int i = 0; i < chbArr.Length; i++)
			{
				curBit = 0x1 << i;
				chbArr[i].Checked = value.HasFlag((FDayOfWeek)curBit);
				chbArr[i].Enabled = !isReadonly;
			}
			this.saResetFixingSheet.Enabled = !isReadonly;
		}

		private void ehbGetGroupFromEPS(string request)
		{
			// Any request other than RequestForGroups is treated as Group.
			bool doRequestForGroups = request.Equals(PropNames.WorkingTimeFixingSheet.RequestForGroups);

			if(doRequestForGroups)
			{
				RegistryProperty propValue = new RegistryProperty(PropNames.WorkingTimeFixingSheet.RequestForGroups);
				IPropertiesRegistryProvider eps = _shell.PropertiesRegistry;

				ElementType curEle = _currentElementType;
				Guid curGuid = _currentElementGuid;
				bool forceToGetGotton = true;
				RegistryProperty propName = propValue;
				DateTime minKeepTime = new DateTime();
				eps.GetProps(curEle, curGuid, forceToGetGotton, propName, minKeepTime);

				// A missing or non-integer value becomes null, leaving the spin editor empty.
				this._FixingSheetVal = (propValue.type == GarraTix.PropType.prtInt && propValue.value != null) ? (int)(decimal)propValue.value : null;

				ehbSetFixingSheetValue(_FixingSheetVal, propValue.inherited);
			}
			else
			{
				RegistryProperty propValue = new RegistryProperty(PropNames.WorkingTimeFixingSheet.Group);
				_shell.PropertiesRegistry.GetProps(_currentElementType, _currentElementGuid, true, propValue, new DateTime());

				// A missing or non-enum value falls back to FDayOfWeek.All, so all seven boxes
				// come up checked.
				this._groupVal = (propValue.type == GarraTix.PropType.prtEnum && propValue.value != null) ? (FDayOfWeek)propValue.value : FDayOfWeek.All;

				ehbSetGroupValue(_groupVal, propValue.inherited);
			}
		}

		/// <summary>
		/// Writes the changed values to the properties registry
		/// </summary>
		private void ehbSaveChanges()
		{
			FDayOfWeek curGroup;

			// A property is written only when the editor differs from the loaded value; with no
			// edits nothing is written.
			if(_groupVal != (curGroup = ehbGetDayOfWeek()))
			{
				ehbSetToES(PropNames.WorkingTimeFixingSheet.Group, PropType.prtEnum, (FDayOfWeek?)curGroup, false);
			}

			int? curFixingSheet;
			if(_FixingSheetVal != (curFixingSheet = ehbGetFixingSheetValue()))
			{
				ehbSetToES(PropNames.WorkingTimeFixingSheet.RequestForGroups, PropType.prtInt, curFixingSheet, false);
			}
		}
		#endregion

		#region events


		void chbItems_CheckedChanged(object sender, EventArgs e)
		{
			CheckEdit chbSun = chbIsEnable;
			CheckEdit chbMon = this.chbMon;
			CheckEdit chbTue = this.chbTues;
			CheckEdit chbWed = this.chbWednes;
			CheckEdit chbThu = this.chbThurs;
			CheckEdit chbFri = this.chbFri;
			CheckEdit chbSat = this.chbSaturday;

			// Wired to saResetFixingSheet.Click, this toggles all boxes: if every box is checked,
			// all become unchecked; otherwise all become checked.
			bool choose = !(chbIsEnable.Checked && chbMon.Checked && chbTues.Checked && chbWednes.Checked
				&& chbThurs.Checked && chbFri.Checked && chbSaturday.Checked);

			chbSun.Checked = chbMon.Checked = chbTue.Checked = chbWed.Checked
				= chbThu.Checked = chbFri.Checked = chbSat.Checked = choose;
		}
		void bbiEnongGroup_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Pending edits in both editors are saved first, then the property of the editor that
			// opened the popup is written with the last argument true.
			ehbSaveChanges();
			if(_currentPopupControl is SpinEdit)
			{
				ehbSetToES(PropNames.WorkingTimeFixingSheet.RequestForGroups, PropType.prtInt, ehbGetFixingSheetValue(), true);
				return;
			}
			ehbSetToES(PropNames.WorkingTimeFixingSheet.Group, PropType.prtEnum, ehbGetDayOfWeek(), true);
		}
		void bbiEnoffGroup_ItemClick(object sender, ItemClickEventArgs e)
		{
			ehbSaveChanges();
			if(_currentPopupControl is SpinEdit)
			{
				ehbSetToES(PropNames.WorkingTimeFixingSheet.RequestForGroups, PropType.prtInt, ehbGetFixingSheetValue(), false);
				return;
			}
			ehbSetToES(PropNames.WorkingTimeFixingSheet.Group, PropType.prtEnum, ehbGetDayOfWeek(), false);
		}
		/// <summary>
		/// Writes a null value for the property of the editor that opened the popup, after saving
		/// pending edits.
		/// </summary>
		void bbiRestOrigin_ItemClick(object sender, ItemClickEventArgs e)
		{
			ehbSaveChanges();
			if(_currentPopupControl is SpinEdit)
			{
				ehbSetToES(PropNames.WorkingTimeFixingSheet.RequestForGroups, PropType.prtInt, null, false);
				return;
			}
			ehbSetToES(PropNames.WorkingTimeFixingSheet.Group, PropType.prtEnum, null, false);
		}
		/// <summary>
		/// Occurs when one of the edit button is pressed (to check if undo button is enabled)
		/// </summary>
		void beValue_ButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			this._currentPopupControl = (BaseEdit)sender;

			bool isSpin = sender as SpinEdit != null;

			// For the spin editor, read-only comes from its ReadOnly setting. For the day boxes it
			// comes from the reset button, which ehbSetGroupValue disables for inherited values.
			bool isReadOnly = isSpin ? this.seValue.Properties.ReadOnly : !this.saResetFixingSheet.Enabled;

			// With a parent present, an editable value offers the first and third commands, and a
			// read-only one offers only the second.
			this.bbiEnongGroup.Enabled = _inheritedExist && !isReadOnly;
			this.bbiEnoffGroup.Enabled = _inheritedExist && isReadOnly;

			this.bbiRestOrigin.Enabled = _inheritedExist && !isReadOnly;

			// The popup opens at the editor's lower-right corner, converted to screen coordinates.
			this.pmuCtrl.ShowPopup(_currentPopupControl.PointToScreen(new Point(_currentPopupControl.Width, _currentPopupControl.Height)));
		}

		/// <summary>
		/// Saves the changed values once the settings have been loaded
		/// </summary>
		void DeviceDataHandlerGrpComOptGFFixingSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			// Before loading, the compared fields hold defaults, so saving then could write values
			// the user never set.
			if(!_settingsLoaded)
				return;

			ehbSaveChanges();
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Designer layout. The spin editor takes whole numbers from 0 to 86400 in steps of 5 and
		/// may be empty. The reset button's Click runs the check-all toggle, and both
		/// control-settings handlers are attached here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.seValue = new DevExpress.XtraEditors.SpinEdit();
			this.laMessage = new DevExpress.XtraEditors.LabelControl();
			this.chbMon = new DevExpress.XtraEditors.CheckEdit();
			this.chbTues = new DevExpress.XtraEditors.CheckEdit();
			this.chbWednes = new DevExpress.XtraEditors.CheckEdit();
			this.chbThurs = new DevExpress.XtraEditors.CheckEdit();
			this.chbFri = new DevExpress.XtraEditors.CheckEdit();
			this.chbSaturday = new DevExpress.XtraEditors.CheckEdit();
			this.chbIsEnable = new DevExpress.XtraEditors.CheckEdit();
			this.gcDays = new DevExpress.XtraEditors.GroupControl();
			this.beValue = new DevExpress.XtraEditors.ButtonEdit();
			this.barManager = new DevExpress.XtraBars.BarManager(this.components);
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.bbiEnongGroup = new DevExpress.XtraBars.BarButtonItem();
			this.bbiEnoffGroup = new DevExpress.XtraBars.BarButtonItem();
			this.bbiRestOrigin = new DevExpress.XtraBars.BarButtonItem();
			this.saResetFixingSheet = new DevExpress.XtraEditors.SimpleButton();
			this.pmuCtrl = new DevExpress.XtraBars.PopupMenu(this.components);
			((System.ComponentModel.ISupportInitialize)(this.seValue.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chbMon.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chbTues.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chbWednes.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chbThurs.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chbFri.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chbSaturday.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chbIsEnable.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gcDays)).BeginInit();
			this.gcDays.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.beValue.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pmuCtrl)).BeginInit();
			this.SuspendLayout();
			// 
			// seValue
			// 
			this.seValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.seValue.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			this.seValue.Location = new System.Drawing.Point(295, 93);
			this.seValue.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.seValue.Name = ResourceStrings.DecryptString("", 57513);
			this.seValue.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.seValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(),
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.seValue.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.seValue.Properties.Increment = new decimal(new int[] { 5, 0, 0, 0 });
			this.seValue.Properties.IsFloatValue = false;
			this.seValue.Properties.Mask.EditMask = ResourceStrings.DecryptString("", 61065);
			this.seValue.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.seValue.Properties.MaxValue = new decimal(new int[] { 86400, 0, 0, 0 });
			this.seValue.Size = new System.Drawing.Size(72, 20);
			this.seValue.TabIndex = 2;
			// 
			// laMessage
			// 
			this.laMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.laMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.laMessage.Location = new System.Drawing.Point(1, 93);
			this.laMessage.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.laMessage.Name = ResourceStrings.DecryptString("", 57838);
			this.laMessage.Size = new System.Drawing.Size(292, 20);
			this.laMessage.TabIndex = 1;
			this.laMessage.Text = ResourceStrings.DecryptString("", 63738);
			// 
			// chbMon
			// 
			this.chbMon.Location = new System.Drawing.Point(58, 29);
			this.chbMon.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
			this.chbMon.Name = ResourceStrings.DecryptString("", 63256);
			this.chbMon.Properties.Caption = ResourceStrings.DecryptString("", 57611);
			this.chbMon.Size = new System.Drawing.Size(44, 20);
			this.chbMon.TabIndex = 1;
			// 
			// chbTues
			// 
			this.chbTues.Location = new System.Drawing.Point(106, 29);
			this.chbTues.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
			this.chbTues.Name = ResourceStrings.DecryptString("", 61410);
			this.chbTues.Properties.Caption = ResourceStrings.DecryptString("", 61281);
			this.chbTues.Size = new System.Drawing.Size(44, 20);
			this.chbTues.TabIndex = 2;
			// 
			// chbWednes
			// 
			this.chbWednes.Location = new System.Drawing.Point(154, 29);
			this.chbWednes.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
			this.chbWednes.Name = ResourceStrings.DecryptString("", 62927);
			this.chbWednes.Properties.Caption = ResourceStrings.DecryptString("", 58448);
			this.chbWednes.Size = new System.Drawing.Size(44, 20);
			this.chbWednes.TabIndex = 3;
			// 
			// chbThurs
			// 
			this.chbThurs.Location = new System.Drawing.Point(202, 29);
			this.chbThurs.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
			this.chbThurs.Name = ResourceStrings.DecryptString("", 58357);
			this.chbThurs.Properties.Caption = ResourceStrings.DecryptString("", 58556);
			this.chbThurs.Size = new System.Drawing.Size(44, 20);
			this.chbThurs.TabIndex = 4;
			// 
			// chbFri
			// 
			this.chbFri.Location = new System.Drawing.Point(250, 29);
			this.chbFri.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
			this.chbFri.Name = ResourceStrings.DecryptString("", 61276);
			this.chbFri.Properties.Caption = ResourceStrings.DecryptString("", 58340);
			this.chbFri.Size = new System.Drawing.Size(44, 20);
			this.chbFri.TabIndex = 5;
			// 
			// chbSaturday
			// 
			this.chbSaturday.Location = new System.Drawing.Point(298, 29);
			this.chbSaturday.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
			this.chbSaturday.Name = ResourceStrings.DecryptString("", 58490);
			this.chbSaturday.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
			this.chbSaturday.Properties.Appearance.Options.UseForeColor = true;
			this.chbSaturday.Properties.Caption = ResourceStrings.DecryptString("", 62544);
			this.chbSaturday.Size = new System.Drawing.Size(44, 20);
			this.chbSaturday.TabIndex = 6;
			// 
			// chbIsEnable
			// 
			this.chbIsEnable.Location = new System.Drawing.Point(10, 29);
			this.chbIsEnable.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
			this.chbIsEnable.Name = ResourceStrings.DecryptString("", 59249);
			this.chbIsEnable.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
			this.chbIsEnable.Properties.Appearance.Options.UseForeColor = true;
			this.chbIsEnable.Properties.Caption = ResourceStrings.DecryptString("", 58537);
			this.chbIsEnable.Size = new System.Drawing.Size(44, 20);
			this.chbIsEnable.TabIndex = 0;
			// 
			// gcDays
			// 
			this.gcDays.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.gcDays.Controls.Add(this.beValue);
			this.gcDays.Controls.Add(this.saResetFixingSheet);
			this.gcDays.Controls.Add(this.chbSaturday);
			this.gcDays.Controls.Add(this.chbFri);
			this.gcDays.Controls.Add(this.chbThurs);
			this.gcDays.Controls.Add(this.chbWednes);
			this.gcDays.Controls.Add(this.chbTues);
			this.gcDays.Controls.Add(this.chbMon);
			this.gcDays.Controls.Add(this.chbIsEnable);
			this.gcDays.Location = new System.Drawing.Point(0, 0);
			this.gcDays.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.gcDays.Name = ResourceStrings.DecryptString("", 63066);
			this.gcDays.Padding = new System.Windows.Forms.Padding(8);
			this.gcDays.Size = new System.Drawing.Size(368, 85);
			this.gcDays.TabIndex = 0;
			this.gcDays.Text = ResourceStrings.DecryptString("", 60335);
			// 
			// beValue
			// 
			this.beValue.Location = new System.Drawing.Point(154, 52);
			this.beValue.MenuManager = this.barManager;
			this.beValue.Name = ResourceStrings.DecryptString("", 62206);
			this.beValue.Properties.AutoHeight = false;
			this.beValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.beValue.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.beValue.Size = new System.Drawing.Size(20, 23);
			this.beValue.TabIndex = 8;
			// 
			// barManager
			// 
			this.barManager.DockControls.Add(this.barDockControlTop);
			this.barManager.DockControls.Add(this.barDockControlBottom);
			this.barManager.DockControls.Add(this.barDockControlLeft);
			this.barManager.DockControls.Add(this.barDockControlRight);
			this.barManager.Form = this;
			this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
				this.bbiEnongGroup,
				this.bbiEnoffGroup,
				this.bbiRestOrigin});
			this.barManager.MaxItemId = 3;
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Manager = this.barManager;
			this.barDockControlTop.Size = new System.Drawing.Size(368, 0);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 133);
			this.barDockControlBottom.Manager = this.barManager;
			this.barDockControlBottom.Size = new System.Drawing.Size(368, 0);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
			this.barDockControlLeft.Manager = this.barManager;
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 133);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(368, 0);
			this.barDockControlRight.Manager = this.barManager;
			this.barDockControlRight.Size = new System.Drawing.Size(0, 133);
			// 
			// bbiEnongGroup
			// 
			this.bbiEnongGroup.Caption = ResourceStrings.DecryptString("", 57551);
			this.bbiEnongGroup.Id = 0;
			this.bbiEnongGroup.Name = ResourceStrings.DecryptString("", 59297);
			this.bbiEnongGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiEnongGroup_ItemClick);
			// 
			// bbiEnoffGroup
			// 
			this.bbiEnoffGroup.Caption = ResourceStrings.DecryptString("", 58577);
			this.bbiEnoffGroup.Id = 1;
			this.bbiEnoffGroup.Name = ResourceStrings.DecryptString("", 63673);
			this.bbiEnoffGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiEnoffGroup_ItemClick);
			// 
			// bbiRestOrigin
			// 
			this.bbiRestOrigin.Caption = ResourceStrings.DecryptString("", 59178);
			this.bbiRestOrigin.Id = 2;
			this.bbiRestOrigin.Name = ResourceStrings.DecryptString("", 61806);
			this.bbiRestOrigin.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiRestOrigin_ItemClick);
			// 
			// saResetFixingSheet
			// 
			this.saResetFixingSheet.Location = new System.Drawing.Point(10, 52);
			this.saResetFixingSheet.Margin = new System.Windows.Forms.Padding(0);
			this.saResetFixingSheet.Name = ResourceStrings.DecryptString("", 62391);
			this.saResetFixingSheet.Size = new System.Drawing.Size(144, 23);
			this.saResetFixingSheet.TabIndex = 7;
			this.saResetFixingSheet.Text = ResourceStrings.DecryptString("", 58102);
			this.saResetFixingSheet.Click += new System.EventHandler(this.chbItems_CheckedChanged);
			// 
			// pmuCtrl
			// 
			this.pmuCtrl.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.bbiEnongGroup),
				new DevExpress.XtraBars.LinkPersistInfo(this.bbiEnoffGroup),
				new DevExpress.XtraBars.LinkPersistInfo(this.bbiRestOrigin)});
			this.pmuCtrl.Manager = this.barManager;
			this.pmuCtrl.Name = ResourceStrings.DecryptString("", 60112);
			this.pmuCtrl.ShowCaption = true;
			// 
			// DeviceDataHandlerGrpComOptGFFixingSheet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.gcDays);
			this.Controls.Add(this.laMessage);
			this.Controls.Add(this.seValue);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = ResourceStrings.DecryptString("", 60855);
			this.Size = new System.Drawing.Size(368, 133);
			this.Text = ResourceStrings.DecryptString("", 60900);
			this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.DeviceDataHandlerGrpComOptGFFixingSheet_SetControlSettings);
			this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.DeviceDataHandlerGrpComOptGFFixingSheet_GetControlSettings);
			((System.ComponentModel.ISupportInitialize)(this.seValue.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chbMon.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chbTues.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chbWednes.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chbThurs.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chbFri.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chbSaturday.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chbIsEnable.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gcDays)).EndInit();
			this.gcDays.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.beValue.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pmuCtrl)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.SpinEdit seValue;
		private DevExpress.XtraEditors.LabelControl laMessage;
		private DevExpress.XtraEditors.CheckEdit chbMon;
		private DevExpress.XtraEditors.CheckEdit chbTues;
		private DevExpress.XtraEditors.CheckEdit chbWednes;
		private DevExpress.XtraEditors.CheckEdit chbThurs;
		private DevExpress.XtraEditors.CheckEdit chbFri;
		private DevExpress.XtraEditors.CheckEdit chbSaturday;
		private DevExpress.XtraEditors.CheckEdit chbIsEnable;
		private DevExpress.XtraEditors.GroupControl gcDays;
		private DevExpress.XtraEditors.SimpleButton saResetFixingSheet;
		private DevExpress.XtraBars.BarManager barManager;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarButtonItem bbiEnongGroup;
		private DevExpress.XtraBars.BarButtonItem bbiEnoffGroup;
		private DevExpress.XtraBars.BarButtonItem bbiRestOrigin;
		private DevExpress.XtraBars.PopupMenu pmuCtrl;
		/// <summary>
		/// A button-only editor: its text box is hidden, and its combo button opens the popup for
		/// the day boxes.
		/// </summary>
		private DevExpress.XtraEditors.ButtonEdit beValue;
	}
}
