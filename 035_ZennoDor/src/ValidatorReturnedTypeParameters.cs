/*
 * Associates a parameter name with element nodes grouped by return type. The constructor stores
 * the name and the dictionary reference without copying them.
 */
using GarraTix;
using System.Collections.Generic;

namespace ZennoDor
{
    public class ValidatorReturnedTypeParameters
    {
        public string PrmName;
        public Dictionary<ReturnType, List<ElementNode>> CollectionPrms;
        public ValidatorReturnedTypeParameters(string prmName, Dictionary<ReturnType, List<ElementNode>> collectionPrms)
        {
            PrmName = prmName;
            CollectionPrms = collectionPrms;
        }
    }
}
