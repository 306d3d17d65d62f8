using System.Collections.Generic;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Which parameters a compiled expression refers to: RefsName lists the parameters by position
    /// and Refs marks, at the same position, those the expression reads.
    /// </summary>
    public class RefsMap
    {
        public List<bool> Refs { get; set; }

        public List<string> RefsName { get; set; }

        /// <summary>The names of the parameters the expression reads.</summary>
        public HashSet<string> GetDependencies()
        {
            var result = new HashSet<string>();
            if (Refs == null || RefsName == null)
            {
                return result;
            }
            for (int i = 0; i < Refs.Count && i < RefsName.Count; i++)
            {
                if (Refs[i])
                {
                    result.Add(RefsName[i]);
                }
            }
            return result;
        }
    }
}
