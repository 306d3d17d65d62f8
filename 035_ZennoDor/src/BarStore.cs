using System;
using DevExpress.XtraBars;

namespace ZennoDor
{
    /// <summary>
    /// Where a tool bar stood, as the scheme keeps it: its dock side, column, row and offset.
    /// </summary>
    [Serializable]
    public class BarStore
    {
        public BarDockStyle DockStyle { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public int Offset { get; set; }
    }
}
