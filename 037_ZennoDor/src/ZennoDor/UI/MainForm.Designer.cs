using System;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using GarraTix;

namespace ZennoDor.UI
{
    public partial class MainForm
    {
        #region IProgressStatus Members

        string IProgressStatus.Text
        {
            set
            {
                if (this.InvokeRequired)
                {
                    this.Invoke((Action)(() => { StatusTextItem.Caption = value; StatusTextItem.Refresh(); }));
                    return;
                }
                StatusTextItem.Caption = value;
                StatusTextItem.Refresh();
            }
        }

        string IProgressStatus.OLEText
        {
            set
            {
                try
                {
                    if (this.InvokeRequired)
                        this.Invoke((Action)(() => SetOleStatusText(value)));
                    else
                        SetOleStatusText(value);
                }
                catch { }
            }
        }

        private void SetOleStatusText(string text)
        {
            OleStatusItem.Caption = text;
            OleStatusItem.Refresh();
        }

        int IProgressStatus.Max
        {
            set
            {
                Action<int> onProgress = (iValue) => this.progressBar.EditValue = iValue;
                if (this.InvokeRequired)
                    this.Invoke((Action)(() => onProgress(value)));
                else
                    onProgress(value);
            }
        }

        int IProgressStatus.Value
        {
            set
            {
                if (this.InvokeRequired)
                    this.BeginInvoke((Action)(() => this.ApplyProgress(value)));
                else
                    this.ApplyProgress(value);
            }
        }

        bool IProgressStatus.OnlineVisible
        {
            set
            {
                if (this.InvokeRequired)
                    this.BeginInvoke((Action)(() => this.SetSchemePathVisible(value)));
                else
                    this.SetSchemePathVisible(value);
            }
        }

        int IProgressStatus.OnlinePosition
        {
            set
            {
                if (this.InvokeRequired)
                    this.BeginInvoke((Action)(() => this.SetSchemePathValue(value)));
                else
                    this.SetSchemePathValue(value);
            }
        }

        #region Cache

        int IProgressStatus.CacheMax
        {
            set
            {
                if (this.InvokeRequired)
                    this.BeginInvoke((Action)(() => this.SetFileStatusValue(value)));
                else
                    this.SetFileStatusValue(value);
            }
        }

        int IProgressStatus.CacheValue
        {
            set
            {
                if (this.InvokeRequired)
                    this.BeginInvoke((Action)(() => this.IgnoreCount(value)));
                else
                    this.IgnoreCount(value);
            }
        }

        string IProgressStatus.CacheText
        {
            set
            {
                if (this.InvokeRequired)
                    this.BeginInvoke((Action)(() => this.SetFileStatus(value)));
                else
                    this.SetFileStatus(value);
            }
        }

        string IProgressStatus.CacheHint
        {
            set
            {
                if (this.InvokeRequired)
                    this.BeginInvoke((Action)(() => this.SetFileStatusHint(value)));
                else
                    this.SetFileStatusHint(value);
            }
        }

        bool IProgressStatus.CacheVisible
        {
            set
            {
                if (this.InvokeRequired)
                    this.BeginInvoke((Action)(() => this.SetFileStatusVisible(value)));
                else
                    this.SetFileStatusVisible(value);
            }
        }
        #endregion

        #endregion

        internal bool IsPanelShown(ModuleCaption caption, bool fDontCheckVisible)
        {
            DockPanel panel = caption.CaptionControl as DockPanel;
            if (panel == null)
            {
                PanelControl host = caption.CaptionControl as PanelControl;
                if (host != null && host.Controls.Count > 0)
                    return caption.ContentControl == host.Controls[0];
                return false;
            }

            DockVisibility visibility = this.GetEffectiveVisibility(panel);

            switch (visibility)
            {
                case DockVisibility.Visible:
                    return true;
                case DockVisibility.Hidden:
                    return false;
                case DockVisibility.AutoHide:
                    return fDontCheckVisible || caption.CaptionControl.Visible;
            }
            return false;
        }

        internal void ApplyPanelVisibility(ModuleCaption caption, bool visible)
        {
            DockPanel panel = caption.CaptionControl as DockPanel;
            if (panel == null)
                return;

            DockVisibility visibility = this.GetEffectiveVisibility(panel);

            switch (visibility)
            {
                case DockVisibility.Visible:
                    if (!visible)
                    {
                        panel.Visible = false;
                        this.setPanelMenuItemCheckState(panel);
                        this.firePanelVisibleChanged(panel);
                    }
                    break;
                case DockVisibility.Hidden:
                    if (visible)
                    {
                        panel.Visible = true;
                        this.setPanelMenuItemCheckState(panel);
                        this.firePanelVisibleChanged(panel);
                    }
                    break;
                case DockVisibility.AutoHide:
                    if (visible)
                        panel.ShowSliding();
                    else
                        panel.HideSliding();
                    break;
            }
        }

        internal void UpdatePanelCaption(ModuleCaption caption, bool appendOwnerName)
        {
            string buff = caption.Caption;
            if (appendOwnerName)
                buff += " - " + caption.OwnerModule.Name;

            if (caption.CaptionControl is DockPanel)
                caption.CaptionControl.Text = buff;

            if (caption.PanelControl is DockPanel)
                caption.PanelControl.Text = buff;

            if (caption.HostComponent is BarItem)
                ((BarItem)caption.HostComponent).Caption = buff;
        }
    }
}
