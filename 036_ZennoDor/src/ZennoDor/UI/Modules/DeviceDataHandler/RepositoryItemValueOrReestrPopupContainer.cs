/*
 * Defines the settings object behind the ValueOrReestr popup editor and registers that editor with
 * DevExpress. One registration entry links the edit control, this settings class, its view info
 * and its painter. The static constructor runs the registration before the class is first used.
 * Assign copies the numeric type flag and the optional bounds along with the base settings.
 * Several popup properties are pinned, so reading them always returns a fixed value whatever was
 * set.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace ZennoDor.UI.Modules.DeviceDataHandler;

[UserRepositoryItem("RegisterValueOrReestrPopupContainer")]
public sealed class RepositoryItemValueOrReestrPopupContainer : RepositoryItemPopupContainerEdit
{
    public const string CustomEditName = "ValueOrReestrPopupContainer";

    /// <summary>
    /// When set, values are treated as floating point; setTypeAndLimits on the control fills it in
    /// and Assign copies it.
    /// </summary>
    private bool isFloat;

    /// <summary>
    /// The bounds are nullable, and null means no limit was given on that side.
    /// </summary>
    private double? minValue;

    private double? maxValue;

    static RepositoryItemValueOrReestrPopupContainer()
    {
        RegisterValueOrReestrPopupContainer();
    }

    public RepositoryItemValueOrReestrPopupContainer()
    {
        PopupControl = new PopupContainerControl();
    }

    public override string EditorTypeName => global::ResourceStrings.DecryptString("", 59247);

    public static void RegisterValueOrReestrPopupContainer()
    {
        // The entry pairs the edit type, this settings type, the view info type and a shared
        // painter instance; true makes it visible at design time and null gives it no image.
        EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(
            global::ResourceStrings.DecryptString("", 57674), typeof(ValueOrReestrPopupContainer),
            typeof(RepositoryItemValueOrReestrPopupContainer), typeof(ValueOrReestrPopupContainerViewInfo),
            new ValueOrReestrPopupContainerPainter(), true, null));
    }

    public override void Assign(RepositoryItem item)
    {
        // The update bracket batches the property changes, and finally makes sure EndUpdate runs
        // even if base.Assign throws.
        BeginUpdate();
        try
        {
            base.Assign(item);
            // Only a source of this same type supplies IsFloat and the bounds; any other item
            // copies just the base settings.
            if (item is RepositoryItemValueOrReestrPopupContainer source)
            {
                IsFloat = source.IsFloat;
                MinValue = source.MinValue;
                MaxValue = source.MaxValue;
            }
        }
        finally
        {
            EndUpdate();
        }
    }

    public bool IsFloat
    {
        get { return isFloat; }
        set { isFloat = value; }
    }

    public double? MinValue
    {
        get { return minValue; }
        set { minValue = value; }
    }

    public double? MaxValue
    {
        get { return maxValue; }
        set { maxValue = value; }
    }

    public override TextEditStyles TextEditStyle
    {
        // The setter still reaches the base, but reads always report DisableTextEditor, so no text
        // can be typed into the box.
        get { return TextEditStyles.DisableTextEditor; }
        set { base.TextEditStyle = value; }
    }

    public override bool ShowPopupCloseButton
    {
        get { return false; }
        set { base.ShowPopupCloseButton = value; }
    }

    public override Size PopupFormSize
    {
        // When read, the popup size is always 205 by 210 pixels, whatever size was assigned.
        get { return new Size(205, 210); }
        set { base.PopupFormSize = value; }
    }
}
