/*
 * Holds a settings object, and pairs text lines with one color, wrapping a single string as a
 * one-line array.
 */
using SelriMex;
using System.Drawing;

internal sealed class SettingsHolder {

    public ModComSettings Settings;

    public SettingsHolder(ModComSettings i)
    {
        this.Settings = i;
    }
}

internal class ColoredText
{
    public string[] Lines;
    public Color Color;

    /// <summary>
    /// An omitted color is default(Color), which equals Color.Empty.
    /// </summary>
    public ColoredText(string i, Color s = default(Color))
    {
        this.Lines = new string[1] { i };
        this.Color = s;
    }

    public ColoredText(string[] i, Color s = default(Color))
    {
        // The caller's array is stored, not copied.
        this.Lines = i;
        this.Color = s;
    }
}
