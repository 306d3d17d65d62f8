/*
 * Provides the small predicates and selectors ReporterPanel uses to filter report items, source
 * visibility entries and dialog pages, and to match cultures to a language. FilterCache holds them
 * as instance methods on one shared Instance, next to static delegate fields whose types match
 * them. CultureLookup keeps the language to compare in a field, so its method can act as a
 * predicate once Language is set.
 */
using DevExpress.XtraEditors;

using GarraTix;
using GarraTix.UI;
using FastReport;
using FastReport.Dialog;
using FastReport.Utils;
using FastReport.Export;
using System;
using System.Data.Common;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace AutoGraphReports.UI {
    public partial class ReporterPanel : ModuleControl {
        /// <summary>
        /// Compares case-insensitively with culture-aware rules, unlike CultureLookup, which
        /// compares ordinally; "EN" and "en" both match "en".
        /// </summary>
        private bool IsSameLanguage(CultureInfo e) {
            return string.Compare(e.TwoLetterISOLanguageName, Shell.TwoLetterLang, true) == 0;
        }

        [Serializable]
        private sealed class FilterCache {
            public static Func<SourceVisibility, bool> VisibleSourceFilter;
            public static Func<ReportItem, bool> ReportItemVisibleFilter;
            public static Func<DialogPage, DialogPage> IdentityPageSelector;
            public static Func<DialogPage, bool> FirstPageNameFilter;
            public static Func<ReportItem, string> ReportIdSelector;
            public static Func<DialogPage, DialogPage> PassThroughPageSelector;
            public static Func<DialogPage, bool> SecondPageNameFilter;
            public static Func<ReportItem, bool> SupportedReportItemFilter;
            public static readonly FilterCache Instance = new FilterCache();

            internal bool IsVisible(SourceVisibility e) {
                return e.Visibile;
            }

            /// <summary>
            /// Groups pass even when ReportVisible is false.
            /// </summary>
            internal bool IsReportVisibleOrGroup(ReportItem e) {
                return e.ReportVisible || e.IsGroup;
            }

            internal DialogPage SelectPage(DialogPage e) {
                return e;
            }

            /// <summary>
            /// True unless the page's Name equals the resource string with that id, so such pages
            /// drop out when this is used as a filter.
            /// </summary>
            internal bool HasNonDefaultName(DialogPage e) {
                return e.Name != global::ResourceStrings.LookupString(25686);
            }

            internal string GetReportId(ReportItem e) {
                return e.ReportID;
            }

            internal DialogPage PassThroughPage(DialogPage e) {
                return e;
            }

            internal bool HasOtherName(DialogPage e) {
                return e.Name != global::ResourceStrings.LookupString(25679);
            }

            /// <summary>
            /// Only groups pass, and only when their type is Table or Chart; a non-group Table item
            /// returns false.
            /// </summary>
            internal bool IsSupportedReport(ReportItem e) {
                if (!e.IsGroup) {
                    return false;
                }
                return e.reportType == ReportType.Table || e.reportType == ReportType.Chart;
            }
        }

        private sealed class CultureLookup {
            /// <summary>
            /// Set this before calling MatchesLanguage; a null value never matches.
            /// </summary>
            public string Language;

            internal bool MatchesLanguage(CultureInfo e) {
                return string.Compare(e.TwoLetterISOLanguageName, Language, StringComparison.OrdinalIgnoreCase) == 0;
            }
        }
    }

}
