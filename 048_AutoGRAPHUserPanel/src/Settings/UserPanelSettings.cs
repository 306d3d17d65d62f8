/*
 * Describes the user toolbar as a tree of settings objects: a menu item holds a list of child
 * items, and a button item holds one action, which either starts an application with arguments or
 * runs a PowerShell script, optionally synchronously. The MsgPack attributes on Items and Action
 * mark these members as polymorphic, so each element's concrete subclass is kept when the tree is
 * serialized.
 */
using System.Collections.Generic;
using System.Drawing;
using MsgPack.Serialization;

namespace AutoGRAPHUserPanel.Settings;

public abstract class ActionSettingsBase
{
}

public class ApplicationActionSettings : ActionSettingsBase
{
    public string ApplicationPath { get; set; }
    public string Arguments { get; set; }
}

public class PowerShellActionSettings : ActionSettingsBase
{
    public string Script { get; set; }
    public bool SynchronousExecution { get; set; }
}

public class MenuItemSettings : ItemSettingsBase
{
    /// <summary>
    /// Leaves Items null, so code reading a menu built this way must not assume a list.
    /// </summary>
    public MenuItemSettings()
    {
    }

    public MenuItemSettings(Image image, string caption, bool beginGroup, List<ItemSettingsBase> items) : base(image,
        caption, beginGroup)
    {
        // The caller's list reference is stored as is, so later changes to that list show in the
        // menu.
        Items = items;
    }

    [MessagePackRuntimeCollectionItemType]
    public List<ItemSettingsBase> Items { get; set; }
}


public class ButtonItemSettings : ItemSettingsBase
{
    public ButtonItemSettings()
    {
    }

    public ButtonItemSettings(Image image, string caption, bool beginGroup, ActionSettingsBase actionSettings) : base(
        image, caption, beginGroup)
    {
        Action = actionSettings;
    }

    [MessagePackRuntimeType]
    public ActionSettingsBase Action { get; set; }
}
