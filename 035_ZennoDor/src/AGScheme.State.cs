using System;

namespace ZennoDor
{
    public partial class AGScheme
    {
        /// <summary>
        /// Set when the open scheme was changed and not yet saved (the program asks to save it before it closes).
        /// </summary>
        public bool WasModified { get; set; }

        /// <summary>
        /// Whether the scheme is kept in the quant format (a file per item), as the schemes the program saves are.
        /// </summary>
        public bool NewFormat { get; set; }

        public bool Exists(Guid schemeId) => GUID == schemeId;

        /// <summary>
        /// Takes the creation and change times of the stored scheme, or, without one, marks the scheme changed now
        /// (and created now, when it is new).
        /// </summary>
        public void SetTimeAttributes(ISchemeInfo storedScheme = null)
        {
            if (storedScheme != null)
            {
                Created = storedScheme.Created;
                Modified = storedScheme.Modified;
                return;
            }
            Modified = DateTime.Now;
            if (Created == default)
                Created = Modified;
        }
    }
}
