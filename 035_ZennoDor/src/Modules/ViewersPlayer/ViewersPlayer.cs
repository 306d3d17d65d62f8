/*
 * Acts as a playback module: a static speed table fixes the choices and bounds for playback speed,
 * and per-view settings default to speed 60 over a UTC interval range. GetSettingsObject picks the
 * settings type from the request: ViewSettings for element or view settings, ModIndSettings only
 * for individual settings on a modificator element, and null otherwise. The lifecycle, import and
 * source-change hooks are empty virtual or explicit members left to subclasses. Unlike the values
 * indicator, GetAffectCalculationSettings returns null rather than an empty sequence.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using GarraTix;

namespace ZennoDor.Modules.ViewersPlayer
{
    [ModuleInfo("Player","","Playing tracks and graphs","ViewersPlayer")]
    public class ViewersPlayer : IViewersPlayer
    {
        public static int[] speeds;
        public static int speedmin;
        public static int speedmax;

        public static Regex regex;

        // the speeds the player's list offers (how many times faster than real time the track plays), and the
        // bounds a typed speed is held in; nothing else sets them
        static ViewersPlayer()
        {
            speeds = new[] { 1, 2, 5, 10, 30, 60, 120, 300, 600, 1800, 3600 };
            // The bounds are taken from the first and last entries, 1 and 3600, which holds only
            // while the array stays in ascending order.
            speedmin = speeds[0];
            speedmax = speeds[speeds.Length - 1];
        }

        protected Dictionary<Guid, ReportTimeSpanAndZone> rtsDict;

        void IAutoGRAPHModule.Initialize(IZennoDor a)
        {
        }

        Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type t) => null;

        /// <summary>
        /// Traced: IndividualSettings with ElementType.Modificator gives a single ModIndSettings;
        /// IndividualSettings with any other element type, or any remaining settings type, gives
        /// null.
        /// </summary>
        IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IZennoDor asp, SettingsType sTypes, ElementType elementType) => 
            sTypes == SettingsType.ElementSettings || sTypes == SettingsType.view ? new IAutoGRAPHSettings[]
            {
                new ViewSettings()
            } :
                (sTypes != SettingsType.IndividualSettings) || (elementType != ElementType.Modificator) ? null : new IAutoGRAPHSettings[] { new ModIndSettings() };

        SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IZennoDor asp, object result, List<string> paths, Guid senderTSGuid) => 
            new SettingsValidateResult(false, result);

        public virtual void FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
        }

        void IAutoGRAPHModule.ImportSettings(ElementType elementType, string moduleClassName, Dictionary<string, string> attributes, object oSettings, object oValidator, ref object oImageControl, ref object oTagsGenerator, ref object oTemplateGenerationSettings, ref object oNetworksExtremesProcessor, int chanIdx)
        {
        }

        void IAutoGRAPHModule.ImportSettings(ElementType elementType, string moduleClassName, Dictionary<string, Dictionary<string,ElementImportData>> buildingOptions, object oSettings, object oValidator, ref object oImageControl, ref object oTagsGenerator, ref object oTemplateGenerationSettings, ref object oNetworksExtremesProcessor, int chanIdx)
        {
        }

        public virtual void Close(IZennoDor shellProvider)
        {
        }

        /// <summary>
        /// Returns null, not an empty sequence, so any caller that enumerates the result must check
        /// for null first.
        /// </summary>
        IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor shell, Guid senderTSGuid) => null;

        public virtual void InvalidSources(IZennoDor shellProvider, SourceChangeType changeType, Guid senderTSGuid, bool playerSync, 
            bool posAlreadyRestored, bool canPlay)

        {
        }
    }

    public sealed class ModIndSettings : IAutoGRAPHSettings
    {
        public bool startPlaying { get; set; }

        /// <summary>
        /// Implemented explicitly, so the single description is reachable only through the
        /// IAutoGRAPHSettings interface.
        /// </summary>
        string[] IAutoGRAPHSettings.Descriptions => new string[] { "|Player|start playback receive receiving" };
    }

    public sealed class ViewSettings : IAutoGRAPHSettings
    {
        public string[] Descriptions => null;

        public Image Image => null;

        public ViewSettings()
        {
            // 60 is one of the entries in the static speeds table, so a fresh view starts on a
            // preset speed.
            speed = 60;
            playerRange = TimeSpanType.IntervalUTC;
        }

        public bool skipParks { get; set; }

        public bool autoRepeat { get; set; }

        public int speed { get; set; }

        public TimeSpanType playerRange { get; set; }

        /// <summary>
        /// Not set in the constructor, so it holds the enum's default value until assigned.
        /// </summary>
        public MultiTimeSpanMode multiTimeSpanMode { get; set; }
    }
}
