/*
 * Holds display text for a reflected member and its parameters, first taken from their info
 * attributes and later optionally replaced with translated text from XML. Each translate call
 * reads an XML attribute named from the attribute type's name plus a Title or Description suffix.
 * It overwrites the current text only when that value is not empty, so untranslated entries keep
 * their attribute text.
 */
using System;
using System.Xml;
using System.Windows.Forms;

using GarraTix;

namespace ZennoDor
{
    public sealed class MemberClassInfo
    {
        public readonly String Name;
        /// <summary>
        /// Title and Description are writable so translate can replace them after construction; the
        /// other fields stay fixed.
        /// </summary>
        public String Title;
        public String Description;
        public readonly System.Reflection.MemberTypes memberType;
        public readonly AGInfoAttribute attribute;
        public readonly MemberClassPrmInfo[] prms;

        public MemberClassInfo(String name, System.Reflection.MemberTypes memberType, AGInfoAttribute attribute, params MemberClassPrmInfo[] prms)
        {
            Name = name;
            Title = attribute.safeget_Title();
            Description = attribute.safeget_Description();
            this.memberType = memberType;
            this.attribute = attribute;
            this.prms = prms;
        }

        public void translate(XmlElement xmlElement)
        {
            // This local shadows the field, which is why the assignment below uses this.Title.
            String Title = xmlElement.getAttribute(typeof(AGInfoAttribute).Name + Str.STR_POINT + "Title");

            if (!Title.empty())
            {
                this.Title = Title;
            }

            String Description = xmlElement.getAttribute(typeof(AGInfoAttribute).Name + Str.STR_POINT + "Description");

            if (!Description.empty())
            {
                this.Description = Description;
            }
        }
    }

    public sealed class MemberClassPrmInfo
    {
        public String Name;
        public String Title;
        public AGPrmInfoAttribute Attribute;

        public MemberClassPrmInfo(String Name, AGPrmInfoAttribute Attribute)
        {
            this.Name = Name;
            this.Title = Attribute.safeget_Title();
            this.Attribute = Attribute;
        }
        public void translate(XmlNode xmlNode)
        {
            // Non-element nodes such as text or comments leave Title unchanged.
            XmlElement xmlElement = xmlNode as XmlElement;

            if (xmlElement == null)
            {
                return;
            }

            // Parameters only translate Title, since they carry no Description.
            String Title = xmlElement.getAttribute(typeof(AGPrmInfoAttribute).Name + Str.STR_POINT + "Title");

            if (!Title.empty())
            {
                this.Title = Title;
            }
        }
    }
}
