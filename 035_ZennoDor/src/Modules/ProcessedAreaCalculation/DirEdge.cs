/*
 * Holds an edge number and a direction flag, both freely settable.
 */
namespace ZennoDor.Modules.ProcessedAreaCalculation
{
    class DirEdge
    {
        public DirEdge() { }

        public int Edge { get; set; }
        public bool Dir { get; set; }
    }
}
