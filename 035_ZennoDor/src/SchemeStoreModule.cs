/*
 * Turns an installed module into a serializable record of its caption and its links, each link
 * pairing a linking property's name with the linked module's name. Links come from directly linked
 * modules that have no parent. Auto-links come from the module's auto-linked list, matched to
 * properties that only a parented linked module's type can link.
 */
using System;
using System.Linq;
using GarraTix;

namespace ZennoDor
{
    [Serializable]
    public sealed class SchemeStoreLinkTo
    {
        public String ModuleInterface { get; set; } = null;

        public String ModuleName { get; set; } = null;

        public SchemeStoreLinkTo() { }

        public SchemeStoreLinkTo(String moduleInterface, String moduleName)
        {
            this.ModuleInterface = moduleInterface;
            this.ModuleName = moduleName;
        }
    }

    [Serializable]
    public class SchemeStoreModule
    {
        #region Properties

        public StoreMultiCaption Caption { get; set; } = null;

        public SchemeStoreLinkTo[] Links { get; set; } = null;

        public SchemeStoreLinkTo[] AutoLinks { get; set; } = null;

        public StoreMultiCaption[] ModuleControlsCaption { get; set; } = null;

        #endregion

        public SchemeStoreModule() { }

        public SchemeStoreModule(InstalledModule iModule)
        {
            // An empty module leaves Caption null.
            if (!iModule.IsEmpty)
            {
                this.Caption = iModule.CreateStore();
            }

            // Создаем список привязанных модулей
            InstalledModule[] linked = iModule.LinkedModules;
            // Only non-null linked modules without a parent are counted. With linked [A, null, B]
            // where B has a parent, the array gets one slot.
            int linkCount = linked != null ? linked.Count(l => l != null && l.parentModule == null) : 0;
            if (linkCount > 0)
            {
                this.Links = new SchemeStoreLinkTo[linkCount];
                int i = 0, j = 0;
                foreach (var pair in InstalledModule.PropertiesList.Where(p => p.LinkedBy.Any(q => q.IsAssignableFrom(iModule.ModuleInfo.Type))))
                {
                    // The i-th matching property is paired with linked[i], so both sequences must
                    // follow the same order. j advances only on kept modules, so the array has no
                    // gaps.
                    InstalledModule m = linked[i++];
                    if (m != null && m.parentModule == null)
                        this.Links[j++] = new SchemeStoreLinkTo(pair.Property.Name, m.Name);
                }
            }

            int alinkCount = iModule.AutoLinkedModules != null ? iModule.AutoLinkedModules.Count(l => l != null) : 0;
            if (alinkCount > 0)
            {
                this.AutoLinks = new SchemeStoreLinkTo[alinkCount];
                int i = 0, j = 0;
                // Auto-links take properties that this module's type cannot link but some parented
                // linked module's type can, paired by position with AutoLinkedModules.
                foreach (var pair in InstalledModule.PropertiesList.Where(p =>
                                                                          !p.LinkedBy.Any(q => q.IsAssignableFrom(iModule.ModuleInfo.Type)) &&
                                                                          iModule.LinkedModules.Any(m => m != null && m.parentModule != null && p.LinkedBy.Any(q => q.IsAssignableFrom(m.ModuleInfo.Type)))))
                {
                    InstalledModule m = iModule.AutoLinkedModules[i++];
                    if (m != null)
                        this.AutoLinks[j++] = new SchemeStoreLinkTo(pair.Property.Name, m.Name);
                }
            }
        }

        public override string ToString()
        {
            // Prints "Links: 2/-" when there are two links and AutoLinks is null.
            return string.Format("Links: {0}/{1}", Links != null ? Links.Length.ToString() : "-", AutoLinks != null ? AutoLinks.Length.ToString() : "-");
        }
    }
}
