// Stand-in for the AGStrings table of hidden strings (names of the designer's controls and pieces of
// generated code), which is not in the code: each member is a placeholder made from its own name,
// never the text itself.
internal static class AGStrings
{
    internal const string C = "C";
    internal const string veqy = "veqy";
    internal const string veyy = "veyy";
    internal const string vezy = "vezy";
    internal const string vfi = "vfi";
    internal const string vfp = "vfp";
    internal const string vfq = "vfq";
    internal const string vfr = "vfr";
    internal const string vfs = "vfs";
    internal const string vft = "vft";
    internal const string vfu = "vfu";
    internal const string vfv = "vfv";
    internal const string vfw = "vfw";
    internal const string vfx = "vfx";
    internal const string vga = "vga";
    internal const string vgb = "vgb";
    internal const string vgc = "vgc";
    internal const string vgd = "vgd";
}
