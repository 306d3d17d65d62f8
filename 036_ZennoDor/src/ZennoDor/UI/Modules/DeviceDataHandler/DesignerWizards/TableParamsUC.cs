/*
 * Edits a table's display options in a DevExpress wizard page, with check boxes for outputs,
 * inputs, mobile CHP detection, photo capture, streets, Platon and the status area, plus a camera
 * picker for indexes 1 to 16. GetSettings reads the controls into a new TableParamsSettings, and
 * RestoreSettings writes a saved one back into them. Camera choices pass between the picker and
 * the settings' camera collection as a comma-joined string of indexes. Two handlers keep the
 * template button and the camera picker enabled only while their check boxes are ticked.
 */
namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZennoDor.Modules.DeviceDataHandler;
using GarraTix;
using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
using GarraTix.UI.ModuleProviders;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

public class TableParamsUC : BasicUC
{
   private IContainer components;
   private GroupControl groupControl1;
   private CheckEdit checkEditInputs;
   private CheckEdit checkEditFlags;
   private CheckEdit checkEditDetectMCHP;
   private CheckEdit checkEditEnablePhoto;
   private CheckEdit checkEditEnablePlaton;
   private CheckEdit checkEditEnableStreets;
   private SimpleButton templatesSelectButton;
   private CheckedComboBoxEdit checkedComboboxCams;
   private CheckEdit checkEditShowStatusArea;
   // the device's registry property (a check list) of the templates the mobile CHP detection uses; no file names it, so it
   // stands under this field's name
   private const string allTemplates = nameof(allTemplates);

   /// <summary>
   /// Items the camera picker offers, matching the 16 slots of the CamerasSettingsCollection built
   /// in GetSettings and RestoreSettings.
   /// </summary>
   private readonly List<int> allCamerasIndexes = new ()
                                                  {
                                                     1,
                                                     2,
                                                     3,
                                                     4,
                                                     5,
                                                     6,
                                                     7,
                                                     8,
                                                     9,
                                                     10,
                                                     11,
                                                     12,
                                                     13,
                                                     14,
                                                     15,
                                                     16
                                                  };

   #region Constructor

   public TableParamsUC()
   {
      _InitializeComponent();
      // The data source is set after the controls are created, because the picker does not exist
      // before _InitializeComponent runs.
      checkedComboboxCams.Properties.DataSource = allCamerasIndexes;
   }

