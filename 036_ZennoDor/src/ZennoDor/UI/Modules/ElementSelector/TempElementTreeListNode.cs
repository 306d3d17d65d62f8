/*
 * Pairs an ElementTreeListNode with its own GUID, a parent GUID and a virtual flag. Name, Number,
 * SerialNo, Identifier and ImageIndex are read straight from the wrapped node. Only Name can be
 * written, and only while the node is virtual.
 */
namespace ZennoDor.UI.Modules.ElementSelector
{
    using ZennoDor.Modules.ElementSelector;
    using System;
    using System.Linq;

    public class TempElementTreeListNode
    {
        private Guid virtualGUID;
        /// <summary>
        /// Refers to the parent by GUID rather than by object reference, so a parent can be
        /// identified by id alone.
        /// </summary>
        private Guid virtualParentGUID;
        private ElementTreeListNode elementInfo;
        private bool isVirtual = false;


        #region Properties

        public Guid VirtualGUID
        {
            get
            {
                return virtualGUID;
            }
            set
            {
                virtualGUID = value;
            }
        }

        public Guid VirtualParentGUID
        {
            get
            {
                return virtualParentGUID;
            }
            set
            {
                virtualParentGUID = value;
            }
        }

        /// <summary>
        /// Every forwarded property reads through this, so it must be set before any of them is
        /// used.
        /// </summary>
        public ElementTreeListNode element
        {
            get
            {
                return elementInfo;
            }
            set
            {
                elementInfo = value;
            }
        }

        /// <summary>
        /// Virtual means the ElementTreeListNode is not a real node and might need to be created from the UI
        /// The UI will then create the real node.
        /// </summary>
        public bool IsVirtual
        {
            get
            {
                return isVirtual;
            }
            set
            {
                isVirtual = value;
            }
        }

        public string Name
        {
            get
            {
                return element.Name;
            }
            set
            {
                // On a non-virtual node the assignment is dropped without error, and the wrapped
                // node keeps its current name.
                if (this.IsVirtual)
                {
                    element.Name = value;
                }
            }
        }
        

        public string Number
        {
            get
            {
                return element.Number;
            }
        }

        public int? SerialNo
        {
            get
            {
                return element.SerialNo;
            }
        }

        public string Identifier
        {
            get
            {
                return element.Identifier;
            }
        }

        public int ImageIndex
        {
            get
            {
                return element.ImageIndex;
            }
        }

        #endregion

        #region Constructor

        
        /// <summary>
        /// Values are set through the public setters, which only store them; isVirtual stays false
        /// unless the caller passes true.
        /// </summary>
        public TempElementTreeListNode(Guid virtualGuid, Guid virtualParentGuid, ElementTreeListNode elementInfo, bool isVirtual=false)
        {
            this.VirtualGUID = virtualGuid;
            this.VirtualParentGUID = virtualParentGuid;
            this.element = elementInfo;
            this.IsVirtual = isVirtual;
        }

        #endregion
    }
}
