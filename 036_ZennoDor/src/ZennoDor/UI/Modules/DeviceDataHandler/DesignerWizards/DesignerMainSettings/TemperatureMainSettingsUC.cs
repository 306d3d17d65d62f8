/*
 * Edits the main settings of a temperature parameter: filter expressions, minimum and maximum
 * alarm values, and four rows of limit, scheme image and caption. The constructor fills the filter
 * list and the four image combos. RestoreSettings copies a TemperatureMainSettings object into
 * those editors and into the four MultiCaption objects. The caption boxes and the MultiCaption
 * objects stay in step through two handlers: the button opens a dialog that edits the mapped
 * caption, and typing in a box writes its text back into that caption.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.IO;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
using System.Drawing;
using ZennoDor.UI.Extenders;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings {
    // the designer's parameter lists (035), not the module's image helpers
    using Extenders = global::ZennoDor.Modules.DeviceDataHandler.Extenders;
    /// <summary>
    /// Класс UC параметров температуры
    /// </summary>
    public partial class TemperatureMainSettingsUC : BasicMainSettingsUC {
        public TemperatureMainSettingsUC(IZennoDor _baseShellProvider,
                                         Guid _CurrGuid,
                                         List<DesignerParam> _ParamsList) : base(_baseShellProvider, _CurrGuid, _ParamsList) {
            // Must run first, because every editor touched below is created here.
            InitializeComponent();

            // RestoreSettings later looks up saved guids in a data source built the same way, so
            // the filter items and the restored selection come from the same list.
            xccbeFiltrationVoRP.Properties.DataSource =
                ZennoDor.Modules.DeviceDataHandler.Extenders
                .GetLevelsFiltrationDS(ParamsList, baseShellProvider, null);
            xccbeFiltrationVoRP.Properties.DropDownRows = 12;

            // The designer gives the limit spin editors a value of 0. Clearing them to null, which
            // AllowNullInput permits, leaves an empty box until RestoreSettings assigns a value.
            xvrpMinValueVoRP.EditValue = null;
            xvrpMaxValueVoRP.EditValue = null;
            xseUCLimitVoRP.EditValue = null;
            xseUWLimitVoRP.EditValue = null;
            xseLWLimitVoRP.EditValue = null;
            xseLCLimitVoRP.EditValue = null;

            // Builds one item per shared small image. The description is the image key without its
            // extension, the value is the full key, and the image index is i. A combo's EditValue
            // is therefore a key string, which is what the saved Upper/Lower Critical/Warning
            // Image values are matched against.
            ImageComboBoxItem[] imcbItems = new ImageComboBoxItem[DesignerPanel.SmallImages.Images.Count];
            for (int i = 0; i < DesignerPanel.SmallImages.Images.Count; i++)
                imcbItems[i] = new ImageComboBoxItem(Path.ChangeExtension(DesignerPanel.SmallImages.Images.Keys[i], null),
                                                    DesignerPanel.SmallImages.Images.Keys[i],
                                                    i);

            // The same item array is added to all four combos. An alpha of 40 over red, orange,
            // sky blue and blue tints each row's combo so the four limits can be told apart.
            xcbeUCImageVoRP.Properties.SmallImages = DesignerPanel.SmallImages;
            xcbeUCImageVoRP.Properties.Items.AddRange(imcbItems);
            xcbeUCImageVoRP.BackColor = Color.FromArgb(40, Color.Red);

            xcbeUWImageVoRP.Properties.SmallImages = DesignerPanel.SmallImages;
            xcbeUWImageVoRP.Properties.Items.AddRange(imcbItems);
            xcbeUWImageVoRP.BackColor = Color.FromArgb(40, Color.Orange);

            xcbeLWImageVoRP.Properties.SmallImages = DesignerPanel.SmallImages;
            xcbeLWImageVoRP.Properties.Items.AddRange(imcbItems);
            xcbeLWImageVoRP.BackColor = Color.FromArgb(40, Color.DeepSkyBlue);

            xcbeLCImageVoRP.Properties.SmallImages = DesignerPanel.SmallImages;
            xcbeLCImageVoRP.Properties.Items.AddRange(imcbItems);
            xcbeLCImageVoRP.BackColor = Color.FromArgb(40, Color.Blue);
        }

        private void TemperatureMainSettingsUC_Load(object sender, EventArgs e) {
            
        }

        public override void RestoreSettings(BasicMainSettings settings) {
            // Both value-or-registry editors are configured here, before their values are assigned
            // below.
            xvrpMinValueVoRP.setTypeAndLimits(true, null, null);
            xvrpMinValueVoRP.setAGParams(baseShellProvider, CurrGuid, PropType.Targeted, false);
            xvrpMaxValueVoRP.setTypeAndLimits(true, null, null);
            xvrpMaxValueVoRP.setAGParams(baseShellProvider, CurrGuid, PropType.Targeted, false);

            // For any other settings type the editors keep their current values, but the caption
            // boxes are still refreshed from the MultiCaption objects at the end.
            TemperatureMainSettings t_settings = settings as TemperatureMainSettings;
            if (t_settings != null) {
                #region Restore editors values
                xseLCLimitVoRP.EditValue = t_settings.LowerCriticalLimit;
                xseLWLimitVoRP.EditValue = t_settings.LowerWarningLimit;
                xseUCLimitVoRP.EditValue = t_settings.UpperCriticalLimit;
                xseUWLimitVoRP.EditValue = t_settings.UpperWarningLimit;
                xvrpMinValueVoRP.EditValue = t_settings.MinValueVoRP;
                xvrpMaxValueVoRP.EditValue = t_settings.MaxValueVoRP;
                xvrpMaxValueVoRP.Refresh();
                xvrpMinValueVoRP.Refresh();
                // Collects a ';'-separated list of ParamGuid values for the checked combo. A saved
                // guid with no matching expression is silently dropped.
                string filtrationGuidsStr = "";
                foreach (Guid filtrationGuid
                    in t_settings.FiltrationExpressionGuidList) {
                    DesignerParamExpression levelFiltration =
                        ZennoDor.Modules.DeviceDataHandler.Extenders
                        .GetLevelsFiltrationDS(ParamsList,
                        baseShellProvider, null).OfType<DesignerParamExpression>()
                        .Where(e => e.ParamGuid == filtrationGuid).FirstOrDefault();
                    if (levelFiltration != null)
                        filtrationGuidsStr += levelFiltration.ParamGuid + ";";
                }
                // These entries are matched by ParamField instead of guid, but the ParamGuid is
                // still what gets appended, so the combo value holds only guids.
                foreach (string filtrationGuid
                    in t_settings.FiltrationBaseParamFieldList) {
                    DesignerParamExpression levelFiltration =
                        ZennoDor.Modules.DeviceDataHandler.Extenders
                        .GetLevelsFiltrationDS(ParamsList,
                        baseShellProvider, null).OfType<DesignerParamExpression>()
                        .Where(e => e.ParamField == filtrationGuid).FirstOrDefault();
                    if (levelFiltration != null)
                        filtrationGuidsStr += levelFiltration.ParamGuid + ";";
                }
                // Checks the items whose ParamGuid appears in the string, using ValueMember
                // "ParamGuid".
                xccbeFiltrationVoRP.SetEditValue(filtrationGuidsStr);
                xseOffUpperLimit.EditValue = t_settings.OffUpperLimit;
                xseOffLowerLimit.EditValue = t_settings.OffLowerLimit;
                xseSkipBeforeOff.EditValue = t_settings.SkipBeforeOff;
                xseSkipAfterOn.EditValue = t_settings.SkipAfterOn;
                xcbeUCImageVoRP.EditValue = t_settings.UpperCriticalImage;
                xcbeUWImageVoRP.EditValue = t_settings.UpperWarningImage;
                xcbeLCImageVoRP.EditValue = t_settings.LowerCriticalImage;
                xcbeLWImageVoRP.EditValue = t_settings.LowerWarningImage;
                #endregion
                // Loads the stored descriptions into the caption objects, which the caption boxes
                // and the edit dialog both read.
                multiCaptionUC.LoadMultiCaption(t_settings.UpperCriticalDescription);
                multiCaptionUW.LoadMultiCaption(t_settings.UpperWarningDescription);
                multiCaptionLW.LoadMultiCaption(t_settings.LowerWarningDescription);
                multiCaptionLC.LoadMultiCaption(t_settings.LowerCriticalDescription);
            }
            xbeUCCaption.EditValue = multiCaptionUC.Caption; 
            xbeUWCaption.EditValue = multiCaptionUW.Caption; 
            xbeLWCaption.EditValue = multiCaptionLW.Caption; 
            xbeLCCaption.EditValue = multiCaptionLC.Caption; 
        }
        /// <summary>
        /// Maps a caption box to its MultiCaption. Any control other than the UC, UW and LW boxes
        /// falls through to the LC caption.
        /// </summary>
        MultiCaption CaptionControlToMultiCaption(object Control) {
            object sender = Control;
            if (sender == xbeUCCaption)
                return multiCaptionUC;
            else if (sender == xbeUWCaption)
                return multiCaptionUW;
            else if (sender == xbeLWCaption)
                return multiCaptionLW;
            else
                return multiCaptionLC;
        }

        /// <summary>
        /// The dialog edits currCaption in place. Only a modified result is pushed back into the
        /// box's text.
        /// </summary>
        private void XbeCaption_ButtonClick(object sender, ButtonPressedEventArgs e) {
            MultiCaption currCaption = CaptionControlToMultiCaption(sender);
            ConstructorEditCaptionForm dlg =
                new ConstructorEditCaptionForm {
                    RightToLeft = RightToLeft,
                };
            dlg.TranslateForm();

            dlg.multiCaption = currCaption;
            dlg.ShowDialog(this);
            if (!dlg.modified) { return;}
            (sender as ButtonEdit).Text = currCaption.Caption;
        }

        /// <summary>
        /// Fires both on typing and when the click handler or RestoreSettings sets the text. In
        /// every case the box text is written into the mapped caption's Caption.
        /// </summary>
        private void XbeCaption_EditValueChanged(object sender, System.EventArgs e) {
            CaptionControlToMultiCaption(sender).Caption = (sender as ButtonEdit).Text;
        }
    }
}
