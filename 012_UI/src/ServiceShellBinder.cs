using GarraTix;

/// <summary>
/// The shell the module's services are bound to (in no file; the module sets it once, when its shell is bound, and
/// nothing in a built file reads it yet): it keeps the shell for them.
/// </summary>
internal class ServiceShellBinder
{
    public IZennoDor Shell { get; set; }
}
