/*
 * Edits one violation rule of a task: a caption, a message text, a break-on-violation flag and a
 * nested conditions container shown in a scroll area. RestoreSettings fills the editors from a
 * saved TaskViolationSettings, and GetSettings reads them back into a new one. Editing the caption
 * raises OnChangeTaskViolationText with the new text. Only the two-argument constructor creates
 * the conditions container.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarraTix.UI;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.XtraEditors;

namespace ZennoDor.UI.Modules.DeviceDataHandler.TasksDevice;

public class TaskViolationUC : UserControl
{
   internal GarraTix.IZennoDor ShellProvider;

   private readonly BasicTaskContainer _basicTaskContainer;
   public ChangeTaskViolationTextDelegate OnChangeTaskViolationText;

   private IContainer components;

   private PanelControl panelControl1;
   private PanelControl panelControl2;
   private XtraScrollableControl xtraScrollableControl1;
   private LabelControl labelControl1;
   private TextEdit textBox_Caption;
   private TextEdit textBox_ViolationText;
   private LabelControl labelMessageOnViolation;
   private CheckEdit checkEdit_BreakOnViolation;

   public TaskViolationUC()
   {
      InitializeComponent();
   }

   public TaskViolationUC(IZennoDor baseShellProvider, List<TaskParameterItem> parametersList)
   {
      InitializeComponent();
      ShellProvider = baseShellProvider;

      // the conditions container is built for TaskConditionsUC with a lambda operator and an empty
      // id, and docks at the top of the scroll area
      _basicTaskContainer = new BasicTaskContainer(
         typeof(TaskConditionsUC),
         OperatorType.Lambda,
         baseShellProvider,
         Guid.Empty,
         parametersList) { Dock = DockStyle.Top };
      baseShellProvider.TranslateForm(_basicTaskContainer);

      xtraScrollableControl1.Controls.Add(_basicTaskContainer);
   }

   public void RestoreSettings(TaskViolationSettings settings)
   {
      // a null settings object leaves every editor unchanged
      if (settings == null) return;

      textBox_Caption.Text = settings.ViolationCaption;
      textBox_ViolationText.Text = settings.ShellText;
      _basicTaskContainer.RestoreSettings(settings.ConditionsList);
      checkEdit_BreakOnViolation.Checked = settings.BreakTaskOnViolation;
   }

   // the violation as edited: its caption, the message shown, its conditions and whether it ends the task
   public TaskViolationSettings GetSettings()
   {
      // ConditionsList is null after the parameterless constructor, since no container exists then
      return new TaskViolationSettings
      {
         ViolationCaption = textBox_Caption.Text,
         ShellText = textBox_ViolationText.Text,
         ConditionsList = _basicTaskContainer?.GetSettings(),
         BreakTaskOnViolation = checkEdit_BreakOnViolation.Checked
      };
   }

   /// <summary>
   /// fires on each edit of the caption, so listeners get every intermediate text
   /// </summary>
   private void textBox_Caption_EditValueChanged(object sender, EventArgs e)
   {
      OnChangeTaskViolationText?.Invoke(this, textBox_Caption.Text);
   }

   protected override void Dispose(bool disposing)
   {
      if (disposing && components != null)
         components.Dispose();
      base.Dispose(disposing);
   }

   #region Component Designer generated code

   /// <summary>
   /// panelControl1 is added last, so it docks first along the top at 90 pixels, and panelControl2
   /// fills the rest with the scroll area
   /// </summary>
   private void InitializeComponent()
   {
      panelControl1 = new PanelControl();
      labelMessageOnViolation = new LabelControl();
      textBox_ViolationText = new TextEdit();
      labelControl1 = new LabelControl();
      textBox_Caption = new TextEdit();
      checkEdit_BreakOnViolation = new CheckEdit();
      panelControl2 = new PanelControl();
      xtraScrollableControl1 = new XtraScrollableControl();
      ((ISupportInitialize)panelControl1).BeginInit();
      panelControl1.SuspendLayout();
      ((ISupportInitialize)checkEdit_BreakOnViolation.Properties).BeginInit();
      ((ISupportInitialize)textBox_ViolationText.Properties).BeginInit();
      ((ISupportInitialize)textBox_Caption.Properties).BeginInit();
      ((ISupportInitialize)panelControl2).BeginInit();
      panelControl2.SuspendLayout();
      SuspendLayout();
      // 
      // panelControl1
      // 
      panelControl1.Controls.Add(checkEdit_BreakOnViolation);
      panelControl1.Controls.Add(textBox_ViolationText);
      panelControl1.Controls.Add(labelMessageOnViolation);
      panelControl1.Controls.Add(textBox_Caption);
      panelControl1.Controls.Add(labelControl1);
      panelControl1.Dock = DockStyle.Top;
      panelControl1.Location = new Point(0, 0);
      panelControl1.Margin = new Padding(4, 3, 4, 3);
      panelControl1.Name = "panelControl1";
      panelControl1.Size = new Size(575, 90);
      panelControl1.TabIndex = 0;
      // 
      // labelMessageOnViolation
      // 
      labelMessageOnViolation.Location = new Point(6, 37);
      labelMessageOnViolation.Margin = new Padding(4, 3, 4, 3);
      labelMessageOnViolation.Name = "labelMessageOnViolation";
      labelMessageOnViolation.Size = new Size(89, 13);
      labelMessageOnViolation.TabIndex = 2;
      labelMessageOnViolation.Text = "Текст сообщения";
      // 
      // textBox_ViolationText
      // 
      textBox_ViolationText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      textBox_ViolationText.Location = new Point(148, 33);
      textBox_ViolationText.Margin = new Padding(4, 3, 4, 3);
      textBox_ViolationText.Name = "textBox_ViolationText";
      textBox_ViolationText.Size = new Size(421, 20);
      textBox_ViolationText.TabIndex = 3;
      // 
      // labelControl1
      // 
      labelControl1.Location = new Point(6, 9);
      labelControl1.Margin = new Padding(4, 3, 4, 3);
      labelControl1.Name = "labelControl1";
      labelControl1.Size = new Size(82, 13);
      labelControl1.TabIndex = 0;
      labelControl1.Text = "Заголовок сообщения";
      // 
      // textBox_Caption
      // 
      textBox_Caption.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      textBox_Caption.Location = new Point(148, 6);
      textBox_Caption.Margin = new Padding(4, 3, 4, 3);
      textBox_Caption.Name = "textBox_Caption";
      textBox_Caption.Size = new Size(421, 20);
      textBox_Caption.TabIndex = 1;
      textBox_Caption.EditValueChanged += textBox_Caption_EditValueChanged;
      // 
      // checkEdit_BreakOnViolation
      // 
      checkEdit_BreakOnViolation.Location = new Point(6, 61);
      checkEdit_BreakOnViolation.Margin = new Padding(4, 3, 4, 3);
      checkEdit_BreakOnViolation.Name = "checkEdit_BreakOnViolation";
      checkEdit_BreakOnViolation.Properties.Caption = "Прервать задание при нарушении условия";
      checkEdit_BreakOnViolation.Size = new Size(298, 20);
      checkEdit_BreakOnViolation.TabIndex = 4;
      // 
      // panelControl2
      // 
      panelControl2.Controls.Add(xtraScrollableControl1);
      panelControl2.Dock = DockStyle.Fill;
      panelControl2.Location = new Point(0, 90);
      panelControl2.Margin = new Padding(4, 3, 4, 3);
      panelControl2.Name = "panelControl2";
      panelControl2.Size = new Size(575, 261);
      panelControl2.TabIndex = 1;
      // 
      // xtraScrollableControl1
      // 
      xtraScrollableControl1.Dock = DockStyle.Fill;
      xtraScrollableControl1.Location = new Point(2, 2);
      xtraScrollableControl1.Margin = new Padding(4, 3, 4, 3);
      xtraScrollableControl1.Name = "xtraScrollableControl1";
      xtraScrollableControl1.Size = new Size(571, 257);
      xtraScrollableControl1.TabIndex = 0;
      // 
      // TaskViolationUC
      // 
      AutoScaleDimensions = new SizeF(96F, 96F);
      AutoScaleMode = AutoScaleMode.Dpi;
      Controls.Add(panelControl2);
      Controls.Add(panelControl1);
      Margin = new Padding(4, 3, 4, 3);
      Name = "TaskViolationUC";
      Size = new Size(575, 351);
      ((ISupportInitialize)panelControl1).EndInit();
      panelControl1.ResumeLayout(false);
      panelControl1.PerformLayout();
      ((ISupportInitialize)checkEdit_BreakOnViolation.Properties).EndInit();
      ((ISupportInitialize)textBox_ViolationText.Properties).EndInit();
      ((ISupportInitialize)textBox_Caption.Properties).EndInit();
      ((ISupportInitialize)panelControl2).EndInit();
      panelControl2.ResumeLayout(false);
      ResumeLayout(false);
   }

   #endregion
}
