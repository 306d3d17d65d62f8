using System.Collections.Generic;
using GarraTix;
using MsgPack.Serialization;

namespace AutoGRAPHUserPanel.Settings;

/// <summary>The user panel's settings: its items (menus and buttons), in order.</summary>
public class ModIndSettings : IAutoGRAPHSettings
{
    /// <summary>The options form lists the module's individual settings under this caption (the module's name).</summary>
    public string[] Descriptions => new[] { "User toolbar" };

    /// <summary>Menus and buttons: each element's runtime type is stored with it.</summary>
    [MessagePackRuntimeCollectionItemType]
    public List<ItemSettingsBase> Items { get; set; }
}
