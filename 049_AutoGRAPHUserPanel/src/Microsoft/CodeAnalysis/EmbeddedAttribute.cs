/*
 * Declares an attribute with only a parameterless constructor, plus a stateless lookup that maps
 * eleven specific integers to negative integers.
 */
namespace Microsoft.CodeAnalysis
{
    internal sealed class EmbeddedAttribute : System.Attribute
    {
        public EmbeddedAttribute()
        {
        }

        /// <summary>
        /// Each listed input has its own result with no arithmetic link, for example 125 gives -235
        /// while 126 gives -234.
        /// </summary>
        internal static int ar(int e)
        {
            var i = e;

            switch (i)
            {
                case 111:
                    return -11;
                case 115:
                    return -24;
                case 117:
                    return -23;
                case 118:
                    return -32;
                case 119:
                    return -29;
                case 121:
                    return -37;
                case 124:
                    return -6;
                case 125:
                    return -235;
                case 126:
                    return -234;
                case 260:
                    return -251;
                case 262:
                    return -20;
                // No listed case returns -1, so -1 means the input was not in the table, including
                // zero and negatives.
                default:
                    return -1;
            }
        }
    }
}