   public TableParamsUC(IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam) : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)

   {
      _InitializeComponent();
      checkedComboboxCams.Properties.DataSource = allCamerasIndexes;
   }

   #endregion

   private void TableParamsUC_Load(object sender, EventArgs e)
   {
      // Hides the base page's bottom and right panels, so only the group of options shows.
      SetBottomPanelVisibility(false);
      SetRightPanelVisibility(false);
   }

   public override BasicSettings GetSettings()
   {
      // The camera collection always gets 16 slots, and only the ticked indexes are then marked
      // enabled.
      TableParamsSettings res = new ()
                                {
                                   NeedFlags = checkEditFlags.Checked,
                                   NeedInputs = checkEditInputs.Checked,
                                   DetectMCHP = checkEditDetectMCHP.Checked,
                                   EnablePhoto = checkEditEnablePhoto.Checked,
                                   CamerasSettingsList = new CamerasSettingsCollection(16)
                                };

      res.CamerasSettingsList.SetEnabledCameras(GetSelectedCamerasIndexes());

      res.EnableStreets = checkEditEnableStreets.Checked;
      res.EnablePlaton = checkEditEnablePlaton.Checked;
      res.EnableStatus = checkEditShowStatusArea.Checked;

      return res;
   }


   public override void RestoreSettings(BasicSettings settings)
   {
      // A null or foreign settings object falls back to defaults, so the controls still get
      // values.
      if (settings is not TableParamsSettings e) 
         e = new TableParamsSettings();

      // A saved object may lack a camera list, so an empty 16-slot one keeps GetEnabledCameras
      // from hitting null.
      e.CamerasSettingsList ??= new CamerasSettingsCollection(16);
      checkEditFlags.Checked = e.NeedFlags;

      checkEditDetectMCHP.Checked = e.DetectMCHP;
      checkEditShowStatusArea.Checked = e.EnableStatus;
      checkEditEnablePhoto.Checked = e.EnablePhoto;
      checkEditEnablePlaton.Checked = e.EnablePlaton;
      // CheckedChanged fires only when the value changes, so the handler is called directly to
      // sync the picker's enabled state with the restored photo option.
      checkEdit_CheckedChanged(checkEditEnablePhoto, EventArgs.Empty);

      SetCheckedCameras(e.CamerasSettingsList.GetEnabledCameras());
      checkEditInputs.Checked = e.NeedInputs;
      checkEditEnableStreets.Checked = e.EnableStreets;
   }

   private void checkEditDetectMCHP_CheckedChanged(object sender, EventArgs e)
   {
      // The template button starts disabled and is usable only while detection is ticked.
      templatesSelectButton.Enabled = checkEditDetectMCHP.Checked;

   }

   private void templatesSelectButton_Click(object sender, EventArgs e)
   {
      // Opens the sensor's group property editor on a check-list property keyed by allTemplates
      // for the current element.
      RegistryProperty p = new(allTemplates)
                           {
                              type = PropType.CheckList
                           };


      ((IPropertiesRegistryProvider)baseShellProvider.PropertiesRegistry).ShowGroupPropertyEditor(ElementType.Sensor, CurrGuid, p, false, false);
   }

   private void SetCheckedCameras(IEnumerable<int> sel_values)
   {
      // Joins the indexes with a comma after each, so {1, 3} gives "1,3," as the picker's edit
      // value.
      string? cams = sel_values.Aggregate(string.Empty, (cur, next) => cur + next + ',');
      checkedComboboxCams.SetEditValue(cams);
   }

   private List<int> GetSelectedCamerasIndexes()
   {
      // An empty or non-string edit value means no camera is ticked, and an empty list is
      // returned.
      string? s = checkedComboboxCams.EditValue as string;
      if (string.IsNullOrEmpty(s))
         return new List<int>();
      return s
         .Split(',')
         .Select(int.Parse)
         .ToList();
   }

   private void checkEdit_CheckedChanged(object sender, EventArgs e)
   {
      // Wired to the photo box, so the camera choice is editable only while photo capture is on.
      checkedComboboxCams.Enabled = checkEditEnablePhoto.Checked;
   }

   #region Component Designer generated code

   /// <summary> 
   /// Required method for Designer support - do not modify 
   /// the contents of this method with the code editor.
   /// </summary>
   private void _InitializeComponent()
   {
      groupControl1 = new GroupControl();
      checkEditShowStatusArea = new CheckEdit();
      checkedComboboxCams = new CheckedComboBoxEdit();
      checkEditEnablePlaton = new CheckEdit();
      checkEditEnableStreets = new CheckEdit();
      checkEditEnablePhoto = new CheckEdit();
      templatesSelectButton = new SimpleButton();
      checkEditDetectMCHP = new CheckEdit();
      checkEditInputs = new CheckEdit();
      checkEditFlags = new CheckEdit();
      ((ISupportInitialize)groupControl1).BeginInit();
      groupControl1.SuspendLayout();
      ((ISupportInitialize)checkEditShowStatusArea.Properties).BeginInit();
      ((ISupportInitialize)checkedComboboxCams.Properties).BeginInit();
      ((ISupportInitialize)checkEditEnablePlaton.Properties).BeginInit();
      ((ISupportInitialize)checkEditEnableStreets.Properties).BeginInit();
      ((ISupportInitialize)checkEditEnablePhoto.Properties).BeginInit();
      ((ISupportInitialize)checkEditDetectMCHP.Properties).BeginInit();
      ((ISupportInitialize)checkEditInputs.Properties).BeginInit();
      ((ISupportInitialize)checkEditFlags.Properties).BeginInit();
      SuspendLayout();
      // 
      // groupControl1
      // 
      groupControl1.Controls.Add(checkEditShowStatusArea);
      groupControl1.Controls.Add(checkedComboboxCams);
      groupControl1.Controls.Add(checkEditEnablePlaton);
      groupControl1.Controls.Add(checkEditEnableStreets);
      groupControl1.Controls.Add(checkEditEnablePhoto);
      groupControl1.Controls.Add(templatesSelectButton);
      groupControl1.Controls.Add(checkEditDetectMCHP);
      groupControl1.Controls.Add(checkEditInputs);
      groupControl1.Controls.Add(checkEditFlags);
      groupControl1.Dock = DockStyle.Fill;
      groupControl1.Location = new Point(0, 0);
      groupControl1.Margin = new Padding(4, 3, 4, 3);
      groupControl1.Name = "groupControl1";
      groupControl1.Size = new Size(461, 232);
      groupControl1.TabIndex = 0;
      groupControl1.Text = "Параметры таблицы";
      // 
      // checkEditShowStatusArea
      // 
      checkEditShowStatusArea.Location = new Point(18, 201);
      checkEditShowStatusArea.Margin = new Padding(4, 3, 4, 3);
      checkEditShowStatusArea.Name = "checkEditShowStatusArea";
      checkEditShowStatusArea.Properties.Caption = "Показывать область статуса";
      checkEditShowStatusArea.Size = new Size(205, 20);
      checkEditShowStatusArea.TabIndex = 9;
      // 
      // checkedComboboxCams
      // 
      checkedComboboxCams.Enabled = false;
      checkedComboboxCams.Location = new Point(231, 114);
      checkedComboboxCams.Name = "checkedComboboxCams";
      checkedComboboxCams.Properties.Buttons.AddRange(new EditorButton[]
                                                      {
                                                         new (ButtonPredefines.Combo)
                                                      });
      checkedComboboxCams.Size = new Size(179, 20);
      checkedComboboxCams.TabIndex = 8;
      // 
      // checkEditEnablePlaton
      // 
      checkEditEnablePlaton.Location = new Point(18, 172);
      checkEditEnablePlaton.Margin = new Padding(4, 3, 4, 3);
      checkEditEnablePlaton.Name = "checkEditEnablePlaton";
      checkEditEnablePlaton.Properties.Caption = "Включить Платон";
      checkEditEnablePlaton.Size = new Size(205, 20);
      checkEditEnablePlaton.TabIndex = 6;
      // 
      // checkEditEnableStreets
      // 
      checkEditEnableStreets.Location = new Point(18, 143);
      checkEditEnableStreets.Margin = new Padding(4, 3, 4, 3);
      checkEditEnableStreets.Name = "checkEditEnableStreets";
      checkEditEnableStreets.Properties.Caption = "Автоопределение улицы";
      checkEditEnableStreets.Size = new Size(205, 20);
      checkEditEnableStreets.TabIndex = 5;
      // 
      // checkEditEnablePhoto
      // 
      checkEditEnablePhoto.Location = new Point(18, 114);
      checkEditEnablePhoto.Margin = new Padding(4, 3, 4, 3);
      checkEditEnablePhoto.Name = "checkEditEnablePhoto";
      checkEditEnablePhoto.Properties.Caption = "Фотофиксация";
      checkEditEnablePhoto.Size = new Size(205, 20);
      checkEditEnablePhoto.TabIndex = 4;
      checkEditEnablePhoto.CheckedChanged += checkEdit_CheckedChanged;
      // 
      // templatesSelectButton
      // 
      templatesSelectButton.Enabled = false;
      templatesSelectButton.Location = new Point(231, 82);
      templatesSelectButton.Margin = new Padding(0);
      templatesSelectButton.Name = "templatesSelectButton";
      templatesSelectButton.Size = new Size(179, 25);
      templatesSelectButton.TabIndex = 3;
      templatesSelectButton.Text = "Выбор шаблонов";
      templatesSelectButton.Click += templatesSelectButton_Click;
      // 
      // checkEditDetectMCHP
      // 
      checkEditDetectMCHP.Location = new Point(18, 85);
      checkEditDetectMCHP.Margin = new Padding(4, 3, 4, 3);
      checkEditDetectMCHP.Name = "checkEditDetectMCHP";
      checkEditDetectMCHP.Properties.Caption = "Автораспознавание МЧП";
      checkEditDetectMCHP.Size = new Size(205, 20);
      checkEditDetectMCHP.TabIndex = 2;
      checkEditDetectMCHP.CheckedChanged += checkEditDetectMCHP_CheckedChanged;
      // 
      // checkEditInputs
      // 
      checkEditInputs.Location = new Point(18, 57);
      checkEditInputs.Margin = new Padding(4, 3, 4, 3);
      checkEditInputs.Name = "checkEditInputs";
      checkEditInputs.Properties.Caption = "Столбец входов";
      checkEditInputs.Size = new Size(205, 20);
      checkEditInputs.TabIndex = 1;
      // 
      // checkEditFlags
      // 
      checkEditFlags.Location = new Point(18, 28);
      checkEditFlags.Margin = new Padding(4, 3, 4, 3);
      checkEditFlags.Name = "checkEditFlags";
      checkEditFlags.Properties.Caption = "Столбик выходов";
      checkEditFlags.Size = new Size(205, 20);
      checkEditFlags.TabIndex = 0;
      // 
      // TableParamsUC
      // 
      AutoScaleDimensions = new SizeF(96F, 96F);
      AutoScaleMode = AutoScaleMode.Dpi;
      Controls.Add(groupControl1);
      Margin = new Padding(5, 3, 5, 3);
      Name = "TableParamsUC";
      Size = new Size(515, 253);
      Load += TableParamsUC_Load;
      Controls.SetChildIndex(groupControl1, 0);
      ((ISupportInitialize)groupControl1).EndInit();
      groupControl1.ResumeLayout(false);
      ((ISupportInitialize)checkEditShowStatusArea.Properties).EndInit();
      ((ISupportInitialize)checkedComboboxCams.Properties).EndInit();
      ((ISupportInitialize)checkEditEnablePlaton.Properties).EndInit();
      ((ISupportInitialize)checkEditEnableStreets.Properties).EndInit();
      ((ISupportInitialize)checkEditEnablePhoto.Properties).EndInit();
      ((ISupportInitialize)checkEditDetectMCHP.Properties).EndInit();
      ((ISupportInitialize)checkEditInputs.Properties).EndInit();
      ((ISupportInitialize)checkEditFlags.Properties).EndInit();
      ResumeLayout(false);

   }

   /// <summary> 
   /// Clean up any resources being used.
   /// </summary>
   protected override void Dispose(bool disposing)
   {
      // The components container is released only on an explicit dispose, before the base class
      // runs its own disposal.
      if (disposing && (components != null))
      {
         components.Dispose();
      }
      base.Dispose(disposing);
   }

   #endregion
}
