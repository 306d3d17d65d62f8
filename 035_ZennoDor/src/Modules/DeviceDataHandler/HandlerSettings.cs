/*
 * Holds the settings for how a device value takes part in totals, plus two specialised forms: one
 * adds display range and stripe options, the other adds accumulation, reset, rate-of-change and
 * limitation options. The base class keeps a weight expression string beside an AssemblyContainer.
 * Its virtual members hasRefs, GetDependencies, GetIndexGFFromSettings and UsedMCHP report what
 * that expression refers to, and the accumulable form widens each of them to its four condition
 * expressions and their containers. Each class has a copy constructor that takes any TotalSettings
 * and copies the base fields. It copies its own fields only when the source is of its own kind and
 * leaves its defaults otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using GarraTix.Classes;
using DataLoader;
using Newtonsoft.Json;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Base settings for both subclasses; Json.NET writes its public properties except weightAsm
    /// and hasRefs, which carry JsonIgnore.
    /// </summary>
    public class TotalSettings
    {
        private bool _usingInTotal;

        private AddToTotal _addToTrip;

        private AddToTotal _addToFinal;

        private GarraTix.ValueRow _firstValRow;

        private GarraTix.ValueRow _lastValRow;

        private GarraTix.ValueRow _diffValRow;

        /// <summary>
        /// Expression text that GetIndexGFFromSettings and UsedMCHP parse directly; the copy
        /// constructor carries it over together with the asm of weightAsm.
        /// </summary>
        private string _weightExpression;

        private bool _usingInSetted;

        private UsingInTotal _usingInTrip;

        private UsingInTotal _usingInFinal;

        /// <summary>
        /// Created by the parameterless constructor and never serialized, because its property is
        /// marked JsonIgnore.
        /// </summary>
        private AssemblyContainer _weightAsm;

        public bool usingInTotal
        {
            get
            {
                return _usingInTotal;
            }
            set
            {
                _usingInTotal = value;
            }
        }

        public AddToTotal addToTrip
        {
            get
            {
                return _addToTrip;
            }
            set
            {
                _addToTrip = value;
            }
        }

        public AddToTotal addToFinal
        {
            get
            {
                return _addToFinal;
            }
            set
            {
                _addToFinal = value;
            }
        }

        public GarraTix.ValueRow firstValRow
        {
            get
            {
                return _firstValRow;
            }
            set
            {
                _firstValRow = value;
            }
        }

        public GarraTix.ValueRow lastValRow
        {
            get
            {
                return _lastValRow;
            }
            set
            {
                _lastValRow = value;
            }
        }

        public GarraTix.ValueRow diffValRow
        {
            get
            {
                return _diffValRow;
            }
            set
            {
                _diffValRow = value;
            }
        }

        public string weightExpression
        {
            get
            {
                return _weightExpression;
            }
            set
            {
                _weightExpression = value;
            }
        }

        public bool usingInSetted
        {
            get
            {
                return _usingInSetted;
            }
            set
            {
                _usingInSetted = value;
            }
        }

        public UsingInTotal usingInTrip
        {
            get
            {
                return _usingInTrip;
            }
            set
            {
                _usingInTrip = value;
            }
        }

        public UsingInTotal usingInFinal
        {
            get
            {
                return _usingInFinal;
            }
            set
            {
                _usingInFinal = value;
            }
        }

        [JsonIgnore]
        public AssemblyContainer weightAsm
        {
            get
            {
                return _weightAsm;
            }
            set
            {
                _weightAsm = value;
            }
        }

        /// <summary>
        /// Delegates entirely to weightAsm, so weightAsm must be non-null; AccumulableSettings
        /// overrides this to add its own containers.
        /// </summary>
        [JsonIgnore]
        public virtual bool hasRefs
        {
            get
            {
                return weightAsm.hasRefs;
            }
        }

        /// <summary>
        /// Returns the container's own set as it is; the accumulable override instead merges
        /// several sets into a new one.
        /// </summary>
        public virtual HashSet<string> GetDependencies()
        {
            return weightAsm.GetDependencies();
        }

        /// <summary>
        /// Works from the weightExpression string rather than from weightAsm, so the result follows
        /// the text of the expression.
        /// </summary>
        public virtual HashSet<int> GetIndexGFFromSettings()
        {
            return DeviceParameter.GetIndexGFFromExpression(weightExpression);
        }

        /// <summary>
        /// The answer depends only on the weight expression string; the accumulable override also
        /// checks its condition strings.
        /// </summary>
        public virtual bool UsedMCHP()
        {
            return DeviceParameter.UsedMCHP(weightExpression);
        }

        /// <summary>
        /// The container is created first so that hasRefs and GetDependencies can be called on a
        /// freshly built object.
        /// </summary>
        public TotalSettings() : base()
        {
            weightAsm = new AssemblyContainer();
            // These are the default row assignments for the first, last and difference values. The
            // copy constructor replaces them with the source's values.
            firstValRow = GarraTix.ValueRow.Row1;
            lastValRow = GarraTix.ValueRow.Row3;
            diffValRow = GarraTix.ValueRow.Row2;
        }

        /// <summary>
        /// Chaining to this() means weightAsm already exists before the source's asm is written
        /// into it below.
        /// </summary>
        public TotalSettings(TotalSettings s) : this()
        {
            // A null source is allowed and yields an object with only the parameterless defaults.
            // Otherwise the settings fields below, including usingInSetted, usingInTrip,
            // usingInFinal and the value rows, take the source's values.
            if (s == null) return;
            usingInTotal = s.usingInTotal;
            usingInSetted = s.usingInSetted;
            usingInTrip = s.usingInTrip;
            usingInFinal = s.usingInFinal;
            firstValRow = s.firstValRow;
            lastValRow = s.lastValRow;
            diffValRow = s.diffValRow;
            addToTrip = s.addToTrip;
            addToFinal = s.addToFinal;
            weightExpression = s.weightExpression;
            // Copies only the asm member into this object's own container, so the two objects keep
            // separate AssemblyContainer instances; the source's weightAsm must be non-null here.
            weightAsm.asm = s.weightAsm.asm;
        }
    }

    public partial class DisplaySettings : TotalSettings
    {
        private bool _displayRange;

        /// <summary>
        /// Lower bound of the display range; the legacy drMinimalValue setter also writes into this
        /// object.
        /// </summary>
        private ValueOrReestrParam _drMinimalValueVoRP;

        private ValueOrReestrParam _drMaximalValueVoRP;

        private int? _maximalLineDuration;

        private List<GarraTix.Classes.DisplaySettingsStripe> _strips;

        public bool displayRange
        {
            get
            {
                return _displayRange;
            }
            set
            {
                _displayRange = value;
            }
        }

        /// <summary>
        /// Legacy numeric form of the lower bound. The getter yields null, and the setter turns a
        /// number into the VoRP object: setting 5.0 leaves drMinimalValueVoRP with IsReestrUsed
        /// false and value 5.0.
        /// </summary>
        [Obsolete]
        public double? drMinimalValue
        {
            get
            {
                return null;
            }
            set
            {
                // A null leaves the bound unchanged. The write goes into whatever object
                // drMinimalValueVoRP holds at that moment, so it needs InitDefaults to have run,
                // and it is lost if that object is replaced later.
                if (!value.HasValue) return;
                drMinimalValueVoRP.IsReestrUsed = false;
                drMinimalValueVoRP.value = value.Value;
            }
        }

        public ValueOrReestrParam drMinimalValueVoRP
        {
            get
            {
                return _drMinimalValueVoRP;
            }
            set
            {
                _drMinimalValueVoRP = value;
            }
        }

        /// <summary>
        /// Same legacy conversion as drMinimalValue, applied to the upper bound.
        /// </summary>
        [Obsolete]
        public double? drMaximalValue
        {
            get
            {
                return null;
            }
            set
            {
                if (!value.HasValue) return;
                drMaximalValueVoRP.IsReestrUsed = false;
                drMaximalValueVoRP.value = value.Value;
            }
        }

        public ValueOrReestrParam drMaximalValueVoRP
        {
            get
            {
                return _drMaximalValueVoRP;
            }
            set
            {
                _drMaximalValueVoRP = value;
            }
        }

        public int? maximalLineDuration
        {
            get
            {
                return _maximalLineDuration;
            }
            set
            {
                _maximalLineDuration = value;
            }
        }

        public List<GarraTix.Classes.DisplaySettingsStripe> Strips
        {
            get
            {
                return _strips;
            }
            set
            {
                _strips = value;
            }
        }

        /// <summary>
        /// The defaults: range objects that a legacy plain number can be written into, and no stripes.
        /// </summary>
        private void InitDefaults()
        {
            drMinimalValueVoRP = new ValueOrReestrParam();
            drMaximalValueVoRP = new ValueOrReestrParam();
            Strips = new List<GarraTix.Classes.DisplaySettingsStripe>();
        }

        public DisplaySettings() : base()
        {
            InitDefaults();
        }

        public DisplaySettings(TotalSettings value) : base(value)
        {
            // Runs before the type check, so a plain TotalSettings source still yields non-null
            // range objects and an empty stripe list.
            InitDefaults();
            if (value is DisplaySettings settings)
            {
                displayRange = settings.displayRange;
                // The range objects are assigned by reference, so the copy and the source share
                // the same ValueOrReestrParam instances, and changing a bound on one shows in the
                // other.
                drMinimalValueVoRP = settings.drMinimalValueVoRP;
                drMaximalValueVoRP = settings.drMaximalValueVoRP;
                maximalLineDuration = settings.maximalLineDuration;
                // A null source list keeps the empty list from InitDefaults. Otherwise a new list
                // is built, so adding or removing stripes on the copy leaves the source's list as
                // it was.
                if (settings.Strips != null)
                    Strips = settings.Strips.ToArray().ToList();
            }
        }
    }

    /// <summary>
    /// Extends the base with accumulation, reset, rate-of-change and limitation options; each
    /// condition string is paired with its own AssemblyContainer.
    /// </summary>
    public sealed class AccumulableSettings : TotalSettings
    {
        private bool _differenceValue;

        private string _accumulationCondition1;

        private string _accumulationCondition2;

        private bool _rateOfChange;

        private double _rateOfChangeLimit;

        private bool _reset;

        private string _resetCondition1;

        private string _resetCondition2;

        private bool _limitation;

        private double? _lMinimalValue;

        private double? _lMaximalValue;

        private AssemblyContainer _accum1Asm;

        private AssemblyContainer _accum2Asm;

        private AssemblyContainer _reset1Asm;

        private AssemblyContainer _reset2Asm;

        public bool differenceValue
        {
            get
            {
                return _differenceValue;
            }
            set
            {
                _differenceValue = value;
            }
        }

        public string accumulationCondition1
        {
            get
            {
                return _accumulationCondition1;
            }
            set
            {
                _accumulationCondition1 = value;
            }
        }

        public string accumulationCondition2
        {
            get
            {
                return _accumulationCondition2;
            }
            set
            {
                _accumulationCondition2 = value;
            }
        }

        public bool rateOfChange
        {
            get
            {
                return _rateOfChange;
            }
            set
            {
                _rateOfChange = value;
            }
        }

        public double rateOfChangeLimit
        {
            get
            {
                return _rateOfChangeLimit;
            }
            set
            {
                _rateOfChangeLimit = value;
            }
        }

        public bool reset
        {
            get
            {
                return _reset;
            }
            set
            {
                _reset = value;
            }
        }

        public string resetCondition1
        {
            get
            {
                return _resetCondition1;
            }
            set
            {
                _resetCondition1 = value;
            }
        }

        public string resetCondition2
        {
            get
            {
                return _resetCondition2;
            }
            set
            {
                _resetCondition2 = value;
            }
        }

        public bool limitation
        {
            get
            {
                return _limitation;
            }
            set
            {
                _limitation = value;
            }
        }

        public double? lMinimalValue
        {
            get
            {
                return _lMinimalValue;
            }
            set
            {
                _lMinimalValue = value;
            }
        }

        public double? lMaximalValue
        {
            get
            {
                return _lMaximalValue;
            }
            set
            {
                _lMaximalValue = value;
            }
        }

        /// <summary>
        /// Unlike weightAsm, the four condition containers have no JsonIgnore, so they are
        /// serialized with the other properties.
        /// </summary>
        public AssemblyContainer accum1Asm
        {
            get
            {
                return _accum1Asm;
            }
            set
            {
                _accum1Asm = value;
            }
        }

        public AssemblyContainer accum2Asm
        {
            get
            {
                return _accum2Asm;
            }
            set
            {
                _accum2Asm = value;
            }
        }

        public AssemblyContainer reset1Asm
        {
            get
            {
                return _reset1Asm;
            }
            set
            {
                _reset1Asm = value;
            }
        }

        public AssemblyContainer reset2Asm
        {
            get
            {
                return _reset2Asm;
            }
            set
            {
                _reset2Asm = value;
            }
        }

        [JsonIgnore]
        public override bool hasRefs
        {
            // True when the weight container or any of the four condition containers has
            // references; evaluation stops at the first true.
            get
            {
                return base.hasRefs ||
                       accum1Asm.hasRefs ||
                       accum2Asm.hasRefs ||
                       reset1Asm.hasRefs ||
                       reset2Asm.hasRefs;
            }
        }

        /// <summary>
        /// Merges the dependency names of all five containers into a fresh set, so a name used by
        /// several containers appears once and none of their own sets is modified.
        /// </summary>
        public override HashSet<string> GetDependencies()
        {
            HashSet<string> hs = new HashSet<string>();
            hs.UnionWith(base.GetDependencies());
            hs.UnionWith(accum1Asm.GetDependencies());
            hs.UnionWith(accum2Asm.GetDependencies());
            hs.UnionWith(reset1Asm.GetDependencies());
            hs.UnionWith(reset2Asm.GetDependencies());
            return hs;
        }

        /// <summary>
        /// Collects GF indices from the weight expression and all four condition strings, with
        /// duplicates merged. For example, if the weight expression yields {3} and resetCondition1
        /// yields {3, 7}, the result is {3, 7}.
        /// </summary>
        public override HashSet<int> GetIndexGFFromSettings()
        {
            HashSet<int> gf = new HashSet<int>();
            gf.UnionWith(base.GetIndexGFFromSettings());
            gf.UnionWith(DeviceParameter.GetIndexGFFromExpression(this.accumulationCondition1));
            gf.UnionWith(DeviceParameter.GetIndexGFFromExpression(this.accumulationCondition2));
            gf.UnionWith(DeviceParameter.GetIndexGFFromExpression(this.resetCondition1));
            gf.UnionWith(DeviceParameter.GetIndexGFFromExpression(this.resetCondition2));
            return gf;
        }

        /// <summary>
        /// True if MCHP appears in the weight expression or in any condition string; the strings
        /// are checked in this order and checking stops at the first match.
        /// </summary>
        public override bool UsedMCHP()
        {
            return base.UsedMCHP() ||
                   DeviceParameter.UsedMCHP(accumulationCondition1) ||
                   DeviceParameter.UsedMCHP(accumulationCondition2) ||
                   DeviceParameter.UsedMCHP(resetCondition1) ||
                   DeviceParameter.UsedMCHP(resetCondition2);
        }

        /// <summary>
        /// Chains to the base defaults, then creates all four condition containers.
        /// </summary>
        public AccumulableSettings() : base()
        {
            accum1Asm = new AssemblyContainer();
            accum2Asm = new AssemblyContainer();
            reset1Asm = new AssemblyContainer();
            reset2Asm = new AssemblyContainer();
            // This default is set only here, because the copy constructor below does not chain to
            // this constructor.
            rateOfChangeLimit = 1000.0;
        }

        /// <summary>
        /// Chains to the base copy constructor rather than the parameterless one, so the containers
        /// are created here. When the source is not AccumulableSettings, the constructor returns
        /// with empty containers and rateOfChangeLimit at 0 rather than 1000.0.
        /// </summary>
        public AccumulableSettings(TotalSettings value) : base(value)
        {
            accum1Asm = new AssemblyContainer();
            accum2Asm = new AssemblyContainer();
            reset1Asm = new AssemblyContainer();
            reset2Asm = new AssemblyContainer();
            AccumulableSettings settings = value as AccumulableSettings;
            if (settings == null) return;
            differenceValue = settings.differenceValue;
            accumulationCondition1 = settings.accumulationCondition1;
            accumulationCondition2 = settings.accumulationCondition2;
            // As in the base class, only the asm members are copied into this object's new
            // containers, so the source's containers must be non-null.
            accum1Asm.asm = settings.accum1Asm.asm;
            accum2Asm.asm = settings.accum2Asm.asm;
            rateOfChange = settings.rateOfChange;
            rateOfChangeLimit = settings.rateOfChangeLimit;
            reset = settings.reset;
            resetCondition1 = settings.resetCondition1;
            resetCondition2 = settings.resetCondition2;
            reset1Asm.asm = settings.reset1Asm.asm;
            reset2Asm.asm = settings.reset2Asm.asm;
            limitation = settings.limitation;
            lMinimalValue = settings.lMinimalValue;
            lMaximalValue = settings.lMaximalValue;
        }
    }
}
