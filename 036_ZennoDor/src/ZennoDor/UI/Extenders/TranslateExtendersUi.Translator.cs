using System.Linq;
using System.Xml;

namespace ZennoDor.UI.Extenders
{
    public static partial class TranslateExtendersUi
    {
        /// <summary>
        /// The translator's previous entry for a method among overloads of one name: the element of the member's kind
        /// named as the method whose children name the method's parameters in their order; null when none does.
        /// </summary>
        public static XmlElement findRightParametersMethod(XmlElement group, MemberClassInfo info)
        {
            string[] prmNames = (info.prms ?? new MemberClassPrmInfo[0]).Select(p => p.Name).ToArray();
            return group.ChildNodes.OfType<XmlElement>()
                .Where(m => m.Name == info.memberType.ToString() && m.GetAttribute("Name") == info.Name)
                .FirstOrDefault(m => m.ChildNodes.OfType<XmlElement>().Where(p => p.HasAttribute("Name")).Select(p => p.GetAttribute("Name")).SequenceEqual(prmNames));
        }
    }
}
