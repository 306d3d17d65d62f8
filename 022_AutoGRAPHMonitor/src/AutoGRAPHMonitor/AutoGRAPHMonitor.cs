/*
 * Wraps device parameter descriptions and group-or-element records into flat items that expose
 * identifiers, names, type, unit and images as properties. ParmItem copies type and unit from its
 * DevPrmInfo, while ElementItem copies ID and name from its GroupOrElementInfo and takes images
 * either from an ElementImage or from one image passed in directly.
 */
using System;
using GarraTix;

namespace AutoGRAPHMonitor
{
    public class ParmItem
    {
        string id, parentID, name, type, unit;
        internal bool isArray;
        public readonly DevPrmInfo parm;
        internal ParmItem(DevPrmInfo c, bool isArray)
        {
            this.parm = c;
            // With a null parameter the item keeps null Type and Unit, and isArray stays false
            // even if true was passed.
            if (c == null) return;
            this.Type = c.returnType.ToString();
            this.Unit = c.unit;
            this.isArray = isArray;
        }
        public string ID { get { return id; } set { id = value; } }
        public string ParentID { get { return parentID; } set { parentID = value; } }
        public string Name { get { return name; } set { name = value; } }
        public string Type { get { return type; } private set { type = value; } }
        public string Unit { get { return unit; } private set { unit = value; } }
        /// <summary>
        /// Derived from isArray on each read, so it is never null.
        /// </summary>
        public string Kind { get { return isArray ? "Array" : "Value"; } }
    }

    public class ElementItem
    {
        Guid id;
        string name;
        int imageID;
        string imageName;
        int imageHue;
        public readonly System.Drawing.Image ImageBig;
        public readonly System.Drawing.Image ImageSmall;
        public int SerialNo;
        public GroupOrElementInfo From;
        public ElementItem(GroupOrElementInfo from, ElementImage ei)
        {
            this.ID = from.GUID;
            this.Name = from.Name;
            this.From = from;
            if (ei != null)
            {
                this.ImageName = ei.ImageName;
                this.ImageHue = ei.ImageHue;
                this.ImageBig = ei.ImageBig;
                this.ImageSmall = ei.ImageSmall;
            }
        }
        /// <summary>
        /// Chains to the first constructor with no ElementImage, then sets one image as both the
        /// big and small image.
        /// </summary>
        public ElementItem(GroupOrElementInfo from, string imageName, int imageHue, System.Drawing.Image img)
            : this(from, null)
        {
            this.ImageName = imageName;
            this.ImageHue = imageHue;
            this.ImageBig = ImageSmall = img;
        }
        public Guid ID { get { return id; } protected set { id = value; } }
        /// <summary>
        /// Guid.Empty when From or its Parent is null, so a root element reports an empty parent.
        /// </summary>
        public Guid ParentID { get { return this.From?.Parent?.GUID ?? Guid.Empty; } }
        public string Name { get { return name; } protected set { name = value; } }
        public int ImageID { get { return imageID; } set { imageID = value; } }
        public string ImageName { get { return imageName; } set { imageName = value; } }
        public int ImageHue { get { return imageHue; } set { imageHue = value; } }
    }
}
