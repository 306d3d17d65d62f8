/*
 * Supplies fixed default caption and sub-caption texts to the MultiCaption base, both given at
 * construction.
 */
using DevExpress.Utils;
using DevExpress.XtraExport.Helpers;
using System.Windows.Forms;

namespace ZennoDor.Modules.StagesViewer
{
    public sealed class StagesMultiCaption : MultiCaption
    {
        private readonly string DefCaption = string.Empty;
        /// <summary>
        /// Stays empty when the single-argument constructor is used.
        /// </summary>
        private readonly string DefSubCaption = string.Empty;

        public StagesMultiCaption(string DefCaption)
        {
            this.DefCaption = DefCaption;
        }

        public StagesMultiCaption(string DefCaption, string DefSubCaption)
        {
            this.DefCaption = DefCaption;
            this.DefSubCaption = DefSubCaption;
        }

        public override string DefaultCaption
        {
            // Returned as it is, so the default caption cannot change after construction.
            get { return DefCaption; }
        }

        public override string DefaultSubCaption
        {
            get { return DefSubCaption; }
        }
    }
}
