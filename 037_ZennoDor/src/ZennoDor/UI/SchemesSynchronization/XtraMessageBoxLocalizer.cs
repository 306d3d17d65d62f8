/*
 * A DevExpress localizer that replaces the Yes and No button captions of XtraMessageBox with
 * strings supplied by the caller. Every other string id is forwarded to the wrapped base
 * localizer.
 */
using DevExpress.Utils.Localization;
using DevExpress.XtraEditors.Controls;

namespace ZennoDor.UI.SchemesSynchronization
{
    public class XtraMessageBoxLocalizer : Localizer
    {
        /// <summary>
        /// This handles every id apart from the two button captions, so it must not be null when
        /// other strings are requested.
        /// </summary>
        private readonly XtraLocalizer<StringId> m_baseLocalizer;
        private readonly string m_stringYes;
        private readonly string m_stringNo;

        public XtraMessageBoxLocalizer(XtraLocalizer<StringId> baseLocalizer, string stringYes, string stringNo)
        {
            m_baseLocalizer = baseLocalizer;
            m_stringYes = stringYes;
            m_stringNo = stringNo;
        }

        public override string GetLocalizedString(StringId id)
        {
            switch (id)
            {
                case StringId.XtraMessageBoxYesButtonText:
                    return m_stringYes;
                case StringId.XtraMessageBoxNoButtonText:
                    return m_stringNo;
                default:
                    return m_baseLocalizer.GetLocalizedString(id);
            }
        }
    }
}
