using System.Drawing;

namespace AutoGRAPHUserPanel.Settings;

/// <summary>An item of the user panel (a menu or a button): its image, caption and whether a group begins with it.</summary>
public abstract class ItemSettingsBase
{
    protected ItemSettingsBase()
    {
    }

    protected ItemSettingsBase(Image image, string caption, bool beginGroup)
    {
        Image = image;
        Caption = caption;
        BeginGroup = beginGroup;
    }

    public Image Image { get; set; }
    public string Caption { get; set; }
    public bool BeginGroup { get; set; }
}
