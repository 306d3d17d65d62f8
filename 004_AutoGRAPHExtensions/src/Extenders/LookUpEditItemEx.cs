using System;
using GarraTix;

namespace AutoGRAPH.Extensions.Extenders
{
    /// <summary>
    /// A device parameter in a lookup list of the web settings pages (LookupsExtenders.ToLookups): its id as the value,
    /// its title as the text, its field and description, whether it is a base parameter, whether it can be compared,
    /// and an expression's arguments (null for a base parameter).
    /// </summary>
    public class LookUpEditItemEx : LookUpEditItem
    {
        public LookUpEditItemEx(Guid id, string field, string title, string description) : base(id, title)
        {
            Field = field;
            Description = description;
        }

        public string Field { get; set; }
        public string Description { get; set; }
        public bool IsBase { get; set; }
        public bool SupportCompare { get; set; }
        public AGBaseMemberPrmEx[] data { get; set; }
    }

    /// <summary>
    /// An argument of an expression parameter as the web pages get it: the values of the AGBaseMemberPrm it copies.
    /// </summary>
    public class AGBaseMemberPrmEx
    {
        public AGBaseMemberPrmEx(AGBaseMemberPrm prm)
        {
            returnType = prm.returnType;
            name = prm.name;
            hasDefault = prm.hasDefault;
            isArray = prm.isArray;
            title = prm.title;
            rangeInfo = prm.rangeInfo;
            minValue = prm.minValue;
            maxValue = prm.maxValue;
        }

        public ReturnType returnType { get; }
        public string name { get; }
        public bool hasDefault { get; }
        public bool isArray { get; }
        public string title { get; }
        public string rangeInfo { get; }
        public double? minValue { get; }
        public double? maxValue { get; }
    }
}
