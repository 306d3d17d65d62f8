using System;
using ZennoDor.Modules.ElementSelector;

namespace ZennoDor.UI.Modules.ElementSelector
{
    /// <summary>
    /// Wraps an element with temporary identifiers so a tree can link child to parent by
    /// VirtualParentGUID before real identifiers exist.
    /// </summary>
    public class TempElementTreeListNode
    {
        /// <summary>
        ///     Default constructor.
        /// </summary>
        /// <param name="virtualGuid">Used to identify the node. Always needed.</param>
        /// <param name="virtualParentGuid">
        ///     Used to identify a parent node for the node. Can be <see cref="Guid.Empty" /> if
        ///     the node is base.
        /// </param>
        /// <param name="elementInfo">
        ///     Info about added element.
        /// </param>
        /// <param name="isVirtual">
        ///     Indicated whether or not the TempElementTreeListNode is virtual (added with 'AddVirtualStructure()').
        ///     Use that function to added your node with this set to true.
        /// </param>
        public TempElementTreeListNode(Guid virtualGuid, Guid virtualParentGuid,
            ElementTreeListNode elementInfo, bool isVirtual = false)
        {
            IsVirtual = isVirtual;
            this.VirtualGUID = virtualGuid;
            this.VirtualParentGUID = virtualParentGuid;
            // The element is kept by reference, not copied.
            this.element = elementInfo;
        }

        #region Properties
        /// <summary>
        /// A Temporary GUID for the current node.
        /// </summary>
        public Guid VirtualGUID { get; set; }
        /// <summary>
        /// A Temporary GUID for the parent of the current node.
        /// </summary>
        public Guid VirtualParentGUID { get; set; }
        /// <summary>
        /// Element Info for the current node.
        /// </summary>
        public ElementTreeListNode element { get; set; }
        /// <summary>
        /// Indicated whether or not the TempElementTreeListNode is virtual (added with 'AddVirtualStructure()').
        /// Use that function to added your node with this set to true.
        /// </summary>
        public bool IsVirtual { get; set; }
        /// <summary>
        /// Element name.
        /// </summary>
        public string Name
        {
            // Every pass-through property reads the shared element directly, so a null elementInfo
            // makes Name, Number, SerialNo, Identifier and ImageIndex throw on access.
            get => element.Name;
            set
            {
                // Renaming is silently ignored for non-virtual nodes, so assigning Name on a real
                // element leaves the underlying element unchanged and raises no error.
                if (IsVirtual)
                {
                    // The change is written into the element object itself, so any other holder of
                    // the same ElementTreeListNode sees the new name too.
                    element.Name = value;
                }
            }
        }
        /// <summary>
        /// Element number.
        /// </summary>
        public string Number => element.Number;
        /// <summary>
        /// Element serial number.
        /// </summary>
        public int? SerialNo => element.SerialNo;
        /// <summary>
        /// Element identifier.
        /// </summary>
        public string Identifier => element.Identifier;
        /// <summary>
        /// Element icon image in the imagelist for the tree.
        /// </summary>
        public int ImageIndex => element.ImageIndex;
        #endregion Properties
    }
}
