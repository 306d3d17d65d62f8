using GarraTix;

namespace ZennoDor.Modules.DataViewer
{
    /// <summary>
    /// Describes one fixed column style.
    /// </summary>
    public class FixedPrm
    {
        /// <summary>
        /// Internal name of field or field-group to be fixed.
        /// </summary>
        public string PrmOrGroupName { get; set; }
        /// <summary>
        /// Fixed style of the column.
        /// </summary>
        public AGFixedStyle FixedStyle { get; set; }

        /// <summary>
        /// Create instance of <see cref="FixedPrm"/> with specified <see cref="PrmOrGroupName"/> and
        /// <see cref="FixedStyle"/> values.
        /// </summary>
        public FixedPrm(string name, AGFixedStyle style)
        {
            PrmOrGroupName = name;
            FixedStyle = style;
        }
        /// <summary>
        /// Create instance of <see cref="FixedPrm"/> with default values.
        /// </summary>
        public FixedPrm()
        { }
    }
}
