/*
 * Registers a tachograph-data viewer through its attribute and implements the module interface
 * with members that do nothing. Callbacks have empty bodies, queries return null, and validation
 * hands the given settings straight back. No state is kept, so calls may come in any order.
 */
using System;
using System.Collections.Generic;
using GarraTix;

namespace TeltaTix
{
    [ModuleInfo("Tachograph data", "Integration", "Decoding and displaying ddd-files received from tachographs", "TachographDataViewer", false)]
    public class TachoViewer : IViewer, IAutoGRAPHModule
    {
        void IAutoGRAPHModule.Initialize(IZennoDor shellProvider)
        {
        }

        Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type type)
        {
            return null;
        }

        IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IZennoDor shellProvider, SettingsType types, ElementType element)
        {
            // Null, not an empty array, whatever shell, settings type or element is asked for.
            return null;
        }

        SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IZennoDor shellProvider, object settings, List<string> errors, Guid senderGuid)
        {
            // Returns the incoming settings unchanged with a false flag and never adds to errors.
            return new SettingsValidateResult(false, settings);
        }

        public virtual void Close(IZennoDor shellProvider)
        {
        }

        IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor shellProvider, Guid elementGuid)
        {
            // Null rather than an empty sequence, so enumerating the result directly would throw.
            return null;
        }

        public virtual void InvalidSources(IZennoDor shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
        }

        public virtual void FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
        }

        /// <summary>
        /// Both import overloads leave the ref results untouched, so they keep the caller's values.
        /// </summary>
        void IAutoGRAPHModule.ImportSettings(ElementType element, string path, Dictionary<string, string> data, object context, object parent, ref object firstResult, ref object secondResult, ref object thirdResult, ref object fourthResult, int version)
        {
        }

        void IAutoGRAPHModule.ImportSettings(ElementType element, string path, Dictionary<string, Dictionary<string, ElementImportData>> data, object context, object parent, ref object firstResult, ref object secondResult, ref object thirdResult, ref object fourthResult, int version)
        {
        }
    }
}
