/*
 * Edits two settings of one element: a set of fixed weekdays stored as FDayOfWeek flags, and an
 * integer default date that the spin editor keeps between 0 and 86400 in steps of 5. The
 * constructor moves the weekday boxes to fit the culture's first day of the week. When
 * ControlInitForProperty fires, the owner and element ids are captured and both values are read
 * into the check boxes and spin editor, which are locked when the value is inherited. When
 * ControlsInitForProperty fires, each UI value that differs from the loaded one is written back.
 * The ellipsis buttons open a popup menu that marks the chosen value as inherited or local, or
 * clears it.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptGFFixingSheet : ModuleControl
    {
        private IZennoDor owner;
        private ElementType collectionId;
        private Guid elementId;
        /// <summary>
        /// The Saturday-to-Friday order fixes the flag bits: index i maps to bit 1 &lt;&lt; i, so
        /// Saturday is 1, Sunday 2, Monday 4 and Friday 64. ReadSemanticSDF and SetSemanticSDF both
        /// rely on this order.
        /// </summary>
        private CheckEdit[] checkBoxes;
        /// <summary>
        /// Holds the values last read by HandleElement, and HandleClick compares the UI against
        /// them to skip unchanged writes.
        /// </summary>
        private FDayOfWeek fixedDays;
        private int defaultDate;
        private System.DayOfWeek firstDayOfWeek;
        /// <summary>
        /// True when the element's settings entry has a parent. Without one, every popup menu item
        /// stays disabled.
        /// </summary>
        private bool isEnterredValue;
        /// <summary>
        /// Gates HandleClick: it is false until HandleControlInitForProperty runs, and false while
        /// each write is in progress.
        /// </summary>
        private bool isLoaded;
        

        public DeviceDataHandlerGrpComOptGFFixingSheet()
        {
            InitializeComponent();
            this.defDate.ButtonClick += this.HandleControlButtonClick;
            this.timeProEdit.ButtonClick += this.HandleControlButtonClick;

            this.checkBoxes = new CheckEdit[] {
                                                  saturdayChk,
                                                  sundayChk,
                                                  mondayChk,
                                                  tuesdayChk,
                                                  WednesdayChk,
                                                  thursdayChk,
                                                  fridayChk
                                              };
            // The current thread culture's first day is the fallback when the app language yields
            // no culture.
            this.firstDayOfWeek = DateTimeFormatInfo.CurrentInfo.FirstDayOfWeek;
            CultureInfo ci = Utils.GetCultureInfo(Program.AppSettings.lang);
            if (ci != null)
            {
                this.firstDayOfWeek = ci.DateTimeFormat.FirstDayOfWeek;
            }

            // Every slot is captured before any box moves, so each box takes an original slot and
            // not one that was already reassigned.
            Point[] pts = new Point[this.checkBoxes.Length];
            int[] taborder = new int[this.checkBoxes.Length];
            CheckEdit cb;

            for (int i = 0; i < this.checkBoxes.Length; i++)
            {
                cb = this.checkBoxes[i];
                pts[i] = cb.Location;
                taborder[i] = cb.TabIndex;
            }

            int j = 0;
            
            // Box j takes the slot of box (j + 7 - firstDay) % 7. With Sunday (0) the shift is 7,
            // so every box keeps its designer slot. With Monday (1) the shift is 6, so Saturday
            // (j=0) takes slot 6 and Sunday (j=1) takes slot 0 at the left.
            for (int len = this.checkBoxes.Length, shift = len - (int)this.firstDayOfWeek, bit = 1; j < len; j++, bit <<= 1)
            {
                CheckEdit dow = this.checkBoxes[j];
                int index = (j + shift) % len;

                dow.Location = pts[index];
                dow.TabIndex = taborder[index];
            }
        }

        private void HandleClick(object sender, ControlSettingsEventArgs e)
        {
            // Skips writing before the property context is known and while a write is in progress.
            if (!this.isLoaded)
            {
                return;
            }

            FDayOfWeek sdf = this.ReadSemanticSDF();
            if (sdf != this.fixedDays)
            {
                this.WritePropertyLocalized(KnownProperties.IDFIXED_DAY, PropType.SDF, sdf);
            }
            int dd = this.ReadSystemDefinedDate();
            if (this.defaultDate != dd)
            {
                this.WritePropertyLocalized(KnownProperties.DEFAULT_DATE, PropType.Integer, dd);
            }
        }

        private void HandleControlInitForProperty(object sender, ControlSettingsEventArgs e)
        {
            this.owner = Program.GetOwner(e);
            this.collectionId = Program.GetCollectionId(e);
            this.elementId = Program.GetElementId(e);
            this.isLoaded = true;
            GroupOrElementInfo inf = SettingsOwner.Get(this.owner, this.collectionId, this.elementId);
            // An element without a parent has nothing to inherit from, so HandleControlButtonClick
            // disables every menu item for it.
            this.isEnterredValue = inf.Parent != null;
            this.HandleElement(KnownProperties.IDFIXED_DAY);
            this.HandleElement(KnownProperties.DEFAULT_DATE);
        }

        private FDayOfWeek ReadSemanticSDF()
        {
            FDayOfWeek res = FDayOfWeek.None;

            // Example: with Saturday and Monday checked, bits 1 and 4 combine to 5.
            for (int bit = 1, i = 0; i < this.checkBoxes.Length; i++, bit <<= 1)
            {
                if (this.checkBoxes[i].Checked)
                {
                    res |= (FDayOfWeek)bit;
                }
            }

            return res;
        }

        private int ReadSystemDefinedDate()
        {
            // The editor allows only whole values from 0 to 86400, so the cast to int always fits.
            return (int)this.defDate.Value;
        }

        private void SetSemanticSDF(FDayOfWeek sdf, bool daBoolValue = false)
        {
            for (int i = 0, bit = 1; i < this.checkBoxes.Length; i++, bit <<= 1)
            {
                // A box is checked when its bit is set. When the value is inherited, all boxes and
                // the All button are disabled so it cannot be edited locally.
                this.checkBoxes[i].Checked = ((sdf & (FDayOfWeek)bit) > 0);
                this.checkBoxes[i].Enabled = !daBoolValue;
            }

            this.allBtn.Enabled = !daBoolValue;
        }
        
        private void SetSystemDefinedDate(int dd, bool daBoolValue = false)
        {
            // HandleControlButtonClick reads ReadOnly back to tell whether the shown date is
            // inherited.
            this.defDate.EditValue = dd;
            this.defDate.Properties.ReadOnly = daBoolValue;
        }

        private void WritePropertyLocalized(string name, PropType type, object value, bool inherited = false, bool isClear = false)
        {
            // Clearing isLoaded makes HandleClick return early if it is raised during the write.
            // If CommandWriteProperty throws, isLoaded stays false until
            // HandleControlInitForProperty runs again.
            this.isLoaded = false;
            RegistryProperty rp = Registry.Get().CreateProperty(name);

            rp.type = type;
            rp.value = value;
            rp.inherited = inherited;
            this.owner.CommandWriteProperty(this.collectionId, this.elementId, rp, isClear);
            this.isLoaded = true;
        }
        
        private void HandleElement(string name)
        {
            // Any name other than DEFAULT_DATE loads the fixed-day flags.
            if (name == KnownProperties.DEFAULT_DATE)
            {
                RegistryProperty rp = Registry.Get().CreateProperty(KnownProperties.DEFAULT_DATE);
                
                this.owner.TryReadProperty(this.collectionId, this.elementId, true, rp);
                // The stored value is unboxed as a decimal and then converted to int. A null value
                // or a type other than Integer gives 0.
                this.defaultDate = (rp.type == PropType.Integer && rp.value != null) ? (int)(decimal)rp.value : 0;
                this.SetSystemDefinedDate(this.defaultDate, rp.inherited);
            }
            else
            {
                RegistryProperty rp = Registry.Get().CreateProperty(KnownProperties.IDFIXED_DAY);
                
                this.owner.TryReadProperty(this.collectionId, this.elementId, true, rp);
                // A null value or a type other than SDF gives no fixed days.
                this.fixedDays = (rp.type == PropType.SDF && rp.value != null) ? (FDayOfWeek)rp.value : FDayOfWeek.None;
                this.SetSemanticSDF(this.fixedDays, rp.inherited);
            }
        }
        
        private void HandleFridayButtonClick(object sender, EventArgs e)
        {
            CheckEdit primarySelectedCB = this.saturdayChk;
            CheckEdit sundayCB = this.sundayChk;
            CheckEdit mondayCB = this.mondayChk;
            CheckEdit tuesdayCB = this.tuesdayChk;
            CheckEdit WednesdayCB = this.WednesdayChk;
            CheckEdit thursdayCB = this.thursdayChk;
            CheckEdit fridayCB = this.fridayChk;

            // True when at least one box is unchecked, so the button checks all seven. Only when
            // all seven are already checked does it clear them.
            bool check =
                !saturdayChk.Checked || !sundayCB.Checked || !mondayCB.Checked || !tuesdayCB.Checked ||
                !WednesdayCB.Checked || !thursdayCB.Checked || !fridayCB.Checked;

            fridayCB.Checked = thursdayCB.Checked = WednesdayCB.Checked = tuesdayCB.Checked = mondayCB.Checked =
            sundayCB.Checked = primarySelectedCB.Checked = check;
        }

        private void HandleSetTimeMenuItem(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // HandleControlButtonClick sets selectedBaseEdit: the spin editor selects the default
            // date, and any other editor selects the fixed days. Set writes the current UI value
            // marked as inherited.
            if (this.selectedBaseEdit is SpinEdit)
                this.WritePropertyLocalized(KnownProperties.DEFAULT_DATE, PropType.Integer, this.ReadSystemDefinedDate(), true);
            else
                this.WritePropertyLocalized(KnownProperties.IDFIXED_DAY, PropType.SDF, this.ReadSemanticSDF(), true);
        }

        private void HandleUnsetTimeMenuItem(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Unset writes the same current value with inherited set to false, so it becomes a
            // local value.
            if (this.selectedBaseEdit is SpinEdit)
                this.WritePropertyLocalized(KnownProperties.DEFAULT_DATE, PropType.Integer, this.ReadSystemDefinedDate(),  false);
            else
                this.WritePropertyLocalized(KnownProperties.IDFIXED_DAY, PropType.SDF, this.ReadSemanticSDF(), false);
        }

        private void HandleClearTimeMenuItem(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Clear sends a null value with isClear set.
            if (this.selectedBaseEdit is SpinEdit)
                this.WritePropertyLocalized(KnownProperties.DEFAULT_DATE, PropType.Integer, null, false, true);
            else
                this.WritePropertyLocalized(KnownProperties.IDFIXED_DAY, PropType.SDF, null, false, true);
        }

        private void HandleControlButtonClick(object sender, ButtonPressedEventArgs e)
        {
            //show context menu
            this.selectedBaseEdit = (BaseEdit)sender;
            bool isTimeValue;
            if (sender is SpinEdit)
            {
                // isTimeValue is true when the shown value is inherited. HandleElement marks this
                // by making the spin editor read-only, or for the days by disabling the All
                // button.
                isTimeValue = this.defDate.Properties.ReadOnly;
            }
            else
            {
                isTimeValue = !this.allBtn.Enabled;
            }

            // Set and Clear are offered only for a local value and Unset only for an inherited
            // one. None of them is offered when the element has no parent.
            this.setAllTimeBarBtn.Enabled = (this.isEnterredValue && !isTimeValue);
            this.unsetAllTimeBarBtn.Enabled = (this.isEnterredValue && isTimeValue);
            this.clearAllTimeBarBtn.Enabled = (this.isEnterredValue && !isTimeValue);
            this.contextMenu.ShowPopup(this.selectedBaseEdit.PointToScreen(new Point(selectedBaseEdit.Left, selectedBaseEdit.Top)));
        }
    }
}
