/*
 * Holds plain data classes for billing, command logs, points and per-vehicle records, plus a
 * reflection-based generator that documents API methods. APIMethodDescriptionGenerator finds the
 * public instance methods of a type that carry APIDesc. For one named method, it packs the
 * description, examples and parameters into a tuple. It passes the method's return type to
 * APITypeDescriptionGenerator. That generator walks properties recursively, expanding only types
 * from the assembly that defines RGroupItem, and flattens the resulting TypeDescription tree into
 * C#-like text lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace AutoGRAPHService
{
    public class RBillingDevice
    {
        public Guid ID { get; set; }
        public bool State { get; set; }
        public DateTime? StateFrom { get; set; }
        public Guid? IDPlan { get; set; }
        public DateTime? PlanFrom { get; set; }
    }

    public class RBillingOrg
    {
        public Guid ID { get; set; }
        public bool State { get; set; }
        public double MaxCredit { get; set; }
        public double WarningThreshold { get; set; }
    }

    public class RBillingOrgBalance
    {
        public Guid ID { get; set; }
        public double Balance { get; set; }
    }

    public class RBillingPayment
    {
        public Guid ID { get; set; }
        public DateTime DT { get; set; }
        public double Amount { get; set; }
        public int IDT { get; set; }
        public string Comment { get; set; }
    }

    public class RBillingPlan
    {
        public Guid ID { get; set; }
        public string Name { get; set; }
        public bool State { get; set; }        
        public double PPD { get; set; }
        public int BillingPeriod { get; set; }
    }

    public class GetCommandLogItem
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public int Command { get; set; }
        public Guid IDCAR { get; set; }
        public int Serial { get; set; }
        public DateTime DT { get; set; }
        public DateTime? ResponseDT { get; set; }
        public string Response { get; set; }
        public int Status { get; set; }
        public string[] Arguments { get; set; }
    }

    public class RGroupItem
    {
        public Guid ID { get; set; }
        public Guid? ParentID { get; set; }
        public string Name { get; set; }
    }

    public class RPoint
    {
        public double Lat { get; set; }
        public double Lng { get; set; }
        public RPoint() { }
        /// <summary>
        /// Rounds both coordinates to 8 decimals using Math.Round's default midpoint-to-even rule,
        /// so 55.123456789 becomes 55.12345679. The parameterless constructor and the setters do no
        /// rounding.
        /// </summary>
        public RPoint(double _lat, double _lng)
        {
            Lat = Math.Round(_lat, 8);
            Lng = Math.Round(_lng, 8);
        }

        /// <summary>
        /// Interpolation uses the current culture, so in a comma-decimal culture the output reads
        /// like 55,1 / 37,6.
        /// </summary>
        public override string ToString() => $"{Lat} / {Lng}";
        
    }



    public static class TypeExtenders
    {
        /// <summary>
        /// Converts only a boxed TimeSpan, returning TotalSeconds as a boxed double, so 1 h 30 min
        /// gives 5400. Any other value, null included, is returned unchanged, which lets mixed
        /// values pass through.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static object TimeSpanToSeconds(this object o)
        {
            TimeSpan t;
            if (o is TimeSpan) t = (TimeSpan)o;
            else return o;
            return t.TotalSeconds;
        }
    }

    public class RByCar
    {
        public Guid ID { get; set; }
        public string VehicleRegNumber { get; set; }
        public RByCarItem[] Items { get; set; }
    }

    public class RByCarItem
    {
        public DateTime DT { get; set; }
        public int Duration { get; set; }
        public string CardID { get; set; }
        public int Slot { get; set; }        
        public int Driver { get; set; }
        public bool CardInserted { get; set; }
        public RTachoActivityType Activity { get; set; }
    }

    public class APIMethodDescriptionGenerator
    {
        /// <summary>
        /// Covers public instance methods, including inherited ones since DeclaredOnly is absent;
        /// static methods are never matched.
        /// </summary>
        private const System.Reflection.BindingFlags DEF_FLAGS = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public;
        private readonly Type baseType;

        public APIMethodDescriptionGenerator(Type baseType)
        {
            this.baseType = baseType;
        }

        /// <summary>
        /// APIMethodDesc also matches the APIDesc lookup because it derives from it. An overloaded
        /// name appears once for each attributed overload.
        /// </summary>
        public string[] GetMethods()
        {
            return baseType.GetMethods(DEF_FLAGS).Select(p => {
                if (p.GetCustomAttribute<APIDesc>() != null) return p.Name;
                return null;
            }).Where(p => p != null).ToArray();
        }

        /// <summary>
        /// Returns null when no public instance method has this name or the method lacks APIDesc;
        /// an overloaded name makes GetMethod throw AmbiguousMatchException. The result is a boxed
        /// value tuple, so consumers see Item1 to Item6 rather than element names.
        /// </summary>
        public object Generate(string methodName)
        {
            var mi = baseType.GetMethod(methodName, DEF_FLAGS);
            if (mi == null) return null;
            var att = mi.GetCustomAttribute<APIDesc>();
            if (att == null) return null;
            var examples = mi.GetCustomAttributes<APIExample>().Select(a => a.Text).ToArray();

            var parameters = mi.GetParameters().Select(a => {
                var paramAtt = a.GetCustomAttribute<APIDesc>();
                // A parameter without its own APIDesc gets an empty description. The type is the
                // CLR short name, so a Guid? parameter shows as Nullable`1.
                return (a.Name, a.ParameterType.Name, paramAtt?.Desc ?? "");
            }).ToArray();

            // The return type is described in full; a void method yields a single empty
            // description named Void.
            var td = new APITypeDescriptionGenerator(mi.ReturnType).Generate();
            
            return (mi.Name, att.Text, att.Desc, examples, parameters, td.ToArray());

        }

    }

    class APITypeDescriptionGenerator
    {
        /// <summary>
        /// Each field line puts the type and the name left-aligned in 20 characters each; the
        /// doubled braces print as literal braces in string.Format.
        /// </summary>
        private const string FMT_FIELD = "public {0,-20} {1,-20} {{ get; }} {{ set; }}";
        private readonly Type baseType;
        private readonly string indent;
        /// <summary>
        /// Types from this assembly get their own descriptions; types from any other assembly are
        /// printed by name only.
        /// </summary>
        readonly System.Reflection.Assembly ASM_SHARED;

        public APITypeDescriptionGenerator(Type baseType, int indent = 4)
        {
            this.baseType = baseType;
            // Builds a string of indent spaces, four by default, that is prefixed to every field
            // and enum line.
            this.indent = new string(Enumerable.Range(0, indent).Select(p => ' ').ToArray());
            ASM_SHARED = typeof(RGroupItem).Assembly;
        }
                
        /// <summary>
        /// Emits each distinct type as its header plus " {", then its field lines, then "}", then a
        /// separate Environment.NewLine entry.
        /// </summary>
        public List<string> Generate()
        {
            var o = observeType(baseType);
            var flat = flatten(o);
            var target = new List<string>();
            foreach (var i in flat)
            {
                target.Add(i.Name + " {");
                target.AddRange(i.Fields);
                target.Add("}");
                target.Add(Environment.NewLine);
            }
            return target;
        }

        private TypeDescription observeType(Type t)
        {
            var fields = new List<string>();
            var childs = new List<TypeDescription>();
            // Unwraps arrays so that an RDeviceItem[] is described through RDeviceItem.
            if (t.IsArray) t = t.GetElementType();

            // DeclaredOnly leaves out inherited properties; the base class appears only as ":
            // BaseName" in the header.
            foreach (var p in t.GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly))
            {
                if (p.PropertyType.Assembly == ASM_SHARED)
                {
                    // Enums are listed by value and other shared types are expanded recursively,
                    // while the field line keeps the property's own type name, such as
                    // RProperty[].
                    TypeDescription d = p.PropertyType.IsEnum ? observeEnum(p.PropertyType) : observeType(p.PropertyType);
                    childs.Add(d);
                    fields.Add(indent + string.Format(FMT_FIELD, p.PropertyType.Name, p.Name));
                }
                else
                {
                    // A System generic value type such as Nullable<DateTime> prints as DateTime?;
                    // other generics keep their CLR name, for example Dictionary`2.
                    var name = (p.PropertyType.IsGenericType && p.PropertyType.IsValueType && p.PropertyType.Namespace == "System") ? 
                        p.PropertyType.GenericTypeArguments[0].Name +"?" : p.PropertyType.Name;
                    fields.Add(indent + string.Format(FMT_FIELD, name, p.Name));
                }
            }            
            // Names the base class only when it comes from the shared assembly, so RDeviceItem
            // gets ": RGroupItem" while a class deriving from Object gets no suffix.
            var baseName = (t.BaseType != null && t.BaseType?.Assembly == ASM_SHARED) ? t.BaseType.Name : null;
            return new TypeDescription("public class " + t.Name + (string.IsNullOrEmpty(baseName) ? "" : " : " +  baseName), fields.ToArray(), childs.ToArray());
        }

        private TypeDescription observeEnum(Type t)
        {
            var arr = Enum.GetValues(t);
            var items = new List<string>();
            for (int c = 0; c < arr.Length; c++)
            {
                var v = arr.GetValue(c);
                // Prints the member name padded to 15 characters, then " = " and the numeric
                // value; Convert.ToInt32 throws for values outside the Int32 range.
                items.Add(indent + string.Format("{0,-15} = {1}", Enum.GetName(t, v), Convert.ToInt32(v)));
            }
            return new TypeDescription("public enum " + t.Name, items.ToArray(), new TypeDescription[0]);
        }

        /// <summary>
        /// Collects descriptions depth-first, keyed by header line, so a type reached through
        /// several properties is emitted once and the first copy found wins. Child links are
        /// dropped from the result.
        /// </summary>
        private TypeDescriptionBase[] flatten(TypeDescription t)
        {
            var out2 = new Dictionary<string, TypeDescription>();
            flattenInners(t);
            return out2.Values.Select(p => new TypeDescriptionBase(p.Type, p.Name, p.Fields)).ToArray();

            void flattenInners(TypeDescription o)
            {
                // Stopping on a known header also skips walking that subtree again.
                if (out2.ContainsKey(o.Name)) return;
                out2.Add(o.Name, o);
                foreach (var u in o.Childs)
                    flattenInners(u);
            }
            
        }
    }

    class TypeField
    {
        internal readonly string Type;
        internal readonly string Name;

        internal TypeField(string type, string name)
        {
            Type = type;
            Name = name;
        }

        public override string ToString() => $"{Type}: {Name}";
    }

    class TypeDescriptionBase : TypeField
    {
        internal readonly string[] Fields;

        internal TypeDescriptionBase(string type, string name, string[] fields) : base(type, name)
        {
            this.Fields = fields;
        }
    }

    class TypeDescription : TypeDescriptionBase
    {
        internal readonly TypeDescription[] Childs;
        
        /// <summary>
        /// Type is always null here; the full header, such as "public class X : Y", is stored as
        /// Name.
        /// </summary>
        internal TypeDescription(string name, string[] fields, TypeDescription[] childs) : base(null, name, fields)
        {            
            this.Childs = childs;
        }

        public override string ToString() => $"{Name}: Fields={Fields.Length}, Childs={Childs.Length}";
    }
}
