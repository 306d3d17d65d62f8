/*
 * Represents a DeviceItem as a breadcrumb node keyed and initially captioned by its UniqueName,
 * then switches the caption to the item's Name whenever the item raises PropertyChanged, moving to
 * the editor's UI thread first.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;

internal class DeviceCrumbNode : DevExpress.XtraEditors.BreadCrumbNode
{
    public DeviceCrumbNode(DeviceItem setting)
    {
        if (setting is null) { throw new NullReferenceException(); }
        this.Tag = setting;

        this.Value = setting.UniqueName;
        this.Caption = setting.UniqueName;
        this.PopulateOnDemand = true;
        setting.PropertyChanged += this.Setting_PropertyChanged;
    }

    private void Setting_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        try
        {
            // When the node has no Properties yet, this evaluates to false and the update runs on
            // the calling thread.
            if(this.Properties?.OwnerEdit.InvokeRequired ?? false)
            {
                // Re-enters this handler on the UI thread, where InvokeRequired is false, so the
                // caption update happens there.
                this.Properties.OwnerEdit.Invoke(() => this.Setting_PropertyChanged(sender, e));
                return;
            }
        }
        catch(Exception ex)
        {
            Log2.WriteLine(ex.ToString());
        }
        try
        {
            if(sender is not DeviceItem info) { return; }
            // Any property change sets the caption to Name, replacing the UniqueName set in the
            // constructor.
            this.Caption = info.Name;
        }
        catch(Exception)
        {
        }
    }
}
