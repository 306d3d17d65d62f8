/// <summary>
/// Holds seventeen internal string fields and nothing else. No constructor or initializer is shown
/// that sets them, so each field stays null until some code assigns it.
/// </summary>
internal sealed class StringResources
{
    internal string TextValue1;
    internal string TextValue2;
    internal string TextValue3;
    internal string TextValue4;
    internal string TextValue5;
    internal string TextValue6;
    internal string TextValue7;
    internal string TextValue8;
    internal string TextValue9;
    internal string TextValue10;
    internal string TextValue11;
    internal string TextValue12;
    internal string TextValue13;
    internal string TextValue14;
    internal string TextValue15;
    internal string TextValue16;
    internal string TextValue17;
}
